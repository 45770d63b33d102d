/*
 * Builds flight-count statistics for one airport or one airline and puts them into HTML report
 * pages and charts. The ReadForm methods run a series of SQL count queries over planarch for a
 * date range through _connection.LoadAkData. They store the numbers, plus derived remainders, on a
 * report form object and then call FillValues. The GetData…n methods repeat a per-month read over
 * the shared FlyDate1List and FlyDate2List, append a grand-total form summed from the months, and
 * pass the list to HTML and line-chart writers. GetData6_1s compares two years month by month as
 * percentages, and the GetData11 methods render one period as a table plus column, bar and pie
 * charts.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DraviTia
{
	public partial class StatisticsMainForm : Form
	{
        /// <summary>
        /// Fills _form with four counts for the airport whose id is _id over the inclusive date
        /// range: all flights, those with isdomintairl=0, the subset of those also marked
        /// isinterflight=1, and those with isdomintairl=1. Each query keeps only rows with
        /// isdelete=0 and both the departure and actual-destination airport-history ids set. A row
        /// also needs either id to be among the H_ID values listed for this A_ID in VCSR_AIRPORTS,
        /// so a flight with both ends at this airport is counted once.
        /// </summary>
        public void ReadForm6_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Without an open connection the method returns before touching _form, so its counts,
            // dates and FillValues output stay as they were.
            if (!bConnection)
            {
                return;
            }

            string s_request1, s1, s2, s3, s4, s5, s6;
            // Closes the quoted start date and opens the quoted end date, which turns the two
            // formatted dates into between 'start' AND 'end'.
            string strand = "' AND '";

            s_request1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            int retrn1, retrn2, retrn3, retrn4;
            // Dates go into the SQL text as strings with a two-digit year, so 5 March 2006 becomes
            // 05.03.06, and the query depends on the database reading that text as a date.
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s3 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s4 = _id.ToString();
            s5 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            // Example: 1 and 31 January 2006 with _id 7 give ...between '01.01.06' AND '31.01.06'
            // AND ... A_ID=7) or planarch.FACTDEST_aprthist_id IN (... A_ID=7)). s4 is used twice,
            // once per subquery, and the closing "))" ends the second subquery and then the OR
            // group.
            s6 = s_request1 + s1 + strand + s2 + s3 + s4 + s5 + s4 + "))";
            retrn1 = _connection.LoadAkData(s6);

            // Same filter as the first query plus isdomintairl=0. The s1 to s5 pieces are rebuilt
            // with identical values, so only s_request1 differs between these blocks.
            s_request1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0 and planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s3 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s4 = _id.ToString();
            s5 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s6 = s_request1 + s1 + strand + s2 + s3 + s4 + s5 + s4 + "))";
            retrn2 = _connection.LoadAkData(s6);

            // Narrows the isdomintairl=0 set to isinterflight=1. retrn3 therefore counts a subset
            // of the rows retrn2 counts, which keeps the difference computed below at zero or more
            // as long as the data does not change between the queries.
            s_request1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s3 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s4 = _id.ToString();
            s5 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s6 = s_request1 + s1 + strand + s2 + s3 + s4 + s5 + s4 + "))";
            retrn3 = _connection.LoadAkData(s6);

            // Counts flights with isdomintairl=1 under the same airport and date filter; this
            // count is stored as is and not split further.
            s_request1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=1 and planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s3 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s4 = _id.ToString();
            s5 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            s6 = s_request1 + s1 + strand + s2 + s3 + s4 + s5 + s4 + "))";
            retrn4 = _connection.LoadAkData(s6);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = retrn1;
            _form.iRAKAll = retrn2;
            _form.iRAKInternal = retrn3;
            // iRAKInner is not queried: it is the isdomintairl=0 count minus its isinterflight=1
            // part, e.g. 120 - 45 = 75.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = retrn4;
            // sDate1 and sDate2 are appended to, not replaced. They end up holding whatever text
            // the form started with, followed by Date.ToString(), which prints the date with a
            // midnight time in the current culture's general format. A second call on the same
            // form would append a second time.
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            // FillValues runs last so that it sees every count and date set above.
            _form.FillValues();
        }

		/// <summary>
		/// Builds a monthly report by flight kind for the current airport. Each month gets its own
		/// CForm1_1, filled by ReadForm_1_Un with the value 6 and _ElementId, and a total form
		/// holds the sums of the monthly counts. The total is added after the months, so it is the
		/// last entry of _formList. The table and the line chart are both written before the two
		/// windows are shown.
		/// </summary>
		public void GetData6_1n()
		{
			CForm1_1n _formn = new CForm1_1n();
			CForm1_1 _formnn = new CForm1_1();
			// The total takes SetBNS slot _months + 1, the one after the per-month slots 1 to
			// _months used in the loop, so it does not share a slot with any month.
			_formnn._file.SetBNS("param", 6, _formn._months + 1);
			_formnn.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
			// The total's period runs from the first start date to FlyDate2List[11], the twelfth
			// end date, so both lists need at least 12 entries.
			_formnn.Date1 = FlyDate1List[0];
			_formnn.Date2 = FlyDate2List[11];
			_formnn.sDate1 += _formnn.Date1.Date.ToString();
			_formnn.sDate2 += _formnn.Date2.Date.ToString();
			for (int i = 0; i < _formn._months; i++)
			{
				CForm1_1 _form6 = new CForm1_1();
				_form6._file.SetBNS("param", 6, i + 1);
				_form6.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
				ReadForm_1_Un(_form6, FlyDate1List[i], FlyDate2List[i], 6, _ElementId);
				// Each month's counts are added onto the fresh total form's fields; e.g. months of
				// 10, 12 and 9 flights give an iAll of 31 when the field starts at zero.
				_formnn.iAll += _form6.iAll;
			    _formnn.iInner += _form6.iInner;
			    _formnn.iInternational += _form6.iInternational;
			    _formnn.iTransit += _form6.iTransit;
				_formn._formList.Add(_form6);
			}
			// FillValues on the total runs only after the loop, once every month has been added.
			_formnn.FillValues();
			_formn._formList.Add(_formnn);
			// Both writers get the same _formn. The text goes to _WebBrowserForm1_1 and the line
			// chart to _graphlineform.
			SetWebBrowserForm1_1nText(_formn, _WebBrowserForm1_1.WebBrowser);
			SetGraphLineForm1_1n(_formn, _graphlineform.WebBrowser);
			_WebBrowserForm1_1.Show();
			_graphlineform.Show();
		}

		/// <summary>
		/// Same monthly pattern as GetData6_1n, but by flight type. ReadForm_2_Un fills each month,
		/// the total sums all eleven regular and charter counts, and the forms use SetBNS slot 11.
		/// </summary>
		public void GetData6_2n()
		{
			CForm1_2n _formn = new CForm1_2n();
			CForm1_2 _formnn = new CForm1_2();
			_formnn._file.SetBNS("param", 11, _formn._months + 1);
			_formnn.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
			_formnn.Date1 = FlyDate1List[0];
			_formnn.Date2 = FlyDate2List[11];
			_formnn.sDate1 += _formnn.Date1.Date.ToString();
			_formnn.sDate2 += _formnn.Date2.Date.ToString();
			for (int i = 0; i < _formn._months; i++)
			{
				CForm1_2 _form11 = new CForm1_2();
				_form11._file.SetBNS("param", 11, i + 1);
				_form11.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
				// ReadForm_2_Un gets the value 6 here, as in the other airport reports; the
				// GetData11 methods pass 11 together with the same _ElementId.
				ReadForm_2_Un(_form11, FlyDate1List[i], FlyDate2List[i], 6, _ElementId);
				_formnn.iAll += _form11.iAll;
                _formnn.iRegAll += _form11.iRegAll;
                _formnn.iRegInternalAll += _form11.iRegInternalAll;
                _formnn.iRegInternalRAK += _form11.iRegInternalRAK;
                _formnn.iRegInternalIAK += _form11.iRegInternalIAK;
                _formnn.iRegInner += _form11.iRegInner;
                _formnn.iChartAll += _form11.iChartAll;
                _formnn.iChartInternalAll += _form11.iChartInternalAll;
                _formnn.iChartInternalRAK += _form11.iChartInternalRAK;
                _formnn.iChartInternalIAK += _form11.iChartInternalIAK;
                _formnn.iChartInner += _form11.iChartInner;
				_formn._formList.Add(_form11);
			}
			_formnn.FillValues();
			_formn._formList.Add(_formnn);
			SetWebBrowserForm1_2nText(_formn, _WebBrowserForm1_1.WebBrowser);
			SetGraphLineForm1_2n(_formn, _graphlineform.WebBrowser);
			_WebBrowserForm1_1.Show();
			_graphlineform.Show();
		}

		/// <summary>
		/// Same monthly pattern by flight character. ReadForm_3_Un fills each month, the total sums
		/// the twelve counts below, and the forms use SetBNS slot 12.
		/// </summary>
		public void GetData6_3n()
		{
			CForm1_3n _formn = new CForm1_3n();
			CForm1_3 _formnn = new CForm1_3();
			_formnn._file.SetBNS("param", 12, _formn._months + 1);
			_formnn.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
			_formnn.Date1 = FlyDate1List[0];
			_formnn.Date2 = FlyDate2List[11];
			_formnn.sDate1 += _formnn.Date1.Date.ToString();
			_formnn.sDate2 += _formnn.Date2.Date.ToString();
			for (int i = 0; i < _formn._months; i++)
			{
				CForm1_3 _form12 = new CForm1_3();
				_form12._file.SetBNS("param", 12, i + 1);
				_form12.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
				ReadForm_3_Un(_form12, FlyDate1List[i], FlyDate2List[i], 6, _ElementId);
				_formnn.iAll += _form12.iAll;
                _formnn.iIOVPRF += _form12.iIOVPRF;
                _formnn.iTransit += _form12.iTransit;
                _formnn.iVPRFAllAll += _form12.iVPRFAllAll;
                _formnn.iVPRFAllInternal += _form12.iVPRFAllInternal;
                _formnn.iVPRFAllInner += _form12.iVPRFAllInner;
                _formnn.iVPRFMZAll += _form12.iVPRFMZAll;
                _formnn.iVPRFMZInternal += _form12.iVPRFMZInternal;
                _formnn.iVPRFMZInner += _form12.iVPRFMZInner;
                _formnn.iVPRFZoneAll += _form12.iVPRFZoneAll;
                _formnn.iVPRFZoneInternal += _form12.iVPRFZoneInternal;
                _formnn.iVPRFZoneInner += _form12.iVPRFZoneInner;
				_formn._formList.Add(_form12);
			}
			_formnn.FillValues();
			_formn._formList.Add(_formnn);
			SetWebBrowserForm1_3nText(_formn, _WebBrowserForm1_1.WebBrowser);
			SetGraphLineForm1_3n(_formn, _graphlineform.WebBrowser);
			_WebBrowserForm1_1.Show();
			_graphlineform.Show();
		}

		/// <summary>
		/// Same monthly pattern by airline group with SetBNS slot 5. The total adds all five
		/// counts, including iRAKInner, month by month rather than recomputing any of them from
		/// other totals.
		/// </summary>
		public void GetData6_4n()
		{
			CForm1_4n _formn = new CForm1_4n();
			CForm1_4 _formnn = new CForm1_4();
			_formnn._file.SetBNS("param", 5, _formn._months + 1);
			_formnn.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО группам авиакомпаний";
			_formnn.Date1 = FlyDate1List[0];
			_formnn.Date2 = FlyDate2List[11];
			_formnn.sDate1 += _formnn.Date1.Date.ToString();
			_formnn.sDate2 += _formnn.Date2.Date.ToString();
			for (int i = 0; i < _formn._months; i++)
			{
				CForm1_4 _form6 = new CForm1_4();
				_form6._file.SetBNS("param", 5, i + 1);
				_form6.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО группам авиакомпаний";
				ReadForm_4_Un(_form6, FlyDate1List[i], FlyDate2List[i], 6, _ElementId);
				_formnn.iAll += _form6.iAll;
                _formnn.iRAKAll += _form6.iRAKAll;
                _formnn.iRAKInternal += _form6.iRAKInternal;
                _formnn.iRAKInner += _form6.iRAKInner;
                _formnn.iIAK += _form6.iIAK;
				_formn._formList.Add(_form6);
			}
			_formnn.FillValues();
			_formn._formList.Add(_formnn);
			SetWebBrowserForm1_4nText(_formn, _WebBrowserForm1_1.WebBrowser);
			SetGraphLineForm1_4n(_formn, _graphlineform.WebBrowser);
			_WebBrowserForm1_1.Show();
			_graphlineform.Show();
		}

		/// <summary>
		/// Collects one year's monthly flight-kind counts through ReadForm6_1 for the current
		/// airport and returns them with a total form appended last. The forms get no SetBNS slot,
		/// and nothing here calls FillValues on the total. GetData6_1s, the caller in this class,
		/// reads only the counts, sName and dates.
		/// </summary>
		public CForm1_1n GetDataFor6_1s()
		{
			CForm1_1n _formn = new CForm1_1n();
			CForm1_1 _formnn = new CForm1_1();
			_formnn.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
			_formnn.Date1 = FlyDate1List[0];
			_formnn.Date2 = FlyDate2List[11];
			_formnn.sDate1 += _formnn.Date1.Date.ToString();
			_formnn.sDate2 += _formnn.Date2.Date.ToString();
			// The loop reads FlyDate1List and FlyDate2List as they stand when this method is
			// called, so the result follows whatever date lists were set up just before.
			for (int i = 0; i < _formn._months; i++)
			{
				CForm1_1 _form6 = new CForm1_1();
				_form6.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
				ReadForm6_1(_form6, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
				_formnn.iAll += _form6.iAll;
				_formnn.iInner += _form6.iInner;
				_formnn.iInternational += _form6.iInternational;
				_formnn.iTransit += _form6.iTransit;
				_formn._formList.Add(_form6);
			}
			_formn._formList.Add(_formnn);
			return _formn;
		}

		/// <summary>
		/// Compares two years of monthly flight-kind counts. Each year is collected into its own
		/// CForm1_1n. For each of 13 rows, the first year's count is expressed as a percentage of
		/// the second year's, and everything is then written into the report page.
		/// </summary>
		public void GetData6_1s()
		{

			CForm1_1s _form = new CForm1_1s();

            // Each MakeDateList call comes directly before the GetDataFor6_1s call for its year,
            // because GetDataFor6_1s reads FlyDate1List and FlyDate2List at the moment it runs.
            MakeDateList(2005);
			CForm1_1n _formn2005 = GetDataFor6_1s();

            MakeDateList(2006);
			CForm1_1n _formn2006 = GetDataFor6_1s();

			_form._formA = _formn2005;
			_form._formB = _formn2006;

			// The 13 rows are 12 months plus the total appended last. Both lists therefore need at
			// least 13 entries, which holds when _months is 12.
			for (int i = 0; i < 13; i++)
			{
				Delta4Form1_1 _dForm = new Delta4Form1_1();
				// Takes the ratio of the first year to the second and multiplies it by 100; e.g.
				// 150 flights against 200 gives 75.0. The casts to double avoid integer division.
				// A zero second-year count yields Infinity, or NaN when both counts are zero,
				// rather than an exception.
				_dForm.dAll = 100 * ((double)_formn2005._formList[i].iAll / (double)_formn2006._formList[i].iAll);
				_dForm.dInternational = 100 * ((double)_formn2005._formList[i].iInternational / (double)_formn2006._formList[i].iInternational);
				_dForm.dTransit = 100 * ((double)_formn2005._formList[i].iTransit / (double)_formn2006._formList[i].iTransit);
				_dForm.dInner = 100 * ((double)_formn2005._formList[i].iInner / (double)_formn2006._formList[i].iInner);
				_form._formListDelta.Add(_dForm);
			}

			// The page is written into _WebBrowserForm1_1's browser, the same window the monthly
			// reports use, and the window is shown after filling.
			SetWebBrowserForm1_1s(_form, _WebBrowserForm1_1.WebBrowser);
			_WebBrowserForm1_1.Show();
		}

		/// <summary>
		/// Writes the two-year comparison into the loaded HTML page, looking up each cell by
		/// element id. A missing id makes GetElementById return null and the InnerText assignment
		/// throw, so the page has to define every id used here.
		/// </summary>
		public void SetWebBrowserForm1_1s(CForm1_1s form1_1s, WebBrowser _bro)
		{
			HtmlDocument _doc = _bro.Document;
			HtmlElement _tmpele;

			// запись наименования таблицы
			_tmpele = _doc.GetElementById("name1");
			// The title and start date come from the first year's total form and the end date from
			// the second year's total form, the last entry of each list, so the period shown spans
			// both years.
			_tmpele.InnerText = form1_1s._formA._formList.Last().sName;

			_tmpele = _doc.GetElementById("date1");
			_tmpele.InnerText = @"Начало периода: " + form1_1s._formA._formList.Last().Date1.Date.ToString();
			_tmpele = _doc.GetElementById("date2");
			_tmpele.InnerText = @"Окончание периода: " + form1_1s._formB._formList.Last().Date2.Date.ToString();

			// Row i+1 uses ids with the suffixes .1 to .13. Each category has three columns, first
			// year, second year and percentage: yo1/yo2/yo3 for all flights, yo4/yo5/yo6 for
			// international, yo7/yo8/yo9 for transit and yo10/yo11/yo12 for inner. For example,
			// the all-flights cells of row 3 are yo1.3, yo2.3 and yo3.3.
			for (int i = 0; i < 13; i++)
			{
				string s_elemid = "yo1." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formA._formList[i].iAll.ToString();
				s_elemid = "yo4." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formA._formList[i].iInternational.ToString();
				s_elemid = "yo7." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formA._formList[i].iTransit.ToString();
				s_elemid = "yo10." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formA._formList[i].iInner.ToString();
				s_elemid = "yo2." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formB._formList[i].iAll.ToString();
				s_elemid = "yo5." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formB._formList[i].iInternational.ToString();
				s_elemid = "yo8." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formB._formList[i].iTransit.ToString();
				s_elemid = "yo11." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formB._formList[i].iInner.ToString();
				s_elemid = "yo3." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				// The format 00.0 keeps at least two integer digits and one decimal: 75 prints
				// 75.0, 7.5 prints 07.5 and 150 prints 150.0.
				_tmpele.InnerText = form1_1s._formListDelta[i].dAll.ToString("00.0");
				s_elemid = "yo6." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formListDelta[i].dInternational.ToString("00.0");
				s_elemid = "yo9." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formListDelta[i].dTransit.ToString("00.0");
				s_elemid = "yo12." + (i + 1).ToString();
				_tmpele = _doc.GetElementById(s_elemid);
				_tmpele.InnerText = form1_1s._formListDelta[i].dInner.ToString("00.0");
			}
		}

		/// <summary>
		/// Shows one period's flight-kind counts for an airline. A single CForm1_1 in SetBNS slot 1
		/// is filled by ReadForm_1_Un with 11 and _ElementId over FlyDate1 and FlyDate2. The form
		/// is then written into the table, column, bar and pie windows passed in, and the windows
		/// are shown only after all four are filled.
		/// </summary>
		public void GetData11_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
		{
			CForm1_1 _form6 = new CForm1_1();
			_form6._file.SetBNS("param", 6, 1);
			_form6.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
			ReadForm_1_Un(_form6, FlyDate1, FlyDate2, 11, _ElementId);

			SetWebBrowserForm1_1Text(_form6, _tform.WebBrowser);
			SetGraphColumnForm1_1(_form6, _colform.WebBrowser);
			SetGraphBarForm1_1(_form6, _barform.WebBrowser);
			SetGraphPieForm1_1(_form6, _pieform.WebBrowser);

			_tform.Show();
			_colform.Show();
			_barform.Show();
			_pieform.Show();
		}

		/// <summary>
		/// Fills _form with three airline counts over the date range: all flights, isinterflight=1
		/// and istransit=1. Each query matches rows whose calc_airlhist_id is among the H_ID values
		/// listed for _ak_id in VCSR_AK_RANGE. Unlike ReadForm6_4, these queries add no isdelete or
		/// airport-null conditions.
		/// </summary>
		public void ReadForm11_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, string _ak_name, int _ak_id)
		{

            if (!bConnection)
            {
                return;
            }

            string s_request1, s1, s2, s3, s4, s5, s6;
            string strand = "' AND '";

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            int retrn1, retrn2, retrn3;
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s3 = "' and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s6 = s_request1 + s1 + strand + s2 + s3 + s4 + ")";
            retrn1 = _connection.LoadAkData(s6);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s5 = "' and planarch.isinterflight=1";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            // Here the quote that closes the end date comes from s5 rather than s3, so s5 has to
            // follow s2 directly. With _ak_id 3 this gives between '01.01.06' AND '31.01.06' and
            // planarch.isinterflight=1 and planarch.calc_airlhist_id IN (... A_ID=3).
            s6 = s_request1 + s1 + strand + s2 + s5 + s3 + s4 + ")";
            retrn2 = _connection.LoadAkData(s6);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s5 = "' and planarch.istransit=1";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s6 = s_request1 + s1 + strand + s2 + s5 + s3 + s4 + ")";
            retrn3 = _connection.LoadAkData(s6);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = retrn1;
            _form.iInternational = retrn2;
            _form.iTransit = retrn3;
            // iInner is derived rather than queried: all minus international, e.g. 300 - 80 = 220.
            // The transit count is stored separately and is not subtracted.
            _form.iInner = _form.iAll - _form.iInternational;
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            _form.FillValues();
        }

		/// <summary>
		/// Same display flow as GetData11_1, but by flight type: a CForm1_2 in SetBNS slot 11 is
		/// filled by ReadForm_2_Un with 11 and _ElementId, then written into the table and the
		/// three chart windows before they are shown.
		/// </summary>
		public void GetData11_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
		{
			CForm1_2 _form = new CForm1_2();
			_form._file.SetBNS("param", 11, 1);
			_form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
			ReadForm_2_Un(_form, FlyDate1, FlyDate2, 11, _ElementId);

			SetWebBrowserForm1_2Text(_form, _tform.WebBrowser);
			SetGraphColumnForm1_2(_form, _colform.WebBrowser);
			SetGraphBarForm1_2(_form, _barform.WebBrowser);
			SetGraphPieForm1_2(_form, _pieform.WebBrowser);

			_tform.Show();
			_colform.Show();
			_barform.Show();
			_pieform.Show();
		}

		/// <summary>
		/// Fills _form with eleven airline counts for the date range. After the overall total come
		/// five counts for typeflight 'S' or 'С' and five for 'N' or 'H'. Each group is split into
		/// all, isinterflight=1, that set with isdomintairl=0, that set with isdomintairl=1, and
		/// isinterflight&lt;&gt;1.
		/// </summary>
		public void ReadForm11_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, string _ak_name, int _ak_id)
		{
            if (!bConnection)
            {
                return;
            }

            string s_request1, s1, s2, s3, s4, s5, s6, s7, s8, s9;
            string strand = "' AND '";

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            int retrn1, retrn2, retrn3, retrn4, retrn5, retrn6, retrn7, retrn8, retrn9, retrn10, retrn11;
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s3 = "' and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s3 + s4 + ")";
            retrn1 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            // The list holds a Latin 'S' and a Cyrillic 'С', which are different characters to the
            // database, so rows with either code are counted.
            s7 = "' and planarch.typeflight IN ('S','С')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s3 + s4 + ")";
            retrn2 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight=1";
            s8 = " and planarch.typeflight IN ('S','С')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s8 + s3 + s4 + ")";
            retrn3 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight=1";
            s6 = " and planarch.isdomintairl=0";
            s8 = " and planarch.typeflight IN ('S','С')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s6 + s8 + s3 + s4 + ")";
            retrn4 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight=1";
            s6 = " and planarch.isdomintairl=1";
            s8 = " and planarch.typeflight IN ('S','С')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            // The pieces are joined in the order s7, s6, s8, s3, s4. The leading quote in s7
            // closes the end date, and s3 opens the subquery that the final ')' closes.
            s9 = s_request1 + s1 + strand + s2 + s7 + s6 + s8 + s3 + s4 + ")";
            retrn5 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            // Inner flights are counted directly with isinterflight<>1 rather than by subtraction.
            // Under SQL comparison rules, rows where isinterflight is NULL match neither =1 nor
            // <>1, so the parts need not add up to the group total.
            s7 = "' and planarch.isinterflight<>1";
            s8 = " and planarch.typeflight IN ('S','С')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s8 + s3 + s4 + ")";
            retrn6 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.typeflight IN ('N','H')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s3 + s4 + ")";
            retrn7 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight=1";
            s8 = " and planarch.typeflight IN ('N','H')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s8 + s3 + s4 + ")";
            retrn8 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight=1";
            s6 = " and planarch.isdomintairl=0";
            s8 = " and planarch.typeflight IN ('N','H')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s6 + s8 + s3 + s4 + ")";
            retrn9 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight=1";
            s6 = " and planarch.isdomintairl=1";
            s8 = " and planarch.typeflight IN ('N','H')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s6 + s8 + s3 + s4 + ")";
            retrn10 = _connection.LoadAkData(s9);

            s_request1 = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            s1 = FlyDate1.Date.ToString("dd.MM.yy");
            s2 = FlyDate2.Date.ToString("dd.MM.yy");
            s7 = "' and planarch.isinterflight<>1";
            s8 = " and planarch.typeflight IN ('N','H')";
            s3 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            s4 = _ak_id.ToString();
            s9 = s_request1 + s1 + strand + s2 + s7 + s8 + s3 + s4 + ")";
            retrn11 = _connection.LoadAkData(s9);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = retrn1;
            _form.iRegAll = retrn2;
            _form.iRegInternalAll = retrn3;
            _form.iRegInternalRAK = retrn4;
            _form.iRegInternalIAK = retrn5;
            _form.iRegInner = retrn6;
            _form.iChartAll = retrn7;
            _form.iChartInternalAll = retrn8;
            _form.iChartInternalRAK = retrn9;
            _form.iChartInternalIAK = retrn10;
            _form.iChartInner = retrn11;
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            _form.FillValues();
        }

		/// <summary>
		/// Same display flow as GetData11_1, but by flight character: a CForm1_3 in SetBNS slot 12
		/// is filled by ReadForm_3_Un with 11 and _ElementId, then written into the table and the
		/// three chart windows before they are shown.
		/// </summary>
		public void GetData11_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
		{
			CForm1_3 _form = new CForm1_3();
			_form._file.SetBNS("param", 12, 1);
			_form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
			ReadForm_3_Un(_form, FlyDate1, FlyDate2, 11, _ElementId);

			SetWebBrowserForm1_3Text(_form, _tform.WebBrowser);
			SetGraphColumnForm1_3(_form, _colform.WebBrowser);
			SetGraphBarForm1_3(_form, _barform.WebBrowser);
			SetGraphPieForm1_3(_form, _pieform.WebBrowser);

			_tform.Show();
			_colform.Show();
			_barform.Show();
			_pieform.Show();
		}
	}
}
