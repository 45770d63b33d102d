/*
 * Counts flight records in the planarch table that run between two stations, in either direction,
 * within a fly_date range, and builds report forms from such counts. ReadForm12_2 and ReadForm12_3
 * each send a chain of count(*) queries through _connection.LoadAkData. Every query shares the
 * same non-deleted filter, the same inclusive date range and the same two-way route clause, and
 * adds its own flag filters. Each method then copies the counts into the passed form object and
 * calls its FillValues. GetData12_3 and GetData12_4 read the period, station names and ids from
 * fields of the form class, fill a new report object through ReadForm_3_Un2 or ReadForm_4_Un2,
 * render it into four WebBrowserForm windows and show them.
 */
using System;
using System.Drawing.Drawing2D;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Fills a CForm1_2 with eleven counts for the route between the stations _id and _id2. The
        /// counts are split first by typeflight group, the S/С pair versus the N/H pair, and then
        /// by isinterflight and isdomintairl. After the eleven queries it stores the period and the
        /// counts on _form and calls FillValues, so the form only sees a complete set of values.
        /// </summary>
        public void ReadForm12_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2,
            string _name, int _id, string _name2, int _id2)
        {

            // Without a live connection the method returns before any query runs, so _form keeps
            // whatever values it already had and FillValues is not called.
            if (bConnection == false) return;



            // Each query is built from the same pieces: a prefix that ends just inside the opening
            // quote of the first date, the two date strings joined by andstring, and the route
            // clause split into param..param6 around the two station ids.
            string SQLCommand, SDate1, SDate2, param, param2, param3, param4, param5, param6;
            // Closes the first date literal and opens the second, so the text reads between
            // 'first' AND 'second'; param then starts with the quote that closes the second
            // literal.
            string andstring = "' AND '";
            // Total for the route and period with no flag filter other than isdelete=0; every
            // later query in this method narrows this same set.
            SQLCommand = "select count(*) as VALUE from planarch where "
                + "planarch.isdelete=0 "
                + "and planarch.fly_date between '";


            // Only the date part is formatted, as two-digit day, two-digit month and two-digit
            // year joined by dots, so the time of day on FlyDate1 and FlyDate2 has no effect. SQL
            // BETWEEN includes both ends, so records on both boundary days are counted.
            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            // The route clause matches a record when its departure airport history id and its
            // factual destination airport history id both fall in the H_ID sets that VCSR_AIRPORTS
            // gives for the two station ids, in either order.
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            // Station ids go into the text through int.ToString, so each id appears as plain
            // digits inside the S_STID comparisons.
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            // param5 closes the first direction's pair and opens the reverse direction, where _id2
            // is the departure side and _id the destination side.
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";

            // The ids are placed as _id, _id2, then _id2, _id. For example, with _id 7 and _id2 9
            // the clause becomes (departure in station 7 and destination in station 9) or
            // (departure in station 9 and destination in station 7). The closing ")))" ends the
            // last subquery, the reverse pair and the outer group that param opened.
            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // The int that LoadAkData returns for this query is kept as the route total and goes
            // to iAll.
            int AllCount = _connection.LoadAkData(SQLCommand);


            // Same route and period, restricted to typeflight in the S/С pair; this is the group
            // total that the next four queries split.
            SQLCommand = "select count(*) as VALUE from planarch where "
               + "planarch.isdelete=0 "
               +"and planarch.typeflight IN ('S','С') "
               + "and planarch.fly_date between '";
            
            
            // The dates and the route clause are rebuilt to the same text as before; only the
            // prefix filter changes between the queries of this method.
            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // Goes to iRegAll.
            int AllRegCount = _connection.LoadAkData(SQLCommand);



            // S/С group with isinterflight=1; the two queries that follow split this count by
            // isdomintairl 0 and 1.
            SQLCommand = "select count(*) as VALUE from planarch where "
           + "planarch.isdelete=0 "
           + "and planarch.typeflight IN ('S','С') "
            + "and planarch.isinterflight=1 "
           + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int AllRegInterCount = _connection.LoadAkData(SQLCommand);




            // S/С group with isinterflight=1 and isdomintairl=0; the result goes to
            // iRegInternalRAK.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
             + "and planarch.typeflight IN ('S','С') "
             + "and planarch.isinterflight=1 "
            + "and planarch.isdomintairl=0 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // Records whose isdomintairl is neither 0 nor 1 fall into neither this count nor the
            // next, so the two add up to the isinterflight=1 count only when that column holds
            // just those values.
            int AllRegInterRAKCount = _connection.LoadAkData(SQLCommand);




            // S/С group with isinterflight=1 and isdomintairl=1; the result goes to
            // iRegInternalIAK.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
             + "and planarch.typeflight IN ('S','С') "
             + "and planarch.isinterflight=1 "
            + "and planarch.isdomintairl=1 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int AllRegInterIAKCount = _connection.LoadAkData(SQLCommand);


            // S/С group where isinterflight is not 1. In SQL a NULL isinterflight fails both =1
            // and <>1, so such rows are counted in AllRegCount but in neither of its two parts.
            SQLCommand = "select count(*) as VALUE from planarch where "
               + "planarch.isdelete=0 "
               + "and planarch.typeflight IN ('S','С') "
                + "and planarch.isinterflight<>1 "
               + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // Goes to iRegInner.
            int AllInnerCount = _connection.LoadAkData(SQLCommand);


            // Starts the second group, typeflight in N/H, which repeats the five S/С queries above
            // with the same flag splits.
            SQLCommand = "select count(*) as VALUE from planarch where "
              + "planarch.isdelete=0 "
                 + "and planarch.typeflight IN ('N','H') "
              + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // Goes to iChartAll.
            int AllChartCount = _connection.LoadAkData(SQLCommand);

            // N/H group with isinterflight=1; this is the base for the two isdomintairl queries
            // that follow.
            SQLCommand = "select count(*) as VALUE from planarch where "
              + "planarch.isdelete=0 "
                 + "and planarch.typeflight IN ('N','H') "
               + "and planarch.isinterflight=1 "
              + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int AllChartInterCount = _connection.LoadAkData(SQLCommand);



            // N/H group with isinterflight=1 and isdomintairl=0; the result goes to
            // iChartInternalRAK.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
                  + "and planarch.typeflight IN ('N','H') "
             + "and planarch.isinterflight=1 "
            + "and planarch.isdomintairl=0 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int AllChartInterRAKCount = _connection.LoadAkData(SQLCommand);


            // N/H group with isinterflight=1 and isdomintairl=1; the result goes to
            // iChartInternalIAK.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
                 + "and planarch.typeflight IN ('N','H') "
             + "and planarch.isinterflight=1 "
            +"and planarch.isdomintairl=1 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int AllChartInterIAKCount = _connection.LoadAkData(SQLCommand);


            // N/H group with isinterflight not 1; as with the S/С group, rows with a NULL flag are
            // left out of this split.
            SQLCommand = "select count(*) as VALUE from planarch where "
               + "planarch.isdelete=0 "
                 + "and planarch.typeflight IN ('N','H') "
                + "and planarch.isinterflight<>1 "
               + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // Goes to iChartInner.
            int AllChartInnerCount = _connection.LoadAkData(SQLCommand);





            // The period and all eleven counts are written before FillValues runs, so FillValues
            // works on the values of this call.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = AllCount;
            _form.iRegAll = AllRegCount;
            _form.iRegInternalAll = AllRegInterCount;
            _form.iRegInternalRAK = AllRegInterRAKCount;
            _form.iRegInternalIAK = AllRegInterIAKCount;
            _form.iRegInner = AllInnerCount;
            _form.iChartAll = AllChartCount;
            _form.iChartInternalAll = AllChartInterCount;
            _form.iChartInternalRAK = AllChartInterRAKCount;
            _form.iChartInternalIAK = AllChartInterIAKCount;
            _form.iChartInner = AllChartInnerCount;
            // The date text is appended to whatever sDate1 and sDate2 already hold, so each call
            // on the same form object adds to the earlier text. DateTime.ToString() uses the
            // current culture and shows the midnight time as well as the date.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Runs last, after every field it may read has been assigned.
            _form.FillValues();

        }

        /// <summary>
        /// Builds the CForm1_3 report for the two stations held in _FirstId and _SecondId over the
        /// period in the FlyDate1 and FlyDate2 fields. The report is filled through ReadForm_3_Un2
        /// and then rendered as a text view and as column, bar and pie charts in the four browser
        /// windows.
        /// </summary>
        public void GetData12_3(WebBrowserForm _tform, WebBrowserForm _barform,
            WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            // A fresh report object is made on each call, so no counts or date text carry over
            // from an earlier run.
            CForm1_3 _form = new CForm1_3();
            // The values passed to SetBNS are handed over as they stand; the data calls that
            // follow run after this setup.
            _form._file.SetBNS("param", 12, 1);
            // The title joins the two station names held in _FirstName and _SecondName into a
            // fixed caption.
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО Характеру ПОЛЕТОВ";
            // The FlyDate1 and FlyDate2 passed here are the form's own fields, not parameters of
            // this method. The 12 and the two ids are handed to ReadForm_3_Un2 as given.
            ReadForm_3_Un2(_form, FlyDate1, FlyDate2, 12, _FirstId, _SecondId);
            // Each renderer gets the WebBrowser of its window and is called after the data load,
            // so all four views show the same filled object.
            SetWebBrowserForm1_3Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_3(_form, _colform.WebBrowser);
            SetGraphBarForm1_3(_form, _barform.WebBrowser);
            SetGraphPieForm1_3(_form, _pieform.WebBrowser);
            // The windows are shown only after all four have received their content.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        

        /// <summary>
        /// Fills a CForm1_3 with twelve counts for the route between _id and _id2, split by
        /// istransit, iszonein, isinterflight and isdomintairl. The queries use the same date range
        /// and two-way route clause as ReadForm12_2; only the flag filters in each prefix differ.
        /// It then assigns the period and the counts and calls FillValues.
        /// </summary>
        public void ReadForm12_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2,
            string _name, int _id, string _name2, int _id2)
        {
            // With bConnection false the method returns before querying, so _form is neither
            // changed nor refreshed.
            if (bConnection == false) return;



            // The pieces and their order match ReadForm12_2, with the ids placed as _id, _id2,
            // _id2, _id. For example, 7 and 9 match records from station 7 to station 9 and from
            // station 9 to station 7.
            string SQLCommand,SDate1,SDate2,param,param2,param3,param4,param5,param6;
            string andstring = "' AND '";
            // Route total with only isdelete=0 and the date range; the result goes to iAll.
            SQLCommand = "select count(*) as VALUE from planarch where "
                + "planarch.isdelete=0 "
                + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";

            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            // The value LoadAkData returns is taken as the count for this query.
            int AllCount = _connection.LoadAkData(SQLCommand);


            // Records with both istransit=0 and iszonein=0; the result goes to iIOVPRF.
            SQLCommand = "select count(*) as VALUE from planarch where "
               + "planarch.isdelete=0 "
               +"and planarch.istransit=0 "
               +"and  planarch.iszonein=0 "
               + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";

            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFAllAllCount = _connection.LoadAkData(SQLCommand);




            // Records with istransit=1 and no further flag; this is the transit total stored in
            // iTransit.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
             + "and planarch.istransit=1 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFAllAllCount2 = _connection.LoadAkData(SQLCommand);




            // istransit=1 with isdomintairl=0; the result goes to iVPRFAllAll.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
            + "and planarch.istransit=1 "
             + "and planarch.isdomintairl=0 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFAllAllCount3 = _connection.LoadAkData(SQLCommand);



            // istransit=1 with isinterflight=1; the result goes to iVPRFAllInternal.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
             + "and planarch.istransit=1 "
              + "and planarch.isinterflight=1 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFAllAllCount4 = _connection.LoadAkData(SQLCommand);


            // istransit=1 with isinterflight not 1. Rows whose isinterflight is NULL match neither
            // this nor the previous query, because SQL treats a NULL comparison as not true.
            SQLCommand = "select count(*) as VALUE from planarch where "
               + "planarch.isdelete=0 "
                 + "and planarch.istransit=1 "
               +"and planarch.isinterflight<>1 "
               +"and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFAllAllCount5 = _connection.LoadAkData(SQLCommand);

            // istransit=1 with iszonein=0; this base is then split by isinterflight in the next
            // two queries.
            SQLCommand = "select count(*) as VALUE from planarch where "
                + "planarch.isdelete=0 "
                +"and planarch.istransit=1 "
                +"and planarch.iszonein=0 "
                + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";

            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFMZAllCount = _connection.LoadAkData(SQLCommand);




            // Adds isinterflight=1 to the istransit=1, iszonein=0 filter; the result goes to
            // iVPRFMZInternal.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
            +"and planarch.istransit=1 "
             +"and planarch.iszonein=0 "
             +"and planarch.isinterflight=1 "
             +"and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFMZAllCount2 = _connection.LoadAkData(SQLCommand);



            // Adds isinterflight<>1 to the same filter; the result goes to iVPRFMZInner.
            SQLCommand = "select count(*) as VALUE from planarch where "
               + "planarch.isdelete=0 "
            +"and planarch.istransit=1 "
            +"and planarch.iszonein=0 "
            +"and planarch.isinterflight<>1 "
           +"and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFMZAllCount3 = _connection.LoadAkData(SQLCommand);


            // istransit=1 with iszonein=1 and isdomintairl=1; the result goes to iVPRFZoneAll.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
            +"and planarch.istransit=1 "
            +"and planarch.iszonein=1 "
            +"and planarch.isdomintairl=1 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFZoneAllCount = _connection.LoadAkData(SQLCommand);




            // istransit=1 with iszonein=1 and isinterflight=1, with no isdomintairl filter; the
            // result goes to iVPRFZoneInternal.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
             +"and planarch.istransit=1 "
           +"and planarch.iszonein=1 "
             +"and planarch.isinterflight=1 "
             + "and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFZoneAllCount2 = _connection.LoadAkData(SQLCommand);



            // istransit=1 with iszonein=1 and isinterflight not 1, again with no isdomintairl
            // filter; the result goes to iVPRFZoneInner.
            SQLCommand = "select count(*) as VALUE from planarch where "
             + "planarch.isdelete=0 "
             +"and planarch.istransit=1 "
             +"and planarch.iszonein=1 "
             +"and planarch.isinterflight<>1 "
            +"and planarch.fly_date between '";


            SDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            SDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            param = "' and ( "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param2 = _id.ToString();
            param3 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param4 = _id2.ToString();
            param5 = ")) or "
                + "(planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS where S_STID=";
            param6 = ") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS where S_STID=";


            SQLCommand = SQLCommand + SDate1 + andstring + SDate2 + param +
                param2 + param3 + param4 + param5 + param4 + param6 + param2 + ")))";

            int VPRFZoneAllCount3 = _connection.LoadAkData(SQLCommand);









            // The counts are assigned in the same order the queries ran, so the numbered locals
            // map to the fields shown. For example, VPRFAllAllCount2, the plain istransit=1 count,
            // goes to iTransit.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = AllCount;
            _form.iIOVPRF = VPRFAllAllCount;
            _form.iTransit = VPRFAllAllCount2;
            _form.iVPRFAllAll = VPRFAllAllCount3;
            _form.iVPRFAllInternal = VPRFAllAllCount4;
            _form.iVPRFAllInner = VPRFAllAllCount5;
            _form.iVPRFMZAll = VPRFMZAllCount;
            _form.iVPRFMZInternal = VPRFMZAllCount2;
            _form.iVPRFMZInner = VPRFMZAllCount3;
            _form.iVPRFZoneAll = VPRFZoneAllCount;
            _form.iVPRFZoneInternal = VPRFZoneAllCount2;
            _form.iVPRFZoneInner = VPRFZoneAllCount3;
            // Appends rather than replaces, as in ReadForm12_2, so a form object reused across
            // calls collects the date text of every call.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();

            // Called only after all twelve counts and both dates are in place.
            _form.FillValues();

        }

        /// <summary>
        /// Builds the CForm1_4 report for the same station pair and period as GetData12_3, filled
        /// through ReadForm_4_Un2. It is rendered into the same set of four windows: text, column,
        /// bar and pie.
        /// </summary>
        public void GetData12_4(WebBrowserForm _tform, WebBrowserForm _barform,
            WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            // A new CForm1_4 is created per call, so each report starts from the object's initial
            // state.
            CForm1_4 _form = new CForm1_4();
            // SetBNS receives its own arguments here, distinct from the call in GetData12_3; they
            // are passed on as they stand.
            _form._file.SetBNS("param", 5, 1);
            // Same caption pattern as in GetData12_3, with a different closing phrase after the
            // two station names.
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";
            // Reads the dates and station ids from the class fields FlyDate1, FlyDate2, _FirstId
            // and _SecondId. These must be set before this method is called, or the report covers
            // whatever they hold.
            ReadForm_4_Un2(_form, FlyDate1, FlyDate2, 12, _FirstId, _SecondId);
            // The four renderers all read the one filled _form, so every view reflects the same
            // counts.
            SetWebBrowserForm1_4Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_4(_form, _colform.WebBrowser);
            SetGraphBarForm1_4(_form, _barform.WebBrowser);
            SetGraphPieForm1_4(_form, _pieform.WebBrowser);
            // Shows the windows in the same order as GetData12_3, and only after all of them have
            // received their content.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
    }


}
