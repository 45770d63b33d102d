/*
 * Builds the airline and station-pair flight-count reports for the statistics form. ReadForm11_3
 * and ReadForm12_1 build SQL count queries over planarch by string concatenation, run each through
 * _connection.LoadAkData, and copy the counts into a report object before calling its FillValues.
 * The GetData11_Xn methods build one report per month plus a combined total, append the total last
 * to the report's _formList, and pass the collection to the table and line-graph renderers.
 * GetData12_1 and GetData12_2 fill a single report for traffic between two stations and render it
 * as a table and column, bar and pie charts. Every reader returns early when bConnection is false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// The FlyDate1 and FlyDate2 parameters hide any class members of the same name, so inside
        /// this method they always mean the caller's range. _ak_name is not read here.
        /// </summary>
        public void ReadForm11_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, string _ak_name, int _ak_id)
        {
            // With no connection the method returns before touching _form, so the caller's report
            // keeps its previous or default values.
            if (!bConnection)
                return;
            // These locals are reused as query fragments. Each block reassigns every fragment it
            // joins, so no stale value from an earlier block leaks into a later query.
            String a, c, d, e, f, g, h, i, l;
            // The date range is written as quoted literals. sth closes the first date and opens
            // the second. The fragment joined right after d must begin with a quote to close the
            // second date: e does this in the first query and g does it in all later ones.
            string sth = "' AND '";
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            // The "dd.MM.yy" format gives a two-digit day, month and year, so day 7 of month 9 is
            // written as "07.09" followed by the year's last two digits. The database must read
            // literals in this order for BETWEEN to match.
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            e = "' and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            // For _ak_id 42 the text ends "...between '<from>' AND '<to>' and
            // planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=42)". This
            // counts every planarch row in the range for that airline, with no isdelete filter.
            l = a + c + sth + d + e + f + ")";
            int _all = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            // istransit=0 together with iszonein=0 selects the non-transit, non-zone rows stored
            // as iIOVPRF.
            g = "' and planarch.istransit=0";
            h = " and planarch.iszonein=0";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + e + f + ")";
            int _IOVPRF = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + e + f + ")";
            int _Transit = _connection.LoadAkData(l);

            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + e + f + ")";
            // This query text matches the one that produced _Transit, so both fields receive the
            // same count.
            int _VPRF_All_All = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.isinterflight=1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + e + f + ")";
            int _VPRF_All_Internal = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.isinterflight<>1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + e + f + ")";
            int _VPRF_All_Inner = _connection.LoadAkData(l);

            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.iszonein=0";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + e + f + ")";
            int _VPRF_MZ_All = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.iszonein=0";
            i = " and planarch.isinterflight=1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + i + e + f + ")";
            int _VPRF_MZ_Internal = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.iszonein=0";
            i = " and planarch.isinterflight<>1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + i + e + f + ")";
            int _VPRF_MZ_Inner = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.iszonein=1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + e + f + ")";
            int _VPRF_Zone_All = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.iszonein=1";
            i = " and planarch.isinterflight=1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + i + e + f + ")";
            int _VPRF_Zone_Internal = _connection.LoadAkData(l);
            a = "select count(*) as VALUE from planarch where planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            g = "' and planarch.istransit=1";
            h = " and planarch.iszonein=1";
            i = " and planarch.isinterflight<>1";
            e = " and planarch.calc_airlhist_id IN (select H_ID from VCSR_AK_RANGE where A_ID=";
            f = _ak_id.ToString();
            l = a + c + sth + d + g + h + i + e + f + ")";
            int _VPRF_Zone_Inner = _connection.LoadAkData(l);
            // The counts are copied only after every query has run, so the report is never left
            // holding a mix of old and new values.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = _all;
            _form.iIOVPRF = _IOVPRF;
            _form.iTransit = _Transit;
            _form.iVPRFAllAll = _VPRF_All_All;
            _form.iVPRFAllInternal = _VPRF_All_Internal;
            _form.iVPRFAllInner = _VPRF_All_Inner;
            _form.iVPRFMZAll = _VPRF_MZ_All;
            _form.iVPRFMZInternal = _VPRF_MZ_Internal;
            _form.iVPRFMZInner = _VPRF_MZ_Inner;
            _form.iVPRFZoneAll = _VPRF_Zone_All;
            _form.iVPRFZoneInternal = _VPRF_Zone_Internal;
            _form.iVPRFZoneInner = _VPRF_Zone_Inner;
            // The date text is appended to whatever sDate1 and sDate2 already hold. Calling this
            // method twice on the same report repeats the date. Date.ToString() uses the current
            // culture's date-and-time format, with the time at midnight.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues is called last because it needs the fields set above to be complete.
            _form.FillValues();
        }
        /// <summary>
        /// Builds a monthly series report and a running total. Each month gets its own CForm1_1,
        /// filled by ReadForm_1_Un from the matching entries of FlyDate1List and FlyDate2List and
        /// added to _fn1_1n._formList. Its counts are also summed into _form1_1. After the loop the
        /// total is appended, so the list holds _months monthly reports followed by the total.
        /// </summary>
        public void GetData11_1n()
        {
            CForm1_1n _fn1_1n = new CForm1_1n();
            CForm1_1 _form1_1 = new CForm1_1();
            // The total uses _months + 1 as the third SetBNS argument, one past the last month
            // index, which matches its position at the end of _formList.
            _form1_1._file.SetBNS("param", 6, _fn1_1n._months + 1);
            _form1_1.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            // The total's period runs from the first start date to entry 11 of FlyDate2List, so
            // that list needs at least twelve entries. The loop itself reads only the first
            // _months entries of each list.
            _form1_1.Date1 = FlyDate1List[0];
            _form1_1.Date2 = FlyDate2List[11];
            _form1_1.sDate1 = _form1_1.sDate1 + _form1_1.Date1.Date.ToString();
            _form1_1.sDate2 = _form1_1.sDate2 + _form1_1.Date2.Date.ToString();

            // The loop indexes both date lists by i, so both must have at least _months entries or
            // an ArgumentOutOfRangeException is thrown.
            for (int i = 0; i < _fn1_1n._months; i++)
            {
                CForm1_1 _fm1_1 = new CForm1_1();
                _fm1_1._file.SetBNS("param", 6, i + 1);
                _fm1_1.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
                ReadForm_1_Un(_fm1_1, FlyDate1List[i], FlyDate2List[i], 11, _ElementId);
                // The total starts from the counts a new CForm1_1 holds and adds each month's
                // count. For example, monthly iAll values of 10, 12 and 8 make a total of 30 if
                // the starting value is zero.
                _form1_1.iAll = _form1_1.iAll + _fm1_1.iAll;
                _form1_1.iInner = _form1_1.iInner + _fm1_1.iInner;
                _form1_1.iInternational = _form1_1.iInternational + _fm1_1.iInternational;
                _form1_1.iTransit = _form1_1.iTransit + _fm1_1.iTransit;
                _fn1_1n._formList.Add(_fm1_1);
            }
            // FillValues runs on the total only after every month has been added. Each monthly
            // form is filled by ReadForm_1_Un.
            _form1_1.FillValues();
            _fn1_1n._formList.Add(_form1_1);
            // Both views share the same _formList, so the table and the line graph show the same
            // months and total.
            SetWebBrowserForm1_1nText(_fn1_1n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(_fn1_1n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Uses the same monthly-plus-total scheme as GetData11_1n, with CForm1_2 and
        /// ReadForm_2_Un. Ten count fields are summed, split into regular and charter traffic.
        /// </summary>
        public void GetData11_2n()
        {
            CForm1_2n _fn1_2n = new CForm1_2n();
            CForm1_2 _form1_2 = new CForm1_2();
            // The second SetBNS argument is 11 here, against 6 for the CForm1_1 reports, and the
            // total again takes index _months + 1.
            _form1_2._file.SetBNS("param", 11, _fn1_2n._months + 1);
            _form1_2.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";

            _form1_2.Date1 = FlyDate1List[0];
            _form1_2.Date2 = FlyDate2List[11];
            _form1_2.sDate1 = _form1_2.sDate1 + _form1_2.Date1.Date.ToString();
            _form1_2.sDate2 = _form1_2.sDate2 + _form1_2.Date2.Date.ToString();

            for (int i = 0; i < _fn1_2n._months; i++)
            {
                CForm1_2 _fm1_2 = new CForm1_2();
                _fm1_2._file.SetBNS("param", 11, i + 1);
                _fm1_2.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
                ReadForm_2_Un(_fm1_2, FlyDate1List[i], FlyDate2List[i], 11, _ElementId);
                // The total's ten count fields are accumulated one by one. A field missing from
                // this list would show only its starting value in the total column.
                _form1_2.iAll = _form1_2.iAll + _fm1_2.iAll;
                _form1_2.iRegAll = _form1_2.iRegAll + _fm1_2.iRegAll;
                _form1_2.iRegInternalAll = _form1_2.iRegInternalAll + _fm1_2.iRegInternalAll;
                _form1_2.iRegInternalRAK = _form1_2.iRegInternalRAK + _fm1_2.iRegInternalRAK;
                _form1_2.iRegInternalIAK = _form1_2.iRegInternalIAK + _fm1_2.iRegInternalIAK;
                _form1_2.iRegInner = _form1_2.iRegInner + _fm1_2.iRegInner;
                _form1_2.iChartAll = _form1_2.iChartAll + _fm1_2.iChartAll;
                _form1_2.iChartInternalAll = _form1_2.iChartInternalAll + _fm1_2.iChartInternalAll;
                _form1_2.iChartInternalRAK = _form1_2.iChartInternalRAK + _fm1_2.iChartInternalRAK;
                _form1_2.iChartInternalIAK = _form1_2.iChartInternalIAK + _fm1_2.iChartInternalIAK;
                _form1_2.iChartInner = _form1_2.iChartInner + _fm1_2.iChartInner;
                _fn1_2n._formList.Add(_fm1_2);
            }
            _form1_2.FillValues();
            _fn1_2n._formList.Add(_form1_2);
            SetWebBrowserForm1_2nText(_fn1_2n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_2n(_fn1_2n,  _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Uses the same monthly-plus-total scheme with CForm1_3 and ReadForm_3_Un. The total's
        /// twelve count fields match the ones ReadForm11_3 fills.
        /// </summary>
        public void GetData11_3n()
        {
            CForm1_3n _fn1_3n = new CForm1_3n();
            CForm1_3 _form1_3 = new CForm1_3();
            _form1_3._file.SetBNS("param", 12, _fn1_3n._months + 1);
            _form1_3.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";

            _form1_3.Date1 = FlyDate1List[0];
            _form1_3.Date2 = FlyDate2List[11];
            _form1_3.sDate1 = _form1_3.sDate1 + _form1_3.Date1.Date.ToString();
            _form1_3.sDate2 = _form1_3.sDate2 + _form1_3.Date2.Date.ToString();

            for (int i = 0; i < _fn1_3n._months; i++)
            {
                CForm1_3 _fm1_3 = new CForm1_3();
                _fm1_3._file.SetBNS("param", 12, i + 1);
                _fm1_3.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО ХАРАКТЕРУ ПОЛЕТОВ";

                ReadForm_3_Un(_fm1_3, FlyDate1List[i], FlyDate2List[i], 11, _ElementId);
                _form1_3.iAll = _form1_3.iAll + _fm1_3.iAll;
                // The sums are taken field by field, so the relations between the monthly counts
                // (for example, matching Transit and VPRFAllAll values) carry over to the total.
                _form1_3.iIOVPRF = _form1_3.iIOVPRF + _fm1_3.iIOVPRF;
                _form1_3.iTransit = _form1_3.iTransit + _fm1_3.iTransit;
                _form1_3.iVPRFAllAll = _form1_3.iVPRFAllAll + _fm1_3.iVPRFAllAll;
                _form1_3.iVPRFAllInternal = _form1_3.iVPRFAllInternal + _fm1_3.iVPRFAllInternal;
                _form1_3.iVPRFAllInner = _form1_3.iVPRFAllInner + _fm1_3.iVPRFAllInner;
                _form1_3.iVPRFMZAll = _form1_3.iVPRFMZAll + _fm1_3.iVPRFMZAll;
                _form1_3.iVPRFMZInternal = _form1_3.iVPRFMZInternal + _fm1_3.iVPRFMZInternal;
                _form1_3.iVPRFMZInner = _form1_3.iVPRFMZInner + _fm1_3.iVPRFMZInner;
                _form1_3.iVPRFZoneAll = _form1_3.iVPRFZoneAll + _fm1_3.iVPRFZoneAll;
                _form1_3.iVPRFZoneInternal = _form1_3.iVPRFZoneInternal + _fm1_3.iVPRFZoneInternal;
                _form1_3.iVPRFZoneInner = _form1_3.iVPRFZoneInner + _fm1_3.iVPRFZoneInner;
                _fn1_3n._formList.Add(_fm1_3);
            }
            _form1_3.FillValues();
            _fn1_3n._formList.Add(_form1_3);
            SetWebBrowserForm1_3nText( _fn1_3n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n( _fn1_3n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Uses the same list layout as the other series reports: one CForm1_4 per month is added
        /// to _formList, and the total CForm1_4 is appended last with index _months + 1.
        /// </summary>
        public void GetData11_4n()
        {
            CForm1_4n _fn1_4n = new CForm1_4n();
            CForm1_4 _form1_4 = new CForm1_4();
            _form1_4._file.SetBNS("param", 5, _fn1_4n._months + 1);
            _form1_4.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО группам авиакомпаний";

            _form1_4.Date1 = FlyDate1List[0];
            _form1_4.Date2 = FlyDate2List[11];
            _form1_4.sDate1 = _form1_4.sDate1 + _form1_4.Date1.Date.ToString();
            _form1_4.sDate2 = _form1_4.sDate2 + _form1_4.Date2.Date.ToString();

            for (int i = 0; i < _fn1_4n._months; i++)
            {
                CForm1_4 _fm1_4 = new CForm1_4();
                _fm1_4._file.SetBNS("param", 5, i + 1);
                _fm1_4.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ АВИАКОМПАНИИ " + _ElementName + " ПО группам авиакомпаний";
                // The total adds up five count fields: iAll, three RAK fields and iIAK.
                _form1_4.iAll = _form1_4.iAll + _fm1_4.iAll;
                _form1_4.iRAKAll = _form1_4.iRAKAll + _fm1_4.iRAKAll;
                _form1_4.iRAKInternal = _form1_4.iRAKInternal + _fm1_4.iRAKInternal;
                _form1_4.iRAKInner = _form1_4.iRAKInner + _fm1_4.iRAKInner;
                _form1_4.iIAK = _form1_4.iIAK + _fm1_4.iIAK;
                _fn1_4n._formList.Add(_fm1_4);
            }
            // Unlike the other series methods, no FillValues call appears before the total is
            // appended.
            _fn1_4n._formList.Add(_form1_4);
            SetWebBrowserForm1_4nText(_fn1_4n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(_fn1_4n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Builds one report for traffic between the stations _FirstId and _SecondId over the
        /// class-level FlyDate1..FlyDate2 range. The same filled CForm1_1 feeds four renderers, and
        /// each window is shown only after its content has been set.
        /// </summary>
        public void GetData12_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_1 _form1_1 = new CForm1_1();
            // A single report with no monthly series uses 1 as the third SetBNS argument.
            _form1_1._file.SetBNS("param", 6, 1);
            _form1_1.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ВИДАМ ПОЛЕТОВ";
            ReadForm_1_Un2(_form1_1, FlyDate1, FlyDate2, 12, _FirstId, _SecondId);
            SetWebBrowserForm1_1Text(_form1_1, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form1_1, _colform.WebBrowser);
            SetGraphBarForm1_1(_form1_1, _barform.WebBrowser);
            SetGraphPieForm1_1(_form1_1, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        /// <summary>
        /// _name and _name2 are not read. The station names in the heading come from the caller.
        /// </summary>
        public void ReadForm12_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2,
            string _name, int _id, string _name2, int _id2)
        {
            if (!bConnection)
                return;
            String a, c, d, e, f, g, h, i, l, m;
            string sth = "' AND '";
            // This query adds planarch.isdelete=0, so rows flagged as deleted are left out of all
            // three counts here, unlike in ReadForm11_3.
            a = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            e = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            f = _id.ToString();
            g = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            h = _id2.ToString();
            i = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            l = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            // The second branch joins h before f, which swaps the two station ids. The condition
            // therefore matches flights from _id to _id2 or from _id2 to _id. The three closing
            // parentheses close the inner subquery, the second branch and the outer group that
            // starts in e.
            m = a + c + sth + d + e + f + g + h + i + h + l + f + ")))";
            int _all = _connection.LoadAkData(m);

            // The same two-way station condition is reused. Only the leading filter changes, here
            // to isinterflight=1.
            a = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            e = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            f = _id.ToString();
            g = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            h = _id2.ToString();
            i = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            l = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            m = a + c + sth + d + e + f + g + h + i + h + l + f + ")))";
            int _Int2 = _connection.LoadAkData(m);

            // The transit count uses istransit=1 and is stored separately. It is not subtracted
            // from either of the other figures.
            a = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.fly_date between '";
            c = FlyDate1.Date.ToString("dd.MM.yy");
            d = FlyDate2.Date.ToString("dd.MM.yy");
            e = "' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            f = _id.ToString();
            g = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            h = _id2.ToString();
            i = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            l = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            m = a + c + sth + d + e + f + g + h + i + h + l + f + ")))";
            int _Transit = _connection.LoadAkData(m);
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = _all;
            _form.iInternational = _Int2;
            _form.iTransit = _Transit;
            // iInner is not queried. It is derived by subtracting the international count from the
            // total. For example, 120 flights with 45 international gives 75 inner. Rows whose
            // isinterflight is NULL, if any, fall into iInner as well.
            _form.iInner = _form.iAll - _form.iInternational;
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();

        }
        /// <summary>
        /// Mirrors GetData12_1 for the CForm1_2 report. It fills the report through ReadForm_2_Un2
        /// for the same two stations and range, then renders a table and column, bar and pie charts
        /// before showing the four windows.
        /// </summary>
        public void GetData12_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_2 _form1_2 = new CForm1_2();
            // The second argument 11 matches the one used by the CForm1_2 series reports, with
            // index 1 for this single report.
            _form1_2._file.SetBNS("param", 11, 1);
            _form1_2.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО ТИПАМ ПОЛЕТОВ";
            ReadForm_2_Un2(_form1_2, FlyDate1, FlyDate2, 12, _FirstId, _SecondId);
            SetWebBrowserForm1_2Text(_form1_2, _tform.WebBrowser);
            SetGraphColumnForm1_2(_form1_2, _colform.WebBrowser);
            SetGraphBarForm1_2(_form1_2, _barform.WebBrowser);
            SetGraphPieForm1_2(_form1_2, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
    }
}
