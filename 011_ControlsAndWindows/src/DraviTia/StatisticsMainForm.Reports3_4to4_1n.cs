/*
 * Builds flight-count statistics for the selected element and shows them as tables and charts.
 * Each ReadForm method here joins fixed SQL text with a date range and an id, runs every resulting
 * count query through _connection.LoadAkData, and stores the counts on the form it is given. For
 * some forms it also stores one count minus another, and it then calls FillValues. The GetData4
 * methods fill one form for FlyDate1..FlyDate2 and send it to four windows. The n methods fill one
 * form per period from FlyDate1List/FlyDate2List, add them into a summary form placed last in the
 * list, and send that list to the shared _WebBrowserForm1_1 and _graphlineform windows.
 */
using System.Windows.Forms;
using System;
using Authentication;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace DraviTia
{
    public partial class StatisticsMainForm : System.Windows.Forms.Form
    {
        #region Forms
        /// <summary>
        /// считывание данных в форму 1.4
        /// </summary>
        /// <param name="_form"></param> форма в которую нужно записать данные
        /// <param name="FlyDate1"></param> первая дата за которую считать данные
        /// <param name="FlyDate2"></param> последняя дата за которую считать данные
        /// <param name="_name"></param>
        /// <param name="_id"></param> id ак элемента из списка выбранного
        public void ReadForm3_4(CForm1_4 _form, System.DateTime FlyDate1, System.DateTime FlyDate2, string _name, int _id)
        {
            // Without a connection the method returns before touching _form, so its counts, dates
            // and date strings stay as they were. The n methods still add that form's fields into
            // their totals.
            if (!bConnection)
                return;

            // Counts distinct planarch_id values, so a plan with several routcomp rows in the same
            // FIR is counted once. The two open IN subqueries limit routes to plans whose fly_date
            // falls in the range, and the pnthist join keeps only route components whose
            // begin_pnthist_id has a matching pnthist row. The text ends inside an opening quote,
            // which date1 completes.
            string query1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id " +
                "and pnthist.pnthist_id = routcomp.begin_pnthist_id " +
                "and routes.routes_id IN (select routes_id from routes where planarch_id IN ( " +
                "select planarch_id from planarch where planarch.fly_date between '";
            // Closes the first date literal and opens the second, so the assembled text reads
            // fly_date between 'date1' AND 'date2'. SQL BETWEEN includes both end dates.
            string timebegin = "' AND '";
            // The custom format gives two-digit day, month and year separated by literal dots.
            // Because '.' is not the culture date-separator placeholder, the text does not vary
            // with the current culture.
            string date1 = FlyDate1.Date.ToString("dd.MM.yy");
            string date2 = FlyDate2.Date.ToString("dd.MM.yy");
            // Each tail closes the second date literal and both subqueries with "))". It then
            // drops plans marked isdelete=1 and filters on the FIR id. With _id 7 the query ends
            // "... isdelete=1 )) and routcomp.firs_id=7". Rows whose isdelete is NULL also fail
            // the NOT test and are left out.
            string querymiddle1 = "' and not planarch.isdelete=1 )) and routcomp.firs_id=" + _id.ToString();
            // The iRAKAll query adds isdomintairl=0 to the all-plans filter.
            string querymiddle2 = "' and not planarch.isdelete=1 and planarch.isdomintairl=0 )) and routcomp.firs_id=" + _id.ToString();
            // The RAK flights with isinterflight=1 are stored in iRAKInternal. iRAKInner is then
            // derived from it by subtraction below.
            string querymiddle3 = "' and not planarch.isdelete=1 and planarch.isdomintairl=0 and planarch.isinterflight=1 )) and routcomp.firs_id=" + _id.ToString();
            // The iIAK query uses isdomintairl=1. Plans whose isdomintairl is neither 0 nor 1 fall
            // in neither group but are still counted in iAll.
            string queryend = "' and not planarch.isdelete=1 and planarch.isdomintairl=1 )) and routcomp.firs_id=" + _id.ToString();

            // Four separate queries run in sequence, one per count. Each shares the same prefix
            // and date range and differs only in its tail.
            int iAll = _connection.LoadAkData(query1 + date1 + timebegin + date2 + querymiddle1);
            int iRAKAll = _connection.LoadAkData(query1 + date1 + timebegin + date2 + querymiddle2);
            int iRAKInternal = _connection.LoadAkData(query1 + date1 + timebegin + date2 + querymiddle3);
            int iIAK = _connection.LoadAkData(query1 + date1 + timebegin + date2 + queryend);

            // The raw dates are kept on the form. The date strings below are built from them, not
            // from the parameters.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = iAll;
            _form.iRAKAll = iRAKAll;
            _form.iRAKInternal = iRAKInternal;
            // RAK flights that are not interflight are not queried on their own. They are the RAK
            // total minus the RAK interflight count, for example 70 - 25 = 45.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = iIAK;

            // страка с датами
            _form.sDate1 += _form.Date1.Date.ToString();
            // The += appends the date text to whatever sDate1 and sDate2 already hold, so reading
            // into the same form twice adds the dates twice. DateTime.ToString() without a format
            // uses the current culture and includes the time, which is midnight after .Date.
            _form.sDate2 += _form.Date2.Date.ToString();
            // FillValues runs last, after every count and date on the form has been set.
            _form.FillValues();

        }
        #region formScreens
        /// <summary>
        /// Метод запускающий вывод статистики по видам полетов, сохраняет все месяца в формы и выводит данные на 2 экрана
        /// </summary>
        public void GetData3_1n()
        {
            // _formn collects one CForm1_1 per period plus a summary. _sform is that summary, and
            // its counts are running sums of the monthly forms.
            CForm1_1n _formn = new CForm1_1n();
            CForm1_1 _sform = new CForm1_1();
            // The summary gets index _formn._months + 1, one past the last monthly form, which
            // gets index _months. The second argument is the same for the summary and the monthly
            // forms of this report.
            _sform._file.SetBNS("param", 6, _formn._months + 1);
            _sform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            // The summary's range runs from the start of the first period, FlyDate1List[0], to the
            // end of the twelfth, FlyDate2List[11], whatever _months holds.
            _sform.Date1 = FlyDate1List[0];
            _sform.Date2 = FlyDate2List[11];
            _sform.sDate1 += _sform.Date1.Date.ToString();
            _sform.sDate2 += _sform.Date2.Date.ToString();
            // Each pass reads one period, FlyDate1List[i]..FlyDate2List[i], into a new form
            // numbered i + 1, adds its counts to the summary, and stores it in the list. The lists
            // therefore need at least _months entries.
            for (var i = 0; i < _formn._months; i++)
            {
                CForm1_1 _form = new CForm1_1();
                _form._file.SetBNS("param", 6, i + 1);
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                // ReadForm3_1 runs the queries and calls FillValues for this month. The sums below
                // read the counts it stored, so they must come after this call.
                ReadForm3_1(_form, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                // Each category is summed separately, so the summary's totals equal the totals
                // over all months, field by field.
                _sform.iAll = _sform.iAll + _form.iAll;
                _sform.iInner = _sform.iInner + _form.iInner;
                _sform.iInternational = _sform.iInternational + _form.iInternational;
                _sform.iTransit = _sform.iTransit + _form.iTransit;
                _formn._formList.Add(_form);
            }
            // FillValues on the summary is called only after the loop, so it sees the full totals
            // rather than a partial sum.
            _sform.FillValues();
            // The summary is added after every monthly form, so it is the last item in _formList.
            _formn._formList.Add(_sform);

            // The table view and the line graph both take the whole list, monthly forms and
            // summary. They write into the two shared windows that every n method here uses.
            SetWebBrowserForm1_1nText(_formn, _WebBrowserForm1_1.WebBrowser);

            SetGraphLineForm1_1n(_formn, _graphlineform.WebBrowser);

            // Both shared windows are shown after their browsers have been filled.
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Метод запускающий вывод статистики по типам полетов, сохраняет все месяца в формы и выводит данные на 2 экрана
        /// </summary>
        public void GetData3_2n()
        {
            // Works like GetData3_1n but by flight type. It uses CForm1_2 forms and ReadForm3_2,
            // and it sums the five regular and five charter categories plus iAll.
            CForm1_2n _formn = new CForm1_2n();
            CForm1_2 _sform = new CForm1_2();
            // As with the monthly forms below, the second argument is 11 for this report and the
            // index places the summary after the last month.
            _sform._file.SetBNS("param", 11, _formn._months + 1);
            _sform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
            _sform.Date1 = FlyDate1List[0];
            _sform.Date2 = FlyDate2List[11];
            _sform.sDate1 += _sform.Date1.Date.ToString();
            _sform.sDate2 += _sform.Date2.Date.ToString();
            for (var i = 0; i < _formn._months; i++)
            {
                CForm1_2 _form = new CForm1_2();
                _form._file.SetBNS("param", 11, i + 1);
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
                // Each month's eleven counts are added into the summary's matching fields in the
                // lines that follow.
                ReadForm3_2(_form, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                _sform.iAll = _sform.iAll + _form.iAll;
                _sform.iRegAll = _sform.iRegAll + _form.iRegAll;
                _sform.iRegInternalAll = _sform.iRegInternalAll + _form.iRegInternalAll;
                _sform.iRegInternalRAK = _sform.iRegInternalRAK + _form.iRegInternalRAK;
                _sform.iRegInternalIAK = _sform.iRegInternalIAK + _form.iRegInternalIAK;
                _sform.iRegInner = _sform.iRegInner + _form.iRegInner;
                _sform.iChartAll = _sform.iChartAll + _form.iChartAll;
                _sform.iChartInternalAll = _sform.iChartInternalAll + _form.iChartInternalAll;
                _sform.iChartInternalRAK = _sform.iChartInternalRAK + _form.iChartInternalRAK;
                _sform.iChartInternalIAK = _sform.iChartInternalIAK + _form.iChartInternalIAK;
                _sform.iChartInner = _sform.iChartInner + _form.iChartInner;
                _formn._formList.Add(_form);
            }
            // The summary is finished only after all months have been added.
            _sform.FillValues();
            _formn._formList.Add(_sform);

            SetWebBrowserForm1_2nText(_formn, _WebBrowserForm1_1.WebBrowser);

            SetGraphLineForm1_2n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Метод запускающий вывод статистики по характеру полетов, сохраняет все месяца в формы и выводит данные на 2 экрана
        /// </summary>
        public void GetData3_3n()
        {
            // Works like GetData3_1n but by flight character. It uses CForm1_3 forms and
            // ReadForm3_3, and it adds twelve counters per month into the summary.
            CForm1_3n _formn = new CForm1_3n();
            CForm1_3 _sform = new CForm1_3();
            _sform._file.SetBNS("param", 12, _formn._months + 1);
            _sform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
            _sform.Date1 = FlyDate1List[0];
            _sform.Date2 = FlyDate2List[11];
            _sform.sDate1 += _sform.Date1.Date.ToString();
            _sform.sDate2 += _sform.Date2.Date.ToString();
            for (var i = 0; i < _formn._months; i++)
            {
                CForm1_3 _form = new CForm1_3();
                _form._file.SetBNS("param", 12, i + 1);
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
                // The summary fields below are filled only from what ReadForm3_3 stored on this
                // month's form.
                ReadForm3_3(_form, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                _sform.iAll = _sform.iAll + _form.iAll;
                _sform.iIOVPRF = _sform.iIOVPRF + _form.iIOVPRF;
                _sform.iTransit = _sform.iTransit + _form.iTransit;
                _sform.iVPRFAllAll = _sform.iVPRFAllAll + _form.iVPRFAllAll;
                _sform.iVPRFAllInternal = _sform.iVPRFAllInternal + _form.iVPRFAllInternal;
                _sform.iVPRFAllInner = _sform.iVPRFAllInner + _form.iVPRFAllInner;
                _sform.iVPRFMZAll = _sform.iVPRFMZAll + _form.iVPRFMZAll;
                _sform.iVPRFMZInternal = _sform.iVPRFMZInternal + _form.iVPRFMZInternal;
                _sform.iVPRFMZInner = _sform.iVPRFMZInner + _form.iVPRFMZInner;
                _sform.iVPRFZoneAll = _sform.iVPRFZoneAll + _form.iVPRFZoneAll;
                _sform.iVPRFZoneInternal = _sform.iVPRFZoneInternal + _form.iVPRFZoneInternal;
                _sform.iVPRFZoneInner = _sform.iVPRFZoneInner + _form.iVPRFZoneInner;
                _formn._formList.Add(_form);
            }
            // FillValues on the summary runs after the loop, then the summary is added last.
            _sform.FillValues();
            _formn._formList.Add(_sform);

            SetWebBrowserForm1_3nText(_formn, _WebBrowserForm1_1.WebBrowser);

            SetGraphLineForm1_3n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Метод запускающий вывод статистики по группам авиакомпаний, сохраняет все месяца в формы и выводит данные на 2 экрана
        /// </summary>
        public void GetData3_4n()
        {
            // Works like GetData3_1n but by airline group. It uses CForm1_4 forms and ReadForm3_4
            // from this file.
            CForm1_4n _formn = new CForm1_4n();
            CForm1_4 _sform = new CForm1_4();
            // The second argument here is 5, and the summary again takes index _months + 1.
            _sform._file.SetBNS("param", 5, _formn._months + 1);
            _sform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО группам авиакомпаний";
            _sform.Date1 = FlyDate1List[0];
            _sform.Date2 = FlyDate2List[11];
            _sform.sDate1 += _sform.Date1.Date.ToString();
            _sform.sDate2 += _sform.Date2.Date.ToString();
            for (var i = 0; i < _formn._months; i++)
            {
                CForm1_4 _form = new CForm1_4();
                _form._file.SetBNS("param", 5, i + 1);
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО группам авиакомпаний";
                // ReadForm3_4 fills iAll, iRAKAll, iRAKInternal, iIAK and the derived iRAKInner
                // for this month.
                ReadForm3_4(_form, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                _sform.iAll = _sform.iAll + _form.iAll;
                _sform.iRAKAll = _sform.iRAKAll + _form.iRAKAll;
                _sform.iRAKInternal = _sform.iRAKInternal + _form.iRAKInternal;
                // Adding monthly iRAKInner values gives the same total as subtracting the summed
                // RAK counts. Months 70-25=45 and 60-20=40 give 85, which equals 130-45.
                _sform.iRAKInner = _sform.iRAKInner + _form.iRAKInner;
                _sform.iIAK = _sform.iIAK + _form.iIAK;
                _formn._formList.Add(_form);
            }
            // The summary is filled after the loop and added after the monthly forms.
            _sform.FillValues();
            _formn._formList.Add(_sform);

            SetWebBrowserForm1_4nText(_formn, _WebBrowserForm1_1.WebBrowser);

            SetGraphLineForm1_4n(_formn, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion
        #endregion
        #region Forms table 4
        /// <summary>
        /// Fills one CForm1_1 for the whole FlyDate1..FlyDate2 range and sends it to four windows:
        /// table, column chart, bar chart and pie chart. The counts come from ReadForm_1_Un with 4
        /// as its third argument, not from ReadForm4_1 below.
        /// </summary>
        public void GetData4_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_1 _form = new CForm1_1();
            _form._file.SetBNS("param", 6, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            // FlyDate1 and FlyDate2 here are the class's fields, because this method declares no
            // parameters with those names.
            ReadForm_1_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
            // Each window receives the same filled form, so the table and all three charts show
            // the same counts.
            SetWebBrowserForm1_1Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form, _colform.WebBrowser);
            SetGraphBarForm1_1(_form, _barform.WebBrowser);
            SetGraphPieForm1_1(_form, _pieform.WebBrowser);

            // The windows are shown in table, column, bar, pie order. This differs from the
            // parameter order, which puts _barform second and _colform third, so callers must pass
            // the windows by role.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        /// <summary>
        /// Counts, by sector, the plans in the archive tables (plans_arch and routecomp_arch) whose
        /// fly_date is in range. The parameters FlyDate1 and FlyDate2 hide the class fields of the
        /// same names.
        /// </summary>
        public void ReadForm4_1(CForm1_1 _form, System.DateTime FlyDate1, System.DateTime FlyDate2, string _name, int _id)
        {
            // With no connection the form is left unchanged and FillValues is not called.
            if (!bConnection)
                return;

            // Counts distinct routecomp_arch.plans_id, so a plan that enters the sector on several
            // route components is counted once. The nested subqueries limit routes to plans in the
            // date range.
            string query1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE " +
                            "from routecomp_arch,routes " +
                            "where routecomp_arch.plans_id=routes.plans_id " +
                            "and routes.routes_id IN (select routes_id from routes where plans_id IN " +
                            "( select plans_id from plans_arch where plans_arch.fly_date between '";

            string timebegin = "' AND '";
            string date1 = FlyDate1.Date.ToString("dd.MM.yy");
            string date2 = FlyDate2.Date.ToString("dd.MM.yy");
            // This tail closes both subqueries and opens a parenthesis before the sector id, and
            // query3 closes it. With _id 7 the query ends "... isdelete=1 )) and
            // (routecomp_arch.sector_in_id=7)".
            string query2 = "' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            string query3 = ")";

            // The full query is prefix, first date, separator, second date, tail and closing
            // parenthesis. Each later count repeats this with only query2 changed.
            string sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iAll = _connection.LoadAkData(sq);
            //и международных
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            // This query differs from the iAll query only by adding isinterflight=1.
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int  iInternational = _connection.LoadAkData(sq);
            //и транзитных
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iTransit = _connection.LoadAkData(sq);


            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = iAll;
            _form.iInternational = iInternational;
            _form.iTransit = iTransit;
            // Inner flights are all flights minus international ones, for example 100 - 35 = 65.
            // Plans whose isinterflight is NULL or not 1 therefore count as inner.
            _form.iInner = _form.iAll - _form.iInternational;

            // страка с датами
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            _form.FillValues();

        }


        /// <summary>
        /// Same flow as GetData4_1 with CForm1_2, flight-type counts and ReadForm_2_Un, filling the
        /// table and three chart windows from one form.
        /// </summary>
        public void GetData4_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_2 _form = new CForm1_2();
            _form._file.SetBNS("param", 11, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
            // FlyDate1 and FlyDate2 are the class fields. The 4 is passed as it stands.
            ReadForm_2_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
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
        /// Runs eleven separate count queries for one period and sector. Each query uses the iAll
        /// filter plus conditions on typeflight, isinterflight and isdomintairl. None of the values
        /// is derived by subtraction.
        /// </summary>
        public void ReadForm4_2(CForm1_2 _form, System.DateTime FlyDate1, System.DateTime FlyDate2, string _name, int _id)
        {
            if (!bConnection)
                return;

            string query1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE " +
                            "from routecomp_arch,routes " +
                            "where routecomp_arch.plans_id=routes.plans_id " +
                            "and routes.routes_id IN (select routes_id from routes where plans_id IN " +
                            "( select plans_id from plans_arch where plans_arch.fly_date between '";

            string timebegin = "' AND '";
            string date1 = FlyDate1.Date.ToString("dd.MM.yy");
            string date2 = FlyDate2.Date.ToString("dd.MM.yy");
            string query2 = "' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            string query3 = ")";

            string sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iAll = _connection.LoadAkData(sq);
            //плановые полеты
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRegAll = _connection.LoadAkData(sq);
            //плановые международные
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRegInternalAll = _connection.LoadAkData(sq);
            //плановые международные рак
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=0 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRegInternalRAK = _connection.LoadAkData(sq);
            //плановые международные иак
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRegInternalIAK = _connection.LoadAkData(sq);
            //плановые внутренние
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('S','С') and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRegInner = _connection.LoadAkData(sq);
            //неплановые полеты
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iChartAll = _connection.LoadAkData(sq);
            //неплановые международные
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iChartInternalAll = _connection.LoadAkData(sq);
            //неплановые международные рак
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=0 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iChartInternalRAK = _connection.LoadAkData(sq);
            //неплановые международные иак
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight=1 and plans_arch.isdomintairl=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iChartInternalIAK = _connection.LoadAkData(sq);
            //неплановые внутренние
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.typeflight IN ('N','H') and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iChartInner = _connection.LoadAkData(sq);

            // The form receives the dates first and then each of the eleven counts unchanged,
            // before its date strings are extended.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = iAll;
            _form.iRegAll = iRegAll;
            _form.iRegInternalAll = iRegInternalAll;
            _form.iRegInternalRAK = iRegInternalRAK;
            _form.iRegInternalIAK = iRegInternalIAK;
            _form.iRegInner = iRegInner;
            _form.iChartAll = iChartAll;
            _form.iChartInternalAll = iChartInternalAll;
            _form.iChartInternalRAK = iChartInternalRAK;
            _form.iChartInternalIAK = iChartInternalIAK;
            _form.iChartInner = iChartInner;
            // страка с датами
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            // FillValues is called once, after every field has been stored.
            _form.FillValues();
        }

        /// <summary>
        /// Same flow as GetData4_1 with CForm1_3, flight-character counts and ReadForm_3_Un.
        /// </summary>
        public void GetData4_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_3 _form = new CForm1_3();
            _form._file.SetBNS("param", 12, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО Характеру ПОЛЕТОВ";
            // FlyDate1 and FlyDate2 are the class fields.
            ReadForm_3_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
            SetWebBrowserForm1_3Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_3(_form, _colform.WebBrowser);
            SetGraphBarForm1_3(_form, _barform.WebBrowser);
            SetGraphPieForm1_3(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        /// <summary>
        /// Runs twelve count queries for one period and sector. The filters are combinations of
        /// istransit, iszonein and isinterflight on top of the iAll filter.
        /// </summary>
        public void ReadForm4_3(CForm1_3 _form, System.DateTime FlyDate1, System.DateTime FlyDate2, string _name, int _id)
        {
            if (!bConnection)
                return;

            string query1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE " +
                            "from routecomp_arch,routes " +
                            "where routecomp_arch.plans_id=routes.plans_id " +
                            "and routes.routes_id IN (select routes_id from routes where plans_id IN " +
                            "( select plans_id from plans_arch where plans_arch.fly_date between '";
            string timebegin = "' AND '";
            string date1 = FlyDate1.Date.ToString("dd.MM.yy");
            string date2 = FlyDate2.Date.ToString("dd.MM.yy");
            string query2 = "' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            string query3 = ")";
            string sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iAll = _connection.LoadAkData(sq);
            //иовпрфатр
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=0 and  plans_arch.iszonein=0 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iIOVPRF = _connection.LoadAkData(sq);
            //транзитные
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iTransit = _connection.LoadAkData(sq);
            //транзитные
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFAllAll = _connection.LoadAkData(sq);
            //транзитные и международные
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFAllInternal = _connection.LoadAkData(sq);

            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFAllInner = _connection.LoadAkData(sq);
            //иовпрфмз
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=0 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFMZAll = _connection.LoadAkData(sq);
            //иовпрфмз и международные
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=0 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFMZInternal = _connection.LoadAkData(sq);
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=0 and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFMZInner = _connection.LoadAkData(sq);
            //иовпрфзонах
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFZoneAll = _connection.LoadAkData(sq);
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=1 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFZoneInternal = _connection.LoadAkData(sq);
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.istransit=1 and plans_arch.iszonein=1 and plans_arch.isinterflight<>1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iVPRFZoneInner = _connection.LoadAkData(sq);
            // The dates and all twelve counts are copied to the form unchanged before its date
            // strings and FillValues.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = iAll;
            _form.iIOVPRF = iIOVPRF;
            _form.iTransit = iTransit;
            _form.iVPRFAllAll = iVPRFAllAll;
            _form.iVPRFAllInternal = iVPRFAllInternal;
            _form.iVPRFAllInner = iVPRFAllInner;
            _form.iVPRFMZAll = iVPRFMZAll;
            _form.iVPRFMZInternal = iVPRFMZInternal;
            _form.iVPRFMZInner = iVPRFMZInner;
            _form.iVPRFZoneAll = iVPRFZoneAll;
            _form.iVPRFZoneInternal = iVPRFZoneInternal;
            _form.iVPRFZoneInner = iVPRFZoneInner;
            // страка с датами
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            _form.FillValues();
        }

        /// <summary>
        /// Same flow as GetData4_1 with CForm1_4, airline-group counts and ReadForm_4_Un.
        /// </summary>
        public void GetData4_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 _form = new CForm1_4();
            _form._file.SetBNS("param", 5, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО группам авиакомпаний";
            // FlyDate1 and FlyDate2 are the class fields.
            ReadForm_4_Un(_form, FlyDate1, FlyDate2, 4, _ElementId);
            SetWebBrowserForm1_4Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_4(_form, _colform.WebBrowser);
            SetGraphBarForm1_4(_form, _barform.WebBrowser);
            SetGraphPieForm1_4(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        /// <summary>
        /// This sector version of ReadForm3_4 uses the archive tables and sector_in_id instead of
        /// firs_id. It runs four queries and derives iRAKInner.
        /// </summary>
        public void ReadForm4_4(CForm1_4 _form, System.DateTime FlyDate1, System.DateTime FlyDate2, string _name, int _id)
        {
            if (!bConnection)
                return;

            string query1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE " +
                            "from routecomp_arch,routes " +
                            "where routecomp_arch.plans_id=routes.plans_id " +
                            "and routes.routes_id IN (select routes_id from routes where plans_id IN " +
                            "( select plans_id from plans_arch where plans_arch.fly_date between '";
            string timebegin = "' AND '";
            string date1 = FlyDate1.Date.ToString("dd.MM.yy");
            string date2 = FlyDate2.Date.ToString("dd.MM.yy");
            string query2 = "' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            string query3 = ")";
            string sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iAll = _connection.LoadAkData(sq);
            // RAK plans are those with isdomintairl=0.
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.isdomintairl=0 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRAKAll = _connection.LoadAkData(sq);
            // iRAKInternal narrows iRAKAll to isinterflight=1, so it is never larger than iRAKAll
            // for the same data.
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.isdomintairl=0 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iRAKInternal = _connection.LoadAkData(sq);

            // IAK plans are those with isdomintairl=1. The remaining RAK split is not queried but
            // derived below.
            query2 = "' and not plans_arch.isdelete=1 and plans_arch.isdomintairl=1 )) and (routecomp_arch.sector_in_id=" + _id.ToString();
            sq = query1 + date1 + timebegin + date2 + query2 + query3;
            int iIAK = _connection.LoadAkData(sq);


            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = iAll;
            _form.iRAKAll = iRAKAll;
            _form.iRAKInternal = iRAKInternal;
            // Non-interflight RAK plans are RAK minus RAK interflight, for example 50 - 18 = 32.
            // Plans with a NULL isinterflight end up here.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = iIAK;
            // страка с датами
            _form.sDate1 += _form.Date1.Date.ToString();
            // The += appends to any text already in the date strings, as in the other ReadForm
            // methods.
            _form.sDate2 += _form.Date2.Date.ToString();
            _form.FillValues();

        }

        #region formScreens
        /// <summary>
        /// Метод запускающий вывод статистики по видам полетов через сектор, сохраняет все месяца в формы и выводит данные на 2 экрана
        /// </summary>
        public void GetData4_1n()
        {
            // The sector counterpart of GetData3_1n. It fills one CForm1_1 per period with
            // ReadForm4_1, sums them into a summary numbered _months + 1, and sends the list to
            // the shared table and line-graph windows.
            CForm1_1n _formn = new CForm1_1n();
            CForm1_1 _sform = new CForm1_1();
            _sform._file.SetBNS("param", 6, _formn._months + 1);
            _sform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            // The summary range spans FlyDate1List[0] to FlyDate2List[11], as in the other n
            // methods.
            _sform.Date1 = FlyDate1List[0];
            _sform.Date2 = FlyDate2List[11];
            _sform.sDate1 += _sform.Date1.Date.ToString();
            _sform.sDate2 += _sform.Date2.Date.ToString();
            for (var i = 0; i < _formn._months; i++)
            {
                CForm1_1 _form = new CForm1_1();
                _form._file.SetBNS("param", 6, i + 1);
                _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через сектор " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                // Unlike GetData4_1, this loop calls ReadForm4_1 in this file for each period.
                // That call runs three queries and derives iInner.
                ReadForm4_1(_form, FlyDate1List[i], FlyDate2List[i], _ElementName, _ElementId);
                // Because each month's iInner is iAll minus iInternational, the summed iInner
                // equals the summed iAll minus the summed iInternational.
                _sform.iAll = _sform.iAll + _form.iAll;
                _sform.iInner = _sform.iInner + _form.iInner;
                _sform.iInternational = _sform.iInternational + _form.iInternational;
                _sform.iTransit = _sform.iTransit + _form.iTransit;
                _formn._formList.Add(_form);
            }
            // The summary's FillValues runs after all months have been added. The summary is then
            // placed last in the list.
            _sform.FillValues();
            _formn._formList.Add(_sform);

            // Both renderers take the full list, monthly forms followed by the summary.
            SetWebBrowserForm1_1nText(_formn, _WebBrowserForm1_1.WebBrowser);

            SetGraphLineForm1_1n(_formn, _graphlineform.WebBrowser);

            // Both shared windows are shown only after their browsers have been filled.
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion
        #endregion
    }
}
