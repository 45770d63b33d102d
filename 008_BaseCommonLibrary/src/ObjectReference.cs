/*
 * Keeps an object that has an ObjectId together with that id, where -1 means no object. Assigning
 * an object refreshes the id, and ObjectId can also be set on its own.
 */
using System;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
	[Serializable]
	[XmlRoot("ObjRef")]
	public class ObjectReference<T> where T: class, UniqueObject
	{
		long _objectId = -1;
		T _object = null;

		public ObjectReference()
		{
		}

		public ObjectReference(T obj)
		{
			SetObject(obj, true);
		}

		public long ObjectId
		{
			get { return _objectId; }
			set { _objectId = value; }
		}

		public T Object
		{
			get { return _object; }
			set { SetObject(value, false); }
		}

		public void SetObject(T value, bool setTempStore)
		{
			_object = value;

			_objectId = ReferenceEquals(null, _object)
				? -1
				: _object.ObjectId;
		}

		/// <summary>
		/// Only the object is cleared. ObjectId keeps the id of the object that was dropped.
		/// </summary>
		public void ResetObject()
		{
			_object = null;
		}
	}
}
