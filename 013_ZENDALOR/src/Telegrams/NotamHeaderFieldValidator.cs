/*
 * Validation for NotamHeaderField that checks nothing; any field, even null, gets a fresh
 * ValidateResult created from true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class NotamHeaderFieldValidator : FieldValidator<NotamHeaderField>
	{
		public override ValidateResult Validate(NotamHeaderField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public NotamHeaderFieldValidator() { }
		#endregion
	}
}
