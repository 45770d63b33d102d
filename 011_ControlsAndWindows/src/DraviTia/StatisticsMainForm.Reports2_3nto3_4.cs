/*
 * Builds flight-count statistics reports for one selected element, whose name and id are in
 * _ElementName and _ElementId, and shows them in browser-based windows. The GetData2_3n and
 * GetData2_4n methods read one report form per month from the FlyDate1List/FlyDate2List ranges.
 * They sum those months into an extra total form and render the whole list as a table and a line
 * graph. The GetData3_* methods read a single form for the FlyDate1..FlyDate2 range and render it
 * as text plus column, bar and pie graphs in four windows supplied by the caller. The ReadForm3_*
 * methods fill a form directly from SQL counts run through _connection, and they do nothing unless
 * bConnection is set.
 */
using System;
using System.Windows.Forms;


namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Each monthly form is read over its own FlyDate1List[i]..FlyDate2List[i] range and
        /// collected into _form._formList. A summary form gathers the running totals and is
        /// appended last, and the list is then rendered to the table window and the line-graph
        /// window. FlyDate1List and FlyDate2List must hold at least _form._months entries, and
        /// FlyDate2List must hold at least 12, because index 11 is read directly.
        /// </summary>
        public void GetData2_3n()
        {
            // Container whose _months value sets the loop count and whose _formList is handed to
            // both renderers.
            CForm1_3n _form = new CForm1_3n();

            // Summary form that accumulates every monthly counter; it is configured before the
            // loop and filled after it.
            CForm1_3 _monthSumForm = new CForm1_3();

            // The third argument is one past the month count, so with _months equal to 12 the
            // summary gets 13 while the monthly forms get 1 to 12. This keeps the summary's
            // position after every monthly form.
            _monthSumForm._file.SetBNS("param", 12, _form._months + 1);
            _monthSumForm.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
            // The summary covers the whole year: it starts at the first month's start date and
            // ends at the end date stored at index 11, the twelfth month.
            _monthSumForm.Date1 = FlyDate1List[0];
            _monthSumForm.Date2 = FlyDate2List[11];
            // Appends the date text to whatever prefix sDate1 already holds. Running this twice on
            // the same form would append the date twice.
            _monthSumForm.sDate1 = _monthSumForm.sDate1 + _monthSumForm.Date1.Date.ToString();
            _monthSumForm.sDate2 = _monthSumForm.sDate2 + _monthSumForm.Date2.Date.ToString();

            // One iteration per month. A fresh CForm1_3 is created each time, so no counters carry
            // over between months.
            for (int i = 0; i < _form._months; i++)
            {
                CForm1_3 _tform = new CForm1_3();

                // The third argument is the 1-based month position, i + 1, so the first month gets
                // 1.
                _tform._file.SetBNS("param", 12, i + 1);
                _tform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
                
                // Fills _tform's counters for this month's range. The constant 2 is used by both
                // GetData2_ methods, while the GetData3_ methods pass 3 instead.
                ReadForm_3_Un(_tform, FlyDate1List[i], FlyDate2List[i], 2, _ElementId);

                // Each counter of the month is added onto the matching summary counter. Example:
                // monthly iAll values of 10, 12 and 8 leave the summary with 30 more than it
                // started with. A counter added to CForm1_3 needs a matching line here, or the
                // total row will miss it.
                _monthSumForm.iAll = _monthSumForm.iAll + _tform.iAll;
                _monthSumForm.iIOVPRF = _monthSumForm.iIOVPRF + _tform.iIOVPRF;
                _monthSumForm.iTransit = _monthSumForm.iTransit + _tform.iTransit;
                _monthSumForm.iVPRFAllAll = _monthSumForm.iVPRFAllAll + _tform.iVPRFAllAll;
                _monthSumForm.iVPRFAllInternal = _monthSumForm.iVPRFAllInternal + _tform.iVPRFAllInternal;
                _monthSumForm.iVPRFAllInner = _monthSumForm.iVPRFAllInner + _tform.iVPRFAllInner;
                _monthSumForm.iVPRFMZAll = _monthSumForm.iVPRFMZAll + _tform.iVPRFMZAll;
                _monthSumForm.iVPRFMZInternal = _monthSumForm.iVPRFMZInternal + _tform.iVPRFMZInternal;
                _monthSumForm.iVPRFMZInner = _monthSumForm.iVPRFMZInner + _tform.iVPRFMZInner;
                _monthSumForm.iVPRFZoneAll = _monthSumForm.iVPRFZoneAll + _tform.iVPRFZoneAll;
                _monthSumForm.iVPRFZoneInternal = _monthSumForm.iVPRFZoneInternal + _tform.iVPRFZoneInternal;
                _monthSumForm.iVPRFZoneInner = _monthSumForm.iVPRFZoneInner + _tform.iVPRFZoneInner;

                // The monthly form is added in loop order, so _formList runs from month 1 to month
                // _months before the summary is appended.
                _form._formList.Add(_tform);
            }

            // FillValues is called only after the loop, so it sees the finished totals rather than
            // a partial sum.
            _monthSumForm.FillValues();
            // The summary is added last and becomes the final entry that both renderers receive.
            _form._formList.Add(_monthSumForm);

            // Both renderers read the same _formList: one writes table text into
            // _WebBrowserForm1_1's browser, the other draws a line graph in _graphlineform.
            SetWebBrowserForm1_3nText(_form, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n(_form, _graphlineform.WebBrowser);

            // The windows are shown only after their browser content has been set.
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();

        }

        /// <summary>
        /// Same month-by-month flow as GetData2_3n, but with CForm1_4 forms, the second SetBNS
        /// argument set to 5, ReadForm_4_Un as the reader, and a smaller set of counters summed.
        /// The same precondition applies: FlyDate2List needs at least 12 entries, and both lists
        /// need at least _months entries.
        /// </summary>
        public void GetData2_4n()
        {
            CForm1_4n _form = new CForm1_4n();

            CForm1_4 _monthSumForm = new CForm1_4();

            // As in GetData2_3n, the summary position is _months + 1, which places it after the
            // monthly positions 1.._months.
            _monthSumForm._file.SetBNS("param", 5, _form._months + 1);
            _monthSumForm.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName + " ПО группам авиакомпаний";
            _monthSumForm.Date1 = FlyDate1List[0];
            // The summary's end date is fixed to the twelfth entry of FlyDate2List, whatever
            // _months holds.
            _monthSumForm.Date2 = FlyDate2List[11];
            _monthSumForm.sDate1 = _monthSumForm.sDate1 + _monthSumForm.Date1.Date.ToString();
            _monthSumForm.sDate2 = _monthSumForm.sDate2 + _monthSumForm.Date2.Date.ToString();

            // A new CForm1_4 is created per month, so each month is read from a clean form.
            for (int i = 0; i < _form._months; i++)
            {
                CForm1_4 _tform = new CForm1_4();

                _tform._file.SetBNS("param", 5, i + 1);
                _tform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName + " ПО группам авиакомпаний";
                // Reads this month's counts into _tform, using the constant 2 like GetData2_3n.
                ReadForm_4_Un(_tform, FlyDate1List[i], FlyDate2List[i], 2, _ElementId);

                // These five counters are the only ones summed into the total form. Any further
                // CForm1_4 counter will stay at its initial value in the summary unless it is
                // added here.
                _monthSumForm.iAll = _monthSumForm.iAll + _tform.iAll;
                _monthSumForm.iRAKAll = _monthSumForm.iRAKAll + _tform.iRAKAll;
                _monthSumForm.iRAKInternal = _monthSumForm.iRAKInternal + _tform.iRAKInternal;
                _monthSumForm.iRAKInner = _monthSumForm.iRAKInner + _tform.iRAKInner;
                _monthSumForm.iIAK = _monthSumForm.iIAK + _tform.iIAK;

                // Monthly forms go into _formList in month order, ahead of the summary.
                _form._formList.Add(_tform);
            }

            // Computes the summary's derived values from the completed totals before the summary
            // is listed and rendered.
            _monthSumForm.FillValues();
            _form._formList.Add(_monthSumForm);

            // The text view and the line graph both consume the full list, including the trailing
            // summary.
            SetWebBrowserForm1_4nText(_form, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(_form, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }

        /// <summary>
        /// Reads one CForm1_1 for the single FlyDate1..FlyDate2 range and renders it four ways. The
        /// table goes to _tform, and the column, bar and pie graphs go to _colform, _barform and
        /// _pieform. All four windows come from the caller and are shown after their content is
        /// set.
        /// </summary>
        public void GetData3_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_1 _form = new CForm1_1();

            // The third argument is 1 because only this one form exists, with no monthly list.
            _form._file.SetBNS("param", 6, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";

            // The constant 3 marks this family of readers, while the monthly GetData2_ methods
            // pass 2.
            ReadForm_1_Un(_form, FlyDate1, FlyDate2, 3, _ElementId);

            // Each renderer receives the same filled form and writes into a different window's
            // browser; the column call goes to _colform, not to the second parameter, _barform.
            SetWebBrowserForm1_1Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form, _colform.WebBrowser);
            SetGraphBarForm1_1(_form, _barform.WebBrowser);
            SetGraphPieForm1_1(_form, _pieform.WebBrowser);

            // Shown only after all four browsers have been written.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();

        }

        /// <summary>
        /// Runs three counts for the date range and the element id given by _id, then stores them
        /// and the dates on _form. It derives iInner and calls FillValues. If bConnection is false
        /// it returns at once, and _form keeps whatever it already held.
        /// </summary>
        public void ReadForm3_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Without a connection none of the form's fields are set and FillValues is not called.
            if (!bConnection)
                return;

            string _str1, _str2, _str3, _where, _str4, _str5, _ff;
            // Closes the first date literal, inserts the AND of BETWEEN, and opens the second
            // literal, so the query reads between 'd1' AND 'd2'.
            string _where2 = "' AND '";
            int _iAll, _iInternational, _iTransit;

            // Counts distinct planarch_id values, so a plan with several route components on this
            // element is counted only once.
            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            // Dates are sent as two-digit day, month and two-digit year text, with the time of day
            // dropped. Both ends are inclusive under BETWEEN.
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The leading quote closes the second date literal. Every query excludes rows with
            // isdelete=1 and limits route components to firs_id equal to _id.
            _where = "' and not planarch.isdelete=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            // The concatenation order matters: _str4 ends with an open quote that _str2 fills.
            // _where2 then closes and reopens the quote, and _where closes it before the id is
            // appended.
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            // The value returned by LoadAkData is used directly as the count for this filter.
            _iAll = _connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The second query is the first one with isinterflight=1 added.
            _where = "' and not planarch.isdelete=1 and planarch.isinterflight=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iInternational = _connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The third query is the first one with istransit=1 added.
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iTransit = _connection.LoadAkData(_ff);

            // The raw DateTime values are kept on the form, and the date text below is derived
            // from them.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = _iAll;
            _form.iInternational = _iInternational;
            _form.iTransit = _iTransit;
            // Inner is derived rather than queried: all minus international. For example, 120 in
            // total with 45 international gives 75.
            _form.iInner = _form.iAll - _form.iInternational;
            // Appends the date to the form's existing sDate1 and sDate2 text, so this method
            // should run once per form instance.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Called last, after every counter and date is set, so FillValues works from complete
            // data.
            _form.FillValues();

            return;
        }

        /// <summary>
        /// Same single-range, four-window flow as GetData3_1, but for a CForm1_2 with the second
        /// SetBNS argument set to 11 and ReadForm_2_Un as the reader.
        /// </summary>
        public void GetData3_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_2 _form = new CForm1_2();

            // The single form takes position 1.
            _form._file.SetBNS("param", 11, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";

            // The constant 3 is the same value passed by GetData3_1, GetData3_3 and GetData3_4.
            ReadForm_2_Un(_form, FlyDate1, FlyDate2, 3, _ElementId);

            // Text first, then the column, bar and pie graphs, each into its own window's browser.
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
        /// Runs eleven counts for the element and range that share one query prefix; only the
        /// _where clause differs. The results are stored on _form with the dates, and FillValues is
        /// called. If bConnection is false it returns without touching _form.
        /// </summary>
        public void ReadForm3_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // No connection means no queries, and the form is left unchanged.
            if (!bConnection)
                return;

            string _str1, _str2, _str3, _where, _str4, _str5, _ff;
            string _where2 = "' AND '";
            int _iAll, _iRegAll, _iRegInternalAll, _iRegInternalRAK, _iRegInternalIAK, _iRegInner, _iChartAll, _iChartInternalAll, _iChartInternalRAK, _iChartInternalIAK, _iChartInner;

            // This prefix is rebuilt identically before every query in this method; only the
            // filter text changes between blocks.
            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The iReg group filters typeflight to a list holding a Latin S and a Cyrillic letter
            // of the same shape, so rows stored with either character match. Edits to this list
            // must keep both.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('S','С') )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iRegAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Adds isinterflight=1 to the iReg filter.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iRegInternalAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The international iReg rows are split by isdomintairl: 0 goes to iRegInternalRAK
            // here, and 1 goes to iRegInternalIAK in the next block.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=0 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iRegInternalRAK = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The complement of the previous block within the international iReg rows, using
            // isdomintairl=1.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iRegInternalIAK = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The inner count uses isinterflight<>1 rather than subtracting, so it comes from its
            // own query.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('S','С') and planarch.isinterflight<>1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iRegInner = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The iChart group uses typeflight values 'N' and 'H' and then repeats the same
            // international, RAK, IAK and inner splits as the iReg group.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('N','H') )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iChartAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iChartInternalAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Same isdomintairl=0 split as for iRegInternalRAK, within the 'N'/'H' group.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=0 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iChartInternalRAK = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iChartInternalIAK = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Inner charter count, again using isinterflight<>1.
            _where = "' and not planarch.isdelete=1 and planarch.typeflight IN ('N','H') and planarch.isinterflight<>1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iChartInner = this._connection.LoadAkData(_ff);

            // Every queried count is copied onto the form before FillValues runs.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = _iAll;
            _form.iRegAll = _iRegAll;
            _form.iRegInternalAll = _iRegInternalAll;
            _form.iRegInternalRAK = _iRegInternalRAK;
            _form.iRegInternalIAK = _iRegInternalIAK;
            _form.iRegInner = _iRegInner;
            _form.iChartAll = _iChartAll;
            _form.iChartInternalAll = _iChartInternalAll;
            _form.iChartInternalRAK = _iChartInternalRAK;
            _form.iChartInternalIAK = _iChartInternalIAK;
            _form.iChartInner = _iChartInner;
            // Appends the date text to the existing prefix, so the form should pass through here
            // once.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Called after all eleven counters are set.
            _form.FillValues();

            return;
        }

        /// <summary>
        /// Same four-window flow as GetData3_1, using a CForm1_3, the second SetBNS argument 12 and
        /// ReadForm_3_Un.
        /// </summary>
        public void GetData3_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_3 _form = new CForm1_3();

            // The single form takes position 1.
            _form._file.SetBNS("param", 12, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО Характеру ПОЛЕТОВ";

            // The constant 3 matches the other GetData3_ methods.
            ReadForm_3_Un(_form, FlyDate1, FlyDate2, 3, _ElementId);

            // Text, column, bar and pie views are all drawn from the one filled form.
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
        /// Runs twelve counts that share one query prefix and differ only in their istransit,
        /// iszonein and isinterflight filters. It then stores them with the dates on _form and
        /// calls FillValues. If bConnection is false it returns at once.
        /// </summary>
        public void ReadForm3_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Without a connection the form is left unchanged and FillValues is not called.
            if (!bConnection)
                return;

            string _str1, _str2, _str3, _where, _str4, _str5, _ff;
            string _where2 = "' AND '";
            int _iAll, _iIOVPRF, _iTransit, _iVPRFAllAll, _iVPRFAllInternal, _iVPRFAllInner, _iVPRFMZAll, _iVPRFMZInternal, _iVPRFMZInner, _iVPRFZoneAll, _iVPRFZoneInternal, _iVPRFZoneInner;

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // iIOVPRF counts plans with both istransit=0 and iszonein=0.
            _where = "' and not planarch.isdelete=1 and planarch.istransit=0 and  planarch.iszonein=0 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iIOVPRF = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // iTransit counts plans with istransit=1.
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iTransit = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFAllAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The istransit=1 plans are split by isinterflight: =1 here, and <>1 in the next
            // block.
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.isinterflight=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFAllInternal = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.isinterflight<>1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFAllInner = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The istransit=1 plans are also divided by iszonein: the iVPRFMZ fields use
            // iszonein=0, and the iVPRFZone fields below use iszonein=1. Each is then split by
            // isinterflight in the same way.
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.iszonein=0 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFMZAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFMZInternal = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight<>1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFMZInner = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            // This starts the iszonein=1 group, whose all, international (=1) and inner (<>1)
            // counts mirror the iVPRFMZ blocks above.
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.iszonein=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFZoneAll = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight=1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFZoneInternal = this._connection.LoadAkData(_ff);

            _str1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            _str4 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            _str2 = FlyDate1.Date.ToString("dd.MM.yy");
            _str3 = FlyDate2.Date.ToString("dd.MM.yy");
            _where = "' and not planarch.isdelete=1 and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight<>1 )) and routcomp.firs_id=";
            _str5 = _id.ToString();
            _ff = _str1 + _str4 + _str2 + _where2 + _str3 + _where + _str5;
            _iVPRFZoneInner = this._connection.LoadAkData(_ff);

            // All twelve counts and both dates are copied onto the form.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = _iAll;
            _form.iIOVPRF = _iIOVPRF;
            _form.iTransit = _iTransit;
            _form.iVPRFAllAll = _iVPRFAllAll;
            _form.iVPRFAllInternal = _iVPRFAllInternal;
            _form.iVPRFAllInner = _iVPRFAllInner;
            _form.iVPRFMZAll = _iVPRFMZAll;
            _form.iVPRFMZInternal = _iVPRFMZInternal;
            _form.iVPRFMZInner = _iVPRFMZInner;
            _form.iVPRFZoneAll = _iVPRFZoneAll;
            _form.iVPRFZoneInternal = _iVPRFZoneInternal;
            _form.iVPRFZoneInner = _iVPRFZoneInner;
            // The date text is appended to the existing prefixes, so each form should pass through
            // here once.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Runs only after every counter is assigned.
            _form.FillValues();

            return;
        }

        /// <summary>
        /// Same four-window flow as GetData3_1, using a CForm1_4, the second SetBNS argument 5 and
        /// ReadForm_4_Un. The numbers match those used for CForm1_4 in GetData2_4n.
        /// </summary>
        public void GetData3_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 _form = new CForm1_4();

            // The single form takes position 1, not a month-based position.
            _form._file.SetBNS("param", 5, 1);
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через РЦ " + _ElementName + " ПО группам авиакомпаний";

            // The constant 3 is shared with the other GetData3_ methods, where GetData2_4n passes
            // 2 to the same reader.
            ReadForm_4_Un(_form, FlyDate1, FlyDate2, 3, _ElementId);

            // Each renderer writes into its own window's browser before any window is shown.
            SetWebBrowserForm1_4Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_4(_form, _colform.WebBrowser);
            SetGraphBarForm1_4(_form, _barform.WebBrowser);
            SetGraphPieForm1_4(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
    }
}
