/*
 * Two serializable data holders built on BaseBeginEndUpdateClass: a category entry with codes,
 * flags and nested subcategories, and an object linked to an air item with altitude limits,
 * direction, units and an update time. In each type, GetObjectData writes the fields into
 * SerializationInfo under short string keys, and the protected constructor reads them back by the
 * same keys after the base class restores its own part. The keys in the two methods must stay
 * identical, or data stored earlier can no longer be read. When a linked object holds an
 * AirspaceVolume, reading it back swaps the stored copy for the volume with the same Id from
 * Map.Current.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;
using Coordinates;
using ZENDALOR;


namespace ZENDALOR
{
    /// <summary>
    /// Entries can nest through a single Subcategory reference and a Subcategory2 list, so
    /// serializing one entry also carries every entry reachable through those two fields.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class UnderNotam : BaseBeginEndUpdateClass
    {
       #region Секция полей

       private string _ikaoLat;
       private string _ikaoRus;
       private string _fullNameRus;
       private bool _isObjRC;
       private bool _isObjAdm;
       private bool _isObjDel;

       private UnderNotam _subcategory;
       private EventedList<UnderNotam> _subcategory2;

       #endregion

       #region Секция свойств

       /// <summary>
       /// The setters only skip redundant writes; they raise no change notification of their own.
       /// </summary>
       public string IkaoLat { get { return _ikaoLat; } set { if (_ikaoLat != value) { _ikaoLat = value; } } }
       public string IkaoRus { get { return _ikaoRus; } set { if (_ikaoRus != value) { _ikaoRus = value; } } }
       public string FullNameRus { get { return _fullNameRus; } set { if (_fullNameRus != value) { _fullNameRus = value; } } }
       public bool IsObjRC { get { return _isObjRC; } set { if (_isObjRC != value) { _isObjRC = value; } } }
       public bool IsObjAdm { get { return _isObjAdm; } set { if (_isObjAdm != value) { _isObjAdm = value; } } }
       public bool IsObjDel { get { return _isObjDel; } set { if (_isObjDel != value) { _isObjDel = value; } } }

       public UnderNotam Subcategory { get { return _subcategory; } set { if (_subcategory != value) { _subcategory = value; } } }
       public EventedList<UnderNotam> Subcategory2 { get { return _subcategory2; } set { if (_subcategory2 != value) { _subcategory2 = value; } } }

       #endregion

       public UnderNotam()
       {
          SetAllowRaiseEvents(true, false);
       }

       #region Secondary constructors

       // The special constructor is used to deserialize values.
       protected UnderNotam(SerializationInfo info, StreamingContext context)
          : base(info, context)
       {
          // GetValue throws SerializationException when a key is absent, so a new field added here
          // breaks reading of data written before that key existed.
          _ikaoLat = (string)info.GetValue("ikaLat", typeof(string));
          _ikaoRus = (string)info.GetValue("ikaRus", typeof(string));
          _fullNameRus = (string)info.GetValue("fullNam", typeof(string));
          _isObjRC = (bool)info.GetValue("iObjRc", typeof(bool));
          _isObjAdm = (bool)info.GetValue("iObjAdm", typeof(bool));
          _isObjDel = (bool)info.GetValue("iObjDel", typeof(bool));

          // Both nested values come back as part of the same object graph and are null if they
          // were null when written.
          _subcategory = (UnderNotam)info.GetValue("subc", typeof(UnderNotam));
          _subcategory2 = (EventedList<UnderNotam>)info.GetValue("subc2", typeof(EventedList<UnderNotam>));
       }

       // Serialization function.
       [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
       public override void GetObjectData(SerializationInfo info, StreamingContext context)
       {
          // The base call must come first so the base constructor finds its own entries; without
          // it the inherited state would be lost on the round trip.
          base.GetObjectData(info, context);
          info.AddValue("ikaLat", _ikaoLat);
          info.AddValue("ikaRus", _ikaoRus);
          info.AddValue("fullNam", _fullNameRus);
          info.AddValue("iObjRc", _isObjRC);
          info.AddValue("iObjAdm", _isObjAdm);
          info.AddValue("iObjDel", _isObjDel);

          info.AddValue("subc", _subcategory);
          info.AddValue("subc2", _subcategory2);
       }
       #endregion

    }

    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class NotamLinkedObject : BaseBeginEndUpdateClass
    {
       #region Секция полей

       /// <summary>
       /// It holds any serializable object. After deserialization, an AirspaceVolume here is the
       /// instance taken from the current map, not the stored copy.
       /// </summary>
       private object _obj;
       private decimal _airItemId;
       private string _telegram;
       private bool _isDel;
       /// <summary>
       /// The two levels are plain numbers whose meaning depends on _unitsOfMeasurment; nothing
       /// here keeps LowLevel below HighLevel.
       /// </summary>
       private decimal _lowLevel;
       private decimal _highLevel;
       private PartDirection _direction;
       private AltitudeUnit _unitsOfMeasurment;
       private DateTime _updateDate;

       #endregion

       #region Секция свойств

       public object Obj { get { return _obj; } set { if (_obj != value) { _obj = value; } } }
       public decimal AirItemId { get { return _airItemId; } set { if (_airItemId != value) { _airItemId = value; } } }
       public string Telegram { get { return _telegram; } set { if (_telegram != value) { _telegram = value; } } }
       public bool IsDel { get { return _isDel; } set { if (_isDel != value) { _isDel = value; } } }
       public decimal LowLevel { get { return _lowLevel; } set { if (_lowLevel != value) { _lowLevel = value; } } }
       public decimal HighLevel { get { return _highLevel; } set { if (_highLevel != value) { _highLevel = value; } } }
       public PartDirection Direction { get { return _direction; } set { if (_direction != value) { _direction = value; } } }
       public AltitudeUnit UnitsOfMeasurment { get { return _unitsOfMeasurment; } set { if (_unitsOfMeasurment != value) { _unitsOfMeasurment = value; } } }
       public DateTime UpdateDate { get { return _updateDate; } set { if (_updateDate != value) { _updateDate = value; } } }

       #endregion

       public NotamLinkedObject()
       {
          SetAllowRaiseEvents(true, false);
       }

       #region Secondary constructors

       // The special constructor is used to deserialize values.
       protected NotamLinkedObject(SerializationInfo info, StreamingContext context)
          : base(info, context)
       {
          _obj = info.GetValue("obj", typeof(object));
          // Map.Current is dereferenced here, so it must be set up before a linked object is
          // deserialized. Matching is by Id only, which lets this object share the volume instance
          // the rest of the map works with. For example, a stored volume with Id 7 is replaced by
          // whichever volume in Map.Current.Volumes has Id 7.
          if (_obj is AirspaceVolume)
             _obj = Map.Current.Volumes.Find(v => v.Id == (_obj as AirspaceVolume).Id);
          _airItemId = (decimal)info.GetValue("airItId", typeof(decimal));
          _telegram = (string)info.GetValue("teleg", typeof(string));
          // The enum and DateTime values are cast straight from the stored objects, so the enum
          // types must still exist under the same names when reading.
          _isDel = (bool)info.GetValue("iDe", typeof(bool));
          _lowLevel = (decimal)info.GetValue("LowL", typeof(decimal));
          _highLevel = (decimal)info.GetValue("HighL", typeof(decimal));
          _direction = (PartDirection)info.GetValue("dir", typeof(PartDirection));
          _unitsOfMeasurment = (AltitudeUnit)info.GetValue("uniOfMeas", typeof(AltitudeUnit));
          _updateDate = (DateTime)info.GetValue("UpdDa", typeof(DateTime));
       }

       // Serialization function.
       [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
       public override void GetObjectData(SerializationInfo info, StreamingContext context)
       {
          base.GetObjectData(info, context);
          // The whole object is written here, even though on reading an AirspaceVolume only
          // contributes its Id for the lookup.
          info.AddValue("obj", _obj);
          info.AddValue("airItId", _airItemId);
          info.AddValue("teleg", _telegram);
          info.AddValue("iDe", _isDel);
          info.AddValue("LowL", _lowLevel);
          info.AddValue("HighL", _highLevel);
          info.AddValue("dir", _direction);
          info.AddValue("uniOfMeas", _unitsOfMeasurment);
          // These keys must match the ones the protected constructor reads.
          info.AddValue("UpdDa", _updateDate);
       }
       #endregion
    }

}
