/*
 * Builds the monthly and total statistics reports for forms 1-2n, 1-3n and 1-4n and shows them as
 * HTML pages. GetData1_3n and GetData1_4n read each month into its own object, sum the counters
 * into a total object and append that total last. Every renderer therefore treats _formList.Last()
 * as the period total and the earlier entries as the months. Text and graph renderers fill
 * templates by string replacement and pass the result with a browser to CreateShowTempHtm, while
 * SetWebBrowserForm1_3n and SetWebBrowserForm1_4n write into the DOM already loaded in a browser.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace DraviTia
{
    //Основная форма, на которой располагаются все кнопки и выводится основная информация
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// метод выводит форму 1-2н для выбранных дат или на последний месяц
        /// </summary>
        /// <param name="form1_2n">форма 1_2н, подсчитанная за месяц</param>
        /// <param name="_bro">браузер (выводит страницы)</param>
        public void SetWebBrowserForm1_2nText(CForm1_2n form1_2n, WebBrowser _bro)
        {
            string _strTemp;
            // Reads the 1-2n table template from the _strForm1_2n path with the form's
            // _TextEncodinc encoding. Each Replace below returns a new string, so the result has
            // to be reassigned every time.
            _strTemp = System.IO.File.ReadAllText(_strForm1_2n, _TextEncodinc);
            // The name and the two date placeholders are filled from the last list entry, which is
            // the period total, so the header shows the whole period rather than one month.
            _strTemp = _strTemp.Replace(form1_2n._formList.Last()._file._name, form1_2n._formList.Last().sName);
            _strTemp = _strTemp.Replace(form1_2n._formList.Last()._file._time01, form1_2n._formList.Last().Date1.Date.ToString());
            _strTemp = _strTemp.Replace(form1_2n._formList.Last()._file._time02, form1_2n._formList.Last().Date2.Date.ToString());
            int i;
            int j;
            // Walks _months + 1 entries, which are the monthly entries followed by the total, so
            // the list must hold at least that many items. Names and values are paired by position
            // j, so _params needs at least as many items as _values.
            for (i = 0; i < (form1_2n._months + 1); i++ )
                for (j = 0; j < form1_2n._formList[i]._file._values.Count(); j++)
                {
                    string param = form1_2n._formList[i]._file._params[j];
                    string value = form1_2n._formList[i]._file._values[j];
                    // Replacements run one after another over the same text, so placeholders must
                    // be distinct and none may contain another. Otherwise an earlier Replace would
                    // consume part of a later placeholder. A placeholder that is absent from the
                    // template is simply left unused.
                    _strTemp = _strTemp.Replace(param, value);
                }
            // Hands the filled text to CreateShowTempHtm together with the _strForm1_2nTemp path
            // and the target browser.
            CreateShowTempHtm(_strTemp, _strForm1_2nTemp, _bro);
        }
        //выводит форму с графиками для выбранных дат (месяца)
        public void SetGraphLineForm1_2n(CForm1_2n _form1_2n, WebBrowser _bro)
        {
            // These three literal markers in the chart template are replaced with the title, the
            // period caption and an empty axis label.
            string Maintext = "Maintext";
            string Undertext = "Undertext";
            string Lefttext = "Lefttext";
            string _TempData1 = "";
            string _TempData2 = "";
            string _TempData3 = "";
            string _TempData4 = "";
            string _TempData5 = "";
            string _TempData6 = "";
            string _TempData7 = "";
            string _TempData8 = "";
            string _TempData9 = "";
            string _TempData10 = "";
            string _TempData11 = "";
            // Each sData_N is the exact empty-series text expected in the chart template. The
            // closing quote after the number keeps 'Series1' from matching inside 'Series10' or
            // 'Series11'.
            string sData_1 = "'Series1',data:[]";
            string sData1 = "";
            string sData_2 = "'Series2',data:[]";
            string sData2 = "";
            string sData_3 = "'Series3',data:[]";
            string sData3 = "";
            string sData_4 = "'Series4',data:[]";
            string sData4 = "";
            string sData_5 = "'Series5',data:[]";
            string sData5 = "";
            string sData_6 = "'Series6',data:[]";
            string sData6 = "";
            string sData_7 = "'Series7',data:[]";
            string sData7 = "";
            string sData_8 = "'Series8',data:[]";
            string sData8 = "";
            string sData_9 = "'Series9',data:[]";
            string sData9 = "";
            string sData_10 = "'Series10',data:[]";
            string sData10 = "";
            string sData_11 = "'Series11',data:[]";
            string sData11 = "";
            int i;
            // Stops before the last entry, so only the monthly values become chart points and the
            // total is left out. With monthly iAll values 5, 7 and 3, _TempData1 ends as "5,7,3".
            // If the list holds only the total, the loop does not run and every series stays
            // empty.
            for (i = 0; i < _form1_2n._formList.Count() - 1; i++)
            {
                // The first point is written without a leading comma, and later points are
                // appended after one.
                if (i == 0)
                {
                    _TempData1 = _form1_2n._formList[i].iAll.ToString();
                    _TempData2 = _form1_2n._formList[i].iRegAll.ToString();
                    _TempData3 = _form1_2n._formList[i].iRegInternalAll.ToString();
                    _TempData4 = _form1_2n._formList[i].iRegInternalRAK.ToString();
                    _TempData5 = _form1_2n._formList[i].iRegInternalIAK.ToString();
                    _TempData6 = _form1_2n._formList[i].iRegInner.ToString();
                    _TempData7 = _form1_2n._formList[i].iChartAll.ToString();
                    _TempData8 = _form1_2n._formList[i].iChartInternalAll.ToString();
                    _TempData9 = _form1_2n._formList[i].iChartInternalRAK.ToString();
                    _TempData10 = _form1_2n._formList[i].iChartInternalIAK.ToString();
                    _TempData11 = _form1_2n._formList[i].iChartInner.ToString();
                }
                else
                {
                    _TempData1 = _TempData1 + ',' + _form1_2n._formList[i].iAll.ToString();
                    _TempData2 = _TempData2 + ',' + _form1_2n._formList[i].iRegAll.ToString();
                    _TempData3 = _TempData3 + ',' + _form1_2n._formList[i].iRegInternalAll.ToString();
                    _TempData4 = _TempData4 + ',' + _form1_2n._formList[i].iRegInternalRAK.ToString();
                    _TempData5 = _TempData5 + ',' + _form1_2n._formList[i].iRegInternalIAK.ToString();
                    _TempData6 = _TempData6 + ',' + _form1_2n._formList[i].iRegInner.ToString();
                    _TempData7 = _TempData7 + ',' + _form1_2n._formList[i].iChartAll.ToString();
                    _TempData8 = _TempData8 + ',' + _form1_2n._formList[i].iChartInternalAll.ToString();
                    _TempData9 = _TempData9 + ',' + _form1_2n._formList[i].iChartInternalRAK.ToString();
                    _TempData10 = _TempData10 + ',' + _form1_2n._formList[i].iChartInternalIAK.ToString();
                    _TempData11 = _TempData11 + ',' + _form1_2n._formList[i].iChartInner.ToString();
                }
            }

            // Series labels come from the total entry's s-fields. The result has the form
            // 'label',data:[5,7,3] and replaces the matching empty series in the template.
            sData1 = "'" + _form1_2n._formList.Last().sAll + "',data:[" + _TempData1 + "]";
            sData2 = "'" + _form1_2n._formList.Last().sRegAll + "',data:[" + _TempData2 + "]";
            sData3 = "'" + _form1_2n._formList.Last().sRegInternalAll + "',data:[" + _TempData3 + "]";
            sData4 = "'" + _form1_2n._formList.Last().sRegInternalRAK + "',data:[" + _TempData4 + "]";
            sData5 = "'" + _form1_2n._formList.Last().sRegInternalIAK + "',data:[" + _TempData5 + "]";
            sData6 = "'" + _form1_2n._formList.Last().sRegInner + "',data:[" + _TempData6 + "]";
            sData7 = "'" + _form1_2n._formList.Last().sChartAll + "',data:[" + _TempData7 + "]";
            sData8 = "'" + _form1_2n._formList.Last().sChartInternalAll + "',data:[" + _TempData8 + "]";
            sData9 = "'" + _form1_2n._formList.Last().sChartInternalRAK + "',data:[" + _TempData9 + "]";
            sData10 = "'" + _form1_2n._formList.Last().sChartInternalIAK + "',data:[" + _TempData10 + "]";
            sData11 = "'" + _form1_2n._formList.Last().sChartInner + "',data:[" + _TempData11 + "]";

            string _strTempLine;
            // The chart template is read from _strLine1_2n with the same encoding as the table
            // template.
            _strTempLine = System.IO.File.ReadAllText(_strLine1_2n, _TextEncodinc);
            _strTempLine = _strTempLine.Replace(Maintext, _form1_2n._formList.Last().sName);
            // The caption joins the total's sDate1 and sDate2 with two spaces.
            _strTempLine = _strTempLine.Replace(Undertext, _form1_2n._formList.Last().sDate1 + "  " + _form1_2n._formList.Last().sDate2);
            // The left-axis marker is replaced by a single space rather than removed.
            _strTempLine = _strTempLine.Replace(Lefttext, " ");
            _strTempLine = _strTempLine.Replace(sData_1, sData1);
            _strTempLine = _strTempLine.Replace(sData_2, sData2);
            _strTempLine = _strTempLine.Replace(sData_3, sData3);
            _strTempLine = _strTempLine.Replace(sData_4, sData4);
            _strTempLine = _strTempLine.Replace(sData_5, sData5);
            _strTempLine = _strTempLine.Replace(sData_6, sData6);
            _strTempLine = _strTempLine.Replace(sData_7, sData7);
            _strTempLine = _strTempLine.Replace(sData_8, sData8);
            _strTempLine = _strTempLine.Replace(sData_9, sData9);
            _strTempLine = _strTempLine.Replace(sData_10, sData10);
            _strTempLine = _strTempLine.Replace(sData_11, sData11);

            //Этот метод подготавливает странницу с графиками 1
            CreateShowTempHtm(_strTempLine, _strLine1_2nTemp, _bro);
        }
        //подсчитывает форму 1-3н
        public void GetData1_3n()
        {
            // The collection object supplies _months. The separate CForm1_3 object accumulates the
            // totals and is added to the list last.
            CForm1_3n _form1_3n = new CForm1_3n();
            CForm1_3 _form1_3 = new CForm1_3();
            // The total gets index _months + 1 in SetBNS, one past the monthly objects, which
            // receive indexes 1 to _months below.
            _form1_3._file.SetBNS("param", 12, (_form1_3n._months + 1));
            _form1_3.Date1 = FlyDate1List[0];
            // The period runs from the first start date to FlyDate2List[11], so FlyDate2List must
            // hold at least 12 items and both date lists at least _months items.
            _form1_3.Date2 = FlyDate2List[11];
            // Appends the date to the text already in sDate1 and sDate2. The graph caption later
            // uses these strings.
            _form1_3.sDate1 = _form1_3.sDate1 + _form1_3.Date1.Date.ToString();
            _form1_3.sDate2 = _form1_3.sDate2 + _form1_3.Date2.Date.ToString();
            int i;
            CForm1_3 _temp;
            // Each month gets a fresh object set up with its own index before ReadForm1_3 fills it
            // for that month's date range. Its counters are then added to the total. For example,
            // two months with iAll 4 and 6 leave the total's iAll at 10.
            for (i = 0; i < _form1_3n._months; i++)
            {
                _temp = new CForm1_3();
                _temp._file.SetBNS("param", 12, (i + 1));
                ReadForm1_3(_temp, FlyDate1List[i], FlyDate2List[i]);
                _form1_3.iAll = _form1_3.iAll + _temp.iAll;
                _form1_3.iIOVPRF = _form1_3.iIOVPRF + _temp.iIOVPRF;
                _form1_3.iTransit = _form1_3.iTransit + _temp.iTransit;
                _form1_3.iVPRFAllAll = _form1_3.iVPRFAllAll + _temp.iVPRFAllAll;
                _form1_3.iVPRFAllInternal = _form1_3.iVPRFAllInternal + _temp.iVPRFAllInternal;
                _form1_3.iVPRFAllInner = _form1_3.iVPRFAllInner + _temp.iVPRFAllInner;
                _form1_3.iVPRFMZAll = _form1_3.iVPRFMZAll + _temp.iVPRFMZAll;
                _form1_3.iVPRFMZInternal = _form1_3.iVPRFMZInternal + _temp.iVPRFMZInternal;
                _form1_3.iVPRFMZInner = _form1_3.iVPRFMZInner + _temp.iVPRFMZInner;
                _form1_3.iVPRFZoneAll = _form1_3.iVPRFZoneAll + _temp.iVPRFZoneAll;
                _form1_3.iVPRFZoneInternal = _form1_3.iVPRFZoneInternal + _temp.iVPRFZoneInternal;
                _form1_3.iVPRFZoneInner = _form1_3.iVPRFZoneInner + _temp.iVPRFZoneInner;
                // Monthly objects are added in month order, which sets the column order in the
                // table and the point order in the chart.
                _form1_3n._formList.Add(_temp);
            }
            // FillValues runs only after all months have been summed, so it works from the final
            // totals.
            _form1_3.FillValues();
            // Adding the total last keeps _formList.Last() as the period total, which every
            // renderer relies on.
            _form1_3n._formList.Add(_form1_3);

            // Both renderers receive the same list. The two windows are shown only after both
            // pages have been prepared.
            SetWebBrowserForm1_3nText(_form1_3n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_3n(_form1_3n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        //вывод формы 1-3н
        public void SetWebBrowserForm1_3n(CForm1_3n _form1_3n, WebBrowser _bro)
        {
            // Writes directly into the page already loaded in the browser instead of using a
            // template file. GetElementById returns null for an id that is not in the page, and
            // the following InnerText assignment then throws NullReferenceException.
            HtmlDocument doc1 = _bro.Document;
            HtmlElement docElem = doc1.GetElementById("name1");
            docElem.InnerText = _form1_3n._formList.Last().sName;
            docElem = doc1.GetElementById("date1");
            docElem.InnerText = "Начало периода: " + _form1_3n._formList.Last().Date1.Date.ToString();
            docElem = doc1.GetElementById("date2");
            docElem.InnerText = "Окончание периода: " + _form1_3n._formList.Last().Date2.Date.ToString();
            string sYo;
            int i;
            // Fills 13 columns, so _formList must hold at least 13 entries. With _months equal to
            // 12 these are the twelve months and the total. Element ids follow the pattern yoR.C,
            // with row R from 1 to 12 and column C = i + 1, so for i = 12 the total's iAll goes
            // into yo1.13.
            for (i = 0; i < 13; i++)
            {
                sYo = "yo1." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iAll.ToString();
                sYo = "yo2." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iIOVPRF.ToString();
                sYo = "yo3." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iTransit.ToString();
                sYo = "yo4." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFAllAll.ToString();
                sYo = "yo5." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFAllInternal.ToString();
                sYo = "yo6." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFAllInner.ToString();
                sYo = "yo7." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFMZAll.ToString();
                sYo = "yo8." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFMZInternal.ToString();
                sYo = "yo9." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFMZInner.ToString();
                sYo = "yo10." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFZoneAll.ToString();
                sYo = "yo11." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFZoneInternal.ToString();
                sYo = "yo12." + Convert.ToString(i + 1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = _form1_3n._formList[i].iVPRFZoneInner.ToString();
            }
        }
        //функция для вывода формы 1-3н
        public void SetWebBrowserForm1_3nText(CForm1_3n form1_3n, WebBrowser _bro)
        {
            string _strTemp;
            // Follows the same procedure as the 1-2n table, using the _strForm1_3n template path
            // and the _strForm1_3nTemp output path.
            _strTemp = System.IO.File.ReadAllText(_strForm1_3n, _TextEncodinc);
            _strTemp = _strTemp.Replace(form1_3n._formList.Last()._file._name, form1_3n._formList.Last().sName);
            _strTemp = _strTemp.Replace(form1_3n._formList.Last()._file._time01, form1_3n._formList.Last().Date1.Date.ToString());
            _strTemp = _strTemp.Replace(form1_3n._formList.Last()._file._time02, form1_3n._formList.Last().Date2.Date.ToString());
            int i;
            int j;
            // Covers _months + 1 entries, which are the months plus the total that GetData1_3n
            // appends last. Placeholders must not contain one another, because they are replaced
            // in sequence.
            for (i = 0; i < (form1_3n._months + 1); i++)
                for (j = 0; j < form1_3n._formList[i]._file._values.Count(); j++)
                {
                    string param = form1_3n._formList[i]._file._params[j];
                    string value = form1_3n._formList[i]._file._values[j];
                    _strTemp = _strTemp.Replace(param, value);
                }
            CreateShowTempHtm(_strTemp, _strForm1_3nTemp, _bro);
        }
        //функция для вывода графиков 1-3н
        public void SetGraphLineForm1_3n(CForm1_3n _form1_3n, WebBrowser _bro)
        {
            // Builds the chart the same way as for 1-2n, with twelve series instead of eleven.
            string Maintext = "Maintext";
            string Undertext = "Undertext";
            string Lefttext = "Lefttext";
            string _TempData1 = "";
            string _TempData2 = "";
            string _TempData3 = "";
            string _TempData4 = "";
            string _TempData5 = "";
            string _TempData6 = "";
            string _TempData7 = "";
            string _TempData8 = "";
            string _TempData9 = "";
            string _TempData10 = "";
            string _TempData11 = "";
            string _TempData12 = "";
            string sData_1 = "'Series1',data:[]";
            string sData1 = "";
            string sData_2 = "'Series2',data:[]";
            string sData2 = "";
            string sData_3 = "'Series3',data:[]";
            string sData3 = "";
            string sData_4 = "'Series4',data:[]";
            string sData4 = "";
            string sData_5 = "'Series5',data:[]";
            string sData5 = "";
            string sData_6 = "'Series6',data:[]";
            string sData6 = "";
            string sData_7 = "'Series7',data:[]";
            string sData7 = "";
            string sData_8 = "'Series8',data:[]";
            string sData8 = "";
            string sData_9 = "'Series9',data:[]";
            string sData9 = "";
            string sData_10 = "'Series10',data:[]";
            string sData10 = "";
            string sData_11 = "'Series11',data:[]";
            string sData11 = "";
            string sData_12 = "'Series12',data:[]";
            int i;
            // The loop has no braces, so its body is the single if/else below. As before, the last
            // entry (the total) is excluded from the points.
            for (i = 0; i < _form1_3n._formList.Count() - 1; i++)
                if (i == 0)
                {
                    _TempData1 = _form1_3n._formList[i].iAll.ToString();
                    _TempData2 = _form1_3n._formList[i].iIOVPRF.ToString();
                    _TempData3 = _form1_3n._formList[i].iTransit.ToString();
                    _TempData4 = _form1_3n._formList[i].iVPRFAllAll.ToString();
                    _TempData5 = _form1_3n._formList[i].iVPRFAllInternal.ToString();
                    _TempData6 = _form1_3n._formList[i].iVPRFAllInner.ToString();
                    _TempData7 = _form1_3n._formList[i].iVPRFMZAll.ToString();
                    _TempData8 = _form1_3n._formList[i].iVPRFMZInternal.ToString();
                    _TempData9 = _form1_3n._formList[i].iVPRFMZInner.ToString();
                    _TempData10 = _form1_3n._formList[i].iVPRFZoneAll.ToString();
                    _TempData11 = _form1_3n._formList[i].iVPRFZoneInternal.ToString();
                    _TempData12 = _form1_3n._formList[i].iVPRFZoneInner.ToString();
                }
                else
                {
                    _TempData1 = _TempData1 + ',' + _form1_3n._formList[i].iAll.ToString();
                    _TempData2 = _TempData2 + ',' + _form1_3n._formList[i].iIOVPRF.ToString();
                    _TempData3 = _TempData3 + ',' + _form1_3n._formList[i].iTransit.ToString();
                    _TempData4 = _TempData4 + ',' + _form1_3n._formList[i].iVPRFAllAll.ToString();
                    _TempData5 = _TempData5 + ',' + _form1_3n._formList[i].iVPRFAllInternal.ToString();
                    _TempData6 = _TempData6 + ',' + _form1_3n._formList[i].iVPRFAllInner.ToString();
                    _TempData7 = _TempData7 + ',' + _form1_3n._formList[i].iVPRFMZAll.ToString();
                    _TempData8 = _TempData8 + ',' + _form1_3n._formList[i].iVPRFMZInternal.ToString();
                    _TempData9 = _TempData9 + ',' + _form1_3n._formList[i].iVPRFMZInner.ToString();
                    _TempData10 = _TempData10 + ',' + _form1_3n._formList[i].iVPRFZoneAll.ToString();
                    _TempData11 = _TempData11 + ',' + _form1_3n._formList[i].iVPRFZoneInternal.ToString();
                    _TempData12 = _TempData12 + ',' + _form1_3n._formList[i].iVPRFZoneInner.ToString();
                }

            sData1 = "'" + _form1_3n._formList.Last().sAll + "',data:[" + _TempData1 + "]";
            sData2 = "'" + _form1_3n._formList.Last().sIOVPRF + "',data:[" + _TempData2 + "]";
            sData3 = "'" + _form1_3n._formList.Last().sTransit + "',data:[" + _TempData3 + "]";
            sData4 = "'" + _form1_3n._formList.Last().sVPRFAllAll + "',data:[" + _TempData4 + "]";
            sData5 = "'" + _form1_3n._formList.Last().sVPRFAllInternal + "',data:[" + _TempData5 + "]";
            sData6 = "'" + _form1_3n._formList.Last().sVPRFAllInner + "',data:[" + _TempData6 + "]";
            sData7 = "'" + _form1_3n._formList.Last().sVPRFMZAll + "',data:[" + _TempData7 + "]";
            sData8 = "'" + _form1_3n._formList.Last().sVPRFMZInternal + "',data:[" + _TempData8 + "]";
            sData9 = "'" + _form1_3n._formList.Last().sVPRFMZInner + "',data:[" + _TempData9 + "]";
            sData10 = "'" + _form1_3n._formList.Last().sVPRFZoneAll + "',data:[" + _TempData10 + "]";
            sData11 = "'" + _form1_3n._formList.Last().sVPRFZoneInternal + "',data:[" + _TempData11 + "]";
            // The twelfth series string is declared here. It feeds the 'Series12' placeholder in
            // the same way as the others.
            string sData12 = "'" + _form1_3n._formList.Last().sVPRFZoneInner + "',data:[" + _TempData12 + "]";

            string _strTempLine;
            // Reads the 1-3n chart template from _strLine1_3n before the title, caption and series
            // are substituted.
            _strTempLine = System.IO.File.ReadAllText(_strLine1_3n, _TextEncodinc);
            _strTempLine = _strTempLine.Replace(Maintext, _form1_3n._formList.Last().sName);
            _strTempLine = _strTempLine.Replace(Undertext, _form1_3n._formList.Last().sDate1 + "  " + _form1_3n._formList.Last().sDate2);
            _strTempLine = _strTempLine.Replace(Lefttext, " ");
            _strTempLine = _strTempLine.Replace(sData_1, sData1);
            _strTempLine = _strTempLine.Replace(sData_2, sData2);
            _strTempLine = _strTempLine.Replace(sData_3, sData3);
            _strTempLine = _strTempLine.Replace(sData_4, sData4);
            _strTempLine = _strTempLine.Replace(sData_5, sData5);
            _strTempLine = _strTempLine.Replace(sData_6, sData6);
            _strTempLine = _strTempLine.Replace(sData_7, sData7);
            _strTempLine = _strTempLine.Replace(sData_8, sData8);
            _strTempLine = _strTempLine.Replace(sData_9, sData9);
            _strTempLine = _strTempLine.Replace(sData_10, sData10);
            _strTempLine = _strTempLine.Replace(sData_11, sData11);
            _strTempLine = _strTempLine.Replace(sData_12, sData12);

            //Этот метод подготавливает странницу с графиками 1-3н
            CreateShowTempHtm(_strTempLine, _strLine1_3nTemp, _bro);
        }
        //подсчитывает форму 1-4н
        public void GetData1_4n()
        {
            // Follows the same read-and-sum sequence as GetData1_3n, with five counters and five
            // parameters per object.
            CForm1_4n _form1_4n = new CForm1_4n();
            CForm1_4 _form1_4 = new CForm1_4();
            _form1_4._file.SetBNS("param", 5, (_form1_4n._months + 1));
            _form1_4.Date1 = FlyDate1List[0];
            // As in GetData1_3n, FlyDate2List must hold at least 12 items for the period end date.
            _form1_4.Date2 = FlyDate2List[11];
            _form1_4.sDate1 = _form1_4.sDate1 + _form1_4.Date1.Date.ToString();
            _form1_4.sDate2 = _form1_4.sDate2 + _form1_4.Date2.Date.ToString();
            int i;
            CForm1_4 _temp;
            // Example: if ReadForm1_4 returns iRAKAll values of 2, 0 and 5 for three months, the
            // total holds 7.
            for (i = 0; i < _form1_4n._months; i++)
            {
                _temp = new CForm1_4();
                _temp._file.SetBNS("param", 5, (i + 1)); 
                ReadForm1_4(_temp, FlyDate1List[i], FlyDate2List[i]);
                _form1_4.iAll = _form1_4.iAll + _temp.iAll;
                _form1_4.iRAKAll = _form1_4.iRAKAll + _temp.iRAKAll;
                _form1_4.iRAKInternal = _form1_4.iRAKInternal + _temp.iRAKInternal;
                _form1_4.iRAKInner = _form1_4.iRAKInner + _temp.iRAKInner;
                _form1_4.iIAK = _form1_4.iIAK + _temp.iIAK;
                _form1_4n._formList.Add(_temp);
            }
            // Values are filled after summing, and the total is appended last, which the renderers
            // expect.
            _form1_4.FillValues();
            _form1_4n._formList.Add(_form1_4);
            
            // Renders the table and the chart from the same list, then shows both windows.
            SetWebBrowserForm1_4nText(_form1_4n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_4n(_form1_4n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        //вывод формы 1-4н
        public void SetWebBrowserForm1_4n(CForm1_4n form1_4n, WebBrowser _bro)
        {
            // Uses the same DOM filling as SetWebBrowserForm1_3n, so every id must exist in the
            // loaded page.
            HtmlDocument doc1 = _bro.Document;
            HtmlElement docElem = doc1.GetElementById("name1");
            docElem.InnerText = form1_4n._formList.Last().sName;
            docElem = doc1.GetElementById("date1");
            docElem.InnerText = "Начало периода: " + form1_4n._formList.Last().Date1.Date.ToString();
            docElem = doc1.GetElementById("date2");
            docElem.InnerText = "Окончание периода: " + form1_4n._formList.Last().Date2.Date.ToString();

            string sYo;
            int i;
            // Fills five rows across 13 columns, so at least 13 list entries are required. For
            // example, element yo3.4 receives the fourth entry's iRAKInternal.
            for (i = 0; i < 13; i++)
            {
                sYo = "yo1." + Convert.ToString(i+1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = form1_4n._formList[i].iAll.ToString() ;

                sYo = "yo2." + Convert.ToString(i+1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = form1_4n._formList[i].iRAKAll.ToString();

                sYo = "yo3." + Convert.ToString(i+1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = form1_4n._formList[i].iRAKInternal.ToString();

                sYo = "yo4." + Convert.ToString(i+1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = form1_4n._formList[i].iRAKInner.ToString();

                sYo = "yo5." + Convert.ToString(i+1);
                docElem = doc1.GetElementById(sYo);
                docElem.InnerText = form1_4n._formList[i].iIAK.ToString();   
            }

        }
    }
}
