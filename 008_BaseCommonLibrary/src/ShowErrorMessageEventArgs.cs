/*
 * Immutable event data for ConverterService.ShowErrorMessage. It carries the error or warning
 * text, the object being edited and the descriptor of the property whose new value was converted
 * or rejected.
 */
using System;
using System.ComponentModel;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Содержит информацию в появлении ошибке
	/// </summary>
	public class ShowErrorMessageEventArgs : EventArgs
	{
		private readonly string _message;
		private readonly Object _object;
		private readonly PropertyDescriptor _propertyDescriptor;

		public ShowErrorMessageEventArgs(string message, Object o, PropertyDescriptor propertyDescriptor)
		{
			_message = message;
			_object = o;
			_propertyDescriptor = propertyDescriptor;
		}


		public string Message
		{
			get { return _message; }
		}

		public Object Object
		{
			get { return _object; }
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get { return _propertyDescriptor; }
		}
	}//public class ShowErrorMessageEventArgs : EventArgs
}//namespace BaseCommonLibrary
