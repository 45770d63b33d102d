/*
 * Serializable wrapper holding one value of type T, with StringCover specializing it for strings.
 * ToString shows the wrapped value's text.
 */
using System;

namespace BaseCommonLibrary
{
	[Serializable()]
	public class Cover<T>
	{
		private T _object;

		public Cover() { }
		public Cover(T obj) { _object = obj; }
		public Cover(Cover<T> other) { _object = other._object; }


		public T Object
		{
			get { return _object; }
			set { _object = value; }
		}

		public override string ToString()
		{
			// A null value falls back to object.ToString, which gives the wrapper's type name
			// instead of dereferencing null.
			if (ReferenceEquals(null, _object))
				return base.ToString();
			return _object.ToString();
		}
	}//public class Cover<T>

	[Serializable()]
	public class StringCover : Cover<string>
	{
		public StringCover() : base() { }
		public StringCover(string str) : base(str) { }
		public StringCover(StringCover other) : base(other) { }

		public override string ToString()
		{
			// Returns the wrapped string itself, so an unset wrapper yields null.
			return Object;//Object - отсюда будет взято свойство string
		}
	}//public class StringCover:Cover<string>
}//namespace BaseCommonLibrary
