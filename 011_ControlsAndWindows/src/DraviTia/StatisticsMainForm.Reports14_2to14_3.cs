/*
 * Counts the planarch flight records that run between two airport groups, in either direction,
 * within a fly-date range, and hands the counts to report form objects. ReadForm14_2 and
 * ReadForm14_3 each build a fixed series of count(*) queries. The queries share one date and route
 * clause and differ only in their flag filters. Each query runs through _connection.LoadAkData,
 * and its result is copied into a CForm1_2 or CForm1_3. Each reader then appends the dates to the
 * form's date strings and calls FillValues. GetData14_3 builds a CForm1_3, fills it through
 * ReadForm14_3 from this form's own date and airport members, passes it with each of four windows'
 * WebBrowser to the Set… methods, and then shows the windows. Both readers return at once when
 * bConnection is false.
 */
using System;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Mime;
using System.Xml.XPath;
using System.Xml.Xsl;


namespace DraviTia
{
    public partial class StatisticsMainForm:Form
    {
        /// <summary>
        /// Runs eleven count queries that share one date range and one route between airport groups
        /// _id and _id2. The first query has no type filter. The other ten form two blocks of five,
        /// split by the typeflight list (S/С, then N/H) and by the isinterflight and isdomintairl
        /// flags. The results are written into the CForm1_2 fields in that query order.
        /// </summary>
        public void ReadForm14_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, String _name,int _id,String _name2, int _id2)
        {
            // The locals are named by position, not by filter. Read each query's filter to see
            // what it actually counts and which form field receives it.
            int AirCount=0;
            int OtherCount=0;
            int InterCount=0;
            int OtherInterCount=0;
            int RARegCount=0;
            int RAOtherRegCount=0;
            
            int IAARegCount=0;
            int IAAOtherRegCount=0;

            int DomInterCount=0;
            int DomOtherInterCount=0;

            int InterRAInterCount=0;

            // Without a connection the method returns before any query runs. _form's counts, dates
            // and date strings are left untouched, and FillValues is not called.
            if (!bConnection)
            {
                return;
            }

            // The queries reuse these pieces. sq holds the per-query select and flag filter, sq1
            // and sq2 the date bounds, sq3 to sq9 the fixed route clause, and sq10 the assembled
            // text.
            string sq, sq1, sq2, sq3, sq4, sq5, sq6, sq7, sq8, sq9, sq10;
            // Closes the first date literal and opens the second, which gives fly_date between
            // 'first' AND 'second'.
            string sq11 = "' AND '";
            sq = "select count(*) as VALUE from planarch "+"where planarch.isdelete=0 and " + "planarch.fly_date between '";
            // Only the date part is kept, written as two-digit day, month and year separated by
            // dots. A '.' in a .NET custom format string is a literal, so the separator does not
            // follow the current culture. The text is compared with fly_date as a SQL string
            // literal.
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            // Rows with no departure airport or no actual-destination airport are excluded from
            // every count in this method.
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            // First route branch: the departure airport-history id must be in the H_ID set of
            // VCSR_AIRPORTS_TOWN rows for A_ID=_id, and the factdest id in the set for the other
            // id.
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            // The second branch swaps the two ids, so flights in both directions fall into one
            // count.
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            // Worked example with _id=7 and _id2=9: the tail reads and ((DEP in group 7 AND dest
            // in group 9) or (DEP in group 9 AND dest in group 7)). The final ")" closes the outer
            // bracket opened in sq4. SQL AND binds tighter than OR, so without that bracket the
            // reverse branch would escape the isdelete, date and NOT NULL conditions.
            sq10 = sq + sq1 + sq11+ sq2 + sq3 + sq4 + sq5 + sq6+ sq7 + sq8+sq7+ sq9+ sq5 + "))" +")";
            // The query yields one column aliased VALUE, and LoadAkData's int result is taken as
            // the count. This first query has no type or flag filter, so it is the route total.
            AirCount = _connection.LoadAkData(sq10);

            // Same route and dates, limited to typeflight in the S/С list. The result goes to
            // iRegAll.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.typeflight IN ('S','С') and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11+ sq2 + sq3 + sq4 + sq5 + sq6+ sq7 + sq8+sq7+ sq9+ sq5 + "))"+")";
            OtherCount = _connection.LoadAkData(sq10);

            // S/С list with isinterflight=1. The result goes to iRegInternalAll.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.typeflight IN ('S','С') and " + "planarch.isinterflight=1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            InterCount = _connection.LoadAkData(sq10);

            // S/С, international, with isdomintairl=0, stored as iRegInternalRAK. This query and
            // the next (isdomintairl=1) split the previous count. Rows whose isdomintairl is NULL
            // or any other value fall into neither.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.typeflight IN ('S','С') and "+"planarch.isinterflight=1 and " + 
                "planarch.isdomintairl=0 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            OtherInterCount = _connection.LoadAkData(sq10);

            // S/С, international, with isdomintairl=1. The result goes to iRegInternalIAK.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.typeflight IN ('S','С') and "+"planarch.isinterflight=1 and " + 
                "planarch.isdomintairl=1 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            RARegCount = _connection.LoadAkData(sq10);

            // isinterflight<>1 counts any value other than 1. Under SQL comparison rules, a row
            // with a NULL isinterflight matches neither this filter nor =1, so it is in neither
            // sub-count. The result goes to iRegInner.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.typeflight IN ('S','С') and "+"planarch.isinterflight<>1 and " +
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            RAOtherRegCount = _connection.LoadAkData(sq10);

            // Starts the second block, which repeats the same five-way breakdown for typeflight in
            // the N/H list. This total goes to iChartAll.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.typeflight IN ('N','H') and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            IAARegCount = _connection.LoadAkData(sq10);

            // N/H with isinterflight=1. The result goes to iChartInternalAll.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.typeflight IN ('N','H') and "+"planarch.isinterflight=1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            IAAOtherRegCount = _connection.LoadAkData(sq10);

            // N/H, international, with isdomintairl=0. The result goes to iChartInternalRAK.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.typeflight IN ('N','H') and "+"planarch.isinterflight=1 and " +
                "planarch.isdomintairl=0 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            DomInterCount = _connection.LoadAkData(sq10);

            // N/H, international, with isdomintairl=1. The result goes to iChartInternalIAK.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.typeflight IN ('N','H') and "+"planarch.isinterflight=1 and " + 
                "planarch.isdomintairl=1 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            DomOtherInterCount = _connection.LoadAkData(sq10);

            // N/H with isinterflight<>1, where NULLs are excluded as in the S/С block. The result
            // goes to iChartInner.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.typeflight IN ('N','H') and "+"planarch.isinterflight<>1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            InterRAInterCount = _connection.LoadAkData(sq10);



            // The raw range is kept on the form next to the counts. It is set before the date
            // strings below, which are built from these fields.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            // The route total goes to iAll, the S/С block to the iReg… fields, and the N/H block
            // to the iChart… fields, each in query order.
            _form.iAll = AirCount;

            _form.iRegAll = OtherCount;
            _form.iRegInternalAll = InterCount;
            _form.iRegInternalRAK = OtherInterCount;
            _form.iRegInternalIAK = RARegCount;
            _form.iRegInner = RAOtherRegCount;


            _form.iChartAll = IAARegCount;
            _form.iChartInternalAll = IAAOtherRegCount;
            _form.iChartInternalRAK = DomInterCount;
            _form.iChartInternalIAK = DomOtherInterCount;
            _form.iChartInner = InterRAInterCount;

            // Appends rather than assigns, so each date string keeps whatever prefix the form
            // already holds. Calling this twice on the same form would append the date twice.
            // DateTime.ToString() uses the current culture's general pattern, which includes the
            // midnight time part.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Called last, after every count and date is set, so FillValues sees the complete
            // data.
            _form.FillValues();
        }


        /// <summary>
        /// Builds and shows the 14.3 report for the two airports held on this form. The range,
        /// names and ids come from the FlyDate1, FlyDate2, _FirstName, _FirstId, _SecondName and
        /// _SecondId members, not from parameters. The caller supplies the four windows.
        /// </summary>
        public void GetData14_3(WebBrowserForm _tform,WebBrowserForm _barform,WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            // A new form is created on each call, so the date strings that ReadForm14_3 appends
            // start from the form's initial values.
            CForm1_3 _form14_3 = new CForm1_3();
            _form14_3._file.SetBNS("param", 12, 1);
            // The report title embeds both airport names, first and then second.
            _form14_3.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО Характеру ПОЛЕТОВ";
            // Must run before the Set… calls, which work on the filled _form14_3. When bConnection
            // is false it returns without filling, and the Set… calls still run on the unfilled
            // form.
            ReadForm14_3(_form14_3, FlyDate1,FlyDate2, _FirstName, _FirstId, _SecondName, _SecondId);
            // Each Set… call gets the same form and a different window's WebBrowser: text, then
            // column, bar and pie.
            SetWebBrowserForm1_3Text(_form14_3, _tform.WebBrowser);
            SetGraphColumnForm1_3(_form14_3, _colform.WebBrowser);
            SetGraphBarForm1_3(_form14_3, _barform.WebBrowser);
            SetGraphPieForm1_3(_form14_3, _pieform.WebBrowser);
            // The windows are shown only after all four Set… calls have returned.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        /// <summary>
        /// Runs twelve count queries on the same date and route clause as ReadForm14_2. Apart from
        /// the route total, they split by istransit, iszonein, isinterflight and isdomintairl. The
        /// results are stored in CForm1_3, and FillValues is called.
        /// </summary>
        public void ReadForm14_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, String _name, int _id, String _name2, int _id2)
        {
            // Unlike in ReadForm14_2, these locals start unassigned. C# definite-assignment rules
            // require each one read below to be set by its query first.
            int AirCount;
            int IOVPRZCount;
            int IOVPRFCount;
            int OtherCount;
            int TransitCount;
            int InterCount;
            int OtherInterCount;
            int InterTotalCount;
            int domintFlyCount;
            int domintOtherFlyCount;
            int MZCount;
            int domintMZFlyCount;
            int domintMZOtherFlyCount;


            // Without a connection nothing is queried, _form keeps its current values, and
            // FillValues is not called.
            if (!bConnection)
            {
                return;
            }

            // The pieces play the same roles as in ReadForm14_2. Between queries, only sq changes
            // in value, since it holds the select and flag filter.
            string sq, sq1, sq2, sq3, sq4, sq5, sq6, sq7, sq8, sq9, sq10;
            string sq11 = "' AND '";
            // Route total with no flag filter. The result goes to iAll.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            // Assembled as in ReadForm14_2: the ids in order _id, _id2 and then _id2, _id. They
            // are wrapped in the outer bracket so that the OR stays inside the date and flag
            // conditions.
            sq10 = sq + sq1 + sq11+ sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7+ sq9+ sq5 + "))"+")";
            AirCount = _connection.LoadAkData(sq10);

            // istransit=0 with iszonein=0. The result goes to iIOVPRF.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + "planarch.istransit=0 and " + 
                " planarch.iszonein=0 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            IOVPRZCount = _connection.LoadAkData(sq10);

            // All rows with istransit=1, stored as iTransit. Every query after this one also keeps
            // istransit=1 and breaks this total down.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and "+"planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            IOVPRFCount = _connection.LoadAkData(sq10);

            // istransit=1 with isdomintairl=0, stored as iVPRFAllAll. Unlike the next two queries,
            // this one also filters on isdomintairl.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and " + "planarch.isdomintairl=0 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            OtherCount = _connection.LoadAkData(sq10);

            // Transit with isinterflight=1. The result goes to iVPRFAllInternal.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and " + "planarch.isinterflight=1 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            InterCount = _connection.LoadAkData(sq10);

            // Transit with isinterflight<>1. A row with a NULL isinterflight matches neither this
            // query nor the previous one. The result goes to iVPRFAllInner.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.istransit=1 and "+"planarch.isinterflight<>1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            OtherInterCount = _connection.LoadAkData(sq10);

            // Transit with iszonein=0, the total of the iVPRFMZ… group. The next two queries split
            // it by isinterflight.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and " + "planarch.iszonein=0 and " + "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            InterTotalCount = _connection.LoadAkData(sq10);

            // Transit, iszonein=0, international. The result goes to iVPRFMZInternal.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and " + "planarch.iszonein=0 and " + "planarch.isinterflight=1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            domintFlyCount = _connection.LoadAkData(sq10);

            // Transit, iszonein=0, with isinterflight<>1. The result goes to iVPRFMZInner.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.istransit=1 and "+"planarch.iszonein=0 and " + "planarch.isinterflight<>1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            domintOtherFlyCount = _connection.LoadAkData(sq10);


            // Transit with iszonein=1 and isdomintairl=1, the total of the iVPRFZone… group. The
            // two queries after it do not filter on isdomintairl.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and " + "planarch.iszonein=1 and " + "planarch.isdomintairl=1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            MZCount = _connection.LoadAkData(sq10);

            // Transit, iszonein=1, international. The result goes to iVPRFZoneInternal.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " + 
                "planarch.istransit=1 and " + "planarch.iszonein=1 and " + "planarch.isinterflight=1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            domintMZFlyCount = _connection.LoadAkData(sq10);

            // Transit, iszonein=1, with isinterflight<>1. The result goes to iVPRFZoneInner.
            sq = "select count(*) as VALUE from planarch where planarch.isdelete=0 and " +
                "planarch.istransit=1 and "+"planarch.iszonein=1 and " + "planarch.isinterflight<>1 and " + 
                "planarch.fly_date between '";
            sq1 = FlyDate1.Date.ToString("dd.MM.yy");
            sq2 = FlyDate2.Date.ToString("dd.MM.yy");
            sq3 = "' AND planarch.DEP_aprthist_id IS NOT NULL" + " AND planarch.FACTDEST_aprthist_id IS NOT NULL";
            sq4 = " and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq5 = _id.ToString();
            sq6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq7 = _id2.ToString();
            sq8 = ")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq9 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where A_ID=";
            sq10 = sq + sq1 + sq11 + sq2 + sq3 + sq4 + sq5 + sq6 + sq7 + sq8 + sq7 + sq9 + sq5 + "))" + ")";
            domintMZOtherFlyCount = _connection.LoadAkData(sq10);




            // The range and the counts are copied only after all twelve queries have run.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = AirCount;

            // The mapping follows the filters, not the local names. The istransit=0, iszonein=0
            // count goes to iIOVPRF, and the istransit=1 total goes to iTransit.
            _form.iIOVPRF = IOVPRZCount;
            _form.iTransit = IOVPRFCount;
            // The three iVPRFAll… fields take the transit breakdown: isdomintairl=0, then
            // international, then not international.
            _form.iVPRFAllAll = OtherCount;
            _form.iVPRFAllInternal = InterCount;
            _form.iVPRFAllInner = OtherInterCount;
            
            
            // The iVPRFMZ… fields take the iszonein=0 transit total and its international and
            // non-international parts.
            _form.iVPRFMZAll = InterTotalCount;
            _form.iVPRFMZInternal = domintFlyCount;
            _form.iVPRFMZInner = domintOtherFlyCount;
            
            // The iVPRFZone… fields take the iszonein=1 counts: the isdomintairl=1 total, then the
            // international and non-international parts.
            _form.iVPRFZoneAll = MZCount;
            _form.iVPRFZoneInternal = domintMZFlyCount;
            _form.iVPRFZoneInner = domintMZOtherFlyCount;
            
            
            // The date is appended to the form's existing date strings as in ReadForm14_2, with
            // the culture's general pattern including the midnight time part.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Called last, so FillValues works on the full set of counts and dates.
            _form.FillValues();
        }

     
    }
}
