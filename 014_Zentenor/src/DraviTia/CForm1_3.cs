/*
 * Holds one report of flight counts by flight character. It has a total, an in/out count and a
 * transit count, then three blocks named VPRFAll, VPRFMZ and VPRFZone, each with an All, an
 * Internal and an Inner count. Every value has a caption string. FillValues writes the twelve
 * integers into the report's ZENDALORFormBaseText as '<'-terminated strings. CForm1_3n lists such
 * reports, and CForm1_3s pairs two lists with a list of Delta4Form1_3 rows of twelve doubles.
 */
using System.Collections.Generic;

namespace DraviTia
{
	public class CForm1_3
	{
		#region Data
		/// <summary>
		/// Output buffer; in this class only FillValues writes to its _values list.
		/// </summary>
		public ZENDALORFormBaseText _file;
		#endregion
		public virtual string sName		{ get; set; }
		public virtual string sAll		{ get; set; }
		public virtual string sIOVPRF	{ get; set; }
		public virtual string sTransit { get; set; }
		public virtual string sVPRFAllAll { get; set; }
		public virtual string sVPRFAllInternal { get; set; }
		public virtual string sVPRFAllInner { get; set; }
		public virtual string sVPRFMZAll { get; set; }
		public virtual string sVPRFMZInternal { get; set; }
		public virtual string sVPRFMZInner { get; set; }
		public virtual string sVPRFZoneAll { get; set; }
		public virtual string sVPRFZoneInternal { get; set; }
		public virtual string sVPRFZoneInner { get; set; }
		public virtual string sDate1	{ get; set; }
		public virtual string sDate2	{ get; set; }
		#region Values
		public virtual int iAll			{ get; set; }
		public virtual int iIOVPRF		{ get; set; }
		public virtual int iTransit { get; set; }
		public virtual int iVPRFAllAll { get; set; }
		public virtual int iVPRFAllInternal { get; set; }
		public virtual int iVPRFAllInner { get; set; }
		public virtual int iVPRFMZAll { get; set; }
		public virtual int iVPRFMZInternal { get; set; }
		public virtual int iVPRFMZInner { get; set; }
		public virtual int iVPRFZoneAll { get; set; }
		public virtual int iVPRFZoneInternal { get; set; }
		public virtual int iVPRFZoneInner { get; set; }
		public virtual System.DateTime Date1 { get; set; }
		public virtual System.DateTime Date2 { get; set; }
		#endregion

		#region Constructors
		#region default
		/// <summary>
		/// The Internal and Inner captions repeat the same text in all three blocks, so each
		/// block's All caption is what names it.
		/// </summary>
		public CForm1_3()
		{
			_file						= new ZENDALORFormBaseText();
			sName						= "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ В ВОЗДУШНОМ ПРОСТРАНСТВЕ РОССИЙСКОЙ ФЕДЕРАЦИИ ПО ХАРАКТЕРУ ПОЛЕТОВ";
			sAll						= "Всего";
			sIOVPRF						= "В/из ВП РФ";
			sTransit = "Транзит через ВП РФ";
			sVPRFAllAll = "Всего Внутри ВП РФ";
			sVPRFAllInternal = "Международные";
			sVPRFAllInner = "Внутренние";
			sVPRFMZAll = "Всего Межзональные";
			sVPRFMZInternal = "Международные";
			sVPRFMZInner = "Внутренние";
			sVPRFZoneAll = "Всего Внутризональные";
			sVPRFZoneInternal = "Международные";
			sVPRFZoneInner = "Внутренние";
			sDate1						= "Начало периода:";
			sDate2						= "Окончание периода:";
		}
		#endregion
		#endregion
		/// <summary>
		/// Writes twelve entries in caption order: iAll, iIOVPRF, iTransit, then All, Internal and
		/// Inner for each block in turn, e.g. 42 becomes '42&lt;'. Nothing clears _values, so
		/// calling twice yields twenty-four entries. Date1 and Date2 are not written.
		/// </summary>
		public void FillValues()
		{
			_file._values.Add(iAll.ToString() + "<");
			_file._values.Add(iIOVPRF.ToString() + "<");
			_file._values.Add(iTransit.ToString() + "<");
			_file._values.Add(iVPRFAllAll.ToString() + "<");
			_file._values.Add(iVPRFAllInternal.ToString() + "<");
			_file._values.Add(iVPRFAllInner.ToString() + "<");
			_file._values.Add(iVPRFMZAll.ToString() + "<");
			_file._values.Add(iVPRFMZInternal.ToString() + "<");
			_file._values.Add(iVPRFMZInner.ToString() + "<");
			_file._values.Add(iVPRFZoneAll.ToString() + "<");
			_file._values.Add(iVPRFZoneInternal.ToString() + "<");
			_file._values.Add(iVPRFZoneInner.ToString() + "<");
		}
	}
	public class CForm1_3n
	{
		#region Data
		/// <summary>
		/// Starts empty; its length is not tied to _months.
		/// </summary>
		public List<CForm1_3> _formList;
		public int _months;
		#endregion
		#region Constructors
		public CForm1_3n()
		{
			// Set to 12; nothing in this class reads it.
			_months				= 12;
			_formList						= new List<CForm1_3>();
		}
		#endregion
	}
	public class Delta4Form1_3
	{
		/// <summary>
		/// The twelve doubles line up in count with the twelve values FillValues writes.
		/// </summary>
		public double Delta1;
		public double Delta2;
		public double Delta3;
		public double Delta4;
		public double Delta5;
		public double Delta6;
		public double Delta7;
		public double Delta8;
		public double Delta9;
		public double Delta10;
		public double Delta11;
		public double Delta12;
		#region Constructors
		/// <summary>
		/// All twelve fields start at 0, since double fields default to 0.
		/// </summary>
		public Delta4Form1_3()
		{
			Delta1					= 0;
			Delta2					= 0;
			Delta3					= 0;
			Delta4					= 0;
			Delta4					= 0;
			Delta5					= 0;
			Delta7					= 0;
			Delta8					= 0;
			Delta9					= 0;
			Delta10					= 0;
			Delta11					= 0;
			Delta12					= 0;
		}
		#endregion
	}
	public class CForm1_3s
	{
		#region Data
		public CForm1_3n _formA;
		public CForm1_3n _formB;
		public List<Delta4Form1_3> _formListDelta;
		#endregion
		#region Constructors

		/// <summary>
		/// Both series start with an empty list and _months 12, and the delta list starts empty.
		/// </summary>
		public CForm1_3s()
		{
			_formA = new CForm1_3n();
			_formB = new CForm1_3n();

			_formListDelta = new List<Delta4Form1_3>();
		}
		#endregion
	}
}
