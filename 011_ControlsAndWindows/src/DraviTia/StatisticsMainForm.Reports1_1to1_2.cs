/*
 * Fills report forms with figures from the database and pushes them into HTML pages shown in
 * WebBrowser controls. ReadForm_4_Un2 builds a SELECT that calls a database function once per
 * figure and stores the four counts plus a derived one on the form. For report 1.1, one method
 * writes values into elements of an already loaded page by id. Other methods read HTML template
 * files, swap placeholder text for labels and counts, and hand the result to CreateShowTempHtm
 * with a temp path and the target browser. GetData1_2 runs this whole flow for report 1.2: read
 * first, then fill the four pages, then show their windows.
 */
using System.Linq;
using System.Windows.Forms;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        public void ReadForm_4_Un2(CForm1_4 _form, System.DateTime FlyDate1, System.DateTime FlyDate2, int _type, int _id, int _id2)
        {
            // Without a connection the method returns at once and leaves the form untouched.
            if (!bConnection)
            {
                return;
            }
            //Part1
            var sql1 = "";
            //Part2
            var par1 = "','";
            var par2 = "";
            var par3 = "";
            string par4 = "", par5 = "";
            var par6 = "";
            //Part3
            var par9 = "";

            //Часть 1 тип выборки
            if (_type == 13) sql1 = "ZENDALOR_town";
            // Only types 13 and 12 pick a function name; any other value leaves sql1 empty.
            if (_type == 12) sql1 = "ZENDALOR_states";
            //Часть 2 выборка даты и id объекта
            par1 = "','";
            par4 = _id.ToString();
            // Both ids go into the query text as plain decimal numbers.
            par5 = _id2.ToString();
            // The query is built as text: select <func>('<date1>','<date2>',<code>,<id>,<id2>) as
            // VALUE from dual. Dates go in as dd.MM.yy, so the database function must read
            // two-digit years in that order.
            par2 = "select " + sql1 + "('" + FlyDate1.Date.ToString("dd.MM.yy") + par1;
            // Only the date part of each bound is used, so the function sees whole days.
            par3 = FlyDate2.Date.ToString("dd.MM.yy");
            //Выборка полей
            var iAll = 0;
            var iRAKAll = 0;
            var iRAKInternal = 0;
            var iIAK = 0;
            //Все
            par6 = "',0," + par4 + "," + par5 + ") as VALUE from dual";
            par9 = par2 + par3 + par6;
            // par2 + par3 + par6 joins into one complete statement, and RunFunc returns its single
            // integer result.
            iAll = _connection.RunFunc(par9);
            //PIAK Все
            par6 = "',51," + par4 + "," + par5 + ") as VALUE from dual";
            par9 = par2 + par3 + par6;
            iRAKAll = _connection.RunFunc(par9);
            //PIAK внешний
            par6 = "',52," + par4 + "," + par5 + ") as VALUE from dual";
            par9 = par2 + par3 + par6;
            iRAKInternal = _connection.RunFunc(par9);
            //IAK
            par6 = "',53," + par4 + "," + par5 + ") as VALUE from dual";
            par9 = par2 + par3 + par6;
            iIAK = _connection.RunFunc(par9);
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = iAll;
            _form.iRAKAll = iRAKAll;
            _form.iRAKInternal = iRAKInternal;
            // The inner count is derived, not queried. For example, iRAKAll 10 and iRAKInternal 4
            // give 6.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = iIAK;
            // The date text is appended to whatever sDate1 and sDate2 already hold.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues runs last, after every count and date is on the form.
            _form.FillValues();
        }

        public void SetWebBrowserForm1_1(CForm1_1 form1_1, WebBrowser _bro)
        {
            // The browser must already hold the page, and it must contain every id used below.
            var webBrowserDocument = _bro.Document;
            HtmlElement webBrowserElement;
            // Each lookup reuses the same variable, so the order of pairs does not matter.
            webBrowserElement = webBrowserDocument.GetElementById("name1");
            webBrowserElement.InnerText = (form1_1.sName);
            webBrowserElement = webBrowserDocument.GetElementById("date1");
            webBrowserElement.InnerText = ("Начало периода: " + form1_1.Date1.Date.ToString());
            webBrowserElement = webBrowserDocument.GetElementById("date2");
            webBrowserElement.InnerText = ("Окончание периода: " + form1_1.Date2.Date.ToString());
            webBrowserElement = webBrowserDocument.GetElementById("yo1.1");
            webBrowserElement.InnerText = form1_1.iAll.ToString();
            webBrowserElement = webBrowserDocument.GetElementById("yo2.1");
            webBrowserElement.InnerText = form1_1.iInternational.ToString();
            webBrowserElement = webBrowserDocument.GetElementById("yo3.1");
            webBrowserElement.InnerText = form1_1.iTransit.ToString();
            webBrowserElement = webBrowserDocument.GetElementById("yo4.1");
            webBrowserElement.InnerText = form1_1.iInner.ToString();
            webBrowserElement = webBrowserDocument.GetElementById("yo5.1");
            webBrowserElement.InnerText = form1_1.DateMax.Date.ToString();
            webBrowserElement = webBrowserDocument.GetElementById("yo6.1");
            webBrowserElement.InnerText = form1_1.iMax.ToString();
        }

        public void SetWebBrowserForm1_1Text(CForm1_1 _form, WebBrowser _bro)
        {
            string _html;
            // The template is read anew on every call, so earlier replacements never carry over.
            _html = System.IO.File.ReadAllText(_strForm1_1, _TextEncodinc);
            _html = _html.Replace(_form._file._name, _form.sName);
            _html = _html.Replace(_form._file._time01, _form.sDate1);
            _html = _html.Replace(_form._file._time02, _form.sDate2);
            // The loop runs over _values, so _params must hold at least as many entries.
            // Replacements apply one after another, so a later placeholder could also match text
            // inserted earlier.
            for (var i = 0; i < _form._file._values.Count(); i++)
            {
                var strPar = _form._file._params[i];
                var strVal = _form._file._values[i];
                _html = _html.Replace(strPar, strVal);
            }
            CreateShowTempHtm(_html, _strForm1_1Temp, _bro);
        }

        public void SetGraphColumnForm1_1(CForm1_1 _form1_1, WebBrowser _bro)
        {
            var _main = "Maintext";
            var _under = "Undertext";
            var _left = "Lefttext";
            var _data1 = "'Series1',data:[]";
            // Each empty series placeholder becomes a label and one count. For example, sAll "All"
            // with iAll 120 gives "'All',data:[120]".
            var _data1New = "'" + _form1_1.sAll + "',data:[" + _form1_1.iAll + "]";
            var _data2 = "'Series2',data:[]";
            var _data2New = "'" + _form1_1.sInternational + "',data:[" + _form1_1.iInternational + "]";
            var _data3 = "'Series3',data:[]";
            var _data3New = "'" + _form1_1.sTransit + "',data:[" + _form1_1.iTransit + "]";
            var _data4 = "'Series4',data:[]";
            var _data4New = "'" + _form1_1.sInner + "',data:[" + _form1_1.iInner + "]";
            string _html;
            _html = System.IO.File.ReadAllText(_strColumn1_1, _TextEncodinc);
            _html = _html.Replace(_main, _form1_1.sName);
            _html = _html.Replace(_under, _form1_1.sDate1 + "  " + _form1_1.sDate2);
            // The side caption placeholder becomes a single space.
            _html = _html.Replace(_left, " ");
            _html = _html.Replace(_data1, _data1New);
            _html = _html.Replace(_data2, _data2New);
            _html = _html.Replace(_data3, _data3New);
            _html = _html.Replace(_data4, _data4New);
            CreateShowTempHtm(_html, _strColumn1_1Temp, _bro);
        }
        /// <summary>
        /// Same steps as the column chart, but with the bar template and its own temp file.
        /// </summary>
        public void SetGraphBarForm1_1(CForm1_1 _form1_1, WebBrowser _bro)
        {
            var _main = "Maintext";
            var _under = "Undertext";
            var _left = "Lefttext";
            var _data1 = "'Series1',data:[]";
            var _data1New = "'" + _form1_1.sAll + "',data:[" + _form1_1.iAll + "]";
            var _data2 = "'Series2',data:[]";
            var _data2New = "'" + _form1_1.sInternational + "',data:[" + _form1_1.iInternational + "]";
            var _data3 = "'Series3',data:[]";
            var _data3New = "'" + _form1_1.sTransit + "',data:[" + _form1_1.iTransit + "]";
            var _data4 = "'Series4',data:[]";
            var _data4New = "'" + _form1_1.sInner + "',data:[" + _form1_1.iInner + "]";
            string _html;
            _html = System.IO.File.ReadAllText(_strBar1_1, _TextEncodinc);
            _html = _html.Replace(_main, _form1_1.sName);
            _html = _html.Replace(_under, _form1_1.sDate1 + "  " + _form1_1.sDate2);
            _html = _html.Replace(_left, " ");
            _html = _html.Replace(_data1, _data1New);
            _html = _html.Replace(_data2, _data2New);
            _html = _html.Replace(_data3, _data3New);
            _html = _html.Replace(_data4, _data4New);
            CreateShowTempHtm(_html, _strBar1_1Temp, _bro);
        }

        public void SetGraphPieForm1_1(CForm1_1 _form1_1, WebBrowser _bro)
        {
            var _main = "Maintext";
            var _under = "Undertext";
            var _left = "Lefttext";
            // Pie slices use a "'Data1',1" pattern instead of a data array. For example, sAll
            // "All" with iAll 120 gives "'All',120".
            var _data1 = "'Data1',1";
            var _data1New = "'" + _form1_1.sAll + "'," + _form1_1.iAll;
            var _data2 = "'Data2',1";
            var _data2New = "'" + _form1_1.sInternational + "'," + _form1_1.iInternational;
            var _data3 = "'Data3',1";
            var _data3New = "'" + _form1_1.sTransit + "'," + _form1_1.iTransit;
            var _data4 = "'Data4',1";
            var _data4New = "'" + _form1_1.sInner + "'," + _form1_1.iInner;
            string _html;
            _html = System.IO.File.ReadAllText(_strPie1_1, _TextEncodinc);
            _html = _html.Replace(_main, _form1_1.sName);
            _html = _html.Replace(_under, _form1_1.sDate1 + "  " + _form1_1.sDate2);
            _html = _html.Replace(_left, " ");
            _html = _html.Replace(_data1, _data1New);
            _html = _html.Replace(_data2, _data2New);
            _html = _html.Replace(_data3, _data3New);
            _html = _html.Replace(_data4, _data4New);
            CreateShowTempHtm(_html, _strPie1_1Temp, _bro);
        }


        /// <summary>
        /// FlyDate1 and FlyDate2 here are members of this form, not parameters.
        /// </summary>
        public void GetData1_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            var _form = new CForm1_2();
            // SetBNS must run before ReadForm1_2_New so the form's file settings are in place.
            _form._file.SetBNS("param", 11, 1);

            ReadForm1_2_New(_form, FlyDate1, FlyDate2);

            // The form is read once and then rendered into all four browsers before any window is
            // shown.
            SetWebBrowserForm1_2Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_2(_form, _colform.WebBrowser);
            SetGraphBarForm1_2(_form, _barform.WebBrowser);
            SetGraphPieForm1_2(_form, _pieform.WebBrowser);

            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
    }
}
