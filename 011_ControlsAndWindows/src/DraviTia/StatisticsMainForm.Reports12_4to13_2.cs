/*
 * Builds traffic reports for a pair of stations or towns. ReadForm12_4 and ReadForm13_1 count
 * non-deleted flights in a date range that run in either direction between the two places. Each
 * splits those flights by flag columns and stores the counts on a report form. The GetData12_*n
 * methods fill one form per period from FlyDate1List/FlyDate2List for the stored
 * _FirstId/_SecondId pair and add each period's counters into a total form. They then pass the
 * list, with the periods first and the total last, to table and line-graph renderers. GetData13_1
 * and GetData13_2 fill one form for the single FlyDate1–FlyDate2 range and show it as table,
 * column, bar and pie views.
 */
using System;
using System.Windows.Forms;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {

       	/// <summary>
       	/// Fills a CForm1_4 with four counts from four separate count(*) queries through
       	/// _connection.LoadAkData. The counts are all flights, isdomintairl=0, isdomintairl=0 with
       	/// isinterflight=1, and isdomintairl=1. It then derives iRAKInner and calls FillValues.
       	/// Every query uses the same date range and the same two-way route filter, so the counts
       	/// can be compared and subtracted.
       	/// </summary>
       	public void ReadForm12_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id, string _name2, int _id2)
		{
			// Without a connection the method returns before touching _form, so the form keeps
			// whatever values it already had and FillValues is not called.
			if(!bConnection) {
				return;
			}
						
			string sQuery, Date1, Date2, p1, p2, p3, p4, p5, p6, p;
			
			//общее Кол-во
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0"
				+ " and planarch.fly_date between '"; 
			// The date is cut to its day part and written day first with a two-digit year. It is
			// placed between the quote characters that end sQuery and start and end sr1, so
			// fly_date is compared against these literal strings.
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			string sr1 = "' AND '";
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			// p1..p4 build the first direction: the departure airport belongs to station _id and
			// the actual destination belongs to station _id2. p5 and p6 are then used with p4 and
			// p2 swapped to build the reverse direction.
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; 
			// The concatenation order is: range start, sr1, range end, then (dep in _id AND dest
			// in _id2) OR (dep in _id2 AND dest in _id). The trailing ")))" closes the two IN
			// lists and the outer parenthesis opened in p1.
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int All = _connection.LoadAkData( p );
			
			//Кол-во РАК
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0"
				+ " and planarch.fly_date between '"; 
			// Each block rebuilds the same date and route parts; only sQuery changes, which is
			// what keeps the four counts on one filter.
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; 
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int RAKDom = _connection.LoadAkData( p );
			
			//Кол-во РАК интернац
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0"
				+ " and planarch.isinterflight=1"
				+ " and planarch.fly_date between '"; 
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; 
			// This adds isinterflight=1 to the previous block's condition, so it is a subset of
			// RAKDom. The subtraction below relies on that.
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int RAKInternat = _connection.LoadAkData( p );
			
			//Кол-во ИАК
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=1"
				+ " and planarch.fly_date between '"; 
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID="; 
			// This count uses isdomintairl=1. For rows whose isdomintairl is 0 or 1, RAKDom and
			// IAK together make up All.
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int IAK = _connection.LoadAkData( p );
								
			_form.Date1 = FlyDate1;
			_form.Date2 = FlyDate2;
			_form.iAll = All;
			_form.iRAKAll = RAKDom;
			_form.iRAKInternal = RAKInternat;
			// The inner count is derived, not queried: flights with isdomintairl=0 minus those
			// among them with isinterflight=1. For example, 120 - 45 = 75. The result depends on
			// these two queries sharing the same route and period filter.
			_form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
			_form.iIAK = IAK;
			// The += appends to the form's existing sDate1/sDate2 text, so reusing a form would
			// append the dates a second time.
			_form.sDate1 += _form.Date1.Date.ToString();
			_form.sDate2 += _form.Date2.Date.ToString();
			// FillValues runs last so it sees every counter, including the derived iRAKInner.
			_form.FillValues();
		}
        
        #region 6.1.12 Анализ объемов перевозок аэропортов

        #region 6.2.12.1 Динамика перевозок по месяцевно по видам полетов

        /// <summary>
        /// Monthly report: each period in the date lists gets its own CForm1_1 from ReadForm_1_Un2,
        /// and a separate total form accumulates their counters.
        /// </summary>
        public void GetData12_1n() {
            CForm1_1n _n = new CForm1_1n();

            CForm1_1 _form = new CForm1_1();
            // The third SetBNS argument is i + 1 for period forms and _months + 1 for the total,
            // so the total takes the position after the last period.
            _form._file.SetBNS("param", 6, _n._months + 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";
            // The total's range runs from the first period's start to the twelfth period's end, so
            // both date lists need at least twelve entries, and FlyDate1List/FlyDate2List need at
            // least _months entries for the loop.
            _form.Date1 = FlyDate1List[0];
            _form.Date2 = FlyDate2List[11];
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();

            for (int i = 0; i < _n._months; i++) {
                CForm1_1 _formN = new CForm1_1();
                _formN._file.SetBNS("param", 6, i + 1);
                _formN.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";
                // The value 12 is passed here, while the GetData13 methods pass 13 to the same
                // readers; the pair ids come from the _FirstId/_SecondId fields.
                ReadForm_1_Un2(_formN, FlyDate1List[i], FlyDate2List[i], 12, _FirstId, _SecondId);
                // The total is built only by adding period counters, never by querying the whole
                // range. With periods of 30, 25 and 40 flights, for example, iAll becomes 95.
                _form.iAll += _formN.iAll;
                _form.iInner += _formN.iInner;
                _form.iInternational += _formN.iInternational;
                _form.iTransit += _formN.iTransit;
                _n._formList.Add(_formN);
            }
            // FillValues on the total must follow the loop; called earlier it would see only zeros
            // or partial sums.
            _form.FillValues();
            // The total is appended after all period forms, so it is always the last item of
            // _formList for the renderers.
            _n._formList.Add(_form);

            // The table and the line graph both read the same _n list and are written into the
            // shared _WebBrowserForm1_1 and _graphlineform windows before those are shown.
            SetWebBrowserForm1_1nText(_n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(_n, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }

        #endregion

        #region 6.2.12.2 Динамика перевозок по месяцам по типам полетов

        /// <summary>
        /// Same monthly pattern as GetData12_1n, using CForm1_2 and ReadForm_2_Un2. Eleven counters
        /// are summed into the total form; any counter left out of the loop would stay unsummed in
        /// the total.
        /// </summary>
        public void GetData12_2n() {
            CForm1_2n _nO = new CForm1_2n();

            CForm1_2 _formO = new CForm1_2();
            _formO._file.SetBNS("param", 11, _nO._months + 1);
            _formO.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";
            _formO.Date1 = FlyDate1List[0];
            _formO.Date2 = FlyDate2List[11];
            _formO.sDate1 += _formO.Date1.Date.ToString();
            _formO.sDate2 += _formO.Date2.Date.ToString();

            for (int i = 0; i < _nO._months; i++) {
                CForm1_2 _formN = new CForm1_2();
                _formN._file.SetBNS("param", 11, i + 1);
                _formN.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";
                ReadForm_2_Un2(_formN, FlyDate1List[i], FlyDate2List[i], 12, _FirstId, _SecondId);
                _formO.iAll += _formN.iAll;
                _formO.iRegAll += _formN.iRegAll;
                _formO.iRegInternalAll += _formN.iRegInternalAll;
                _formO.iRegInternalRAK += _formN.iRegInternalRAK;
                _formO.iRegInternalIAK += _formN.iRegInternalIAK;
                _formO.iRegInner += _formN.iRegInner;

                _formO.iChartAll += _formN.iChartAll;
                _formO.iChartInternalAll += _formN.iChartInternalAll;
                _formO.iChartInternalRAK += _formN.iChartInternalRAK;
                _formO.iChartInternalIAK += _formN.iChartInternalIAK;
                _formO.iChartInner += _formN.iChartInner;
                _nO._formList.Add(_formN);
            }
            _formO.FillValues();
            _nO._formList.Add(_formO);

            // The table for this report is also written into _WebBrowserForm1_1, replacing
            // whatever an earlier report put there.
            SetWebBrowserForm1_2nText(_nO, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_2n(_nO, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }

        #endregion

        #region 6.2.12.3 Динамика перевозок по месяцам по характеру полетов

        /// <summary>
        /// Same monthly pattern with CForm1_3 and ReadForm_3_Un2; twelve counters, including
        /// iTransit and the nine iVPRF* values, are summed into the total.
        /// </summary>
        public void GetData12_3n() {
            CForm1_3n _nO = new CForm1_3n();

            CForm1_3 _formO = new CForm1_3();
            _formO._file.SetBNS("param", 12, _nO._months + 1);
            _formO.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
            _formO.Date1 = FlyDate1List[0];
            _formO.Date2 = FlyDate2List[11];
            _formO.sDate1 += _formO.Date1.Date.ToString();
            _formO.sDate2 += _formO.Date2.Date.ToString();

            for (int i = 0; i < _nO._months; i++) {
                CForm1_3 _formN = new CForm1_3();
                _formN._file.SetBNS("param", 12, i + 1);
                _formN.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
                ReadForm_3_Un2(_formN, FlyDate1List[i], FlyDate2List[i], 12, _FirstId, _SecondId);
                _formO.iAll += _formN.iAll;
                _formO.iIOVPRF += _formN.iIOVPRF;
                _formO.iTransit += _formN.iTransit;
                _formO.iVPRFAllAll += _formN.iVPRFAllAll;
                _formO.iVPRFAllInternal += _formN.iVPRFAllInternal;
                _formO.iVPRFAllInner += _formN.iVPRFAllInner;
                _formO.iVPRFMZAll += _formN.iVPRFMZAll;
                _formO.iVPRFMZInternal += _formN.iVPRFMZInternal;
                _formO.iVPRFMZInner += _formN.iVPRFMZInner;
                _formO.iVPRFZoneAll += _formN.iVPRFZoneAll;
                _formO.iVPRFZoneInternal += _formN.iVPRFZoneInternal;
                _formO.iVPRFZoneInner += _formN.iVPRFZoneInner;
                _nO._formList.Add(_formN);
            }
            _formO.FillValues();
            _nO._formList.Add(_formO);

            SetWebBrowserForm1_3nText(_nO, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n(_nO, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }

        #endregion

        #region 6.2.12.4 Динамика перевозок по месяцам по группам авиакомпаний (за период с по )

        /// <summary>
        /// Same monthly pattern with CForm1_4. Each period is read by ReadForm_4_Un2, not by
        /// ReadForm12_4 above, so a change to one of the two readers does not reach the other.
        /// </summary>
        public void GetData12_4n() {
            CForm1_4n _nO = new CForm1_4n();

            CForm1_4 _formO = new CForm1_4();
            _formO._file.SetBNS("param", 5, _nO._months + 1);
            _formO.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";
            _formO.Date1 = FlyDate1List[0];
            _formO.Date2 = FlyDate2List[11];
            _formO.sDate1 += _formO.Date1.Date.ToString();
            _formO.sDate2 += _formO.Date2.Date.ToString();

            for (int i = 0; i < _nO._months; i++) {
                CForm1_4 _formN = new CForm1_4();
                _formN._file.SetBNS("param", 5, i + 1);
                _formN.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";
                ReadForm_4_Un2(_formN, FlyDate1List[i], FlyDate2List[i], 12, _FirstId, _SecondId);
                _formO.iAll += _formN.iAll;
                _formO.iRAKAll += _formN.iRAKAll;
                _formO.iRAKInternal += _formN.iRAKInternal;
                _formO.iRAKInner += _formN.iRAKInner;
                _formO.iIAK += _formN.iIAK;
                _nO._formList.Add(_formN);
            }
            // iRAKInner is summed from the monthly values, not derived again.
            _formO.FillValues();
            _nO._formList.Add(_formO);

            SetWebBrowserForm1_4nText(_nO, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(_nO, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }

        #endregion

        #endregion

        #region 6.2.13 Анализ объемов перевозок аэропортов по городам
        
        #region 6.2.13.1 Перевозки по видам полетов

        /// <summary>
        /// Single-range report: one CForm1_1 is filled for the FlyDate1/FlyDate2 fields and drawn
        /// four ways. Each renderer gets its own window argument, and the four are shown only after
        /// all of them are filled.
        /// </summary>
        public void GetData13_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform) {
            CForm1_1 _form = new CForm1_1();
            // Position 1 is used here because there is no period list; the form is the only entry.
            _form._file.SetBNS("param", 6, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";
            // The form is filled by ReadForm_1_Un2 with 13, not by ReadForm13_1 below.
            ReadForm_1_Un2(_form, FlyDate1, FlyDate2, 13, _FirstId, _SecondId);
             
            SetWebBrowserForm1_1Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form, _colform.WebBrowser);
            SetGraphBarForm1_1(_form, _barform.WebBrowser);
            SetGraphPieForm1_1(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

		/// <summary>
		/// Counts flights between two towns rather than two stations. The airport sets come from
		/// VCSR_AIRPORTS_TOWN filtered by T_ID. Otherwise it follows the same two-way date and
		/// route filter as ReadForm12_4.
		/// </summary>
		public void ReadForm13_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id, string _name2, int _id2)
		{
			if(!bConnection) {
				return;
			}

			string sQuery, Date1, Date2, p1, p2, p3, p4, p5, p6, p;
			
			//общее Кол-во
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0"
				+ " and planarch.fly_date between '"; 
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			string sr1 = "' AND '";
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			// As in ReadForm12_4, p1..p4 give the _id to _id2 direction, and p5/p6 with p4 and p2
			// swapped give the reverse. The final ")))" closes the last IN list and both outer
			// parentheses.
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; 
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int All = _connection.LoadAkData( p );

			//Кол-во Международные перевозки
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0"
				+ " and planarch.isinterflight=1"
				+ " and planarch.fly_date between '"; 
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; 
			// This count adds isinterflight=1 to the same filter, so it is a subset of All, which
			// the iInner subtraction relies on.
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int Mezh = _connection.LoadAkData( p );
			
			//Кол-во Транзитные перевозки
			sQuery = "select count(*) as VALUE from planarch where planarch.isdelete=0"
				+ " and planarch.istransit=1"
				+ " and planarch.fly_date between '"; 
			Date1 = FlyDate1.Date.ToString("dd.MM.yy");
			Date2 = FlyDate2.Date.ToString("dd.MM.yy");
			p1 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; p2 = _id.ToString(); 
			p3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; p4 = _id2.ToString(); 
			p5 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
			p6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID="; 
			// The transit count uses istransit=1 on the same filter; it is stored as is and takes
			// no part in any subtraction.
			p = sQuery + Date1 + sr1 + Date2 +  p1 + p2 + p3 + p4 + p5 + p4 + p6 + p2 + ")))"; int Transit = _connection.LoadAkData( p );
								
			_form.Date1 = FlyDate1;
			_form.Date2 = FlyDate2;
			_form.iAll = All;
			_form.iInternational = Mezh;
			// Transit flights are not removed from iInner, so a transit flight with isinterflight
			// other than 1 is counted both in iTransit and in iInner.
			_form.iTransit = Transit;
			// iInner is derived, not queried: with 200 flights in all and 60 with isinterflight=1,
			// iInner is 140.
			_form.iInner = _form.iAll - _form.iInternational;
			_form.sDate1 += _form.Date1.Date.ToString();
			_form.sDate2 += _form.Date2.Date.ToString();
			_form.FillValues();
		}
        
        #endregion

        #region 6.2.13.2 Перевозки по типам полетов

        /// <summary>
        /// Single-range report with CForm1_2: ReadForm_2_Un2 is called with 13 for the
        /// FlyDate1/FlyDate2 fields. The one form is then rendered as a table, a column graph, a
        /// bar graph and a pie graph in the windows passed in.
        /// </summary>
        public void GetData13_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform) {
            CForm1_2 _formN = new CForm1_2();
            _formN._file.SetBNS("param", 11, 1);
            _formN.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";
            ReadForm_2_Un2(_formN, FlyDate1, FlyDate2, 13, _FirstId, _SecondId);

            SetWebBrowserForm1_2Text(_formN, _tform.WebBrowser);
            SetGraphColumnForm1_2(_formN, _colform.WebBrowser);
            SetGraphBarForm1_2(_formN, _barform.WebBrowser);
            SetGraphPieForm1_2(_formN, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        #endregion
        
        #endregion

    }
}
