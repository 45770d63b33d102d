/*
 * Holds one report of flight counts by airline group: a total, a RAK all count with international
 * and inner parts, and an IAK count, each with a caption. FillValues writes the five integers into
 * the report's ZENDALORFormBaseText as '<'-terminated strings. CForm1_4n lists reports, and
 * CForm1_4s pairs two lists with Delta4Form1_4 rows of five doubles.
 */
using System.Collections.Generic;

namespace DraviTia
{
	public class CForm1_4
	{
		#region Data
		public ZENDALORFormBaseText _file;
		#endregion
		public virtual string sName		{ get; set; }
		public virtual string sAll		{ get; set; }
		public virtual string sRAKAll	{ get; set; }
		public virtual string sRAKInternal { get; set; }
		public virtual string sRAKInner { get; set;	}
		public virtual string sIAK		{ get; set; }
		public virtual string sDate1	{ get; set; }
		public virtual string sDate2	{ get; set; }
		#region Values
		public virtual int iAll			{ get; set; }
		public virtual int iRAKAll { get; set; }
		public virtual int iRAKInternal { get; set; }
		public virtual int iRAKInner { get; set; }
		public virtual int iIAK			{ get; set; }
		public virtual System.DateTime Date1 { get; set; }
		public virtual System.DateTime Date2 { get; set; }
		#endregion

		#region Constructors
		#region default
		public CForm1_4()
		{
			_file						= new ZENDALORFormBaseText();
			sName						= "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ В ВОЗДУШНОМ ПРОСТРАНСТВЕ РОССИЙСКОЙ ФЕДЕРАЦИИ ПО ГРУППАМ АВИАКОМПАНИЙ";
			sAll						= "Всего";
			sRAKAll						= "Всего РАК";
			sRAKInternal = "Международные РАК";
			sRAKInner = "Внутренние РАК";
			sIAK						= "ИАК";
			sDate1						= "Начало периода:";
			sDate2						= "Окончание периода:";
		}
		#endregion
		#endregion
		/// <summary>
		/// Appends five entries: iAll, iRAKAll, iRAKInternal, iRAKInner, iIAK, e.g. 3 becomes
		/// '3&lt;'. Repeated calls append again, and the dates are not written.
		/// </summary>
		public void FillValues()
		{
			_file._values.Add(iAll.ToString() + "<");
			_file._values.Add(iRAKAll.ToString() + "<");
			_file._values.Add(iRAKInternal.ToString() + "<");
			_file._values.Add(iRAKInner.ToString() + "<");
			_file._values.Add(iIAK.ToString() + "<");
		}
	}
	public class CForm1_4n
	{
		#region Data
		public List<CForm1_4> _formList;
		public int _months;
		#endregion
		#region Constructors
		public CForm1_4n()
		{
			_months				= 12;
			_formList						= new List<CForm1_4>();
		}
		#endregion
	}
	public class Delta4Form1_4
	{
		public double Delta1;
		public double Delta2;
		public double Delta3;
		public double Delta4;
		public double Delta5;
		#region Constructors
		/// <summary>
		/// All five fields start at 0, since double fields default to 0.
		/// </summary>
		public Delta4Form1_4()
		{
			Delta1					= 0;
			Delta2					= 0;
			Delta3					= 0;
			Delta4					= 0;
			Delta4					= 0;
			Delta5					= 0;
		}
		#endregion
	}
	public class CForm1_4s
	{
		#region Data
		public CForm1_4n _formA;
		public CForm1_4n _formB;
		public List<Delta4Form1_4> _formListDelta;
		#endregion
		#region Constructors

		/// <summary>
		/// Both series start empty with _months 12.
		/// </summary>
		public CForm1_4s()
		{
			_formA = new CForm1_4n();
			_formB = new CForm1_4n();

			_formListDelta = new List<Delta4Form1_4>();
		}
		#endregion
	}
}
