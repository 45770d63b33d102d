/*
 * Counts archived flight plans for report 8.4 (by direction) and reports 6.1 to 6.4 (by airport),
 * and shows the 6.x reports as a text table plus three charts. Each ReadForm method returns at
 * once when bConnection is false. Otherwise it builds SQL strings by concatenation and sends each
 * one to _connection.LoadAkData, which gives back one integer count. It then copies the counts and
 * the period onto the form object it was given, works out any remainder fields, and calls
 * FillValues last. Each GetData method creates a fresh form object, sets its 'param' entry through
 * _file.SetBNS and its title from _ElementName, and fills it through a ReadForm_n_Un helper using
 * the class-level FlyDate1, FlyDate2 and _ElementId. It then renders into four WebBrowserForm
 * windows and shows them.
 */
using System;
using System.Windows.Forms;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Заполнить Form8_4
        /// </summary>
        public void ReadForm8_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Without a connection the method leaves _form untouched: no field is assigned and
            // FillValues is not called, so the form keeps whatever values it already had.
            if (!bConnection) return;
            
            int iAll = 0;			// всего полетов за период на направлении
            int iRAKAll = 0;		// в том числе РАК
            int iRAKInternal = 0;	// в том числе международных РАК
            int iIAK = 0;			// в том числе международных авиационных компаний
            
			// Запрос для получения количество УВД - АК для этих параметров
			string strQuery, Q1, Q2, Q3, Q4, Q5;
			
			// sVAR1 closes the first quoted date and opens the second one. Wrapped by the quote
			// that ends Q2 and the quote that starts Q4, the period reads 'first' AND 'second'
			// inside the BETWEEN, which includes both end days.
			string sVAR1 = "' AND '";
			
			// The direction id enters the SQL as its decimal text, compared with
			// routecomp_arch.sector_in_id; for example, an id of 42 becomes the characters 42 at
			// the end of Q4.
			string strNAP = _id.ToString();

            // Counts distinct plan ids rather than joined rows. A plan whose route has several
            // components entering the same sector still counts once, so the totals are numbers of
            // plans, not of sector entries.
            Q1 = "select count( distinct (routecomp_arch.plans_id) ) as VALUE from routecomp_arch,routes where routecomp_arch.plans_id=routes.plans_id ";
            // The period and deletion filters act on plans_arch through nested IN subqueries.
            // Because of that, only Q4 changes among the four queries below, while Q1, Q2, Q3 and
            // Q5 are reused as they are.
            Q2 = "and routes.routes_id IN (select routes_id from routes where plans_id IN ( select plans_id from plans_arch where plans_arch.fly_date between '";
            // .Date drops the time of day, and the format gives a two-digit day, month and year
            // joined by dots. The database therefore receives date text inside the query, not a
            // typed parameter.
            Q3 = FlyDate1.Date.ToString("dd.MM.yy") + sVAR1 + FlyDate2.Date.ToString("dd.MM.yy");
            // Q4 closes the second date quote and both IN subqueries, then opens the parenthesis
            // around the sector test that Q5 closes.
            Q4 = "' and not plans_arch.isdelete=1 )) and (routecomp_arch.sector_in_id=" + strNAP;
            Q5 = ")";
            strQuery = Q1 + Q2 + Q3 + Q4 + Q5;
            // First count: every non-deleted plan in the period with a route component entering
            // this sector, regardless of airline flags.
            iAll = _connection.LoadAkData(strQuery);
            
            // Adds isdomintairl=0, the group that the field comments call РАК. Only Q4 is
            // replaced; the date text and sector id stay the same as in the first query.
            Q4 = "' and not plans_arch.isdelete=1 and plans_arch.isdomintairl=0 )) and (routecomp_arch.sector_in_id=" + strNAP;
            strQuery = Q1 + Q2 + Q3 + Q4 + Q5;
            iRAKAll = _connection.LoadAkData(strQuery);
            
            // This adds isinterflight=1 to the РАК filter, so iRAKInternal is always a subset of
            // iRAKAll.
            Q4 = "' and not plans_arch.isdelete=1 and plans_arch.isdomintairl=0 and plans_arch.isinterflight=1 )) and (routecomp_arch.sector_in_id=" + strNAP;
            strQuery = Q1 + Q2 + Q3 + Q4 + Q5;
            iRAKInternal = _connection.LoadAkData(strQuery);
            
            // Adds isdomintairl=1 for iIAK. In SQL a NULL or any other value fails both =0 and =1,
            // so such plans count only in iAll, and iRAKAll plus iIAK can be less than iAll.
            Q4 = "' and not plans_arch.isdelete=1 and plans_arch.isdomintairl=1 )) and (routecomp_arch.sector_in_id=" + strNAP;
            strQuery = Q1 + Q2 + Q3 + Q4 + Q5;
            iIAK = _connection.LoadAkData(strQuery);
            
			// Сохраняем значения
            _form.Date1 = FlyDate1;
            // Date1 and Date2 keep the full DateTime values that were passed in, including any
            // time of day; only the queries and the label text below use .Date.
            _form.Date2 = FlyDate2;
            _form.iAll = iAll;
            _form.iRAKAll = iRAKAll;
            _form.iRAKInternal = iRAKInternal;
            // Domestic РАК is derived rather than queried. For example, iRAKAll 120 and
            // iRAKInternal 45 give 75. The result stays non-negative because the international
            // filter only narrows the РАК filter over the same data.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = iIAK;

            // The date text is appended to whatever sDate1 already holds. The parameterless
            // DateTime.ToString uses the current culture's general format, so a midnight time part
            // follows the date in the label.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // Called only after every field is assigned, including the derived iRAKInner, so
            // FillValues works on the complete set of counts.
            _form.FillValues();
        }

        /// <summary>
        /// Сформировать отчёт 6.1 - Количество полетов воздушных судов через аэропорт ПО ВИДАМ ПОЛЕТОВ
        /// </summary>
        public void GetData6_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
        	// выбираем параметры
            CForm1_1 _form = new CForm1_1();

            // изменить параметры 'param' 6_1
            _form._file.SetBNS("param", 6, 1);
            // _ElementName and _ElementId are class-level state shared by all GetData methods, so
            // they must describe the chosen airport before this runs; the title text is fixed at
            // this point.
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName
            	+ " ПО ВИДАМ ПОЛЕТОВ";

            // заполняем поля формы и рассчитываем процентные доли
            ReadForm_1_Un(_form, FlyDate1, FlyDate2, 6, _ElementId);
            
            // Формируем графики
            SetWebBrowserForm1_1Text(_form, _tform.WebBrowser);
            // The column chart goes to _colform and the bar chart to _barform, even though the
            // parameter list puts _barform second. Callers must pass the bar window before the
            // column window.
            SetGraphColumnForm1_1(_form, _colform.WebBrowser);
            SetGraphBarForm1_1(_form, _barform.WebBrowser);
            SetGraphPieForm1_1(_form, _pieform.WebBrowser);
            
            // The windows are shown only after all four have been rendered, so none appears with
            // empty content.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();            
        }
        
		/// <summary>
        /// Заполнить данные Form6_1 - Количество полетов воздушных судов через аэропорт ПО ВИДАМ ПОЛЕТОВ
        /// </summary>
        public void ReadForm6_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Same early return as report 8.4: without a connection the form keeps its previous
            // values and FillValues is not called.
            if (!bConnection) return;
            
            int iAll = 0; 				// всего полетов
            int iInternational = 0; 	// в том числе международных
            int iTransit = 0;			// в том числе транзитных
            
			// Запрос
			string strQuery, Q1, Q2, Q3, Q4, Q5, Q6;
			
			// Unlike report 8.4, sVAR1 is not pre-joined into Q3 here; it is placed between Q2 and
			// Q3 when strQuery is assembled.
			string sVAR1 = "' AND '";
			
            // Counts planarch rows, one per archived plan. A flight that departs from and lands at
            // the same airport is still one row, so the OR of the two airport tests counts it
            // once.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Both airport history ids must be non-null, so plans missing either end are excluded
            // from every count. IN accepts every H_ID that VCSR_AIRPORTS lists for the given A_ID.
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            // Q5 is inserted twice, once in each airport subquery. With an id of 7 the tail reads
            // "A_ID=7) or ... where A_ID=7))", where the final "))" closes the second subquery and
            // then the OR group.
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iAll = _connection.LoadAkData(strQuery);
            
            // Same as the total but restricted to isinterflight=1; the rest of the query is
            // rebuilt from identical pieces.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iInternational = _connection.LoadAkData(strQuery);
            
            // The transit count is a separate flag, not part of the international/domestic split.
            // A plan can be counted both here and in the international or domestic figure.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iTransit = _connection.LoadAkData(strQuery);
            
            // Сохранить значения
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = iAll;
            _form.iInternational = iInternational;
            _form.iTransit = iTransit; 
            // Domestic is total minus international, so it absorbs every row whose isinterflight
            // is 0, NULL or any value other than 1. For example, 300 flights with 80 international
            // give 220.
            _form.iInner = _form.iAll - _form.iInternational;

            // The date text is appended to the existing sDate1 and sDate2 contents in the same way
            // as in report 8.4.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        /// <summary>
        /// Сформировать отчёт 6.2 - Количество полетов воздушных судов через аэропорт ПО ТИПАМ ПОЛЕТОВ
        /// </summary>
        public void GetData6_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
        	// выбираем параметры
            CForm1_2 _form = new CForm1_2();
            
            // изменить параметры 'param' 6_2
            _form._file.SetBNS("param", 11, 1);
            // The title is built from _ElementName at this moment; it does not change if the
            // airport selection changes later.
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName
            	+ " ПО ТИПАМ ПОЛЕТОВ";

			// заполняем поля формы и рассчитываем процентные доли
            ReadForm_2_Un(_form, FlyDate1, FlyDate2, 6, _ElementId);
            
            // Формируем графики
            SetWebBrowserForm1_2Text(_form, _tform.WebBrowser);
            // The same bar/column parameter swap as report 6.1 applies: the column chart renders
            // into _colform, the third argument.
            SetGraphColumnForm1_2(_form, _colform.WebBrowser);
            SetGraphBarForm1_2(_form, _barform.WebBrowser);
            SetGraphPieForm1_2(_form, _pieform.WebBrowser);
            
            // All four windows are shown only after rendering has finished.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();            
        }
        
		/// <summary>
        /// Заполнить данные Form6_2 - Количество полетов воздушных судов через аэропорт ПО ТИПАМ ПОЛЕТОВ
        /// </summary>
        public void ReadForm6_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Without a connection none of the eleven counters is stored and FillValues does not
            // run.
            if (!bConnection) return;
            
            int iAll = 0; 					// всего полетов
            int iRegAll = 0;				// в том числе регулярных (всего)
            int iRegInternalAll = 0;		// в том числе регулярных международных (всего)
            int iRegInternalRAK = 0;		// в том числе регулярных международных РАК
            int iRegInternalIAK = 0;		// в том числе регулярных международных ИАК
            int iRegInner = 0;				// в том числе регулярных внутренних
            int iChartAll = 0;				// в том числе чартерных
            int iChartInternalAll = 0;		// в том числе чартерных международных
            int iChartInternalRAK = 0;		// в том числе чартерных международных РАК
            int iChartInternalIAK = 0;		// в том числе чартерных международных ИАК
            int iChartInner = 0;			// в том числе чартерных внутренних
            
			// Запрос
			string strQuery, Q1, Q2, Q3, Q4, Q5, Q6;
			string sVAR1 = "' AND '";
			
            // Total for the airport, built exactly like the report 6.1 total, so the two reports
            // agree for the same period and airport.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iAll = _connection.LoadAkData(strQuery);
            
            // Regular flights are the rows whose typeflight matches one of the two listed codes
            // exactly. Rows with any other typeflight value count only in iAll, so iRegAll plus
            // iChartAll can be less than iAll.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iRegAll = _connection.LoadAkData(strQuery);
            
            // Regular flights narrowed to isinterflight=1; this figure is split further by
            // isdomintairl below.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iRegInternalAll = _connection.LoadAkData(strQuery);
            
            // Regular international flights with isdomintairl=0 (РАК). Together with the next
            // query this splits iRegInternalAll, except for rows whose isdomintairl is NULL or any
            // other value.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iRegInternalRAK = _connection.LoadAkData(strQuery);
            
            // Regular international flights with isdomintairl=1 (ИАК).
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iRegInternalIAK = _connection.LoadAkData(strQuery);
            
            // isinterflight<>1 is not the exact complement of =1, because a NULL fails both tests
            // in SQL. Such rows count in iRegAll but in neither iRegInternalAll nor iRegInner.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('S','С') and planarch.isinterflight<>1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iRegInner = _connection.LoadAkData(strQuery);
            
            // Charter flights use a second pair of typeflight codes, 'N' and 'H'; the four queries
            // that follow narrow this set just as the regular block does.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iChartAll = _connection.LoadAkData(strQuery);
            
            // Charter flights narrowed to isinterflight=1.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iChartInternalAll = _connection.LoadAkData(strQuery);
            
            // Charter international flights with isdomintairl=0 (РАК).
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iChartInternalRAK = _connection.LoadAkData(strQuery);

            // Charter international flights with isdomintairl=1 (ИАК).
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iChartInternalIAK = _connection.LoadAkData(strQuery);
            
            // Charter flights with isinterflight<>1. As with regular flights, rows with a NULL
            // flag fall outside both the international and the domestic figure.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.typeflight IN ('N','H') and planarch.isinterflight<>1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iChartInner = _connection.LoadAkData(strQuery);
            
            // Сохранить значения
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            // Every field is copied straight from a query; unlike reports 6.1 and 8.4, nothing is
            // derived by subtraction, so each sub-total is its own database count.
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

            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues runs last, after all eleven counts and both dates are on the form.
            _form.FillValues();
        }

        /// <summary>
        /// Сформировать отчёт 6.3 - Количество полетов воздушных судов через аэропорт ПО ХАРАКТЕРУ ПОЛЕТОВ
        /// </summary>
        public void GetData6_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
        	// выбираем параметры
            CForm1_3 _form = new CForm1_3();
            
            // изменить параметры 'param' 6_3
            _form._file.SetBNS("param", 12, 1);
            // The title is fixed from _ElementName when the report is built.
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName
            	+ " ПО Характеру ПОЛЕТОВ";

			// заполняем поля формы и рассчитываем процентные доли
            ReadForm_3_Un(_form, FlyDate1, FlyDate2, 6, _ElementId);
            
            // Формируем графики
            SetWebBrowserForm1_3Text(_form, _tform.WebBrowser);
            // Charts are rendered with the same window mapping as the other 6.x reports: column
            // chart in _colform, bar chart in _barform.
            SetGraphColumnForm1_3(_form, _colform.WebBrowser);
            SetGraphBarForm1_3(_form, _barform.WebBrowser);
            SetGraphPieForm1_3(_form, _pieform.WebBrowser);
            
            // All four windows are shown only after every chart is ready.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();            
        }
        
		/// <summary>
        /// Заполнить данные Form6_3 - Количество полетов воздушных судов через аэропорт ПО ХАРАКТЕРУ ПОЛЕТОВ
        /// </summary>
        public void ReadForm6_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            // Without a connection none of the twelve counters is stored and FillValues does not
            // run.
            if (!bConnection) return;
            
            int iAll = 0; 					// всего полетов
            int iIOVPRF = 0;				// в том числе ИО ВПРФ
            int iTransit = 0;				// в том числе транзитные
            int iVPRFAllAll = 0;			// в том числе ВПРФ - всего
            int iVPRFAllInternal = 0;		// в том числе ВПРФ международные
            int iVPRFAllInner = 0;			// в том числе ВПРФ внутренние - другое
            int iVPRFMZAll = 0;				// в том числе ВПРФ МЗ - всего
            int iVPRFMZInternal = 0;		// в том числе ВПРФ МЗ международные
            int iVPRFMZInner = 0;			// в том числе ВПРФ МЗ внутренние
            int iVPRFZoneAll = 0;			// в том числе ВПРФ ЗОНА
            int iVPRFZoneInternal = 0;		// в том числе ВПРФ ЗОНА международные
            int iVPRFZoneInner = 0;			// в том числе ВПРФ ЗОНА внутренние
            
			// Запрос
			string strQuery, Q1, Q2, Q3, Q4, Q5, Q6;
			string sVAR1 = "' AND '";
			
            // Total for the airport, the same query as the totals of reports 6.1 and 6.2.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iAll = _connection.LoadAkData(strQuery);
            
            // Counts rows with both istransit=0 and iszonein=0; rows where either flag is 1 or
            // NULL are left out of this figure.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=0 and  planarch.iszonein=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iIOVPRF = _connection.LoadAkData(strQuery);
            
            // Rows with istransit=1, the same filter as the transit count of report 6.1.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iTransit = _connection.LoadAkData(strQuery);
            
            // Uses the same filter as the transit query just above, so iVPRFAllAll and iTransit
            // receive equal counts from the same data.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFAllAll = _connection.LoadAkData(strQuery);
            
            // Transit rows narrowed to isinterflight=1.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.isinterflight=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFAllInternal = _connection.LoadAkData(strQuery);
            
            // Transit rows with isinterflight<>1; rows with a NULL flag are in neither this nor
            // the previous count.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.isinterflight<>1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFAllInner = _connection.LoadAkData(strQuery);
            
            // Transit rows with iszonein=0. This figure and the zone figure split iVPRFAllAll,
            // except for rows whose iszonein is NULL or another value.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=0 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFMZAll = _connection.LoadAkData(strQuery);
            
            // Transit rows with iszonein=0, narrowed to isinterflight=1.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFMZInternal = _connection.LoadAkData(strQuery);
            
            // Transit rows with iszonein=0 and isinterflight<>1.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight<>1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFMZInner = _connection.LoadAkData(strQuery);
            
            // Transit rows with iszonein=1, the zone part of the transit figure.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFZoneAll = _connection.LoadAkData(strQuery);
            
            // Transit zone rows narrowed to isinterflight=1.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight=1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFZoneInternal = _connection.LoadAkData(strQuery);
            
            // Transit zone rows with isinterflight<>1; together with the previous count this
            // covers every zone row whose isinterflight is not NULL.
            Q1 = "select count(*) as VALUE from planarch where planarch.isdelete=0 and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight<>1 and planarch.fly_date between '";
            Q2 = FlyDate1.Date.ToString("dd.MM.yy");
            Q3 = FlyDate2.Date.ToString("dd.MM.yy");
            Q4 = "' AND planarch.DEP_aprthist_id IS NOT NULL AND planarch.FACTDEST_aprthist_id IS NOT NULL AND (planarch.DEP_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            Q5 = _id.ToString();
            Q6 = ") or planarch.FACTDEST_aprthist_id IN (select H_ID from VCSR_AIRPORTS where A_ID=";
            strQuery = Q1 + Q2 + sVAR1 + Q3 + Q4 + Q5 + Q6 + Q5 + "))";
            iVPRFZoneInner = _connection.LoadAkData(strQuery);
            
            // Сохранить значения
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            // Every counter is copied as queried; nothing is recomputed here, so any totals or
            // shares are left to the form object.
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

            // The date text is appended to the existing sDate1 and sDate2 contents, with the
            // general-format time part, as in the other reports.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        /// <summary>
        /// Сформировать отчёт 6.4 - Количество полетов воздушных судов через аэропорт ПО ГРУППАМ АВИАКОМПАНИЙ
        /// </summary>
        public void GetData6_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
        	// выбираем параметры
            CForm1_4 _form = new CForm1_4();
            
            // изменить параметры 'param' 6_4
            _form._file.SetBNS("param", 5, 1);
            // CForm1_4 is the same form type that ReadForm8_4 fills. Here, though, it is filled by
            // ReadForm_4_Un with the airport selector 6, not by the direction query.
            _form.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через аэропорт " + _ElementName
            	+ " ПО группам авиакомпаний";

			// заполняем поля формы и рассчитываем процентные доли
            ReadForm_4_Un(_form, FlyDate1, FlyDate2, 6, _ElementId);
            
            // Формируем графики
            SetWebBrowserForm1_4Text(_form, _tform.WebBrowser);
            // The column and bar windows are swapped relative to the parameter order, as in
            // reports 6.1 to 6.3.
            SetGraphColumnForm1_4(_form, _colform.WebBrowser);
            SetGraphBarForm1_4(_form, _barform.WebBrowser);
            SetGraphPieForm1_4(_form, _pieform.WebBrowser);
            
            // The four windows are shown together only after rendering has finished.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();            
        }
    }
}
