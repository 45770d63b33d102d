/*
 * Holds one report of flight counts split into all, international, transit and inner flights, with
 * a caption string beside each integer value. FillValues writes the values as '<'-terminated
 * strings into the report's ZENDALORFormBaseText. CForm1_1n gathers such reports in a list.
 * CForm1_1s pairs two lists with a list of per-category double deltas, which nothing here
 * computes.
 */
using System.Collections.Generic;

namespace DraviTia
{
	public class CForm1_1
	{
		#region Data
		/// <summary>
		/// Created by the constructor; FillValues only ever appends to its _values list.
		/// </summary>
		public ZENDALORFormBaseText _file;
		#endregion
		public virtual string sName		{ get; set; }
		public virtual string sAll		{ get; set; }
		public virtual string sInternational { get; set; }
		public virtual string sTransit { get; set; }
		public virtual string sInner { get; set; }
		public virtual string sMax		{ get; set; }
		public virtual string sDateMax	{ get; set; }
		public virtual string sDate1	{ get; set; }
		public virtual string sDate2	{ get; set; }
		#region Values
		public virtual int iAll			{ get; set; }
		public virtual int iInternational { get; set; }
		public virtual int iTransit { get; set; }
		public virtual int iInner { get; set; }
		public virtual int iMax { get; set; }
		public virtual System.DateTime DateMax { get; set; }
		public virtual System.DateTime Date1 { get; set; }
		public virtual System.DateTime Date2 { get; set; }
		#endregion

		#region Constructors
		#region default
		/// <summary>
		/// Only captions are set here; every int starts at 0 and every DateTime at
		/// DateTime.MinValue until a caller assigns it.
		/// </summary>
		public CForm1_1()
		{
			_file						= new ZENDALORFormBaseText();
			sName						= "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ В ВОЗДУШНОМ ПРОСТРАНСТВЕ РОССИЙСКОЙ ФЕДЕРАЦИИ ПО ВИДАМ ПОЛЕТОВ";
			sAll						= "Всего";
			sInternational				= "Международные";
            sTransit                    = "Из них транзит через ВП РФ";
            sInner                      = "Внутренние";
			sMax						= "Макс. сутки";
			sDateMax					= "Макс. суточное количество полетов ВС";
			sDate1						= "Начало периода:";
			sDate2						= "Окончание периода:";
		}
		#endregion
		#endregion
		/// <summary>
		/// Appends six entries in fixed order: all, international, transit, inner, the max-day
		/// date, then iMax, e.g. iAll 15 gives '15&lt;'. Date1 and Date2 are not written, and a
		/// second call appends six more.
		/// </summary>
		public void FillValues()
		{
			_file._values.Add(iAll.ToString() + "<");
			_file._values.Add(iInternational.ToString() + "<");
			_file._values.Add(iTransit.ToString() + "<");
                _file._values.Add(iInner.ToString() + "<");
			// Date drops the time part, so the text shows midnight in the current culture's date
			// format.
			_file._values.Add(DateMax.Date.ToString() + "<");
			_file._values.Add(iMax.ToString() + "<");
		}
	}
	public class CForm1_1n
	{
		#region Data
		public List<CForm1_1> _formList;
		public int _months;
		#endregion
		#region Constructors
		public CForm1_1n()
		{
			// Set to 12; the list is not filled or sized from it here.
			_months				= 12;
			_formList						= new List<CForm1_1>();
		}
		#endregion
	}
	public class Delta4Form1_1
	{
		public double dAll;
		public double dInternational;
		public double dTransit;
		public double dInner;
		#region Constructors
		public Delta4Form1_1()
		{
			// Explicit zeros match the C# default for double fields.
			dAll					= 0;
			dInternational			= 0;
			dTransit				= 0;
			dInner					= 0;
		}
		#endregion
	}
	public class CForm1_1s
	{
		#region Data
		public CForm1_1n _formA;
		public CForm1_1n _formB;
		public List<Delta4Form1_1> _formListDelta;
		#endregion
		#region Constructors

		/// <summary>
		/// Both series start with an empty list and _months 12, and the delta list starts empty.
		/// </summary>
		public CForm1_1s()
		{
			_formA = new CForm1_1n();
			_formB = new CForm1_1n();

			_formListDelta = new List<Delta4Form1_1>();
		}
		#endregion
	}

}
