/*
 * Holds one report of flight counts by flight type: a grand total, then a regular block and a
 * charter block. Each block has an all count, an all-international count, two sub-counts of that
 * and an inner count, and each value has a matching caption. FillValues serialises the eleven
 * integers into the report's ZENDALORFormBaseText as '<'-terminated strings. CForm1_2n gathers
 * reports in a list, and CForm1_2s pairs two such lists with a list of Delta4Form1_2 rows of
 * eleven doubles.
 */
using System.Collections.Generic;

namespace DraviTia
{
	public class CForm1_2
	{
		#region Data
		/// <summary>
		/// Output buffer; in this class only FillValues writes to its _values list.
		/// </summary>
		public ZENDALORFormBaseText _file;
		#endregion
		public virtual string sName		{ get; set; }
		public virtual string sAll		{ get; set; }
		public virtual string sRegAll { get; set; }
		public virtual string sRegInternalAll { get; set; }
		public virtual string sRegInternalRAK { get; set; }
		public virtual string sRegInternalIAK { get; set; }
		public virtual string sRegInner { get; set; }
		public virtual string sChartAll { get; set; }
		public virtual string sChartInternalAll { get; set; }
		public virtual string sChartInternalRAK { get; set; }
		public virtual string sChartInternalIAK { get; set; }
		public virtual string sChartInner { get; set; }
		public virtual string sDate1	{ get; set; }
		public virtual string sDate2	{ get; set; }
		#region Values
		public virtual int iAll			{ get; set; }
		public virtual int iRegAll { get; set; }
		public virtual int iRegInternalAll { get; set; }
		public virtual int iRegInternalRAK { get; set; }
		public virtual int iRegInternalIAK { get; set; }
		public virtual int iRegInner { get; set; }
		public virtual int iChartAll { get; set; }
		public virtual int iChartInternalAll { get; set; }
		public virtual int iChartInternalRAK { get; set; }
		public virtual int iChartInternalIAK { get; set; }
		public virtual int iChartInner { get; set; }
		public virtual System.DateTime Date1 { get; set; }
		public virtual System.DateTime Date2 { get; set; }
		#endregion

		#region Constructors
		#region default
		/// <summary>
		/// The regular and charter sub-count captions have identical text, so only their position
		/// tells the blocks apart.
		/// </summary>
		public CForm1_2()
		{
			_file						= new ZENDALORFormBaseText();
			sName						= "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ В ВОЗДУШНОМ ПРОСТРАНСТВЕ РОССИЙСКОЙ ФЕДЕРАЦИИ ПО ТИПАМ ПОЛЕТОВ";
			sAll						= "Всего";
			sRegAll                     = "Всего РЕГУЛЯРНЫЕ";
            sRegInternalAll = "Всего РЕГУЛЯРНЫЕ Международные";
            sRegInternalRAK = "Из них РАК";
			sRegInternalIAK = "Из них ИАК";
			sRegInner = "РЕГУЛЯРНЫЕ Внутренние";
			sChartAll = "Всего ЧАРТЕРНЫЕ";
			sChartInternalAll = "Всего ЧАРТЕРНЫЕ Международные";
			sChartInternalRAK = "Из них РАК";
			sChartInternalIAK = "Из них ИАК";
			sChartInner = "ЧАРТЕРНЫЕ Внутренние";
			sDate1						= "Начало периода:";
			sDate2						= "Окончание периода:";
		}
		#endregion
		#endregion
		/// <summary>
		/// Writes eleven entries: iAll, the five regular values, then the five charter values, each
		/// as the decimal number plus '&lt;', e.g. 7 becomes '7&lt;'. _values is not cleared first,
		/// so a second call leaves twenty-two entries. Date1 and Date2 are not written.
		/// </summary>
		public void FillValues()
		{
			_file._values.Add(iAll.ToString() + "<");
			_file._values.Add(iRegAll.ToString() + "<");
			_file._values.Add(iRegInternalAll.ToString() + "<");
			_file._values.Add(iRegInternalRAK.ToString() + "<");
			_file._values.Add(iRegInternalIAK.ToString() + "<");
			_file._values.Add(iRegInner.ToString() + "<");
			_file._values.Add(iChartAll.ToString() + "<");
			_file._values.Add(iChartInternalAll.ToString() + "<");
			_file._values.Add(iChartInternalRAK.ToString() + "<");
			_file._values.Add(iChartInternalIAK.ToString() + "<");
			_file._values.Add(iChartInner.ToString() + "<");
		}
	}
	public class CForm1_2n
	{
		#region Data
		/// <summary>
		/// Starts empty; its length is not tied to _months.
		/// </summary>
		public List<CForm1_2> _formList;
		public int _months;
		#endregion
		#region Constructors
		public CForm1_2n()
		{
			// Set to 12; nothing in this class reads it.
			_months				= 12;
			_formList						= new List<CForm1_2>();
		}
		#endregion
	}
	public class Delta4Form1_2
	{
		/// <summary>
		/// The eleven doubles line up in count with the eleven values FillValues writes.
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
		#region Constructors
		/// <summary>
		/// All eleven fields start at 0, since double fields default to 0.
		/// </summary>
		public Delta4Form1_2()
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
		}
		#endregion
	}
	public class CForm1_2s
	{
		#region Data
		public CForm1_2n _formA;
		public CForm1_2n _formB;
		public List<Delta4Form1_2> _formListDelta;
		#endregion
		#region Constructors

		/// <summary>
		/// Both series start with an empty list and _months 12, and the delta list starts empty.
		/// </summary>
		public CForm1_2s()
		{
			_formA = new CForm1_2n();
			_formB = new CForm1_2n();

			_formListDelta = new List<Delta4Form1_2>();
		}
		#endregion
	}
}
