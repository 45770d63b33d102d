/*
 * Holds one NOTAM message record whose properties raise change notifications, and builds it from a
 * parsed Telegram. CreateNotamFromTelegram makes a new instance and hands it to
 * CompleteNotamFromTelegram. That method copies the header, fields A to G and the Q subfields
 * straight into the backing fields, then ExtractInfo derives the validity window, the IsActive
 * flag and the district airport or volume on the map. Custom serialization stores the airport and
 * FIR as ids and looks them up again on load. After loading, OnDeserializedMethod re-runs the
 * telegram processing, so the stored source telegram decides the header and derived values.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.ComponentModel;

using System.Runtime.Serialization;

using System.Linq.Expressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Serialization goes through GetObjectData and the protected deserialization constructor
	/// below, so both sides must use the same key names.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandConverter))]
	public class Notam : BaseBeginEndUpdateClass
	{
		#region Поля и свойства Notam
		#region System fields
		private AirspaceElement _airport;
		/// <summary>
		/// Аэропорт
		/// </summary>
		public AirspaceElement Airport
		{
			get { return _airport; }
			// Every setter in this class compares with the current value and raises a change event
			// only on a real change, so assigning an equal value is silent. The overridden
			// RaisePropertyChangedEvent also runs the restriction check.
			set
			{
				if (_airport != value)
				{
					_airport = value;
					RaisePropertyChangedEvent("Airport");
				}
			}
		}

		private AirspaceVolume _fir;
		/// <summary>
		/// ФИР
		/// </summary>
		public AirspaceVolume Fir
		{
			get { return _fir; }
			set
			{
				if (_fir != value)
				{
					_fir = value;
					RaisePropertyChangedEvent("Fir");
				}
			}
		}

		private string _notamCode;
		/// <summary>
		/// Код типа НОТАМ
		/// </summary>
		public string NotamCode
		{
			get { return _notamCode; }
			set
			{
				if (_notamCode != value)
				{
					_notamCode = value;
					RaisePropertyChangedEvent("NotamCode");
				}
			}
		}

		private decimal _zonalCenterId;
		public decimal ZonalCenterId
		{
			get { return _zonalCenterId; }
			set
			{
				if (_zonalCenterId != value)
				{
					_zonalCenterId = value;
					RaisePropertyChangedEvent("ZonalCenterId");
				}
			}
		}

		private decimal _statesId;
		public decimal StatesId
		{
			get { return _statesId; }
			set
			{
				if (_statesId != value)
				{
					_statesId = value;
					RaisePropertyChangedEvent("StatesId");
				}
			}
		}

		private bool _isPlan;
		/// <summary>
		/// Предварительные сведения
		/// </summary>
		public bool IsPlan
		{
			get { return _isPlan; }
			set
			{
				if (_isPlan != value)
				{
					_isPlan = value;
					RaisePropertyChangedEvent("IsPlan");
				}
			}
		}

		private bool _isNotam;
		/// <summary>
		/// НОТАМ
		/// </summary>
		public bool IsNotam
		{
			get { return _isNotam; }
			set
			{
				if (_isNotam != value)
				{
					_isNotam = value;
					RaisePropertyChangedEvent("IsNotam");
				}
			}
		}

		private bool _isArch;
		/// <summary>
		/// Архивное сообщение
		/// </summary>
		public bool IsArch
		{
			get { return _isArch; }
			set
			{
				if (_isArch != value)
				{
					_isArch = value;
					RaisePropertyChangedEvent("IsArch");
				}
			}
		}

		private string _sender;
		/// <summary>
		/// От кого передано сообщение
		/// </summary>
		public string Sender
		{
			get { return _sender; }
			set
			{
				if (_sender != value)
				{
					_sender = value;
					RaisePropertyChangedEvent("Sender");
				}
			}
		}

		private string _text;
		/// <summary>
		/// Текст телеграммы
		/// </summary>
		public string Text
		{
			get { return _text; }
			set
			{
				if (_text != value)
				{
					_text = value;
					RaisePropertyChangedEvent("Text");
				}
			}
		}

		private bool _isCancel;
		/// <summary>
		/// Сообщение о признании НОТАМ недействительным
		/// </summary>
		public bool IsCancel
		{
			get { return _isCancel; }
			set
			{
				if (_isCancel != value)
				{
					_isCancel = value;
					RaisePropertyChangedEvent("IsCancel");
				}
			}
		}

		private DateTime _sendDate;
		/// <summary>
		/// Дата и время передачи
		/// </summary>
		public DateTime SendDate
		{
			get { return _sendDate; }
			set
			{
				if (_sendDate != value)
				{
					_sendDate = value;
					RaisePropertyChangedEvent("SendDate");
				}
			}
		}

		private DateTime _planDate;
		/// <summary>
		/// Дата и время плановой передачи
		/// </summary>
		public DateTime PlanDate
		{
			get { return _planDate; }
			set
			{
				if (_planDate != value)
				{
					_planDate = value;
					RaisePropertyChangedEvent("PlanDate");
				}
			}
		}

		private DateTime _correctDate;
		/// <summary>
		/// Дата и время корректировки сообщения
		/// </summary>
		public DateTime CorrectDate
		{
			get { return _correctDate; }
			set
			{
				if (_correctDate != value)
				{
					_correctDate = value;
					RaisePropertyChangedEvent("CorrectDate");
				}
			}
		}

		private decimal _telegramNum;
		/// <summary>
		/// Исходный номер телеграммы
		/// </summary>
		public decimal TelegramNum
		{
			get { return _telegramNum; }
			set
			{
				if (_telegramNum != value)
				{
					_telegramNum = value;
					// The change notification for TelegramNum carries the name "TLGnum", so any
					// listener that filters by property name must match that string.
					RaisePropertyChangedEvent("TLGnum");
				}
			}
		}

		private string _message;
		public string Message
		{
			get { return _message; }
			set
			{
				if (_message != value)
				{
					_message = value;
					RaisePropertyChangedEvent("Message");
				}
			}
		}

		private bool _isSet;
		public bool IsSet
		{
			get { return _isSet; }
			set
			{
				if (_isSet != value)
				{
					_isSet = value;
					RaisePropertyChangedEvent("IsSet");
				}
			}
		}

		private bool _isPermest;
		public bool IsPermest
		{
			get { return _isPermest; }
			set
			{
				if (_isPermest != value)
				{
					_isPermest = value;
					RaisePropertyChangedEvent("IsPermest");
				}
			}
		}

		private bool _isDel;
		/// <summary>
		/// Запись удалена
		/// </summary>
		public bool IsDel
		{
			get { return _isDel; }
			set
			{
				if (_isDel != value)
				{
					_isDel = value;
					RaisePropertyChangedEvent("IsDel");
				}
			}
		}

		private DateTime _updated;
		/// <summary>
		/// Дата-время последнего обновления
		/// </summary>
		public DateTime Updated
		{
			get { return _updated; }
			set
			{
				if (_updated != value)
				{
					_updated = value;
					RaisePropertyChangedEvent("Updated");
				}
			}
		}
		#endregion

		#region Geographical element fields
		private UnderNotam _underNotam;
		/// <summary>
		/// Опподнотам
		/// </summary>
		public UnderNotam UnderNotam
		{
			get { return _underNotam; }
			set
			{
				if (_underNotam != value)
				{
					_underNotam = value;
					RaisePropertyChangedEvent("UnderNotam");
				}
			}
		}

		/// <summary>
		/// Replacing the whole list raises LinkedObjects here. Adding or removing items inside the
		/// list does not pass through this setter.
		/// </summary>
		private EventedList<NotamLinkedObject> _linkedObjects;
		/// <summary>
		/// Связанные с НОТАМ объекты
		/// </summary>
		public EventedList<NotamLinkedObject> LinkedObjects
		{
			get { return _linkedObjects; }
			set
			{
				if (_linkedObjects != value)
				{
					_linkedObjects = value;
					RaisePropertyChangedEvent("LinkedObjects");
				}
			}
		}
		#endregion

		#region Аэронавигационная информациия
		private Telegram _sourceTelegram;
		/// <summary>
		/// Исходная телеграмма АНИ
		/// </summary>
		public Telegram SourceTelegram
		{
			get { return _sourceTelegram; }
			set 
			{
				if (_sourceTelegram != value)
				{
					_sourceTelegram = value;
					RaisePropertyChangedEvent("SourceTelegram");
				}
			}
		}

		/// <summary>
		/// This value has no setter. Only ExtractInfo assigns it, and it points to the same object
		/// as DistrictAirport or DistrictVolume, whichever branch was taken.
		/// </summary>
		private AirspaceElement _districtMembership;
		/// <summary>
		/// Принадлежность к району
		/// </summary>
		public AirspaceElement DistrictMembership
		{
			get { return _districtMembership; }
		}

		/// <summary>
		/// It is null when the matched map point is not an Airport, because ExtractInfo assigns it
		/// with an "as" cast.
		/// </summary>
		private Airport _districtAirport;
		/// <summary>
		/// Аэропорт района
		/// </summary>
		public Airport DistrictAirport
		{
			get { return _districtAirport; }
		}

		/// <summary>
		/// This field is not serialized; OnDeserializedMethod recomputes it from the source
		/// telegram.
		/// </summary>
		private AirspaceVolume _districtVolume;
		/// <summary>
		/// Объѐмный район
		/// </summary>
		public AirspaceVolume DistrictVolume
		{
			get { return _districtVolume; }
		}
		#endregion

		#region Notam header fields
		/// <summary>
		/// CompleteNotamFromTelegram fills the header values directly when the telegram has a NOTAM
		/// header field. Those direct writes raise no change events.
		/// </summary>
		private string _id;
		public string Id
		{
			get { return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					RaisePropertyChangedEvent("Id");
				}
			}
		}

		private string _series;
		public string Series
		{
			get { return _series; }
			set
			{
				if (_series != value)
				{
					_series = value;
					RaisePropertyChangedEvent("Series");
				}
			}
		}

		private string _number;
		public string Number
		{
			get { return _number; }
			set
			{
				if (_number != value)
				{
					_number = value;
					RaisePropertyChangedEvent("Number");
				}
			}
		}

		private DateTime _year;
		public DateTime Year
		{
			get { return _year; }
			set
			{
				if (_year != value)
				{
					_year = value;
					RaisePropertyChangedEvent("Year");
				}
			}
		}

		private NotamType _notamType;
		public NotamType NotamType
		{
			get { return _notamType; }
			set
			{
				if (_notamType != value)
				{
					_notamType = value;
					RaisePropertyChangedEvent("NotamType");
				}
			}
		}

		/// <summary>
		/// The Another* values come only from the telegram header. GetObjectData does not write
		/// them, so after loading they come back solely through OnDeserializedMethod.
		/// </summary>
		private string _anotherId;
		public string AnotherId
		{
			get { return _anotherId; }
			set
			{
				if (_anotherId != value)
				{
					_anotherId = value;
					RaisePropertyChangedEvent("AnotherId");
				}
			}
		}

		private string _anotherSeries;
		public string AnotherSeries
		{
			get { return _anotherSeries; }
			set
			{
				if (_anotherSeries != value)
				{
					_anotherSeries = value;
					RaisePropertyChangedEvent("AnotherSeries");
				}
			}
		}

		private string _anotherNumber;
		public string AnotherNumber
		{
			get { return _anotherNumber; }
			set
			{
				if (_anotherNumber != value)
				{
					_anotherNumber = value;
					RaisePropertyChangedEvent("AnotherNumber");
				}
			}
		}

		private DateTime _anotherYear;
		public DateTime AnotherYear
		{
			get { return _anotherYear; }
			set
			{
				if (_anotherYear != value)
				{
					_anotherYear = value;
					RaisePropertyChangedEvent("AnotherYear");
				}
			}
		}

		/// <summary>
		/// Only this setter assigns the field; neither CompleteNotamFromTelegram nor serialization
		/// touches it.
		/// </summary>
		private Notam _another;
		public Notam Another
		{
			get { return _another; }
			set
			{
				if (_another != value)
				{
					_another = value;
					RaisePropertyChangedEvent("Another");
				}
			}
		}
		#endregion

		#region Fields
		/// <summary>
		/// Field Q keeps the raw value of the telegram's Q field. Its parts are held separately in
		/// the FieldQSubfield properties.
		/// </summary>
		string _fieldQ;
		public string FieldQ
		{
			get { return _fieldQ; }
			set
			{
				if (_fieldQ != value)
				{
					_fieldQ = value;
					RaisePropertyChangedEvent("FieldQ");
				}
			}
		}

		string _fieldA;
		public string FieldA
		{
			get { return _fieldA; }
			set
			{
				if (_fieldA != value)
				{
					_fieldA = value;
					RaisePropertyChangedEvent("FieldA");
				}
			}
		}

		/// <summary>
		/// Field B text is parsed by ExtractInfo into BeginTime, and field C text into EndTime,
		/// using ParseNotamDateTime10Format.
		/// </summary>
		string _fieldB;
		public string FieldB
		{
			get { return _fieldB; }
			set
			{
				if (_fieldB != value)
				{
					_fieldB = value;
					RaisePropertyChangedEvent("FieldB");
				}
			}
		}

		string _fieldC;
		public string FieldC
		{
			get { return _fieldC; }
			set
			{
				if (_fieldC != value)
				{
					_fieldC = value;
					RaisePropertyChangedEvent("FieldC");
				}
			}
		}

		string _fieldD;
		public string FieldD
		{
			get { return _fieldD; }
			set
			{
				if (_fieldD != value)
				{
					_fieldD = value;
					RaisePropertyChangedEvent("FieldD");
				}
			}
		}

		string _fieldE;
		public string FieldE
		{
			get { return _fieldE; }
			set
			{
				if (_fieldE != value)
				{
					_fieldE = value;
					RaisePropertyChangedEvent("FieldE");
				}
			}
		}

		string _fieldF;
		public string FieldF
		{
			get { return _fieldF; }
			set
			{
				if (_fieldF != value)
				{
					_fieldF = value;
					RaisePropertyChangedEvent("FieldF");
				}
			}
		}

		string _fieldG;
		public string FieldG
		{
			get { return _fieldG; }
			set
			{
				if (_fieldG != value)
				{
					_fieldG = value;
					RaisePropertyChangedEvent("FieldG");
				}
			}
		}

		string _fieldQSubfieldA;
		public string FieldQSubfieldA
		{
			get { return _fieldQSubfieldA; }
			set
			{
				if (_fieldQSubfieldA != value)
				{
					_fieldQSubfieldA = value;
					RaisePropertyChangedEvent("FieldQSubfieldA");
				}
			}
		}

		string _fieldQSubfieldB;
		public string FieldQSubfieldB
		{
			get { return _fieldQSubfieldB; }
			set
			{
				if (_fieldQSubfieldB != value)
				{
					_fieldQSubfieldB = value;
					RaisePropertyChangedEvent("FieldQSubfieldB");
				}
			}
		}

		string _fieldQSubfieldC;
		public string FieldQSubfieldC
		{
			get { return _fieldQSubfieldC; }
			set
			{
				if (_fieldQSubfieldC != value)
				{
					_fieldQSubfieldC = value;
					RaisePropertyChangedEvent("FieldQSubfieldC");
				}
			}
		}

		string _fieldQSubfieldD;
		public string FieldQSubfieldD
		{
			get { return _fieldQSubfieldD; }
			set
			{
				if (_fieldQSubfieldD != value)
				{
					_fieldQSubfieldD = value;
					RaisePropertyChangedEvent("FieldQSubfieldD");
				}
			}
		}

		/// <summary>
		/// Subfield E decides in ExtractInfo whether subfield A is matched against airports
		/// (Cyrillic or Latin "A") or against airspace volumes (any other value).
		/// </summary>
		string _fieldQSubfieldE;
		public string FieldQSubfieldE
		{
			get { return _fieldQSubfieldE; }
			set
			{
				if (_fieldQSubfieldE != value)
				{
					_fieldQSubfieldE = value;
					RaisePropertyChangedEvent("FieldQSubfieldE");
				}
			}
		}

		string _fieldQSubfieldF;
		public string FieldQSubfieldF
		{
			get { return _fieldQSubfieldF; }
			set
			{
				if (_fieldQSubfieldF != value)
				{
					_fieldQSubfieldF = value;
					RaisePropertyChangedEvent("FieldQSubfieldF");
				}
			}
		}

		string _fieldQSubfieldG;
		public string FieldQSubfieldG
		{
			get { return _fieldQSubfieldG; }
			set
			{
				if (_fieldQSubfieldG != value)
				{
					_fieldQSubfieldG = value;
					RaisePropertyChangedEvent("FieldQSubfieldG");
				}
			}
		}

		string _fieldQSubfieldH;
		public string FieldQSubfieldH
		{
			get { return _fieldQSubfieldH; }
			set
			{
				if (_fieldQSubfieldH != value)
				{
					_fieldQSubfieldH = value;
					RaisePropertyChangedEvent("FieldQSubfieldH");
				}
			}
		}

		/// <summary>
		/// ExtractInfo sets this from field B, falling back to the current UTC time when parsing
		/// fails.
		/// </summary>
		DateTime _beginTime;
		public DateTime BeginTime
		{
			get { return _beginTime; }
			set
			{
				if (_beginTime != value)
				{
					_beginTime = value;
					RaisePropertyChangedEvent("BeginTime");
				}
			}
		}

		/// <summary>
		/// ExtractInfo sets this from field C; a value of ПОСТ or a parse failure gives
		/// DateTime.MaxValue, so the window never closes.
		/// </summary>
		DateTime _endTime;
		public DateTime EndTime
		{
			get { return _endTime; }
			set
			{
				if (_endTime != value)
				{
					_endTime = value;
					RaisePropertyChangedEvent("EndTime");
				}
			}
		}

		/// <summary>
		/// This is a snapshot taken by ExtractInfo. Nothing here refreshes it as time passes;
		/// CheckIsActive gives the live answer.
		/// </summary>
		bool _isActive;
		public bool IsActive
		{
			get { return _isActive; }
			set
			{
				if (_isActive != value)
				{
					_isActive = value;
					RaisePropertyChangedEvent("IsActive");
				}
			}
		}
		#endregion
		#endregion

		#region Overrides
		/// <summary>
		/// When RestrictionsManager.Notams reports this instance through ContainsByRE,
		/// Utils.SetCheck("Notam") is called before the base event fires. The property-level
		/// override below does the same check.
		/// </summary>
		protected override void RaiseChangedEvent()
		{
			if (RestrictionsManager.Notams.ContainsByRE(this))
			{
				Utils.SetCheck("Notam");
			}
			base.RaiseChangedEvent();
		}

		protected override void RaisePropertyChangedEvent(string propertyName)
		{
			// This runs on each real property change, so the restriction lookup happens once per
			// changed property.
			if (RestrictionsManager.Notams.ContainsByRE(this))
			{
				Utils.SetCheck("Notam");
			}
			base.RaisePropertyChangedEvent(propertyName);
		}
		#endregion

		#region Constructors—destructors
		/// <summary>
		/// Конструктор по-умолчанию
		/// </summary>
		public Notam()
		{
			// The default constructor switches event raising on. The deserialization constructor
			// does not make this call and relies on the base constructor.
			SetAllowRaiseEvents(true, false);
		}

		/// <summary>
		/// Конструктор для десериалищации
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected Notam(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The outer try logs any failure and stops reading. Fields after the failing key keep
			// their default values, and the object is still created.
			try
			{
				_sourceTelegram = (Telegram)info.GetValue("b", typeof(Telegram));

				try
				{
					// GetInt32 throws when "apid" is absent; GetObjectData omits it when the
					// airport was null. The catch then tries a whole object stored under "aip",
					// and if that fails too, the airport stays null.
					int portId = info.GetInt32("apid");
					// The airport is resolved by id against Map.Current, so an id that map does
					// not hold yields whatever FindPort returns for it.
					_airport = Map.Current.FindPort(portId);
				}
				catch
				{
					try
					{
						_airport = (AirspaceElement)info.GetValue("aip", typeof(AirspaceElement));
					}
					catch { }
				}

				try
				{
					int firId = info.GetInt32("firid");
					// The FIR is matched on both volume type FIR and id. A volume of another type
					// with the same id is not taken.
					_fir = Map.Current.Volumes.Find(v => (v.Type == VolumeType.FIR) && (v.Id == firId));
				}
				catch
				{
					try
					{
						_fir = (AirspaceVolume)info.GetValue("fir", typeof(AirspaceVolume));
					}
					catch { }
				}

				// From here on, each key must be present with a compatible type. The first missing
				// one throws and ends reading through the outer catch.
				_notamCode = (string)info.GetValue("code", typeof(string));
				_zonalCenterId = (decimal)info.GetValue("ZCI", typeof(decimal));
				_statesId = (decimal)info.GetValue("StId", typeof(decimal));
				_isPlan = (bool)info.GetValue("iPl", typeof(bool));
				_isNotam = (bool)info.GetValue("iN", typeof(bool));
				_isArch = (bool)info.GetValue("iA", typeof(bool));
				_sender = (string)info.GetValue("Send", typeof(string));
				_text = (string)info.GetValue("Text", typeof(string));
				_isCancel = (bool)info.GetValue("iC", typeof(bool));
				_sendDate = (DateTime)info.GetValue("sDate", typeof(DateTime));
				_planDate = (DateTime)info.GetValue("pDate", typeof(DateTime));
				_correctDate = (DateTime)info.GetValue("cDate", typeof(DateTime));
				_telegramNum = (decimal)info.GetValue("telNum", typeof(decimal));
				_message = (string)info.GetValue("mes", typeof(string));
				_isSet = (bool)info.GetValue("iS", typeof(bool));
				_isPermest = (bool)info.GetValue("iPer", typeof(bool));
				_isDel = (bool)info.GetValue("iD", typeof(bool));
				_updated = (DateTime)info.GetValue("upd", typeof(DateTime));

				// The Another* fields and the district fields are not read here.
				// OnDeserializedMethod rebuilds them from the source telegram.
				_underNotam = (UnderNotam)info.GetValue("unNo", typeof(UnderNotam));
				_linkedObjects = (EventedList<NotamLinkedObject>)info.GetValue("linkObj", typeof(EventedList<NotamLinkedObject>));

				_id = (string)info.GetValue("id", typeof(string));
				_series = (string)info.GetValue("ser", typeof(string));
				_number = (string)info.GetValue("num", typeof(string));
				_year = (DateTime)info.GetValue("year", typeof(DateTime));
				_notamType = (NotamType)info.GetValue("nType", typeof(NotamType));

				_beginTime = (DateTime)info.GetValue("begTi", typeof(DateTime));
				_endTime = (DateTime)info.GetValue("endTi", typeof(DateTime));

				_isActive = (bool)info.GetValue("iAct", typeof(bool));
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
		}
		#endregion

		#region ISerializable interface
		/// <summary>
		/// Сериализация объекта
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, matching the base(info, context) call in the
			// deserialization constructor.
			base.GetObjectData(info, context); //Serialize all other fields from base class

			// The source telegram is stored whole, because OnDeserializedMethod rebuilds most
			// derived values from it.
			info.AddValue("b", _sourceTelegram);

			// Airport and FIR are written as ids only, and only when set. A null reference writes
			// no key, which the constructor treats as a missing value.
			if (!ReferenceEquals(null, _airport))
			{
				info.AddValue("apid", _airport.Id);
			}
			if (!ReferenceEquals(null, _fir))
			{
				info.AddValue("firid", _fir.Id);
			}

			info.AddValue("code", _notamCode);
			info.AddValue("ZCI", _zonalCenterId);
			info.AddValue("StId", _statesId);
			info.AddValue("iPl", _isPlan);
			info.AddValue("iN", _isNotam);
			info.AddValue("iA", _isArch);
			info.AddValue("Send", _sender);
			info.AddValue("Text", _text);
			info.AddValue("iC", _isCancel);
			info.AddValue("sDate", _sendDate);
			info.AddValue("pDate", _planDate);
			info.AddValue("cDate", _correctDate);
			info.AddValue("telNum", _telegramNum);
			info.AddValue("mes", _message);
			info.AddValue("iS", _isSet);
			info.AddValue("iPer", _isPermest);
			info.AddValue("iD", _isDel);
			info.AddValue("upd", _updated);

			info.AddValue("unNo", _underNotam);
			info.AddValue("linkObj", _linkedObjects);

			info.AddValue("id", _id);
			info.AddValue("ser", _series);
			info.AddValue("num", _number);
			info.AddValue("year", _year);
			info.AddValue("nType", _notamType);

			info.AddValue("begTi", _beginTime);
			info.AddValue("endTi", _endTime);

			info.AddValue("iAct", _isActive);
		}

		/// <summary>
		/// Десериализация объекта
		/// </summary>
		/// <param name="context"></param>
		[OnDeserialized]
		protected void OnDeserializedMethod(StreamingContext context)
		{
			try
			{
				// The telegram's own post-deserialization step runs first, so its fields are in
				// place before CompleteNotamFromTelegram reads them.
				if (!ReferenceEquals(null, _sourceTelegram))
				{
					_sourceTelegram.OnDeserializedMethod(null);
				}

				// This overwrites the header, field and time values read from the stream and
				// recomputes the district. A null telegram throws inside that call, and the catch
				// below logs it, leaving the stream values in place.
				CompleteNotamFromTelegram(this, _sourceTelegram);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
		}
		#endregion

		#region Business logic
		/// <summary>
		/// Проверяет активен ли НОТАМ в текущий момент времени
		/// </summary>
		/// <returns>
		/// true, если НОТАМ активен
		/// </returns>
		public bool CheckIsActive()
		{
			// Manager.CurrentUTCTime supplies the moment, so the result depends on that clock
			// rather than the system clock.
			return CheckIsActive(Manager.CurrentUTCTime);
		}

		/// <summary>
		/// Проверяет активен ли НОТАМ в указанный момент времени
		/// </summary>
		/// <param name="time">
		/// Время, для которого выполняется проверка
		/// </param>
		/// <returns>
		/// true, если НОТАМ активен
		/// </returns>
		public bool CheckIsActive(DateTime time)
		{
			// Both ends are inclusive. With BeginTime 10:00 and EndTime 12:00, a time of 12:00
			// exactly gives true and 12:01 gives false. An EndTime of DateTime.MaxValue never
			// expires.
			return ((_beginTime <= time) && (time <= _endTime));
		}

		/// <summary>
		/// Создание НОТАМ из телеграммы
		/// </summary>
		/// <param name="telegram">
		/// Телеграмма
		/// </param>
		/// <returns>
		/// Новый НОТАМ
		/// </returns>
		public static Notam CreateNotamFromTelegram(Telegram telegram)
		{
			// A non-NOTAM telegram gives null rather than an empty instance. A null telegram
			// throws here, before the try.
			if (telegram.Type != TelegramType.NOTAM)
			{
				return null;
			}

			Notam result = new Notam();

			try
			{
				// Exceptions during filling are logged, and the partly filled instance is still
				// returned. Fields set before the failure keep their values.
				CompleteNotamFromTelegram(result, telegram);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Обработка телеграммы для получения информации, представляющей интерес для АРМ РПЛ
		/// </summary>
		/// <param name="notam">
		/// НОТАМ для заполнения
		/// </param>
		/// <param name="telegram">
		/// Телеграмма
		/// </param>
		public static void CompleteNotamFromTelegram(Notam notam, Telegram telegram)
		{
			// For a non-NOTAM telegram the notam is left untouched, including its source telegram.
			if (telegram.Type != TelegramType.NOTAM)
			{
				return;
			}

			// All assignments below go to backing fields directly, so no change events or
			// restriction checks run while the notam is being filled.
			notam._sourceTelegram = telegram;
			NotamHeaderField notamHeaderField = telegram.TelegramField[FieldType.NotamHeader, false] as NotamHeaderField;
			// Without a header field, the header values keep whatever the notam already held.
			if (!ReferenceEquals(null, notamHeaderField))
			{
				notam._id = notamHeaderField.Id;
				notam._series = notamHeaderField.Series;
				notam._number = notamHeaderField.Number;
				notam._year = notamHeaderField.Year;
				notam._notamType = notamHeaderField.NotamType;

				notam._anotherId = notamHeaderField.AnotherId;
				notam._anotherSeries = notamHeaderField.AnotherSeries;
				notam._anotherNumber = notamHeaderField.AnotherNumber;
				notam._anotherYear = notamHeaderField.AnotherYear;
			}

			Field value;
			Field field;
			field = telegram.TelegramField[FieldType.NotamFieldA, false];
			// A missing field, or a field without a value child, gives an empty string. An empty B
			// or C later fails parsing and takes the fallback times in ExtractInfo.
			notam._fieldA = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;
			field = telegram.TelegramField[FieldType.NotamFieldB, false];
			notam._fieldB = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;
			field = telegram.TelegramField[FieldType.NotamFieldC, false];
			notam._fieldC = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;
			field = telegram.TelegramField[FieldType.NotamFieldD, false];
			notam._fieldD = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;
			field = telegram.TelegramField[FieldType.NotamFieldE, false];
			notam._fieldE = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;
			field = telegram.TelegramField[FieldType.NotamFieldF, false];
			notam._fieldF = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;
			field = telegram.TelegramField[FieldType.NotamFieldG, false];
			notam._fieldG = (ReferenceEquals(null, field) || ReferenceEquals(null, (value = field[FieldType.NotamFieldValue, false]))) ? "" : value.Value;

			field = telegram.TelegramField[FieldType.NotamFieldQ, false];
			// Unlike A to G, field Q is read without a null check, so the telegram must contain
			// it. Otherwise this throws, and the callers' catch blocks log it.
			notam._fieldQ = field.Value;
			field = field[FieldType.NotamFieldValue, false];
			// The Q subfields are set only when the Q value child exists. Otherwise they keep
			// their previous values instead of being reset to empty strings.
			if (!ReferenceEquals(null, field))
			{
				notam._fieldQSubfieldA = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldA, false])) ? "" : value.Value;
				notam._fieldQSubfieldB = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldB, false])) ? "" : value.Value;
				notam._fieldQSubfieldC = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldC, false])) ? "" : value.Value;
				notam._fieldQSubfieldD = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldD, false])) ? "" : value.Value;
				notam._fieldQSubfieldE = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldE, false])) ? "" : value.Value;
				notam._fieldQSubfieldF = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldF, false])) ? "" : value.Value;
				notam._fieldQSubfieldG = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldG, false])) ? "" : value.Value;
				notam._fieldQSubfieldH = ReferenceEquals(null, (value = field[FieldType.NotamFieldQSubfieldH, false])) ? "" : value.Value;
			}

			// This must come last because ExtractInfo reads the B, C and Q subfield values set
			// just above.
			notam.ExtractInfo();
		}

		private void ExtractInfo()
		{
			try
			{
				// For an empty or null field B, parsing throws, and the catch makes the notam
				// start at the current UTC time.
				_beginTime = ParseNotamDateTime10Format(_fieldB);
			}
			catch
			{
				_beginTime = Manager.CurrentUTCTime;
			}

			try
			{
				_endTime = ParseNotamDateTime10Format(_fieldC);
			}
			catch
			{
				_endTime = DateTime.MaxValue;
			}

			// This is evaluated against the current time right after both window ends are set.
			_isActive = CheckIsActive();

			bool isAirport = false;
			// Both the Cyrillic and the Latin letter A select the airport branch. A null or any
			// other subfield E value goes to the volume branch.
			switch (_fieldQSubfieldE)
			{
				case "А":
				case "A":
					{
						isAirport = true;
						break;
					}
			}

			string code = _fieldQSubfieldA;

			if (isAirport)
			{
				MapPoint airport;

				// The Points list is locked during the search so that other code locking the same
				// list cannot change it mid-search.
				lock (Manager.Map.Points)
				{
					// The first point whose Code or CodeLat equals subfield A, ignoring case, is
					// taken. With no match the result is null.
					airport = Manager.Map.Points.Find(p => ((string.Compare(p.Code, code, true) == 0) || (string.Compare(p.CodeLat, code, true) == 0)));
				}

				_districtAirport = airport as Airport;
				// This branch leaves _districtVolume as it was, so a second run over the same
				// instance can keep a volume from an earlier run.
				_districtMembership = _districtAirport;
			}
			else
			{
				AirspaceVolume volume;

				lock (Manager.Map.Volumes)
				{
					// Volumes are matched the same way, by Code or CodeLat ignoring case, and this
					// branch leaves _districtAirport untouched.
					volume = Manager.Map.Volumes.Find(v => ((string.Compare(v.Code, code, true) == 0) || (string.Compare(v.CodeLat, code, true) == 0)));
				}

				_districtVolume = volume;
				_districtMembership = volume;
			}
		}

		/// <summary>
		/// Парсинг текста, содержащего дату и время в формате POO-поля B и C к-кода телеграммы
		/// </summary>
		/// <param name="value">
		/// Строка со значением
		/// </param>
		/// <returns>
		/// Интерпретированное значение даты в формате UTC
		/// </returns>
		public static DateTime ParseNotamDateTime10Format(string value)
		{
			// ПОСТ, in any letter case, means no end time and yields DateTime.MaxValue. A null
			// value passes this comparison and then throws at the Length check.
			if (string.Compare(value, "ПОСТ", true) == 0)
			{
				return DateTime.MaxValue;
			}

			// Only the first ten characters are checked and used. Anything after them is ignored.
			if (value.Length < 10)
			{
				throw new ArgumentException(@"Неверный формат", "value");
			}

			for (int i = 0; i < 10; i++)
			{
				if (!Char.IsDigit(value[i]))
				{
					throw new ArgumentException(@"Неверный формат", "value");
				}
			}

			// The digits are read as two-digit year, month, day, hour and minute. A leading 07
			// becomes year 2007, and hour 12 with minute 30 becomes 12:30 UTC.
			Int32 year = Int32.Parse(value.Substring(0, 2));
			Int32 month = Int32.Parse(value.Substring(2, 2));
			Int32 day = Int32.Parse(value.Substring(4, 2));
			Int32 hour = Int32.Parse(value.Substring(6, 2));
			Int32 minute = Int32.Parse(value.Substring(8, 2));

			year += 2000;

			// Out-of-range parts, such as month 13 or hour 25, make the DateTime constructor throw
			// ArgumentOutOfRangeException. ExtractInfo catches this like any other parse failure.
			return new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);
		}

		public override string ToString() {
			// The NOTAM id is shown when present; an empty or null id falls back to the base text.
			return string.IsNullOrEmpty(_id) ? base.ToString() : _id;
		}
		#endregion
	}
}
