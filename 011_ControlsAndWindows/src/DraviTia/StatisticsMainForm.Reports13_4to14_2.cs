using System;
using System.Windows.Forms;

namespace DraviTia
{
    partial class StatisticsMainForm
    {
        #region Sub Procedures
        /// <summary>
        /// Counts flights between two towns in both directions over FlyDate1..FlyDate2 and fills
        /// _form. Four count queries run, each differing only in its flag filter on planarch. When
        /// bConnection is false the method returns before touching _form, so the form keeps its
        /// earlier values and FillValues is not called.
        /// </summary>
        public void ReadForm13_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id, string _name2, int _id2)
        {
            if (!bConnection) return;
            string sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            // Only the day part is used, written as two-digit day, month and year separated by
            // dots; BETWEEN includes both end days.
            string sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            string sql3 = FlyDate2.Date.ToString("dd.MM.yy");
            // sql4 opens with the quote that closes the second date literal.
            string sql4 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string sql5 = _id.ToString();
            string sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string sql7 = _id2.ToString();
            // The second branch swaps the ids: departure in the town of _id2 and destination in
            // the town of _id, so flights in both directions are counted. The concatenation below
            // depends on the order sql8 + sql7 + sql9 + sql5.
            string sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string sql;

            // iAll counts every flight on the pair. iRAKAll and iIAK split it by isdomintairl 0
            // and 1, and iRAKInternal is the part of iRAKAll with isinterflight=1.
            int iAll, iRAKAll, iRAKInternal, iIAK;

            // Closes the first date literal and opens the second.
            string sql_between = "' AND '";

            //Все полёты
            sql = sql1 + sql2 + sql_between + sql3 + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";

            iAll = _connection.LoadAkData(sql);

            //Полёты АК РАК
            sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0 and planarch.fly_date between '";
            sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            sql3 = FlyDate2.Date.ToString("dd.MM.yy");

            sql4 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql5 = _id.ToString();
            sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql7 = _id2.ToString();
            sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";

            sql = sql1 + sql2 + sql_between + sql3 + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";

            iRAKAll = _connection.LoadAkData(sql);

            //Полёты АК РАК Международных
            sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            sql3 = FlyDate2.Date.ToString("dd.MM.yy");

            sql4 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql5 = _id.ToString();
            sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql7 = _id2.ToString();
            sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";

            sql = sql1 + sql2 + sql_between + sql3 + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";

            iRAKInternal = _connection.LoadAkData(sql);

            //Полёты АК ИАК
            sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isdomintairl=1 and planarch.fly_date between '";
            sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            sql3 = FlyDate2.Date.ToString("dd.MM.yy");

            sql4 = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql5 = _id.ToString();
            sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql7 = _id2.ToString();
            sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";

            sql = sql1 + sql2 + sql_between + sql3 + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";

            iIAK = _connection.LoadAkData(sql);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = iAll;
            _form.iRAKAll = iRAKAll;
            _form.iRAKInternal = iRAKInternal;
            // Derived, not queried: the RAK flights without isinterflight=1. Example: iRAKAll 40
            // and iRAKInternal 15 give iRAKInner 25.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = iIAK;
            // Appends to the text already held in sDate1 and sDate2 rather than replacing it.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues runs last, after every count and date has been stored on the form.
            _form.FillValues();
        }
        /// <summary>
        /// One form per month plus a total. FlyDate1List and FlyDate2List need at least
        /// _form._months entries, and at least 12, because the total reads index 11.
        /// </summary>
        public void GetData13_1n()
        {
            CForm1_1n _form = new CForm1_1n();
            CForm1_1 total = new CForm1_1();
            // Months get indexes 1.._months, and the total gets _months + 1, one past the last
            // month. 6 is the value the single-period report also passes for CForm1_1.
            total._file.SetBNS("param", 6, _form._months + 1);
            total.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";

            // The total spans from the start of the first month to the end of the twelfth. That
            // index is fixed at 11 and does not follow _months.
            total.Date1 = FlyDate1List[0];
            total.Date2 = FlyDate2List[11];
            total.sDate1 = total.sDate1 + total.Date1.Date.ToString();
            total.sDate2 = total.sDate2 + total.Date2.Date.ToString();
            
            for (int i = 0; i < _form._months; i++)
            {
                CForm1_1 c = new CForm1_1();
                c._file.SetBNS("param", 6, i + 1);
                c.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";

                ReadForm_1_Un2(c, FlyDate1List[i], FlyDate2List[i], 13, _FirstId, _SecondId);

                // The total is the sum of the monthly counts, not a separate query over the whole
                // span.
                total.iAll = total.iAll + c.iAll;
                total.iInner = total.iInner + c.iInner;
                total.iInternational = total.iInternational + c.iInternational;
                total.iTransit = total.iTransit + c.iTransit;

                _form._formList.Add(c);
            }

            // Filled after the loop and appended last, so the total is always the final entry of
            // _formList.
            total.FillValues();
            _form._formList.Add(total);

            // Every monthly report renders into the same two windows, _WebBrowserForm1_1 and
            // _graphlineform.
            SetWebBrowserForm1_1nText(_form, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(_form, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Same layout as GetData13_1n for CForm1_2, with 11 as the first number passed to SetBNS.
        /// </summary>
        public void GetData13_2n()
        {
            CForm1_2n _form = new CForm1_2n();
            CForm1_2 total = new CForm1_2();
            total._file.SetBNS("param", 11, _form._months + 1);
            total.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";

            total.Date1 = FlyDate1List[0];
            total.Date2 = FlyDate2List[11];
            total.sDate1 = total.sDate1 + total.Date1.Date.ToString();
            total.sDate2 = total.sDate2 + total.Date2.Date.ToString();

            for (int i = 0; i < _form._months; i++)
            {
                CForm1_2 c = new CForm1_2();
                c._file.SetBNS("param", 11, i + 1);
                c.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";

                ReadForm_2_Un2(c, FlyDate1List[i], FlyDate2List[i], 13, _FirstId, _SecondId);

                total.iAll = total.iAll + c.iAll;
                total.iRegAll = total.iRegAll + c.iRegAll;
                total.iRegInternalAll = total.iRegInternalAll + c.iRegInternalAll;
                total.iRegInternalRAK = total.iRegInternalRAK + c.iRegInternalRAK;
                total.iRegInternalIAK = total.iRegInternalIAK + c.iRegInternalIAK;
                total.iRegInner = total.iRegInner + c.iRegInner;
                total.iChartAll = total.iChartAll + c.iChartAll;
                total.iChartInternalAll = total.iChartInternalAll + c.iChartInternalAll;
                total.iChartInternalRAK = total.iChartInternalRAK + c.iChartInternalRAK;
                total.iChartInternalIAK = total.iChartInternalIAK + c.iChartInternalIAK;
                total.iChartInner = total.iChartInner + c.iChartInner;

                _form._formList.Add(c);
            }

            total.FillValues();
            _form._formList.Add(total);

            SetWebBrowserForm1_2nText(_form, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_2n(_form, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Same layout as GetData13_1n for CForm1_3, with 12 as the first number passed to SetBNS.
        /// </summary>
        public void GetData13_3n()
        {
            CForm1_3n _form = new CForm1_3n();
            CForm1_3 total = new CForm1_3();
            total._file.SetBNS("param", 12, _form._months + 1);
            total.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";

            total.Date1 = FlyDate1List[0];
            total.Date2 = FlyDate2List[11];
            total.sDate1 = total.sDate1 + total.Date1.Date.ToString();
            total.sDate2 = total.sDate2 + total.Date2.Date.ToString();

            for (int i = 0; i < _form._months; i++)
            {
                CForm1_3 c = new CForm1_3();
                c._file.SetBNS("param", 12, i + 1);
                c.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";

                ReadForm_3_Un2(c, FlyDate1List[i], FlyDate2List[i], 13, _FirstId, _SecondId); 

                total.iAll = total.iAll + c.iAll;
                total.iIOVPRF = total.iIOVPRF + c.iIOVPRF;
                total.iTransit = total.iTransit + c.iTransit;
                total.iVPRFAllAll = total.iVPRFAllAll + c.iVPRFAllAll;
                total.iVPRFAllInternal = total.iVPRFAllInternal + c.iVPRFAllInternal;
                total.iVPRFAllInner = total.iVPRFAllInner + c.iVPRFAllInner;
                total.iVPRFMZAll = total.iVPRFMZAll + c.iVPRFMZAll;
                total.iVPRFMZInternal = total.iVPRFMZInternal + c.iVPRFMZInternal;
                total.iVPRFMZInner = total.iVPRFMZInner + c.iVPRFMZInner;
                total.iVPRFZoneAll = total.iVPRFZoneAll + c.iVPRFZoneAll;
                total.iVPRFZoneInternal = total.iVPRFZoneInternal + c.iVPRFZoneInternal;
                total.iVPRFZoneInner = total.iVPRFZoneInner + c.iVPRFZoneInner;

                _form._formList.Add(c);
            }

            total.FillValues();
            _form._formList.Add(total);

            SetWebBrowserForm1_3nText(_form, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n(_form, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Same layout as GetData13_1n for CForm1_4, with 5 as the first number passed to SetBNS.
        /// The months are read by ReadForm_4_Un2, not by ReadForm13_4.
        /// </summary>
        public void GetData13_4n()
        {
            CForm1_4n _form = new CForm1_4n();
            CForm1_4 total = new CForm1_4();
            total._file.SetBNS("param", 5, _form._months + 1);
            total.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО группам авиакомпаний";

            total.Date1 = FlyDate1List[0];
            total.Date2 = FlyDate2List[11];
            total.sDate1 = total.sDate1 + total.Date1.Date.ToString();
            total.sDate2 = total.sDate2 + total.Date2.Date.ToString();

            for (int i = 0; i < _form._months; i++)
            {
                CForm1_4 c = new CForm1_4();
                c._file.SetBNS("param", 5, i + 1);
                c.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО группам авиакомпаний";

                ReadForm_4_Un2(c, FlyDate1List[i], FlyDate2List[i], 13, _FirstId, _SecondId);

                total.iAll = total.iAll + c.iAll;
                total.iRAKAll = total.iRAKAll + c.iRAKAll;
                total.iRAKInternal = total.iRAKInternal + c.iRAKInternal;
                total.iRAKInner = total.iRAKInner + c.iRAKInner;
                total.iIAK = total.iIAK + c.iIAK;

                _form._formList.Add(c);
            }

            total.FillValues();
            _form._formList.Add(total);

            SetWebBrowserForm1_4nText(_form, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(_form, _graphlineform.WebBrowser);

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Single-period report over the FlyDate1 and FlyDate2 fields, shown in four windows:
        /// table, column, bar and pie.
        /// </summary>
        public void GetData14_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_1 c = new CForm1_1();
            c._file.SetBNS("param", 6, 1);
            c.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";

            ReadForm14_1(c, FlyDate1, FlyDate2, _FirstName, _FirstId, _SecondName, _SecondId);

            SetWebBrowserForm1_1Text(c, _tform.WebBrowser);
            SetGraphColumnForm1_1(c, _colform.WebBrowser);
            SetGraphBarForm1_1(c, _barform.WebBrowser);
            SetGraphPieForm1_1(c, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        /// <summary>
        /// Airport variant of the pair count. It matches A_ID instead of T_ID and requires both
        /// airport ids on the plan to be set.
        /// </summary>
        public void ReadForm14_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id, string _name2, int _id2)
        {
            if (!bConnection) return;
            string sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            string sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            string sql3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Unlike ReadForm13_4, sql4 has no leading quote. The quote comes from sql_not_null,
            // so sql_not_null must stay between sql3 and sql4.
            string sql4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            string sql5 = _id.ToString();
            string sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            string sql7 = _id2.ToString();
            string sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            string sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            string sql;

            int iAll, iInternational, iTransit;

            string sql_between = "' AND '";
            // Closes the second date literal, then drops rows that lack either airport id.
            string sql_not_null = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL";

            //Все полёты
            sql = sql1 + sql2 + sql_between + sql3 + sql_not_null + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";


            iAll = _connection.LoadAkData(sql);

            //Международные
            sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            sql3 = FlyDate2.Date.ToString("dd.MM.yy");

            sql4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sql5 = _id.ToString();
            sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sql7 = _id2.ToString();
            sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";

            sql = sql1 + sql2 + sql_between + sql3 + sql_not_null + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";

            iInternational = _connection.LoadAkData(sql);

            //Транзитные
            sql1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.fly_date between '";
            sql2 = FlyDate1.Date.ToString("dd.MM.yy");
            sql3 = FlyDate2.Date.ToString("dd.MM.yy");

            sql4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sql5 = _id.ToString();
            sql6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sql7 = _id2.ToString();
            sql8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sql9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";

            sql = sql1 + sql2 + sql_between + sql3 + sql_not_null + sql4 + sql5 + sql6 + sql7 + sql8 + sql7 + sql9 + sql5 + ")))";

            iTransit = _connection.LoadAkData(sql);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = iAll;
            _form.iInternational = iInternational;
            _form.iTransit = iTransit;

            // Inner is all minus international. Transit is counted separately and is not
            // subtracted. Example: 100 all and 30 international give 70 inner.
            _form.iInner = _form.iAll - _form.iInternational;
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            _form.FillValues();
        }
        /// <summary>
        /// Single-period CForm1_2 report, with the same first SetBNS number (11) as GetData13_2n.
        /// </summary>
        public void GetData14_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_2 c = new CForm1_2();
            c._file.SetBNS("param", 11, 1);
            c.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName +
                " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";

            ReadForm14_2(c, FlyDate1, FlyDate2, _FirstName, _FirstId, _SecondName, _SecondId);

            SetWebBrowserForm1_2Text(c, _tform.WebBrowser);
            SetGraphColumnForm1_2(c, _colform.WebBrowser);
            SetGraphBarForm1_2(c, _barform.WebBrowser);
            SetGraphPieForm1_2(c, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        #endregion
    }
}
