/*
 * Builds flight-count figures for several statistics reports and shows them in browser-hosted
 * windows. Each ReadForm method builds a series of SQL count queries from shared string fragments.
 * It runs each one through _connection.LoadAkData, copies the counts and the period into the
 * report object it was given, and finally calls FillValues on it. The GetData methods create a
 * report object, set its name and parameters, and fill it through a loader method. They then
 * render it as text and charts into WebBrowserForm windows and show those windows. The multi-month
 * GetData methods do this once per month from FlyDate1List and FlyDate2List, then append a report
 * holding the summed counts.
 */
using System;
using System.Linq;
using System.Windows.Forms;

/* 
 * 
 * Класс форм в приложении
 * Отвечает за создание и вывод форм в приложении.
 */
namespace DraviTia
{
    /// <summary>
    /// Главная форма приложения "Статистика 
    /// </summary>    
    public partial class StatisticsMainForm : System.Windows.Forms.Form
    {
        #region методы считывания данных
        //Считывание данных для отчета 1_2
        public void ReadForm2_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            //Без соединения запрос не выполняется
            if( !bConnection )
                return;

            //Формироване запроса
            string s1 = "select count( distinct (planarch_id) ) as VALUE "
            + "from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            // Opens two nested subqueries: routes whose plan record has a flight date in the
            // period. Both brackets stay open here and are closed by the " ))" at the start of s8.
            // Any extra planarch filter must therefore be placed between s6 and s8 so that it
            // lands inside the planarch subquery.
            string s3 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id "
            + "and routes.routes_id IN (select routes_id from routes where planarch_id IN "
            + "( select planarch_id from planarch where planarch.fly_date between '";
            string s_date1;
            string s_date2;
            string s5 = "' AND '";
            string s6;
            string s7;
            string s8;
            string slast;

            // Both bounds become day.month.two-digit-year text with the time of day dropped. s3
            // and s5 wrap them in quotes, so the between test depends on how the database reads
            // that text.
            s_date1 = FlyDate1.Date.ToString("dd.MM.yy");
            s_date2 = FlyDate2.Date.ToString("dd.MM.yy");
            s6 = "' and not planarch.isdelete=1";
            // s8 closes the two subqueries opened in s3 and starts the firs filter. Its own
            // closing bracket is the ")" appended after s7 in every query built below.
            s8 = " )) and routcomp.firs_id IN (select firs_id from firs where zc_id=";
            s7 = _id.ToString();

            // Each count below is produced by one separate database query, so this method makes
            // eleven calls to LoadAkData in sequence.
            int iAll;            //Количество ВС отчета 1_2 "ВСЕГО"
            int iRegAll;           //Количество ВС отчета 1_2 "РЕГУЛЯРНЫЕ.ВСЕГО"
            int iRegInternalAll;   //Количество ВС отчета 1_2 "МЕЖДУНАРОДНЫЕ.ВСЕГО"
            int iRegInternalRAK;   //Количество ВС отчета 1_2 "РАК"
            int iRegInternalIAK;   //Количество ВС отчета 1_2 "ИАК"
            int iRegInner;         //Количество ВС отчета 1_2 "ВНУТРИРОССИЙСКИЕ ПОЛЕТЫ"
            int iChartAll;
            int iChartInternalAll;
            int iChartInternalRAK;
            int iChartInternalIAK;
            int iChartInner;

            // Base query with no extra filter: the number of distinct plan records in the period,
            // not marked deleted, with a route component in a firs of zone _id.
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6 + s8 + s7 + ")";
            iAll = _connection.LoadAkData(slast);

            //Регулярные полеты
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('S','С')"
                + s8 + s7 + ")";
            // Regular flights: the base query narrowed to the typeflight codes in this list. The
            // charter queries below use a different list.
            iRegAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('S','С') and planarch.isinterflight=1"
                + s8 + s7 + ")";
            // International subset of regular flights, marked by isinterflight=1.
            iRegInternalAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=0"
                + s8 + s7 + ")";
            // Splits the international regular flights by isdomintairl. 0 feeds the RAK figure
            // here and 1 feeds the IAK figure in the next query, matching the labels on the
            // variables above.
            iRegInternalRAK = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('S','С') and planarch.isinterflight=1 and planarch.isdomintairl=1"
                + s8 + s7 + ")";
            iRegInternalIAK = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('S','С') and planarch.isinterflight<>1"
                + s8 + s7 + ")";
            // In SQL a NULL isinterflight matches neither =1 nor <>1. So the international and
            // domestic counts can add up to less than the regular total.
            iRegInner = _connection.LoadAkData(slast);

            //Чартерные полеты
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('N','H')"
                + s8 + s7 + ")";
            // Charter flights repeat the five regular-flight breakdowns with the charter
            // typeflight list in place of the regular one.
            iChartAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('N','H') and planarch.isinterflight=1"
                + s8 + s7 + ")";
            iChartInternalAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=0"
                + s8 + s7 + ")";
            iChartInternalRAK = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('N','H') and planarch.isinterflight=1 and planarch.isdomintairl=1"
                + s8 + s7 + ")";
            iChartInternalIAK = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.typeflight IN ('N','H') and planarch.isinterflight<>1"
                + s8 + s7 + ")";
            iChartInner = _connection.LoadAkData(slast);

            // The period is stored on the report before the counts, because the date text further
            // down is read back from _form.Date1 and _form.Date2.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            //Считывание количества ВС из БД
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

            //Вывод информации для контроля выполнения
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            // The date text is appended to whatever sDate1 and sDate2 already hold. Filling the
            // same report object twice would therefore repeat the dates.
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues runs only once every count is set. When there is no connection, the early
            // return skips it and leaves the report untouched.
            _form.FillValues();
        }
        //Считывание данных для отчета 1_3
        public void GetData2_3(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            // Builds a fresh report on each call, so earlier results are not reused.
            CForm1_3 _form1_3 = new CForm1_3();

            // The arguments to SetBNS differ per report: 12 here, 5 for the group report, and 6
            // and 11 in the multi-month methods.
            _form1_3._file.SetBNS("param", 12, 1);
            _form1_3.sName = ( "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName
                + " ПО Характеру ПОЛЕТОВ");
            // Loads through ReadForm_3_Un with the form-wide FlyDate1, FlyDate2 and _ElementId.
            // The four render calls after it rely on the report already being filled.
            ReadForm_3_Un(_form1_3, FlyDate1, FlyDate2, 2, _ElementId);
            SetWebBrowserForm1_3Text(_form1_3, _tform.WebBrowser);
            SetGraphColumnForm1_3(_form1_3, _colform.WebBrowser);
            SetGraphBarForm1_3(_form1_3, _barform.WebBrowser);
            SetGraphPieForm1_3(_form1_3, _pieform.WebBrowser);

            // The windows are shown only after all four have their content set.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();

        }
        /// <summary>
        /// Fills a CForm1_3 with transit and zone counts.
        /// </summary>
        public void ReadForm2_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            //Без соединения запрос не выполняется
            if( !bConnection )
                return;

            //Формироване запроса
            string s1 = "select count( distinct (planarch_id) ) as VALUE "
            + "from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            string s3 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id "
            + "and routes.routes_id IN (select routes_id from routes where planarch_id IN "
            + "( select planarch_id from planarch where planarch.fly_date between '";
            string s_date1;
            string s_date2;
            string s5 = "' AND '";
            string s6;
            string s7;
            string s8;
            string slast;

            // Same query fragments as the regular/charter report. Only the extra planarch filters
            // inserted after s6 differ.
            s_date1 = FlyDate1.Date.ToString("dd.MM.yy");
            s_date2 = FlyDate2.Date.ToString("dd.MM.yy");
            s6 = "' and not planarch.isdelete=1";
            s8 = " )) and routcomp.firs_id IN (select firs_id from firs where zc_id=";
            s7 = _id.ToString();

            //переменные для формирования отчета 13
            int _iAll;             //Количество всего
            int _iIOVPRF;          //Количество полетов в районе ИОВП и/или РПИ 
            int _iTransit;         //Количество транзитных рейсов 
            int _iVPRFAllAll;      //Количество транзитных рейсов с обеспечением ЗЦ по всей трассе
            int _iVPRFAllInternal; //Количество транзитных рейсов с обеспечением ЗЦ по всей трассе, из них международных рейсов 
            int _iVPRFAllInner;    //Количество транзитных рейсов с обеспечением ЗЦ по всей трассе, из них внутренних рейсов 
            int _iVPRFMZAll;       //Количество транзитных рейсов с обеспечением ЗЦ по долготе пересечения государственной границы РФ
            int _iVPRFMZInternal;  //Количество транзитных рейсов с обеспечением ЗЦ по долготе пересечения государственной границы РФ, из них международных рейсов
            int _iVPRFMZInner;     //Количество транзитных рейсов с обеспечением ЗЦ по долготе пересечения государственной границы РФ, из них внутренних рейсов
            int _iVPRFZoneAll;     //Количество транзитных рейсов с обеспечением ЗЦ в границах пространства ЗЦ
            int _iVPRFZoneInternal;//Количество транзитных рейсов с обеспечением ЗЦ в границах пространства ЗЦ, из них международных рейсов
            int _iVPRFZoneInner;   //Количество транзитных рейсов с обеспечением ЗЦ в границах пространства ЗЦ, из них внутренних рейсов

            // Total count with no extra filter. The breakdowns below narrow it by istransit,
            // iszonein and isinterflight.
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6 + s8 + s7 + ")";
            _iAll = _connection.LoadAkData(slast);

            // Flights flagged neither as transit nor as zone-in, counted for the IOVP/RPI figure.
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=0 and  planarch.iszonein=0"
                + s8 + s7 + ")";
            _iIOVPRF = _connection.LoadAkData(slast);

            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1"
                + s8 + s7 + ")";
            _iTransit = _connection.LoadAkData(slast);

            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1"
                + s8 + s7 + ")";
            // Uses the same filter as the previous query, so _iTransit and _iVPRFAllAll hold the
            // same count.
            _iVPRFAllAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.isinterflight=1"
                + s8 + s7 + ")";
            _iVPRFAllInternal = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.isinterflight<>1"
                + s8 + s7 + ")";
            _iVPRFAllInner = _connection.LoadAkData(slast);

            // Transit flights with iszonein=0 feed the border-crossing figures. The iszonein=1
            // queries further down feed the zone-boundary figures.
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.iszonein=0"
                + s8 + s7 + ")";
            _iVPRFMZAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight=1"
                + s8 + s7 + ")";
            _iVPRFMZInternal = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.iszonein=0 and planarch.isinterflight<>1"
                + s8 + s7 + ")";
            _iVPRFMZInner = _connection.LoadAkData(slast);

            // Transit flights with iszonein=1, split below into international (isinterflight=1)
            // and domestic (isinterflight<>1). A NULL flag falls into neither part.
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.iszonein=1"
                + s8 + s7 + ")";
            _iVPRFZoneAll = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight=1"
                + s8 + s7 + ")";
            _iVPRFZoneInternal = _connection.LoadAkData(slast);
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.istransit=1 and planarch.iszonein=1 and planarch.isinterflight<>1"
                + s8 + s7 + ")";
            _iVPRFZoneInner = _connection.LoadAkData(slast);

            // As in the other loaders, the period is stored first because the date text appended
            // below is built from these fields.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            //Считывание количества ВС из БД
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


            //Вывод информации для контроля выполнения
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // Called only after all twelve counts are copied in.
            _form.FillValues();
        }
        //Считывание данных для отчета 1_4
        public void GetData2_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 _form1_4 = new CForm1_4();

            _form1_4._file.SetBNS("param", 5, 1);
            _form1_4.sName = ( "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName
                + " ПО группам авиакомпаний" );
            ReadForm_4_Un(_form1_4, FlyDate1, FlyDate2, 2, _ElementId);
            SetWebBrowserForm1_4Text(_form1_4, _tform.WebBrowser);
            SetGraphColumnForm1_4(_form1_4, _colform.WebBrowser);
            SetGraphBarForm1_4(_form1_4, _barform.WebBrowser);
            SetGraphPieForm1_4(_form1_4, _pieform.WebBrowser);

            // The four windows receive their content above before any of them is shown.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();

        }
        /// <summary>
        /// Fills a CForm1_4 with airline-group counts for one zone and period. It runs four count
        /// queries and derives a fifth value from two of them, then calls FillValues. It returns
        /// without changes when there is no connection.
        /// </summary>
        public void ReadForm2_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, string _name, int _id)
        {
            //Без соединения запрос не выполняется
            if( !bConnection )
                return;

            //Формироване запроса
            string s1 = "select count( distinct (planarch_id) ) as VALUE "
            + "from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            string s3 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id "
            + "and routes.routes_id IN (select routes_id from routes where planarch_id IN "
            + "( select planarch_id from planarch where planarch.fly_date between '";
            string s_date1;
            string s_date2;
            string s5 = "' AND '";
            string s6;
            string s7;
            string s8;
            string slast;

            s_date1 = FlyDate1.Date.ToString("dd.MM.yy");
            s_date2 = FlyDate2.Date.ToString("dd.MM.yy");
            s6 = "' and not planarch.isdelete=1";
            s8 = " )) and routcomp.firs_id IN (select firs_id from firs where zc_id=";
            s7 = _id.ToString();

            //переменные для формирования отчета 
            int _iAll;             //Количество всего
            int _iRAKAll;          //Количество полетов российских авиакомпаний
            int _iRAKInternal;     //Количество полетов российских авиакомпаний с признаком isinterflight=1
            int _iRAKInner;        //Разность двух предыдущих значений
            int _iIAK;             //Количество полетов иностранных авиакомпаний


            // Total count with no extra filter. The group counts below narrow it by isdomintairl
            // and isinterflight.
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6 + s8 + s7 + ")";
            _iAll = _connection.LoadAkData(slast);

            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.isdomintairl=0"
                + s8 + s7 + ")";
            // isdomintairl=0 marks the Russian-airline group, according to the variable comments
            // above.
            _iRAKAll = _connection.LoadAkData(slast);

            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.isdomintairl=0 and planarch.isinterflight=1"
                + s8 + s7 + ")";
            _iRAKInternal = _connection.LoadAkData(slast);
            // Russian-airline flights that are not flagged isinterflight=1, derived rather than
            // queried. Example: 120 Russian-airline flights with 45 of them flagged 1 give 75
            // here. A negative value is impossible, because both counts use the same filters apart
            // from the extra flag.
            _iRAKInner = _iRAKAll - _iRAKInternal;
            slast = s1 + s3 + s_date1 + s5 + s_date2 + s6
                + " and planarch.isdomintairl=1"
                + s8 + s7 + ")";
            // Foreign-airline flights, isdomintairl=1. They are counted directly rather than as
            // the total minus the Russian group, so flights with another flag value are left out
            // of both groups.
            _iIAK = _connection.LoadAkData(slast);

            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            //Считывание количества ВС из БД
            _form.iAll = _iAll;
            _form.iRAKAll = _iRAKAll;
            _form.iRAKInternal = _iRAKInternal;
            _form.iRAKInner = _iRAKInner;
            _form.iIAK = _iIAK;
            //Вывод информации для контроля выполнения
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }
        //Считывание данных для отчета 1_1n
        public void GetData2_1n()
        {
            //Структура, хранящая отчеты за несколько месяцев
            CForm1_1n _form1_1n = new CForm1_1n();
            //Отчет, хранящий сумму отчетов за несколько месяцев
            CForm1_1 _form1_1_total = new CForm1_1();

            // Monthly reports get column indexes 1 to _months. The total takes the next one,
            // _months + 1, so it follows the months in the combined output.
            _form1_1_total._file.SetBNS("param", 6, _form1_1n._months + 1);
            _form1_1_total.sName = ( "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName
                + " ПО ВИДАМ ПОЛЕТОВ" );


            // The total's period runs from the start of the first list entry to the end of the
            // twelfth, whatever _months is. Both lists must therefore hold at least twelve
            // entries.
            _form1_1_total.Date1 = FlyDate1List[0];
            _form1_1_total.Date2 = FlyDate2List[11];
            _form1_1_total.sDate1 = _form1_1_total.sDate1 + _form1_1_total.Date1.Date.ToString();
            _form1_1_total.sDate2 = _form1_1_total.sDate2 + _form1_1_total.Date2.Date.ToString();


            //Цикл по количеству месяцев
            for( int i = 0; i < _form1_1n._months; ++i )
            {
                //Заполнение шаблонного отчета
                CForm1_1 _form = new CForm1_1();
                // The loop index is zero-based and the column index one-based: the first month (i
                // = 0) gets column 1.
                _form._file.SetBNS( "param", 6, i + 1 );
                _form.sName = ( "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName
                    + " ПО ВИДАМ ПОЛЕТОВ" );
                //считывание данных из БД
                ReadForm_1_Un( _form, FlyDate1List[i], FlyDate2List[i], 2, _ElementId );
                //Заполнение общего отчета, хранящего сумму полетов за несколько месяцев
                _form1_1_total.iAll = _form1_1_total.iAll + _form.iAll;
                _form1_1_total.iInner = _form1_1_total.iInner + _form.iInner;
                _form1_1_total.iInternational = _form1_1_total.iInternational + _form.iInternational;
                _form1_1_total.iTransit = _form1_1_total.iTransit + _form.iTransit;
                //Сохранение шаблонного отчета
                _form1_1n._formList.Add( _form );
            }
            // FillValues on the total runs only after the loop, so it sees the complete sums.
            _form1_1_total.FillValues();
            // The total is appended last and sits at index _months, after every monthly report.
            _form1_1n._formList.Add( _form1_1_total );
            //web и диаграммы
            SetWebBrowserForm1_1nText( _form1_1n, _WebBrowserForm1_1.WebBrowser );
            SetGraphLineForm1_1n( _form1_1n, _graphlineform.WebBrowser );

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }

        //Считывание данных для отчета 1_2n
        public void GetData2_2n()
        {
            //Структура, хранящая отчеты за несколько месяцев
            CForm1_2n _form1_2n = new CForm1_2n();
            //Отчет, хранящий сумму отчетов за несколько месяцев
            CForm1_2 _form1_2_total = new CForm1_2();

            // Eleven is passed here and for each month below, in place of 6 in the flight-kind
            // version. The total again takes column _months + 1.
            _form1_2_total._file.SetBNS("param", 11, _form1_2n._months + 1);
            _form1_2_total.sName = ( "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName
                + " ПО ТИПАМ ПОЛЕТОВ" );

            // As in the flight-kind version, the total's period spans list entries 0 to 11 and
            // needs at least twelve entries in each list.
            _form1_2_total.Date1 = FlyDate1List[0];
            _form1_2_total.Date2 = FlyDate2List[11];
            _form1_2_total.sDate1 = _form1_2_total.sDate1 + _form1_2_total.Date1.Date.ToString();
            _form1_2_total.sDate2 = _form1_2_total.sDate2 + _form1_2_total.Date2.Date.ToString();

            //Цикл по количеству месяцев
            for( int i = 0; i < _form1_2n._months; ++i )
            {
                //Заполнение шаблонного отчета
                CForm1_2 _form = new CForm1_2();
                // The column index for month i is i + 1, so months fill columns 1 to _months ahead
                // of the total.
                _form._file.SetBNS( "param", 11, i + 1 );
                _form.sName = ( "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName
                    + " ПО ТИПАМ ПОЛЕТОВ" );
                //считывание данных из БД
                ReadForm_2_Un( _form, FlyDate1List[i], FlyDate2List[i], 2, _ElementId );

                //Заполнение общего отчета, хранящего сумму полетов за несколько месяцев
                _form1_2_total.iAll = _form1_2_total.iAll + _form.iAll;
                // All eleven counts are summed field by field, mirroring the categories that
                // ReadForm2_2 queries. Month values of 5, 7 and 8 regular flights give a regular
                // total of 20 when the total starts at 0.
                _form1_2_total.iRegAll = _form1_2_total.iRegAll + _form.iRegAll;
                _form1_2_total.iRegInternalAll = _form1_2_total.iRegInternalAll
                    + _form.iRegInternalAll;
                _form1_2_total.iRegInternalRAK = _form1_2_total.iRegInternalRAK
                    + _form.iRegInternalRAK;
                _form1_2_total.iRegInternalIAK = _form1_2_total.iRegInternalIAK
                    + _form.iRegInternalIAK;
                _form1_2_total.iRegInner = _form1_2_total.iRegInner
                    + _form.iRegInner;
                _form1_2_total.iChartAll = _form1_2_total.iChartAll
                    + _form.iChartAll;
                _form1_2_total.iChartInternalAll = _form1_2_total.iChartInternalAll
                    + _form.iChartInternalAll;
                _form1_2_total.iChartInternalRAK = _form1_2_total.iChartInternalRAK + _form.iChartInternalRAK;
                _form1_2_total.iChartInternalIAK = _form1_2_total.iChartInternalIAK + _form.iChartInternalIAK;
                _form1_2_total.iChartInner = _form1_2_total.iChartInner + _form.iChartInner;

                // Keeps each filled monthly report in month order so the table and line chart can
                // show them side by side.
                _form1_2n._formList.Add( _form );
            }
            // Called after the loop so FillValues works on the completed sums.
            _form1_2_total.FillValues();
            // The summed report goes last in the list, after the monthly reports.
            _form1_2n._formList.Add( _form1_2_total );

            //web и диаграммы
            SetWebBrowserForm1_2nText( _form1_2n, _WebBrowserForm1_1.WebBrowser );
            SetGraphLineForm1_2n( _form1_2n, _graphlineform.WebBrowser );

            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        #endregion
    }
}
