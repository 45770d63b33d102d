/*
 * Builds flight-count reports, either for flights between two selected towns or for the airline
 * named by _ElementName, and renders them as HTML text and charts in WebBrowserForm windows. The
 * town-pair counts come from raw SQL passed to _connection.LoadAkData, and the airline counts come
 * mostly from NHibernate LINQ queries on m_session. Each report follows the same order: a ReadForm
 * method fills a CForm object's counters and then calls FillValues, the Set… methods draw that
 * form, and the windows are shown last. The "n" variants repeat the read for each period in
 * FlyDate1List/FlyDate2List, sum the results into a totals form, and draw a text table and a line
 * graph. The radio-button handlers create and prepare a new browser window and record the chosen
 * report kind in _ElementFormType.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ZENDALOR.NHibernateModel;
using NHibernate.Linq;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Draws one report from the shared FlyDate1/FlyDate2 range into four windows the caller
        /// passes in: text, column, bar and pie. All four are drawn before any of them is shown.
        /// </summary>
        public void GetData14_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 _localform = new CForm1_4();

            // Single-period reports pass 1 as the third SetBNS argument. The monthly variants pass
            // the month index plus one, and their totals form passes _months + 1.
            _localform._file.SetBNS("param", 5, 1);
            _localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";
            // Must run before the Set… calls, because they take the filled form as input.
            ReadForm14_4(_localform, FlyDate1, FlyDate2, _FirstName, _FirstId, _SecondName, _SecondId);
            SetWebBrowserForm1_4Text(_localform, _tform.WebBrowser);
            SetGraphColumnForm1_4(_localform, _colform.WebBrowser);
            SetGraphBarForm1_4(_localform, _barform.WebBrowser);
            SetGraphPieForm1_4(_localform, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        /// <summary>
        /// Runs four COUNT queries that share the same date, non-null and town-pair filters and
        /// differ only in their isdomintairl/isinterflight condition. It then stores the counts and
        /// the date range on _form and finishes with FillValues.
        /// </summary>
        public void ReadForm14_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id, string _name2, int _id2)
        {
            // With no connection the method returns before touching _form: no dates, counters or
            // FillValues. Callers still draw the form, and in GetData14_4n they still add its
            // counters into the totals.
            if (!bConnection) return;


            string _s, _sfd, _sfd2, _s2, _s3, _s4, _s5, _s6, _s7, _s8, _s10;
            // Closes the first quoted date and opens the second, which yields "between 'd1' AND
            // 'd2'".
            string _sand = "' AND '";

            _s = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            // .Date drops the time, and the format gives a two-digit day, month and year separated
            // by dots. The database receives this only as a quoted string.
            _sfd = FlyDate1.Date.ToString("dd.MM.yy");
            _sfd2 = FlyDate2.Date.ToString("dd.MM.yy");
            // Rows lacking either a departure or a destination history id are excluded from every
            // count in this method.
            _s6 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            _s2 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s3 = _id.ToString();
            _s4 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s5 = _id2.ToString();
            _s7 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s8 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            // The second half swaps _s5 and _s3, so flights in both directions are counted. With
            // _id 7 and _id2 9 the tail is "A_ID=7) AND … A_ID=9)) or (… A_ID=9) AND … A_ID=7)))".
            // The final three parentheses close the last subquery, the second pair and the outer
            // "and (" group.
            _s10 = _s + _sfd + _sand + _sfd2 + _s6 + _s2 + _s3 + _s4 + _s5 + _s7 + _s5 + _s8 + _s3 + ")))";
            // LoadAkData receives the complete SQL text and returns its single VALUE as an int.
            int _all = _connection.LoadAkData(_s10);

            // Same query with isdomintairl=0 added. Its result becomes iRAKAll.
            _s = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0 and planarch.fly_date between '";
            _sfd = FlyDate1.Date.ToString("dd.MM.yy");
            _sfd2 = FlyDate2.Date.ToString("dd.MM.yy");
            _s6 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            _s2 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s3 = _id.ToString();
            _s4 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s5 = _id2.ToString();
            _s7 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s8 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s10 = _s + _sfd + _sand + _sfd2 + _s6 + _s2 + _s3 + _s4 + _s5 + _s7 + _s5 + _s8 + _s3 + ")))";
            int _rAKall = _connection.LoadAkData(_s10);

            // This adds isinterflight=1 to the isdomintairl=0 set, so the count is a subset of
            // _rAKall.
            _s = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            _sfd = FlyDate1.Date.ToString("dd.MM.yy");
            _sfd2 = FlyDate2.Date.ToString("dd.MM.yy");
            _s6 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            _s2 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s3 = _id.ToString();
            _s4 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s5 = _id2.ToString();
            _s7 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s8 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s10 = _s + _sfd + _sand + _sfd2 + _s6 + _s2 + _s3 + _s4 + _s5 + _s7 + _s5 + _s8 + _s3 + ")))";
            int _rAKinternal = _connection.LoadAkData(_s10);

            // Uses isdomintairl=1, so it is disjoint from the =0 counts. Rows with any other
            // isdomintairl value fall in neither group: _all 200, _rAKall 120 and _iak 70 leave 10
            // such rows.
            _s = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=1 and planarch.fly_date between '";
            _sfd = FlyDate1.Date.ToString("dd.MM.yy");
            _sfd2 = FlyDate2.Date.ToString("dd.MM.yy");
            _s6 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            _s2 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s3 = _id.ToString();
            _s4 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s5 = _id2.ToString();
            _s7 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s8 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            _s10 = _s + _sfd + _sand + _sfd2 + _s6 + _s2 + _s3 + _s4 + _s5 + _s7 + _s5 + _s8 + _s3 + ")))";
            int _iak = _connection.LoadAkData(_s10);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = _all;
            _form.iRAKAll = _rAKall;
            _form.iRAKInternal = _rAKinternal;
            // Inner is derived, not queried. It is the isdomintairl=0 rows whose isinterflight is
            // not 1. For example, _rAKall 120 and _rAKinternal 45 give iRAKInner 75.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = _iak;

            // Appends the date text to whatever prefix sDate1 already holds. Each caller builds a
            // new form, so the append happens once.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();


            // Called only after every counter and date field above has been set.
            _form.FillValues();
        }

        #region 1_1n
        /// <summary>
        /// Builds a per-month series for the town pair through ReadForm14_1, and a totals form that
        /// closes the series.
        /// </summary>
        public void GetData14_1n()
        {
            CForm1_1n nmix = new CForm1_1n();
            CForm1_1 localformmix = new CForm1_1();

            // The totals form takes the index one past the last month.
            localformmix._file.SetBNS("param", 6, nmix._months + 1);
            localformmix.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";
            // The totals range runs from the first period's start to FlyDate2List[11]. The fixed
            // index 11 requires that list to hold at least 12 entries, or the indexer throws.
            localformmix.Date1 = FlyDate1List[0];
            localformmix.Date2 = FlyDate2List[11];
            localformmix.sDate1 = localformmix.sDate1 + localformmix.Date1.Date.ToString();
            localformmix.sDate2 = localformmix.sDate2 + localformmix.Date2.Date.ToString();

            // One form per period. Period _k reads FlyDate1List[_k] to FlyDate2List[_k].
            for (int _k = 0; _k < nmix._months; _k++)
            {
                CForm1_1 localform = new CForm1_1();
                localform._file.SetBNS("param", 6, _k + 1);
                localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";

                ReadForm14_1(localform, FlyDate1List[_k], FlyDate2List[_k], _FirstName, _FirstId, _SecondName, _SecondId);

                // Totals are plain sums of the monthly counters. For example, monthly iAll values
                // of 10, 12 and 8 give 30.
                localformmix.iAll = localformmix.iAll + localform.iAll;
                localformmix.iInner = localformmix.iInner + localform.iInner;
                localformmix.iInternational = localformmix.iInternational + localform.iInternational;
                localformmix.iTransit = localformmix.iTransit + localform.iTransit;

                // Monthly forms are added in loop order. The totals form is appended after the
                // loop, so it sits at index _months, the last entry.
                nmix._formList.Add(localform);
            }

            // FillValues on the totals runs only after every month has been added in.
            localformmix.FillValues();
            nmix._formList.Add(localformmix);

            // Both outputs go to the shared _WebBrowserForm1_1 and _graphlineform windows, unlike
            // GetData14_4, which takes its windows as parameters.
            SetWebBrowserForm1_1nText(nmix, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(nmix, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion

        #region 1_2n
        /// <summary>
        /// Same monthly pattern as GetData14_1n, but it reads through ReadForm14_2 and sums the
        /// iAll, iReg… and iChart… counters.
        /// </summary>
        public void GetData14_2n()
        {
            CForm1_2n nmix = new CForm1_2n();
            CForm1_2 localformmix = new CForm1_2();

            // The second SetBNS argument is 11 here, 6 in GetData14_1n, 12 in GetData14_3n and 5
            // in GetData14_4n. Each monthly form and its totals form share that value.
            localformmix._file.SetBNS("param", 11, nmix._months + 1);
            localformmix.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";
            localformmix.Date1 = FlyDate1List[0];
            localformmix.Date2 = FlyDate2List[11];
            localformmix.sDate1 = localformmix.sDate1 + localformmix.Date1.Date.ToString();
            localformmix.sDate2 = localformmix.sDate2 + localformmix.Date2.Date.ToString();

            for (int _k = 0; _k < nmix._months; _k++)
            {
                CForm1_2 localform = new CForm1_2();
                localform._file.SetBNS("param", 11, _k + 1);
                localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";

                ReadForm14_2(localform, FlyDate1List[_k], FlyDate2List[_k], _FirstName, _FirstId, _SecondName, _SecondId);

                localformmix.iAll = localformmix.iAll + localform.iAll;
                // Each of the ten counters is summed on its own, so the totals keep whatever
                // relation ReadForm14_2 sets up between them for each month.
                localformmix.iRegAll = localformmix.iRegAll + localform.iRegAll;
                localformmix.iRegInternalAll = localformmix.iRegInternalAll + localform.iRegInternalAll;
                localformmix.iRegInternalRAK = localformmix.iRegInternalRAK + localform.iRegInternalRAK;
                localformmix.iRegInternalIAK = localformmix.iRegInternalIAK + localform.iRegInternalIAK;
                localformmix.iRegInner = localformmix.iRegInner + localform.iRegInner;
                localformmix.iChartAll = localformmix.iChartAll + localform.iChartAll;
                localformmix.iChartInternalAll = localformmix.iChartInternalAll + localform.iChartInternalAll;
                localformmix.iChartInternalRAK = localformmix.iChartInternalRAK + localform.iChartInternalRAK;
                localformmix.iChartInternalIAK = localformmix.iChartInternalIAK + localform.iChartInternalIAK;
                localformmix.iChartInner = localformmix.iChartInner + localform.iChartInner;

                nmix._formList.Add(localform);
            }

            localformmix.FillValues();
            nmix._formList.Add(localformmix);

            SetWebBrowserForm1_2nText(nmix, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_2n(nmix, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion

        #region 1_3n
        /// <summary>
        /// Same monthly pattern, using ReadForm14_3 and the twelve iAll, iIOVPRF, iTransit and
        /// iVPRF… counters.
        /// </summary>
        public void GetData14_3n()
        {
            CForm1_3n nmix = new CForm1_3n();
            CForm1_3 localformmix = new CForm1_3();

            localformmix._file.SetBNS("param", 12, nmix._months + 1);
            localformmix.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";
            localformmix.Date1 = FlyDate1List[0];
            localformmix.Date2 = FlyDate2List[11];
            localformmix.sDate1 = localformmix.sDate1 + localformmix.Date1.Date.ToString();
            localformmix.sDate2 = localformmix.sDate2 + localformmix.Date2.Date.ToString();

            for (int _k = 0; _k < nmix._months; _k++)
            {
                CForm1_3 localform = new CForm1_3();
                localform._file.SetBNS("param", 12, _k + 1);
                localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";

                ReadForm14_3(localform, FlyDate1List[_k], FlyDate2List[_k], _FirstName, _FirstId, _SecondName, _SecondId);

                localformmix.iAll = localformmix.iAll + localform.iAll;
                localformmix.iIOVPRF = localformmix.iIOVPRF + localform.iIOVPRF;
                localformmix.iTransit = localformmix.iTransit + localform.iTransit;
                localformmix.iVPRFAllAll = localformmix.iVPRFAllAll + localform.iVPRFAllAll;
                localformmix.iVPRFAllInternal = localformmix.iVPRFAllInternal + localform.iVPRFAllInternal;
                localformmix.iVPRFAllInner = localformmix.iVPRFAllInner + localform.iVPRFAllInner;
                localformmix.iVPRFMZAll = localformmix.iVPRFMZAll + localform.iVPRFMZAll;
                localformmix.iVPRFMZInternal = localformmix.iVPRFMZInternal + localform.iVPRFMZInternal;
                localformmix.iVPRFMZInner = localformmix.iVPRFMZInner + localform.iVPRFMZInner;
                localformmix.iVPRFZoneAll = localformmix.iVPRFZoneAll + localform.iVPRFZoneAll;
                localformmix.iVPRFZoneInternal = localformmix.iVPRFZoneInternal + localform.iVPRFZoneInternal;
                localformmix.iVPRFZoneInner = localformmix.iVPRFZoneInner + localform.iVPRFZoneInner;

                nmix._formList.Add(localform);
            }

            localformmix.FillValues();
            nmix._formList.Add(localformmix);

            SetWebBrowserForm1_3nText(nmix, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n(nmix, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion

        #region 1_4n
        /// <summary>
        /// Monthly version of GetData14_4. Each period calls ReadForm14_4, so every month issues
        /// four LoadAkData queries: 48 for 12 months.
        /// </summary>
        public void GetData14_4n()
        {
            CForm1_4n nmix = new CForm1_4n();
            CForm1_4 localformmix = new CForm1_4();

            localformmix._file.SetBNS("param", 5, nmix._months + 1);
            localformmix.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";
            localformmix.Date1 = FlyDate1List[0];
            localformmix.Date2 = FlyDate2List[11];
            localformmix.sDate1 = localformmix.sDate1 + localformmix.Date1.Date.ToString();
            localformmix.sDate2 = localformmix.sDate2 + localformmix.Date2.Date.ToString();

            for (int _k = 0; _k < nmix._months; _k++)
            {
                CForm1_4 localform = new CForm1_4();

                localform._file.SetBNS("param", 5, _k + 1);
                localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";

                ReadForm14_4(localform, FlyDate1List[_k], FlyDate2List[_k], _FirstName, _FirstId, _SecondName, _SecondId);

                localformmix.iAll = localformmix.iAll + localform.iAll;
                localformmix.iRAKAll = localformmix.iRAKAll + localform.iRAKAll;
                localformmix.iRAKInternal = localformmix.iRAKInternal + localform.iRAKInternal;
                // Summing the monthly iRAKInner values gives the same result as subtracting the
                // summed totals, since subtraction carries over sums. For example, months (50−20)
                // and (40−15) give 55, which equals 90−35.
                localformmix.iRAKInner = localformmix.iRAKInner + localform.iRAKInner;
                localformmix.iIAK = localformmix.iIAK + localform.iIAK;

                nmix._formList.Add(localform);
            }

            localformmix.FillValues();
            nmix._formList.Add(localformmix);

            SetWebBrowserForm1_4nText(nmix, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(nmix, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion

        #region 7_1
        /// <summary>
        /// Airline report for _ElementName, drawn into the shared _WebBrowserForm1_1 and the three
        /// shared graph windows.
        /// </summary>
        public void GetData7_1()
        {
            CForm1_1 _localform = new CForm1_1();

            _localform._file.SetBNS("param", 6, 1);
            _localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            // Only the dates are passed, and no airline id is passed.
            ReadForm7_1(_localform, FlyDate1, FlyDate2);
            SetWebBrowserForm1_1Text(_localform, _WebBrowserForm1_1.WebBrowser);
            SetGraphColumnForm1_1(_localform, _graphcolumnform1_1.WebBrowser);
            SetGraphBarForm1_1(_localform, _graphbarform1_1.WebBrowser);
            SetGraphPieForm1_1(_localform, _graphpieform1_1.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphcolumnform1_1.Show();
            _graphbarform1_1.Show();
            _graphpieform1_1.Show();
        }
        /// <summary>
        /// Fills a CForm1_1 from NHibernate LINQ counts over an inclusive FlyDate range, then
        /// records the busiest date. Unlike the SQL readers, it has no bConnection check.
        /// </summary>
        public void ReadForm7_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            // Both bounds are inclusive. Rows with a null FlyDate fail these comparisons in SQL
            // and are not counted.
            int iAll = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2).Count());
            int iInter = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isinterflight.Value == true).Count());
            int iTransit = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Istransit.Value == true).Count());

            _form.iAll = iAll;
            _form.iInternational = iInter;
            _form.iTransit = iTransit;
            // Inner is derived as all minus international. Transit is counted separately and not
            // subtracted, so a transit flight also appears in iInner or iInternational. For
            // example, 100 all and 30 international give 70 inner, whatever iTransit is.
            _form.iInner = _form.iAll - _form.iInternational;

            // Counts the rows for each distinct stored FlyDate value in the range.
            var Ak_Table6 = (from table in m_session.Query<Planarch>()
                             where (table.FlyDate >= FlyDate1) && (table.FlyDate <= FlyDate2)
                             group table by table.FlyDate into dategroup
                             select new
                             {
                                 dt = dategroup.Key,
                                 val = dategroup.Count()
                             }).AsEnumerable();
            // After AsEnumerable, every group is fetched, and the ordering and Take(1) run in
            // memory. OrderByDescending is stable, so among equal counts the group that arrives
            // first wins.
            Ak_Table6 = Ak_Table6.OrderByDescending(x => x.val).Take(1);

            // Yields at most one item. When the range has no rows, the loop does not run and iMax
            // and DateMax keep their previous values.
            foreach (var item in Ak_Table6)
            {
                _form.iMax = item.val;
                // dt has a value here, because the where clause does not match rows with a null
                // FlyDate.
                _form.DateMax = item.dt.Value;
            }

            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            _form.FillValues();
        }
        #endregion

        #region 7_4
        /// <summary>
        /// Same layout and windows as GetData7_1, but it uses CForm1_4 and fills it through
        /// ReadForm1_4 with only the shared date range.
        /// </summary>
        public void GetData7_4()
        {
            CForm1_4 _localform = new CForm1_4();

            _localform._file.SetBNS("param", 5, 1);
            _localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            ReadForm1_4(_localform, FlyDate1, FlyDate2);
            SetWebBrowserForm1_4Text(_localform, _WebBrowserForm1_1.WebBrowser);
            SetGraphColumnForm1_4(_localform, _graphcolumnform1_1.WebBrowser);
            SetGraphBarForm1_4(_localform, _graphbarform1_1.WebBrowser);
            SetGraphPieForm1_4(_localform, _graphpieform1_1.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphcolumnform1_1.Show();
            _graphbarform1_1.Show();
            _graphpieform1_1.Show();
        }

        /// <summary>
        /// Counts rows per airline with raw SQL, then sets the form's counters from LINQ queries
        /// that filter only on the date range.
        /// </summary>
        public void ReadForm7_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _ak_name, int _ak_id)
        {
            // Without a connection neither the SQL nor the LINQ part runs, and _form is left
            // untouched.
            if (!bConnection) return;

            string _s, _sfd, _sfd2, _s2, _s6, _s7, _s9;
            string _sand = "' AND '";

            _s = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            _sfd = FlyDate1.Date.ToString("dd.MM.yy");
            _sfd2 = FlyDate2.Date.ToString("dd.MM.yy");
            // Restricts rows to calc_airlhist_id values whose H_ID has A_ID = _ak_id in
            // VCSR_AK_RANGE. For example, _ak_id 42 gives "…where A_ID=42)".
            _s6 = "' and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            _s2 = _ak_id.ToString();
            _s9 = _s + _sfd + _sand + _sfd2 + _s6 + _s2 + ")";
            int _all = _connection.LoadAkData(_s9);

            _s = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            _sfd = FlyDate1.Date.ToString("dd.MM.yy");
            _sfd2 = FlyDate2.Date.ToString("dd.MM.yy");
            // Adds isinterflight=1 in front of the same airline filter, so this count is limited
            // to the rows of the first query.
            _s6 = "' and planarch.isinterflight=1";
            _s7 = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            _s2 = _ak_id.ToString();
            _s9 = _s + _sfd + _sand + _sfd2 + _s6 + _s7 + _s2 + ")";
            int _rAKinternal = _connection.LoadAkData(_s9);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            // These counts use only the inclusive FlyDate range and carry no airline condition.
            _form.iAll = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2).Count());
            _form.iRAKAll = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isdomintairl.Value == false).Count());
            _form.iRAKInternal = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isdomintairl.Value == false && o.Isinterflight.Value == true).Count());
            // Derived, as in ReadForm14_4: rows with Isdomintairl false whose Isinterflight is not
            // true.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            // Rows whose Isdomintairl is null match neither this count nor iRAKAll, so iRAKAll +
            // iIAK can be less than iAll.
            _form.iIAK = Convert.ToInt32(m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isdomintairl.Value == true).Count());

            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            _form.FillValues();
        }
        #endregion

        #region 7_1n
        /// <summary>
        /// Monthly series for the _ElementName airline. Each period uses ReadForm7_1, and the
        /// results are summed into a totals form appended last.
        /// </summary>
        public void GetData7_1n()
        {
            CForm1_1n nmix = new CForm1_1n();
            CForm1_1 localformmix = new CForm1_1();

            localformmix._file.SetBNS("param", 6, nmix._months + 1);
            localformmix.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            localformmix.Date1 = FlyDate1List[0];
            localformmix.Date2 = FlyDate2List[11];
            localformmix.sDate1 = localformmix.sDate1 + localformmix.Date1.Date.ToString();
            localformmix.sDate2 = localformmix.sDate2 + localformmix.Date2.Date.ToString();

            for (int _k = 0; _k < nmix._months; _k++)
            {
                CForm1_1 localform = new CForm1_1();
                localform._file.SetBNS("param", 6, _k + 1);
                localform.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";

                // Each monthly form gets its own busiest date from ReadForm7_1. The loop sums only
                // the four counters, so the totals form's iMax and DateMax are not set here.
                ReadForm7_1(localform, FlyDate1List[_k], FlyDate2List[_k]);

                localformmix.iAll = localformmix.iAll + localform.iAll;
                localformmix.iInner = localformmix.iInner + localform.iInner;
                localformmix.iInternational = localformmix.iInternational + localform.iInternational;
                localformmix.iTransit = localformmix.iTransit + localform.iTransit;

                nmix._formList.Add(localform);
            }

            localformmix.FillValues();
            nmix._formList.Add(localformmix);

            SetWebBrowserForm1_1nText(nmix, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(nmix, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion

        #region Выбор вариантов видов полетов
        /// <summary>
        /// None of these handlers tests Checked, so each runs when its button is checked and again
        /// when it is unchecked. Every run appends a new WebBrowserForm to _WebBrowserFormList and
        /// overwrites _ElementFormType.
        /// </summary>
        private void VidPolRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            WebBrowserForm _localform = new WebBrowserForm();
            _WebBrowserFormList.Add(_localform);

            // Last() is the form just added, because Add appends to the end of the list.
            PrepareWebBrowserForm(_WebBrowserFormList.Last().WebBrowser, 11);

            _ElementFormType = 1;
        }
        /// <summary>
        /// Same steps, with 12 passed to PrepareWebBrowserForm and report kind 2.
        /// </summary>
        private void TipPolRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            WebBrowserForm _localform = new WebBrowserForm();
            _WebBrowserFormList.Add(_localform);

            PrepareWebBrowserForm(_WebBrowserFormList.Last().WebBrowser, 12);

            _ElementFormType = 2;
        }
        /// <summary>
        /// Same steps, with 13 passed to PrepareWebBrowserForm and report kind 3.
        /// </summary>
        private void HarPolRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            WebBrowserForm _localform = new WebBrowserForm();
            _WebBrowserFormList.Add(_localform);

            PrepareWebBrowserForm(_WebBrowserFormList.Last().WebBrowser, 13);

            _ElementFormType = 3;
        }

        /// <summary>
        /// Same steps, with 14 passed to PrepareWebBrowserForm and report kind 4.
        /// </summary>
        private void AkPolRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            WebBrowserForm _localform = new WebBrowserForm();
            _WebBrowserFormList.Add(_localform);

            PrepareWebBrowserForm(_WebBrowserFormList.Last().WebBrowser, 14);

            _ElementFormType = 4;
        }
        #endregion
    }
}
