/*
 * Counts flight records in the planarch table that run in either direction between two towns
 * within an inclusive date range, and splits those counts by flag columns such as typeflight,
 * isinterflight, isdomintairl, istransit and iszonein. The ReadForm methods build one count query
 * per breakdown, run the queries one after another through _connection.LoadAkData, copy the
 * results into a report object and call its FillValues. The GetData methods create a report object
 * and give it a title from _FirstName and _SecondName. They fill it from the shared fields
 * FlyDate1, FlyDate2, _FirstId and _SecondId, render a text view and column, bar and pie charts
 * into four WebBrowserForm windows, and only then show those windows. Each report must be filled
 * before it is rendered, because the rendering calls read the values the fill step stored.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace DraviTia
{
	public partial class StatisticsMainForm : Form
	{
        /// <summary>
        /// Fills a CForm1_2 with eleven route counts for the period FlyDate1 to FlyDate2. One total
        /// is followed by two groups of five, selected by typeflight codes, and each group is split
        /// by isinterflight and isdomintairl. Every block builds the same date and route clause
        /// around a different filter prefix, runs it through LoadAkData, and keeps the returned
        /// integer. The form fields are written and FillValues is called only after all eleven
        /// queries have run.
        /// </summary>
        public void ReadForm13_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id,
            string _name2, int _id2)
        {
            // With no connection the method returns before any query runs, so _form keeps whatever
            // values it already had and FillValues is not called.
            if (!bConnection) return;
            string strData, sDate1, sDate2, sDate0, id_name, id_value;
            // Joins the two quoted date literals, so the text reads between '<first date>' AND
            // '<second date>'. SQL BETWEEN includes both end dates.
            string sId10 = "' AND '";

            int _COUNT;
            // Every query in this method starts from rows with isdelete=0, so deleted records are
            // left out of every count, including the total.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            // .Date and the format drop the time of day, so a range covers whole days. The custom
            // format writes two-digit day, month and year separated by literal dots, and the
            // database must read that text as a date.
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            // The leading quote closes the second date literal. What follows opens the route
            // condition, whose parentheses are closed by the final ")))" in the concatenation.
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string id_name1 = _id2.ToString();
            string id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            // The route clause accepts either direction. With _id 7 and _id2 9 it reads: departure
            // airport in town 7 and actual destination in town 9, or departure in town 9 and
            // destination in town 7. Town-to-airport mapping is done by subqueries on
            // VCSR_AIRPORTS_TOWN matching H_ID to the airport history ids. The ids are written in
            // as integers, so the text contains only digits for them.
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            // The total for this route and period, with no flight-type filter. The same date and
            // route text is rebuilt in each block below, and only the filter prefix changes.
            _COUNT = _connection.LoadAkData(strData);
            int _COUNT_REG;
            // Limits rows to the typeflight codes listed in IN. The same code pair is used by this
            // query and by the four that follow, which split it further.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_REG = _connection.LoadAkData(strData);
            int _COUNT_REG_INTERNAL;
            // Subset of the previous count with isinterflight=1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_REG_INTERNAL = _connection.LoadAkData(strData);
            int _COUNT_INTERNAL_SNG;
            // Splits the isinterflight=1 subset by isdomintairl=0. Together with the next query,
            // the two add up to _COUNT_REG_INTERNAL only if isdomintairl holds just 0 or 1 for
            // those rows.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=0 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_INTERNAL_SNG = _connection.LoadAkData(strData);
            int _COUNT_INTERNAL_RAK;
            // The isdomintairl=1 part of the same isinterflight=1 subset.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_INTERNAL_RAK = _connection.LoadAkData(strData);
            int _COUNT_INTERNAL_NAK;
            // In SQL a NULL isinterflight matches neither =1 nor <>1. This count plus
            // _COUNT_REG_INTERNAL equals _COUNT_REG only when that column is never NULL for the
            // selected rows.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight<>1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_INTERNAL_NAK = _connection.LoadAkData(strData);

            int _COUNT_INNER;
            // Second group, for typeflight codes 'N' and 'H'. It repeats the same five-way
            // breakdown as the first group: all rows, isinterflight=1, its isdomintairl 0 and 1
            // parts, and isinterflight<>1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_INNER = _connection.LoadAkData(strData);
            int _COUNT_MZ_INTERNAL;
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_MZ_INTERNAL = _connection.LoadAkData(strData);
            int _COUNT_MZ_INTERNAL_SNG;
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=0 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_MZ_INTERNAL_SNG = _connection.LoadAkData(strData);
            int _COUNT_MZ_INTERNAL_RAK;
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_MZ_INTERNAL_RAK = _connection.LoadAkData(strData);
            int _COUNT_MZ_INTERNAL_NAK;
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight<>1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_MZ_INTERNAL_NAK = _connection.LoadAkData(strData);

            // The results go into _form only after every query has run. An exception from any
            // LoadAkData call leaves the form untouched.
            _form.Date1 = FlyDate1; _form.Date2 = FlyDate2;
            _form.iAll = _COUNT;
            _form.iRegAll = _COUNT_REG;
            _form.iRegInternalAll = _COUNT_REG_INTERNAL;
            // The isdomintairl=0 count is stored in iRegInternalRAK and the isdomintairl=1 count
            // in iRegInternalIAK. Keep this pairing in step when changing either query or either
            // field.
            _form.iRegInternalRAK = _COUNT_INTERNAL_SNG;
            _form.iRegInternalIAK = _COUNT_INTERNAL_RAK;
            _form.iRegInner = _COUNT_INTERNAL_NAK;
            // The iChart fields take the second group, filtered by typeflight 'N' and 'H', in the
            // same order as the iReg fields take the first.
            _form.iChartAll = _COUNT_INNER;
            _form.iChartInternalAll = _COUNT_MZ_INTERNAL;
            _form.iChartInternalRAK = _COUNT_MZ_INTERNAL_SNG;
            _form.iChartInternalIAK = _COUNT_MZ_INTERNAL_RAK;
            _form.iChartInner = _COUNT_MZ_INTERNAL_NAK;
            // += appends to whatever sDate1 and sDate2 already hold, so filling the same form
            // object twice appends the dates twice. DateTime.ToString() here uses the current
            // culture's default format, not the dd.MM.yy text sent to the database.
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            // FillValues runs last, so it sees every count and date set above.
            _form.FillValues();
        }
        /// <summary>
        /// Builds the flight-character report and shows it in four windows. f13 is created fresh on
        /// each call, so no values carry over from an earlier run. The title names the two places
        /// from _FirstName and _SecondName.
        /// </summary>
        public void GetData13_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_3 f13 = new CForm1_3();
            // Called on the new report's _file before any data is loaded. GetData13_4 makes the
            // same call with a different second argument.
            f13._file.SetBNS("param", 12, 1);
            f13.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО Характеру ПОЛЕТОВ";
            // Fills f13 through ReadForm_3_Un2, using the shared fields for the period and the two
            // town ids plus the constant 13. These fields must be set before this method is
            // called.
            ReadForm_3_Un2(f13, FlyDate1, FlyDate2, 13,_FirstId, _SecondId);
            // The text view and the three charts are each written into their own window's
            // WebBrowser from the same filled f13, so all four views show the same numbers.
            SetWebBrowserForm1_3Text(f13, _tform.WebBrowser);
            SetGraphColumnForm1_3(f13, _colform.WebBrowser);
            SetGraphBarForm1_3(f13, _barform.WebBrowser);
            SetGraphPieForm1_3(f13, _pieform.WebBrowser);
            // The windows are shown only after their content has been set.
            _tform.Show(); _colform.Show(); _barform.Show(); _pieform.Show();
        }
        /// <summary>
        /// Fills a CForm1_3 with twelve route counts that split flights by istransit, iszonein and
        /// isinterflight. It uses the same date-range and two-direction town clause as
        /// ReadForm13_2, and the same guard, query sequence and final FillValues call.
        /// </summary>
        public void ReadForm13_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id,
            string _name2, int _id2)
        {
            // Without a connection the method returns at once, and _form keeps its previous
            // values.
            if (!bConnection) return;
            string strData, sDate1, sDate2, sDate0, id_name, id_value;
            string sId10 = "' AND '";

            int _COUNT;
            // The unfiltered total for the route and period, excluding only rows with isdelete=0
            // not met.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string id_name1 = _id2.ToString();
            string id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            string id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT = _connection.LoadAkData(strData);
            int _COUNT_VPRF0;
            // Rows with both istransit=0 and iszonein=0. Rows with istransit=0 and iszonein=1 are
            // counted in no subset here.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=0 and  planarch.iszonein=0 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF0 = _connection.LoadAkData(strData);
            int _COUNT_VPRF1;
            // All istransit=1 rows. The next four queries split this set.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF1 = _connection.LoadAkData(strData);
            int _COUNT_VPRF1_INTERNAL;
            // Transit rows with isdomintairl=0.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.isdomintairl=0 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF1_INTERNAL = _connection.LoadAkData(strData);
            int _COUNT_VPRF1_ALL;
            // Transit rows with isinterflight=1. Together with the next query, the two add up to
            // _COUNT_VPRF1 only when isinterflight is never NULL, because NULL matches neither =1
            // nor <>1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.isinterflight=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF1_ALL = _connection.LoadAkData(strData);
            int _COUNT_VPRF1_AVIA;
            // Transit rows with isinterflight<>1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.isinterflight<>1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF1_AVIA = _connection.LoadAkData(strData);
            int _COUNT_VPRF2_ALL;
            // Transit rows with iszonein=0. Together with the iszonein=1 count further down, the
            // two cover all transit rows only when iszonein holds just 0 or 1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=0 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF2_ALL = _connection.LoadAkData(strData);
            int _COUNT_VPRF2_INTERNAL;
            // The iszonein=0 transit rows narrowed to isinterflight=1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF2_INTERNAL = _connection.LoadAkData(strData);
            int _COUNT_VPRF2_AVIA;
            // The iszonein=0 transit rows with isinterflight<>1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight<>1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF2_AVIA = _connection.LoadAkData(strData);
            int _COUNT_VPRF3_ALL;
            // These three queries narrow the transit rows to iszonein=1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF3_ALL = _connection.LoadAkData(strData);
            int _COUNT_VPRF3_INTERNAL;
            // The iszonein=1 transit rows with isinterflight=1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight=1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF3_INTERNAL = _connection.LoadAkData(strData);
            int _COUNT_VPRF3_AVIA;
            // The iszonein=1 transit rows with isinterflight<>1.
            strData = @"select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight<>1 and planarch.fly_date between '";
            sDate1 = FlyDate1.Date.ToString("dd.MM.yy");
            sDate2 = FlyDate2.Date.ToString("dd.MM.yy");
            sDate0 = @"' and ( (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name = _id.ToString();
            id_value = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_name1 = _id2.ToString();
            id_value1 = @")) or (planarch.DEP_APRTHIST_ID IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            id_value2 = @") AND planarch.factdest_aprthist_id IN (select H_ID from VCSR_AIRPORTS_TOWN where T_ID=";
            strData = strData + sDate1 + sId10 + sDate2 + sDate0 + id_name + id_value + id_name1 + id_value1 + id_name1 + id_value2 + id_name + @")))";
            _COUNT_VPRF3_AVIA = _connection.LoadAkData(strData);

            _form.Date1 = FlyDate1; _form.Date2 = FlyDate2;
            _form.iAll = _COUNT;
            // iIOVPRF gets the istransit=0, iszonein=0 count, and iTransit gets the count of all
            // transit rows.
            _form.iIOVPRF = _COUNT_VPRF0;
            _form.iTransit = _COUNT_VPRF1;
            // iVPRFAllAll takes the isdomintairl=0 transit count, iVPRFAllInternal the
            // isinterflight=1 count, and iVPRFAllInner the isinterflight<>1 count. Keep this
            // mapping when reordering or renaming the queries.
            _form.iVPRFAllAll = _COUNT_VPRF1_INTERNAL;
            _form.iVPRFAllInternal = _COUNT_VPRF1_ALL;
            _form.iVPRFAllInner = _COUNT_VPRF1_AVIA;
            // The MZ fields take the iszonein=0 transit counts, and the Zone fields below take the
            // iszonein=1 counts, each as the whole set, then isinterflight=1, then
            // isinterflight<>1.
            _form.iVPRFMZAll = _COUNT_VPRF2_ALL;
            _form.iVPRFMZInternal = _COUNT_VPRF2_INTERNAL;
            _form.iVPRFMZInner = _COUNT_VPRF2_AVIA;
            _form.iVPRFZoneAll = _COUNT_VPRF3_ALL;
            _form.iVPRFZoneInternal = _COUNT_VPRF3_INTERNAL;
            _form.iVPRFZoneInner = _COUNT_VPRF3_AVIA;
            // Appends the culture-formatted dates to the existing strings, as in ReadForm13_2, so
            // filling the same form twice repeats them.
            _form.sDate1 += _form.Date1.Date.ToString();
            _form.sDate2 += _form.Date2.Date.ToString();
            _form.FillValues();
        }
        /// <summary>
        /// Builds the airline-group report in the same way as GetData13_3, but with CForm1_4, its
        /// own rendering methods and a title about airline groups. A new report object is created
        /// on each call.
        /// </summary>
        public void GetData13_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 f13 = new CForm1_4();
            // Same call as in GetData13_3, with 5 instead of 12 as the second argument.
            f13._file.SetBNS("param", 5, 1);
            f13.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ между " + _FirstName + " и " + _SecondName + " ПО группам авиакомпаний";
            // The data comes from ReadForm_4_Un2 with the shared period fields, the constant 13
            // and the two town ids. It must run before the four rendering calls below, which read
            // the values it stores.
            ReadForm_4_Un2(f13, FlyDate1, FlyDate2, 13, _FirstId, _SecondId);
            SetWebBrowserForm1_4Text(f13, _tform.WebBrowser);
            SetGraphColumnForm1_4(f13, _colform.WebBrowser);
            SetGraphBarForm1_4(f13, _barform.WebBrowser);
            SetGraphPieForm1_4(f13, _pieform.WebBrowser);
            // All four windows are shown together after their content is set.
            _tform.Show(); _colform.Show(); _barform.Show(); _pieform.Show();
        }
	}
}
