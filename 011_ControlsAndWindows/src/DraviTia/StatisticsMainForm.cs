/*
 * Holds the shared state of the hidden statistics form and the routines that turn a date period
 * and a chosen element into filled report objects. initF must run first: it creates the input
 * form, opens the Oracle connection and the NHibernate session, loads the element lists and
 * indexes them in _AllElements by element type. The ReadForm* methods count flight plans with
 * parameterized SQL built through PeriodCommand and ReadValue, write the counts into a CForm1_x
 * object and finish with its FillValues. The ReadForm_*_Un dispatchers pick a reader by element
 * type. GetData1_1 chains one read with a table window and three chart windows, and
 * PrepareWebBrowserForm maps a two-digit code to a template page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NHibernate;
using ZENDALOR.NHibernateModel;

namespace DraviTia
{
    /// <summary>
    /// Главная (скрытая) форма статистики: поля, окна вывода, списки элементов, соединения с БД и
    /// общие методы считывания, которыми пользуются остальные части класса (StatisticsMainForm.*.cs).
    /// </summary>
    public partial class StatisticsMainForm : Form
    {
        #region Поля

        private System.ComponentModel.IContainer components = null;

        //соединение с БД (Oracle через Devart) и сессия NHibernate
        public bool bConnection;
        /// <summary>
        /// Every SQL reader here runs on _connection.Connection; bConnection keeps the result of
        /// Open in initF, and the ReadForm*_New and ReadForm9_* methods return without touching the
        /// form when it is false.
        /// </summary>
        public OracleDBAConnection _connection;
        /// <summary>
        /// Set in initF; if opening the session throws, the exception is only logged and this stays
        /// null on the first call. Here only ReadForm1_2 uses it.
        /// </summary>
        public ISession m_session;

        //форма ввода параметров запроса
        public StatisticsInputForm _inputForm;
        /// <summary>
        /// Taken from the input form in initF, so this form and the input form hold the same
        /// object.
        /// </summary>
        public ElementClass _element;
        public ElementStat _elStat;

        //период запроса и помесячные периоды (MakeDateList)
        public DateTime FlyDate1;
        /// <summary>
        /// Current request period; GetData1_1 passes these fields to ReadForm1_1_New.
        /// </summary>
        public DateTime FlyDate2;
        /// <summary>
        /// Filled in pairs by MakeDateList: index i holds the first and last day of month i+1,
        /// matching the month label at the same index of _Names4srav.
        /// </summary>
        public List<DateTime> FlyDate1List = new List<DateTime>();
        public List<DateTime> FlyDate2List = new List<DateTime>();

        //выбранный элемент и пара элементов
        public int _ElementFormType = 1;
        /// <summary>
        /// The ReadForm_*_Un dispatchers read the element name from this field rather than from a
        /// parameter, so it must be set before they are called.
        /// </summary>
        public string _ElementName = "";
        public int _ElementId;
        /// <summary>
        /// Used by the ReadForm_*_Un2 dispatchers as the names of the two elements of a pair; they
        /// must be set before dispatch.
        /// </summary>
        public string _FirstName = "";
        public int _FirstId;
        public string _SecondName = "";
        public int _SecondId;

        //окна вывода
        public WebBrowserForm _WebBrowserForm1_1;
        public WebBrowserForm _graphlineform;
        public WebBrowserForm _graphcolumnform1_1;
        public WebBrowserForm _graphbarform1_1;
        public WebBrowserForm _graphpieform1_1;
        public List<WebBrowserForm> _WebBrowserFormList = new List<WebBrowserForm>();
        public List<WebBrowserForm> _colformList = new List<WebBrowserForm>();
        public List<WebBrowserForm> _barformList = new List<WebBrowserForm>();
        public List<WebBrowserForm> _pieformList = new List<WebBrowserForm>();
        public List<WebBrowserForm> _lineformList = new List<WebBrowserForm>();

        //списки элементов по типам (порядок типов - listBox1 формы ввода)
        public List<ElementStat> _ZcList = new List<ElementStat>();
        /// <summary>
        /// These lists start empty and stay empty if the connection fails. initF replaces the ZC,
        /// RC, sector, airport, segment, in/out point, POD point, airline, country and city lists
        /// with loaded ones; _PunctsOVDList and _TransitSystList are not loaded here.
        /// </summary>
        public List<ElementStat> _RcList = new List<ElementStat>();
        public List<ElementStat> _SectorsList = new List<ElementStat>();
        public List<ElementStat> _PunctsOVDList = new List<ElementStat>();
        public List<ElementStat> _AirportList = new List<ElementStat>();
        public List<ElementStat> _TransitSystList = new List<ElementStat>();
        public List<ElementStat> _SegmentsList = new List<ElementStat>();
        public List<ElementStat> _InOutPointsList = new List<ElementStat>();
        public List<ElementStat> _PointsPODList = new List<ElementStat>();
        public List<ElementStat> _AkList = new List<ElementStat>();
        public List<ElementStat> _CountryList = new List<ElementStat>();
        public List<ElementStat> _CityList = new List<ElementStat>();
        // индекс = тип элемента - 1 (0 - ВП РФ, списка нет)
        public List<List<ElementStat>> _AllElements = new List<List<ElementStat>>();

        //подписи месяцев для сравнения по годам
        public string[] _Names4srav = { "Январь", "Февраль", "Март", "Апрель", "Май", "Июнь",
                                        "Июль", "Август", "Сентябрь", "Октябрь", "Ноябрь", "Декабрь" };

        //шаблоны и выходные файлы
        public Encoding _TextEncodinc = Encoding.UTF8;
        /// <summary>
        /// CountPlans and ReadForm1_1_New build their SQL from this name, while the extra
        /// conditions passed in name planarch directly.
        /// </summary>
        public string _TableName = "planarch";
        public string _WorkDir;
        public int _HtmFileNameNumber;

        /// <summary>
        /// Each template path is paired with a *Temp output path set in the constructor;
        /// _strForm1_2s has no output path of its own here.
        /// </summary>
        public string _strForm1_1, _strForm1_1Temp, _strForm1_1n, _strForm1_1nTemp, _strForm1_1s, _strForm1_1sTemp;
        public string _strForm1_2, _strForm1_2Temp, _strForm1_2n, _strForm1_2nTemp, _strForm1_2s;
        public string _strForm1_3, _strForm1_3Temp, _strForm1_3n, _strForm1_3nTemp;
        public string _strForm1_4, _strForm1_4Temp, _strForm1_4n, _strForm1_4nTemp;
        public string _strColumn1_1, _strColumn1_1Temp, _strColumn1_2, _strColumn1_2Temp, _strColumn1_3, _strColumn1_3Temp, _strColumn1_4, _strColumn1_4Temp;
        public string _strBar1_1, _strBar1_1Temp, _strBar1_2, _strBar1_2Temp, _strBar1_3, _strBar1_3Temp, _strBar1_4, _strBar1_4Temp;
        public string _strPie1_1, _strPie1_1Temp, _strPie1_2, _strPie1_2Temp, _strPie1_3, _strPie1_3Temp, _strPie1_4, _strPie1_4Temp;
        public string _strLine1_1n, _strLine1_1nTemp, _strLine1_2n, _strLine1_2nTemp, _strLine1_3n, _strLine1_3nTemp, _strLine1_4n, _strLine1_4nTemp;
        public string _strTP, _strTPTemp, _strST, _strSTTemp;

        //ОПВД
        public OPVDTaktPlan _taktPlan1;
        public OPVDTaktPlan _taktPlan2;
        public OPVDTaktPlanAction _taktPlanAction1;
        public OPVDTaktPlanAction _taktPlanAction2;
        public OPVDSvodTable _svodTable1;
        public List<OPVDSvodTable> _stList;
        public List<OPVDSvodTable> _stDayList;

        //элементы управления
        private ComboBox comboBoxAKR;
        private ComboBox comboBoxAPR;
        private ComboBox comboBoxAP3R;
        private ComboBox comboBoxCNTRR;
        private ComboBox comboBoxCNTRL;
        private ComboBox comboBoxCTR;
        private ComboBox comboBoxCTL;
        private ComboBox comboBoxRCR;
        private ComboBox comboBoxZCR;
        private CheckBox checkBox1;

        #endregion

        #region Конструктор и инициализация

        /// <summary>
        /// Sets up the controls, paths and the five output windows only; no database work happens
        /// until initF.
        /// </summary>
        public StatisticsMainForm()
        {
            InitializeComponent();

            // шаблоны лежат в Data/Stat (у каждой формы свои графики: в них ровно те метки, что она заполняет),
            // готовые страницы пишутся в Data/Exp рядом с программой
            _WorkDir = Application.StartupPath;
            // Paths are plain concatenations with forward slashes: for a startup folder X the
            // first pair is X/Data/Stat/form1_1.htm as the template and X/Data/Exp/form1_1T.htm as
            // the written page.
            string tpl = _WorkDir + "/Data/Stat/";
            string exp = _WorkDir + "/Data/Exp/";
            _strForm1_1 = tpl + "form1_1.htm"; _strForm1_1Temp = exp + "form1_1T.htm";
            _strForm1_1n = tpl + "form1_1n.htm"; _strForm1_1nTemp = exp + "form1_1nT.htm";
            _strForm1_1s = tpl + "form1_1s.htm"; _strForm1_1sTemp = exp + "form1_1sT.htm";
            _strForm1_2 = tpl + "form1_2.htm"; _strForm1_2Temp = exp + "form1_2T.htm";
            _strForm1_2n = tpl + "form1_2n.htm"; _strForm1_2nTemp = exp + "form1_2nT.htm";
            _strForm1_2s = tpl + "form1_2s.htm";
            _strForm1_3 = tpl + "form1_3.htm"; _strForm1_3Temp = exp + "form1_3T.htm";
            _strForm1_3n = tpl + "form1_3n.htm"; _strForm1_3nTemp = exp + "form1_3nT.htm";
            _strForm1_4 = tpl + "form1_4.htm"; _strForm1_4Temp = exp + "form1_4T.htm";
            _strForm1_4n = tpl + "form1_4n.htm"; _strForm1_4nTemp = exp + "form1_4nT.htm";
            _strColumn1_1 = tpl + "column1_1.htm"; _strColumn1_1Temp = exp + "column1_1T.htm";
            _strColumn1_2 = tpl + "column1_2.htm"; _strColumn1_2Temp = exp + "column1_2T.htm";
            _strColumn1_3 = tpl + "column1_3.htm"; _strColumn1_3Temp = exp + "column1_3T.htm";
            _strColumn1_4 = tpl + "column1_4.htm"; _strColumn1_4Temp = exp + "column1_4T.htm";
            _strBar1_1 = tpl + "bar1_1.htm"; _strBar1_1Temp = exp + "bar1_1T.htm";
            _strBar1_2 = tpl + "bar1_2.htm"; _strBar1_2Temp = exp + "bar1_2T.htm";
            _strBar1_3 = tpl + "bar1_3.htm"; _strBar1_3Temp = exp + "bar1_3T.htm";
            _strBar1_4 = tpl + "bar1_4.htm"; _strBar1_4Temp = exp + "bar1_4T.htm";
            _strPie1_1 = tpl + "pie1_1.htm"; _strPie1_1Temp = exp + "pie1_1T.htm";
            _strPie1_2 = tpl + "pie1_2.htm"; _strPie1_2Temp = exp + "pie1_2T.htm";
            _strPie1_3 = tpl + "pie1_3.htm"; _strPie1_3Temp = exp + "pie1_3T.htm";
            _strPie1_4 = tpl + "pie1_4.htm"; _strPie1_4Temp = exp + "pie1_4T.htm";
            _strLine1_1n = tpl + "line1_1.htm"; _strLine1_1nTemp = exp + "line1_1nT.htm";
            _strLine1_2n = tpl + "line1_2.htm"; _strLine1_2nTemp = exp + "line1_2nT.htm";
            _strLine1_3n = tpl + "line1_3.htm"; _strLine1_3nTemp = exp + "line1_3nT.htm";
            _strLine1_4n = tpl + "line1_4.htm"; _strLine1_4nTemp = exp + "line1_4nT.htm";

            // These five windows exist from construction on, so they can be handed to methods such
            // as GetData1_1 without null checks.
            _WebBrowserForm1_1 = new WebBrowserForm();
            _graphlineform = new WebBrowserForm();
            _graphcolumnform1_1 = new WebBrowserForm();
            _graphbarform1_1 = new WebBrowserForm();
            _graphpieform1_1 = new WebBrowserForm();
        }

        /// <summary>
        /// Форма ввода параметров (создается в initF).
        /// </summary>
        public StatisticsInputForm InputForm
        {
            // Returns null until initF has run.
            get { return _inputForm; }
        }

        /// <summary>
        /// Создает форму ввода, открывает соединения с БД и загружает списки элементов.
        /// </summary>
        public void initF()
        {
            // SetPapa must be called before _element is read, so that the input form is wired to
            // this form when its element object is taken.
            _inputForm = new StatisticsInputForm();
            _inputForm.SetPapa(this);
            _element = _inputForm._element;

            _connection = new OracleDBAConnection();
            // Open gets an empty string; its result decides whether the element lists are loaded
            // below.
            bConnection = _connection.Open(string.Empty);
            try
            {
                // A failure here is logged and swallowed so initF still loads the lists and fills
                // the combo boxes.
                m_session = Zentenor.Navigation.NHibernateModel.SessionHelper.OpenSession;
            }
            catch (Exception exc)
            {
                BaseCommonLibrary.Utils.Log.Add(exc);
            }

            // With no connection the lists keep their initial empty contents, so the combo boxes
            // below stay empty as well.
            if (bConnection)
            {
                _ZcList = _connection.LoadZCs("");
                _RcList = _connection.LoadRCs("");
                _SectorsList = _connection.LoadSectors("");
                _AirportList = _connection.LoadAirports("");
                _SegmentsList = _connection.LoadSegments("");
                _InOutPointsList = _connection.LoadInOutPoints("");
                _PointsPODList = _connection.LoadPoints("");
                _AkList = _connection.LoadAks("");
                _CountryList = _connection.LoadCountrys("");
                _CityList = _connection.LoadCitys("");
            }
            // Clearing first keeps a repeated initF from appending a second set. This must run
            // after loading, because it stores references to the lists just assigned. Position
            // follows type minus one, e.g. type 6 gives index 5, which is _AirportList; index 13
            // repeats the airport list for type 14, airport pairs.
            _AllElements.Clear();
            _AllElements.Add(new List<ElementStat>());   // ВП РФ
            _AllElements.Add(_ZcList);
            _AllElements.Add(_RcList);
            _AllElements.Add(_SectorsList);
            _AllElements.Add(_PunctsOVDList);
            _AllElements.Add(_AirportList);
            _AllElements.Add(_TransitSystList);
            _AllElements.Add(_SegmentsList);
            _AllElements.Add(_InOutPointsList);
            _AllElements.Add(_PointsPODList);
            _AllElements.Add(_AkList);
            _AllElements.Add(_CountryList);
            _AllElements.Add(_CityList);
            _AllElements.Add(_AirportList);              // пары аэропортов

            // Items are added in list order, so index i in a combo box matches element i of its
            // list. Countries and cities each fill two boxes, one with the Russian names and one
            // with the Latin names.
            foreach (var el in _AkList) comboBoxAKR.Items.Add(el.nameRus);
            foreach (var el in _AirportList) { comboBoxAPR.Items.Add(el.nameRus); comboBoxAP3R.Items.Add(el.nameRus); }
            foreach (var el in _CountryList) { comboBoxCNTRR.Items.Add(el.nameRus); comboBoxCNTRL.Items.Add(el.nameLat); }
            foreach (var el in _CityList) { comboBoxCTR.Items.Add(el.nameRus); comboBoxCTL.Items.Add(el.nameLat); }
            foreach (var el in _RcList) comboBoxRCR.Items.Add(el.nameRus);
            foreach (var el in _ZcList) comboBoxZCR.Items.Add(el.nameRus);

            // initTPST and then makeSTList run last, after the connection and the lists are in
            // place.
            initTPST();
            makeSTList();
        }

        /// <summary>
        /// Lays out the nine combo boxes in one column starting at y = 12 with a step of 27, so the
        /// check box lands at y = 12 + 9*27 = 255 and the client height becomes 255 + 29 = 284.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxAKR = new System.Windows.Forms.ComboBox();
            this.comboBoxAPR = new System.Windows.Forms.ComboBox();
            this.comboBoxAP3R = new System.Windows.Forms.ComboBox();
            this.comboBoxCNTRR = new System.Windows.Forms.ComboBox();
            this.comboBoxCNTRL = new System.Windows.Forms.ComboBox();
            this.comboBoxCTR = new System.Windows.Forms.ComboBox();
            this.comboBoxCTL = new System.Windows.Forms.ComboBox();
            this.comboBoxRCR = new System.Windows.Forms.ComboBox();
            this.comboBoxZCR = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            int y = 12;
            foreach (ComboBox cb in new[] { comboBoxAKR, comboBoxAPR, comboBoxAP3R, comboBoxCNTRR, comboBoxCNTRL,
                                            comboBoxCTR, comboBoxCTL, comboBoxRCR, comboBoxZCR })
            {
                cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cb.Location = new System.Drawing.Point(12, y);
                cb.Size = new System.Drawing.Size(260, 21);
                this.Controls.Add(cb);
                y += 27;
            }
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(12, y);
            this.checkBox1.Size = new System.Drawing.Size(260, 17);
            this.checkBox1.Text = "Доп. проверки";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.Controls.Add(this.checkBox1);
            // 
            // StatisticsMainForm
            // 
            this.ClientSize = new System.Drawing.Size(284, y + 29);
            this.Name = "StatisticsMainForm";
            this.Text = "Статистика";
            this.ResumeLayout(false);
        }

        #endregion

        #region Общие методы

        /// <summary>
        /// Заполняет FlyDate1List/FlyDate2List двенадцатью месяцами года: первое и последнее число.
        /// </summary>
        public void MakeDateList(int year)
        {
            // Both lists are cleared so a second call replaces the months instead of appending
            // twelve more.
            FlyDate1List.Clear();
            FlyDate2List.Clear();
            for (int m = 1; m <= 12; m++)
            {
                // The last day is the first of the next month minus one day; for February of a
                // leap year that gives the 29th, and for December AddMonths rolls into January of
                // the next year before stepping back to the 31st.
                DateTime first = new DateTime(year, m, 1);
                FlyDate1List.Add(first);
                FlyDate2List.Add(first.AddMonths(1).AddDays(-1));
            }
        }

        /// <summary>
        /// Загружает в браузер шаблон отчета. Код: десятки - вид (1 таблица, 2 столбцы, 3 полосы,
        /// 4 круговая), единицы - форма 1_1..1_4.
        /// </summary>
        public void PrepareWebBrowserForm(WebBrowser _bro, int _code)
        {
            // Rows are the view kinds (table, columns, bars, pie) and columns are forms 1_1 to
            // 1_4, so the two digits of _code select a row and a column.
            string[][] views =
            {
                new[] { _strForm1_1, _strForm1_2, _strForm1_3, _strForm1_4 },
                new[] { _strColumn1_1, _strColumn1_2, _strColumn1_3, _strColumn1_4 },
                new[] { _strBar1_1, _strBar1_2, _strBar1_3, _strBar1_4 },
                new[] { _strPie1_1, _strPie1_2, _strPie1_3, _strPie1_4 },
            };
            // Example: code 23 gives view 23/10 - 1 = 1 (columns) and form 23%10 - 1 = 2, i.e.
            // _strColumn1_3.
            int view = _code / 10 - 1;
            int form = _code % 10 - 1;
            // Codes such as 5 (view -1), 10 (form -1), 19 (form 8) or 51 (view 4) are ignored and
            // the browser keeps its current page.
            if (view < 0 || view >= views.Length || form < 0 || form > 3)
                return;
            // The template path is absolute because it starts from StartupPath, so it can be
            // turned directly into a file Uri.
            _bro.Navigate(new Uri(views[view][form]));
        }

        /// <summary>
        /// Reads form 1_1 for FlyDate1..FlyDate2 and writes the same CForm1_1 into four windows:
        /// table, column, bar and pie charts.
        /// </summary>
        public void GetData1_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            var _form = new CForm1_1();
            _form._file.SetBNS("param", 6, 1);
            // The read must come before the four Set* calls, since they render the counts it
            // stores in _form.
            ReadForm1_1_New(_form, FlyDate1, FlyDate2);
            SetWebBrowserForm1_1Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form, _colform.WebBrowser);
            SetGraphBarForm1_1(_form, _barform.WebBrowser);
            SetGraphPieForm1_1(_form, _pieform.WebBrowser);
            // Windows are shown only after all four pages have been filled.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        #endregion

        #region Считывание форм 1_x по всему ВП РФ

        //число не удаленных планов таблицы _TableName за период с дополнительным условием
        private int CountPlans(DateTime FlyDate1, DateTime FlyDate2, string _cond)
        {
            // Counts non-deleted plans with fly_date inside the inclusive period; the extra
            // condition goes through ChangeTableNameinStr before being appended and must start
            // with " and" because it is appended right after the isdelete test.
            string sql = "select count(*) as VALUE from " + _TableName + " where " + _TableName + ".fly_date between :date1 and :date2"
                + " and not " + _TableName + ".isdelete=1" + ChangeTableNameinStr(_cond);
            return ReadValue(PeriodCommand(sql, FlyDate1, FlyDate2));
        }

        //команда с периодом :date1, :date2
        private Devart.Data.Oracle.OracleCommand PeriodCommand(string sql, DateTime FlyDate1, DateTime FlyDate2)
        {
            // Only the date part of each bound is bound to :date1 and :date2, so any time of day
            // passed in is dropped.
            var cmd = new Devart.Data.Oracle.OracleCommand(sql, _connection.Connection);
            cmd.Parameters.Add(new Devart.Data.Oracle.OracleParameter("date1", FlyDate1.Date));
            cmd.Parameters.Add(new Devart.Data.Oracle.OracleParameter("date2", FlyDate2.Date));
            return cmd;
        }

        //VALUE первой строки (0, если строк нет)
        private int ReadValue(Devart.Data.Oracle.OracleCommand cmd)
        {
            // Returns the VALUE column of the first row as an int, or 0 when the reader has no
            // rows.
            using (var reader = cmd.ExecuteReader())
                return reader.Read() ? _connection.GetDecimalAsInt32(reader, "VALUE") : 0;
        }

        public void ReadForm1_1_New(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            // Without a connection the form keeps whatever values it already had and FillValues is
            // not called.
            if (!bConnection)
                return;
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            // Three separate count queries: all plans, international ones and transit ones.
            _form.iAll = CountPlans(FlyDate1, FlyDate2, "");
            _form.iInternational = CountPlans(FlyDate1, FlyDate2, " and planarch.isinterflight=1");
            _form.iTransit = CountPlans(FlyDate1, FlyDate2, " and planarch.istransit=1");
            // Domestic plans are derived instead of queried, e.g. 120 in all and 45 international
            // give 75 domestic.
            _form.iInner = _form.iAll - _form.iInternational;
            // самые загруженные сутки периода
            string sMax = "select max(cnt) as VALUE from (select count(*) as cnt from " + _TableName + " where " + _TableName
                + ".fly_date between :date1 and :date2 and not " + _TableName + ".isdelete=1 group by " + _TableName + ".fly_date) t";
            // The inner query counts plans per fly_date; the outer one takes the largest daily
            // count.
            _form.iMax = ReadValue(PeriodCommand(sMax, FlyDate1, FlyDate2));
            // дата этих суток (первые из равных)
            string sDateMax = "select " + _TableName + ".fly_date as VALUE from " + _TableName + " where " + _TableName + ".fly_date between :date1 and :date2"
                + " and not " + _TableName + ".isdelete=1 group by " + _TableName + ".fly_date having count(*) = :cnt order by 1";
            // The date of the busiest day is found by matching that count again; with order by 1
            // the earliest of tied days comes first, and if no row comes back DateMax keeps its
            // previous value.
            var cmd = PeriodCommand(sDateMax, FlyDate1, FlyDate2);
            cmd.Parameters.Add(new Devart.Data.Oracle.OracleParameter("cnt", _form.iMax));
            using (var reader = cmd.ExecuteReader())
                if (reader.Read())
                    _form.DateMax = _connection.GetDateTime(reader, "VALUE");
            // The date text is appended to whatever sDate1 and sDate2 already hold, so the same
            // form object gets one date per read.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues runs last, after every count field has been set.
            _form.FillValues();
        }

        public void ReadForm1_2_New(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            if (!bConnection)
                return;
            // The lambda binds the period, so CountForm1_2 only supplies the extra condition for
            // each count; the same filler serves the point reader ReadForm9_2.
            CountForm1_2(_form, FlyDate1, FlyDate2, _cond => CountPlans(FlyDate1, FlyDate2, _cond));
        }

        //форма 1_2: count - число планов периода с дополнительным условием
        private void CountForm1_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, Func<string, int> count)
        {
            // Regular flights are matched by one set of typeflight codes and charter flights by
            // another; each count below appends its further conditions to one of these prefixes.
            string reg = " and planarch.typeflight IN ('S','С')";
            string chart = " and planarch.typeflight IN ('N','H')";
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            // Each call to count runs its own query, eleven for this form, so the figures come
            // from separate reads rather than one aggregate.
            _form.iAll = count("");
            _form.iRegAll = count(reg);
            _form.iRegInternalAll = count(reg + " and planarch.isinterflight=1");
            _form.iRegInternalRAK = count(reg + " and planarch.isinterflight=1 and planarch.isdomintairl=0");
            _form.iRegInternalIAK = count(reg + " and planarch.isinterflight=1 and planarch.isdomintairl=1");
            // Domestic counts use isinterflight<>1 instead of subtracting from the totals.
            _form.iRegInner = count(reg + " and planarch.isinterflight<>1");
            _form.iChartAll = count(chart);
            _form.iChartInternalAll = count(chart + " and planarch.isinterflight=1");
            _form.iChartInternalRAK = count(chart + " and planarch.isinterflight=1 and planarch.isdomintairl=0");
            _form.iChartInternalIAK = count(chart + " and planarch.isinterflight=1 and planarch.isdomintairl=1");
            _form.iChartInner = count(chart + " and planarch.isinterflight<>1");
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        public void ReadForm1_3_New(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            if (!bConnection)
                return;
            CountForm1_3(_form, FlyDate1, FlyDate2, _cond => CountPlans(FlyDate1, FlyDate2, _cond));
        }

        //форма 1_3: count - число планов периода с дополнительным условием
        private void CountForm1_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, Func<string, int> count)
        {
            string tr = " and planarch.istransit=1";
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = count("");
            // Counted with both istransit=0 and iszonein=0, separately from the transit breakdown
            // below.
            _form.iIOVPRF = count(" and planarch.istransit=0 and planarch.iszonein=0");
            _form.iTransit = count(tr);
            // The all-transit total reuses iTransit without another query.
            _form.iVPRFAllAll = _form.iTransit;
            _form.iVPRFAllInternal = count(tr + " and planarch.isinterflight=1");
            _form.iVPRFAllInner = count(tr + " and planarch.isinterflight<>1");
            _form.iVPRFMZAll = count(tr + " and planarch.iszonein=0");
            _form.iVPRFMZInternal = count(tr + " and planarch.iszonein=0 and planarch.isinterflight=1");
            _form.iVPRFMZInner = count(tr + " and planarch.iszonein=0 and planarch.isinterflight<>1");
            _form.iVPRFZoneAll = count(tr + " and planarch.iszonein=1");
            _form.iVPRFZoneInternal = count(tr + " and planarch.iszonein=1 and planarch.isinterflight=1");
            _form.iVPRFZoneInner = count(tr + " and planarch.iszonein=1 and planarch.isinterflight<>1");
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        public void ReadForm1_4_New(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            if (!bConnection)
                return;
            CountForm1_4(_form, FlyDate1, FlyDate2, _cond => CountPlans(FlyDate1, FlyDate2, _cond));
        }

        //форма 1_4: count - число планов периода с дополнительным условием
        private void CountForm1_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, Func<string, int> count)
        {
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = count("");
            _form.iRAKAll = count(" and planarch.isdomintairl=0");
            _form.iRAKInternal = count(" and planarch.isdomintairl=0 and planarch.isinterflight=1");
            // Derived by subtraction, e.g. 80 plans of domestic airlines with 30 international
            // leaves 50 domestic.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = count(" and planarch.isdomintairl=1");
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        /// <summary>
        /// Форма 1_2 через NHibernate (как ReadForm1_3/ReadForm1_4).
        /// </summary>
        public void ReadForm1_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            // This variant reads through m_session with LINQ and does not check bConnection; each
            // Count() below runs a separate query on the filtered Planarch set.
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            // The period bounds are compared as full DateTime values here, whereas PeriodCommand
            // passes only their date part.
            var q = m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2);
            var reg = q.Where(o => o.Typeflight == "S" || o.Typeflight == "С");
            var chart = q.Where(o => o.Typeflight == "N" || o.Typeflight == "H");
            _form.iAll = q.Count();
            _form.iRegAll = reg.Count();
            _form.iRegInternalAll = reg.Where(o => o.Isinterflight.Value == true).Count();
            _form.iRegInternalRAK = reg.Where(o => o.Isinterflight.Value == true && o.Isdomintairl.Value == false).Count();
            _form.iRegInternalIAK = reg.Where(o => o.Isinterflight.Value == true && o.Isdomintairl.Value == true).Count();
            _form.iRegInner = reg.Where(o => o.Isinterflight.Value != true).Count();
            _form.iChartAll = chart.Count();
            _form.iChartInternalAll = chart.Where(o => o.Isinterflight.Value == true).Count();
            _form.iChartInternalRAK = chart.Where(o => o.Isinterflight.Value == true && o.Isdomintairl.Value == false).Count();
            _form.iChartInternalIAK = chart.Where(o => o.Isinterflight.Value == true && o.Isdomintairl.Value == true).Count();
            _form.iChartInner = chart.Where(o => o.Isinterflight.Value != true).Count();
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        #endregion

        #region Считывание форм 1_x по точке (9 - коридор входа/выхода, 10 - точка ПОД)

        //число не удаленных планов за период, маршрут которых проходит через точку (участок маршрута
        //начинается в ней, как считают ЗЦ и РЦ: routcomp, routes, pnthist, planarch), с дополнительным условием
        private int CountPlansThroughPoint(DateTime FlyDate1, DateTime FlyDate2, int _id, string _cond)
        {
            // Counts distinct plans of the period that have a route component beginning at a
            // point-history record of the given point; the extra condition is applied inside the
            // subquery on planarch, which is named directly rather than through _TableName.
            string sql = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id"
                + " and pnthist.pnthist_id = routcomp.begin_pnthist_id and pnthist.points_id = :id and routes.planarch_id IN (select planarch_id"
                + " from planarch where planarch.fly_date between :date1 and :date2 and not planarch.isdelete=1" + _cond + ")";
            var cmd = PeriodCommand(sql, FlyDate1, FlyDate2);
            // :id is added after the period parameters that PeriodCommand already bound.
            cmd.Parameters.Add(new Devart.Data.Oracle.OracleParameter("id", _id));
            return ReadValue(cmd);
        }

        /// <summary>
        /// Same counts as ReadForm1_1_New but limited to plans through point _id; iMax and DateMax
        /// are not set here.
        /// </summary>
        public void ReadForm9_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, int _id)
        {
            if (!bConnection)
                return;
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = CountPlansThroughPoint(FlyDate1, FlyDate2, _id, "");
            _form.iInternational = CountPlansThroughPoint(FlyDate1, FlyDate2, _id, " and planarch.isinterflight=1");
            _form.iTransit = CountPlansThroughPoint(FlyDate1, FlyDate2, _id, " and planarch.istransit=1");
            // Example: 40 plans through the point with 15 international give 25 domestic.
            _form.iInner = _form.iAll - _form.iInternational;
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            _form.FillValues();
        }

        public void ReadForm9_2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, int _id)
        {
            if (!bConnection)
                return;
            // Reuses the regional filler; only the counting function changes, so every count of
            // form 1_2 is limited to plans through _id.
            CountForm1_2(_form, FlyDate1, FlyDate2, _cond => CountPlansThroughPoint(FlyDate1, FlyDate2, _id, _cond));
        }

        public void ReadForm9_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, int _id)
        {
            if (!bConnection)
                return;
            CountForm1_3(_form, FlyDate1, FlyDate2, _cond => CountPlansThroughPoint(FlyDate1, FlyDate2, _id, _cond));
        }

        public void ReadForm9_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, int _id)
        {
            if (!bConnection)
                return;
            CountForm1_4(_form, FlyDate1, FlyDate2, _cond => CountPlansThroughPoint(FlyDate1, FlyDate2, _id, _cond));
        }

        #endregion

        #region Универсальное считывание по типу элемента

        // _type - тип элемента (listBox1 формы ввода): 2 ЗЦ, 3 РЦ, 4 сектор, 6 аэропорт, 8 участок ВТ,
        // 9 коридор, 10 точка ПОД, 11 авиакомпания; для прочих типов считывателя нет и форма остается как есть.
        public void ReadForm_1_Un(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id)
        {
            // Types without a case leave the form unchanged, and FillValues is not called for
            // them.
            switch (_type)
            {
                case 2: ReadForm2_1(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 3: ReadForm3_1(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 4: ReadForm4_1(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 6: ReadForm6_1(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 8: ReadForm8_1(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                // Corridor points and POD points are both looked up by point id, so types 9 and 10
                // share one reader and do not use _ElementName.
                case 9: case 10: ReadForm9_1(_form, FlyDate1, FlyDate2, _id); break;
                case 11: ReadForm11_1(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
            }
        }

        public void ReadForm_2_Un(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id)
        {
            switch (_type)
            {
                case 2: ReadForm2_2(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 3: ReadForm3_2(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 4: ReadForm4_2(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 6: ReadForm6_2(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 8: ReadForm8_2(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 9: case 10: ReadForm9_2(_form, FlyDate1, FlyDate2, _id); break;
                case 11: ReadForm11_2(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
            }
        }

        public void ReadForm_3_Un(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id)
        {
            switch (_type)
            {
                case 2: ReadForm2_3(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 3: ReadForm3_3(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 4: ReadForm4_3(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 6: ReadForm6_3(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 8: ReadForm8_3(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 9: case 10: ReadForm9_3(_form, FlyDate1, FlyDate2, _id); break;
                case 11: ReadForm11_3(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
            }
        }

        /// <summary>
        /// Handles types 2, 3, 4, 6, 8, 9 and 10; any other type, including 11, leaves the form as
        /// it is.
        /// </summary>
        public void ReadForm_4_Un(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id)
        {
            switch (_type)
            {
                case 2: ReadForm2_4(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 3: ReadForm3_4(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 4: ReadForm4_4(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 6: ReadForm6_4(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 8: ReadForm8_4(_form, FlyDate1, FlyDate2, _ElementName, _id); break;
                case 9: case 10: ReadForm9_4(_form, FlyDate1, FlyDate2, _id); break;
            }
        }

        // пары элементов: 12 - государства, 13 - города
        public void ReadForm_1_Un2(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id, int _id2)
        {
            // Both tests run, but at most one can match; any other type leaves the form unchanged.
            // Names come from _FirstName and _SecondName, ids from the parameters.
            if (_type == 12) ReadForm12_1(_form, FlyDate1, FlyDate2, _FirstName, _id, _SecondName, _id2);
            if (_type == 13) ReadForm13_1(_form, FlyDate1, FlyDate2, _FirstName, _id, _SecondName, _id2);
        }

        public void ReadForm_2_Un2(CForm1_2 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id, int _id2)
        {
            if (_type == 12) ReadForm12_2(_form, FlyDate1, FlyDate2, _FirstName, _id, _SecondName, _id2);
            if (_type == 13) ReadForm13_2(_form, FlyDate1, FlyDate2, _FirstName, _id, _SecondName, _id2);
        }

        public void ReadForm_3_Un2(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2, int _type, int _id, int _id2)
        {
            if (_type == 12) ReadForm12_3(_form, FlyDate1, FlyDate2, _FirstName, _id, _SecondName, _id2);
            if (_type == 13) ReadForm13_3(_form, FlyDate1, FlyDate2, _FirstName, _id, _SecondName, _id2);
        }

        #endregion
    }
}
