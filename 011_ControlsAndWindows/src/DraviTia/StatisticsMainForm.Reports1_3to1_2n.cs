/*
 * Fills HTML report templates with flight-plan statistics and shows them in embedded WebBrowser
 * windows. Each chart or table method reads a template with _TextEncodinc, swaps fixed placeholder
 * strings for a CForm object's labels and counts, and passes the text with a temp path to
 * CreateShowTempHtm. The GetData methods run the sequence: set up the form objects, fill them with
 * counts, render every view, then show the windows. The multi-period reports read one form per
 * period from FlyDate1List/FlyDate2List, sum them into a total form and append it last to
 * _formList, so Last() is the total and the other entries are the periods.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZENDALOR.NHibernateModel;
using NHibernate.Linq;
using System.IO;
using NHibernate;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        #region Работа с отчетами технического плана полетов
        /// <summary>
        /// Builds the report 1.3 bar chart from twelve label/count pairs of _form, each placed in
        /// one series slot of the template. For example, with label L and iAll 42,
        /// "'Series1',data:[]" becomes "'L',data:[42]".
        /// </summary>
        public void SetGraphBarForm1_3(CForm1_3 _form, WebBrowser _bro)
        {
            // These three placeholders are shared by every chart template in this class: the
            // title, the text under the chart and the side axis caption.
            string maintxt = "Maintext"; 
            string undertxt = "Undertext"; 
            string lefttxt = "Lefttext";
	    
	    
		// The closing quote in each pattern keeps "'Series1'" from matching the start of
		// "'Series10'", "'Series11'" or "'Series12'", so the replacement order does not matter.
		string ser1 = "'Series1',data:[]";
		string ser1txt = "'" + _form.sAll + "',data:[" + _form.iAll.ToString() + "]";
		string ser2 = "'Series2',data:[]";
		string ser2txt = "'" + _form.sIOVPRF + "',data:[" + _form.iIOVPRF.ToString() + "]";
		string ser3 = "'Series3',data:[]";
		string ser3txt = "'" + _form.sTransit + "',data:[" + _form.iTransit.ToString() + "]";
		string ser4 = "'Series4',data:[]";
		string ser4txt = "'" + _form.sVPRFAllAll + "',data:[" + _form.iVPRFAllAll.ToString() + "]";
		string ser5 = "'Series5',data:[]";
		string ser5txt = "'" + _form.sVPRFAllInternal + "',data:[" + _form.iVPRFAllInternal.ToString() + "]";
		string ser6 = "'Series6',data:[]";
		string ser6txt = "'" + _form.sVPRFAllInner + "',data:[" + _form.iVPRFAllInner.ToString() + "]";
		string ser7 = "'Series7',data:[]";
		string ser7txt = "'" + _form.sVPRFMZAll + "',data:[" + _form.iVPRFMZAll.ToString() + "]";
		string ser8 = "'Series8',data:[]";
		string ser8txt = "'" + _form.sVPRFMZInternal + "',data:[" + _form.iVPRFMZInternal.ToString() + "]";
		string ser9 = "'Series9',data:[]";
		string ser9txt = "'" + _form.sVPRFMZInner + "',data:[" + _form.iVPRFMZInner.ToString() + "]";
		string ser10 = "'Series10',data:[]";
		string ser10txt = "'" + _form.sVPRFZoneAll + "',data:[" + _form.iVPRFZoneAll.ToString() + "]";
		string ser11 = "'Series11',data:[]";
		string ser11txt = "'" + _form.sVPRFZoneInternal + "',data:[" + _form.iVPRFZoneInternal.ToString() + "]";
		string ser12 = "'Series12',data:[]";
		string ser12txt = "'" + _form.sVPRFZoneInner + "',data:[" + _form.iVPRFZoneInner.ToString() + "]";
	    
	    // String.Replace returns a new string and replaces every occurrence, so each result is
	    // reassigned; a placeholder missing from the template leaves the text unchanged and raises
	    // no error.
	    string htmFile = File.ReadAllText(_strBar1_3, _TextEncodinc);
		htmFile = htmFile.Replace(maintxt, _form.sName);
		// The subtitle is the two period strings joined by two spaces.
		htmFile = htmFile.Replace(undertxt, _form.sDate1 + "  " + _form.sDate2);
		// The side caption is blanked to a single space rather than removed.
		htmFile = htmFile.Replace(lefttxt, " ");
		htmFile = htmFile.Replace(ser1, ser1txt);
		htmFile = htmFile.Replace(ser2, ser2txt);
		htmFile = htmFile.Replace(ser3, ser3txt);
		htmFile = htmFile.Replace(ser4, ser4txt);
		htmFile = htmFile.Replace(ser5, ser5txt);
		htmFile = htmFile.Replace(ser6, ser6txt);
		htmFile = htmFile.Replace(ser7, ser7txt);
		htmFile = htmFile.Replace(ser8, ser8txt);
		htmFile = htmFile.Replace(ser9, ser9txt);
		htmFile = htmFile.Replace(ser10, ser10txt);
		htmFile = htmFile.Replace(ser11, ser11txt);
		htmFile = htmFile.Replace(ser12, ser12txt);
	    // The filled text, the report's own temp path and the target browser go to
	    // CreateShowTempHtm; the template file on disk is never changed.
	    CreateShowTempHtm(htmFile, _strBar1_3Temp, _bro);
        }
        /// <summary>
        /// Pie version of report 1.3: each slot "'DataN',1" holds a name and a dummy value of 1,
        /// replaced by a label and its count, e.g. "'Data3',1" becomes "'L',7" when iTransit is 7.
        /// </summary>
        public void SetGraphPieForm1_3(CForm1_3 _form, WebBrowser _bro)
        {
            string maintxt = "Maintext";
            string undertxt = "Undertext";
            string lefttxt = "Lefttext";

		// As with the bar series, the quote after the digit keeps "'Data1',1" from matching inside
		// "'Data10',1" to "'Data12',1".
		string ser1 = "'Data1',1";
		string ser1txt = "'" + _form.sAll + "'," + _form.iAll.ToString();
		string ser2 = "'Data2',1";
		string ser2txt = "'" + _form.sIOVPRF + "'," + _form.iIOVPRF.ToString();
		string ser3 = "'Data3',1";
		string ser3txt = "'" + _form.sTransit + "'," + _form.iTransit.ToString();
		string ser4 = "'Data4',1";
		string ser4txt = "'" + _form.sVPRFAllAll + "'," + _form.iVPRFAllAll.ToString();
		string ser5 = "'Data5',1";
		string ser5txt = "'" + _form.sVPRFAllInternal + "'," + _form.iVPRFAllInternal.ToString();
		string ser6 = "'Data6',1";
		string ser6txt = "'" + _form.sVPRFAllInner + "'," + _form.iVPRFAllInner.ToString();
		string ser7 = "'Data7',1";
		string ser7txt = "'" + _form.sVPRFMZAll + "'," + _form.iVPRFMZAll.ToString();
		string ser8 = "'Data8',1";
		string ser8txt = "'" + _form.sVPRFMZInternal + "'," + _form.iVPRFMZInternal.ToString();
		string ser9 = "'Data9',1";
		string ser9txt = "'" + _form.sVPRFMZInner + "'," + _form.iVPRFMZInner.ToString();
		string ser10 = "'Data10',1";
		string ser10txt = "'" + _form.sVPRFZoneAll + "'," + _form.iVPRFZoneAll.ToString();
		string ser11 = "'Data11',1";
		string ser11txt = "'" + _form.sVPRFZoneInternal + "'," + _form.iVPRFZoneInternal.ToString();
		string ser12 = "'Data12',1";
		string ser12txt = "'" + _form.sVPRFZoneInner + "'," + _form.iVPRFZoneInner.ToString();
	
            string htmFile = File.ReadAllText(_strPie1_3, _TextEncodinc);
            htmFile = htmFile.Replace(maintxt, _form.sName);
            htmFile = htmFile.Replace(undertxt, _form.sDate1 + "  " + _form.sDate2);
            htmFile = htmFile.Replace(lefttxt, " ");
		htmFile = htmFile.Replace(ser1, ser1txt);
		htmFile = htmFile.Replace(ser2, ser2txt);
		htmFile = htmFile.Replace(ser3, ser3txt);
		htmFile = htmFile.Replace(ser4, ser4txt);
		htmFile = htmFile.Replace(ser5, ser5txt);
		htmFile = htmFile.Replace(ser6, ser6txt);
		htmFile = htmFile.Replace(ser7, ser7txt);
		htmFile = htmFile.Replace(ser8, ser8txt);
		htmFile = htmFile.Replace(ser9, ser9txt);
		htmFile = htmFile.Replace(ser10, ser10txt);
		htmFile = htmFile.Replace(ser11, ser11txt);
		htmFile = htmFile.Replace(ser12, ser12txt);
            CreateShowTempHtm(htmFile, _strPie1_3Temp, _bro);
        }
	#endregion
	#region Работа с отчетами о выполнении планов учений и полетов вне указанных районов
	/// <summary>
	/// Builds report 1.4 for the FlyDate1..FlyDate2 period and shows it as a table plus column, bar
	/// and pie charts. The form must be read before any rendering, since every Set method only
	/// reads its counts and labels.
	/// </summary>
	public void GetData1_4(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            CForm1_4 _form = new CForm1_4();
            // SetBNS is called on _file before the read with the "param" prefix, 5 and 1;
            // SetWebBrowserForm1_4Text later walks this _file's _params and _values.
            _form._file.SetBNS("param",5,1);
            ReadForm1_4_New(_form,FlyDate1,FlyDate2);
            SetWebBrowserForm1_4Text(_form, _tform.WebBrowser);
            SetGraphColumnForm1_4(_form, _colform.WebBrowser);
            SetGraphBarForm1_4(_form, _barform.WebBrowser);
            SetGraphPieForm1_4(_form, _pieform.WebBrowser);
            
            // The windows are shown only after all four browsers have been given their content.
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        /// <summary>
        /// Fills _form with five counts of Planarch records whose FlyDate lies between FlyDate1 and
        /// FlyDate2, both bounds inclusive and compared as full DateTime values. Each Count is a
        /// separate query on m_session. The split uses Isdomintairl false versus true, and within
        /// the false group Isinterflight true.
        /// </summary>
        public void ReadForm1_4(CForm1_4 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2).Count();
            _form.iRAKAll = m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isdomintairl.Value == false).Count();
            _form.iRAKInternal = m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isdomintairl.Value == false && o.Isinterflight.Value == true).Count();
            // Derived rather than queried. For example, 30 records with Isdomintairl false, 12 of
            // them with Isinterflight true, give iRAKInner 18.
            _form.iRAKInner = _form.iRAKAll - _form.iRAKInternal;
            _form.iIAK = m_session.Query<Planarch>().Where(o => o.FlyDate.Value >= FlyDate1 && o.FlyDate.Value <= FlyDate2 && o.Isdomintairl.Value == true).Count();
            // The date text is appended to whatever sDate1 and sDate2 already hold, so reading the
            // same form twice would append the dates twice.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            // FillValues comes last so it sees the final counts and dates.
            _form.FillValues();
        }
        /// <summary>
        /// Writes report 1.4 straight into the document already loaded in _bro, by element id:
        /// name1, date1, date2 and yo1.1 to yo5.1. GetElementById returns null for a missing id,
        /// and setting InnerText on it then throws a NullReferenceException.
        /// </summary>
        public void SetWebBrowserForm1_4(CForm1_4 _form, WebBrowser _bro)
        {
            HtmlDocument doc1_1 = _bro.Document;
            HtmlElement tag;

            tag = doc1_1.GetElementById("name1");
            tag.InnerText = _form.sName;
            tag = doc1_1.GetElementById("date1");
            // Date.ToString uses the current culture's general format, so the time part shows as
            // midnight.
            tag.InnerText = "Начало периода: " + _form.Date1.Date.ToString();
            tag = doc1_1.GetElementById("date2");
            tag.InnerText = "Окончание периода: " + _form.Date2.Date.ToString();

            tag = doc1_1.GetElementById("yo1.1");
            tag.InnerText = _form.iAll.ToString();
            tag = doc1_1.GetElementById("yo2.1");
            tag.InnerText = _form.iRAKAll.ToString();
            tag = doc1_1.GetElementById("yo3.1");
            tag.InnerText = _form.iRAKInternal.ToString();
            tag = doc1_1.GetElementById("yo4.1");
            tag.InnerText = _form.iRAKInner.ToString();
            tag = doc1_1.GetElementById("yo5.1");
            tag.InnerText = _form.iIAK.ToString();
        }
        /// <summary>
        /// Text-template version of report 1.4. It first swaps the _file heading placeholders
        /// (_name, _time01, _time02) for the form's name and date strings, then each _params[i] for
        /// _values[i].
        /// </summary>
        public void SetWebBrowserForm1_4Text(CForm1_4 _form, WebBrowser _bro)
        {
            string _htmltxt = File.ReadAllText(_strForm1_4, _TextEncodinc);
            _htmltxt = _htmltxt.Replace(_form._file._name, _form.sName);
            _htmltxt = _htmltxt.Replace(_form._file._time01, _form.sDate1);
            _htmltxt = _htmltxt.Replace(_form._file._time02, _form.sDate2);
            // The loop is bounded by _values, so _params must have at least as many entries.
            for (int i = 0; i < _form._file._values.Count(); i++)
            {
                string param = _form._file._params[i];
                string value = _form._file._values[i];
                // Replacements run in index order and each one replaces every occurrence. If one
                // parameter name is contained in a later one, the earlier replacement also
                // rewrites that text.
                _htmltxt = _htmltxt.Replace(param, value);
            }
            CreateShowTempHtm(_htmltxt, _strForm1_4Temp, _bro);
        }

        /// <summary>
        /// Column chart for report 1.4. Five series slots take the total count, the non-domestic
        /// count with its two parts, and the domestic count, in that order.
        /// </summary>
        public void SetGraphColumnForm1_4(CForm1_4 _form, WebBrowser _bro)
        {
            string maintxt = "Maintext";
            string undertxt = "Undertext";
            string lefttxt = "Lefttext";

            string ser1 = "'Series1',data:[]";
            string ser1txt = "'" + _form.sAll + "',data:[" + _form.iAll.ToString() + "]";
            string ser2 = "'Series2',data:[]";
            string ser2txt = "'" + _form.sRAKAll + "',data:[" + _form.iRAKAll.ToString() + "]";
            string ser3 = "'Series3',data:[]";
            string ser3txt = "'" + _form.sRAKInternal + "',data:[" + _form.iRAKInternal.ToString() + "]";
            string ser4 = "'Series4',data:[]";
            string ser4txt = "'" + _form.sRAKInner + "',data:[" + _form.iRAKInner.ToString() + "]";
            string ser5 = "'Series5',data:[]";
            string ser5txt = "'" + _form.sIAK + "',data:[" + _form.iIAK.ToString() + "]";

            string htmFile = File.ReadAllText(_strColumn1_4, _TextEncodinc);
            htmFile = htmFile.Replace(maintxt, _form.sName);
            htmFile = htmFile.Replace(undertxt, _form.sDate1 + "  " + _form.sDate2);
            htmFile = htmFile.Replace(lefttxt, " ");
            htmFile = htmFile.Replace(ser1, ser1txt);
            htmFile = htmFile.Replace(ser2, ser2txt);
            htmFile = htmFile.Replace(ser3, ser3txt);
            htmFile = htmFile.Replace(ser4, ser4txt);
            htmFile = htmFile.Replace(ser5, ser5txt);
            CreateShowTempHtm(htmFile, _strColumn1_4Temp, _bro);
        }

        /// <summary>
        /// Bar chart for report 1.4, with the same five series as the column chart but built from
        /// the _strBar1_4 template.
        /// </summary>
        public void SetGraphBarForm1_4(CForm1_4 _form, WebBrowser _bro)
        {
            string maintxt = "Maintext";
            string undertxt = "Undertext";
            string lefttxt = "Lefttext";

            string ser1 = "'Series1',data:[]";
            string ser1txt = "'" + _form.sAll + "',data:[" + _form.iAll.ToString() + "]";
            string ser2 = "'Series2',data:[]";
            string ser2txt = "'" + _form.sRAKAll + "',data:[" + _form.iRAKAll.ToString() + "]";
            string ser3 = "'Series3',data:[]";
            string ser3txt = "'" + _form.sRAKInternal + "',data:[" + _form.iRAKInternal.ToString() + "]";
            string ser4 = "'Series4',data:[]";
            string ser4txt = "'" + _form.sRAKInner + "',data:[" + _form.iRAKInner.ToString() + "]";
            string ser5 = "'Series5',data:[]";
            string ser5txt = "'" + _form.sIAK+ "',data:[" + _form.iIAK.ToString() + "]";
            
            string htmFile = File.ReadAllText(_strBar1_4, _TextEncodinc);
            htmFile = htmFile.Replace(maintxt, _form.sName);
            htmFile = htmFile.Replace(undertxt, _form.sDate1 + "  " + _form.sDate2);
            htmFile = htmFile.Replace(lefttxt, " ");
            htmFile = htmFile.Replace(ser1, ser1txt);
            htmFile = htmFile.Replace(ser2, ser2txt);
            htmFile = htmFile.Replace(ser3, ser3txt);
            htmFile = htmFile.Replace(ser4, ser4txt);
            htmFile = htmFile.Replace(ser5, ser5txt);
            CreateShowTempHtm(htmFile, _strBar1_4Temp, _bro);
        }

        /// <summary>
        /// Pie chart for report 1.4, with the same five label/count pairs put into the "'DataN',1"
        /// slots.
        /// </summary>
        public void SetGraphPieForm1_4(CForm1_4 _form, WebBrowser _bro)
        {
            string maintxt = "Maintext";
            string undertxt = "Undertext";
            string lefttxt = "Lefttext";

            string ser1 = "'Data1',1";
            string ser1txt = "'" + _form.sAll + "'," + _form.iAll.ToString();
            string ser2 = "'Data2',1";
            string ser2txt = "'" + _form.sRAKAll + "'," + _form.iRAKAll.ToString();
            string ser3 = "'Data3',1";
            string ser3txt = "'" + _form.sRAKInternal + "'," + _form.iRAKInternal.ToString();
            string ser4 = "'Data4',1";
            string ser4txt = "'" + _form.sRAKInner + "'," + _form.iRAKInner.ToString();
            string ser5 = "'Data5',1";
            string ser5txt = "'" + _form.sIAK + "'," + _form.iIAK.ToString();

            string htmFile = File.ReadAllText(_strPie1_4, _TextEncodinc);
            htmFile = htmFile.Replace(maintxt, _form.sName);
            htmFile = htmFile.Replace(undertxt, _form.sDate1 + "  " + _form.sDate2);
            htmFile = htmFile.Replace(lefttxt, " ");
            htmFile = htmFile.Replace(ser1, ser1txt);
            htmFile = htmFile.Replace(ser2, ser2txt);
            htmFile = htmFile.Replace(ser3, ser3txt);
            htmFile = htmFile.Replace(ser4, ser4txt);
            htmFile = htmFile.Replace(ser5, ser5txt);
            CreateShowTempHtm(htmFile, _strPie1_4Temp, _bro);
        }
	#endregion
	#region Работа с отчетами о количественном составе полетов в неделю
	/// <summary>
	/// Builds the multi-period report 1.1: one CForm1_1 per period plus a total, then a table and a
	/// line chart. For example, periods with iAll 3, 5 and 2 give a total iAll of 10. Only iAll,
	/// iInner, iInternational and iTransit are summed; the total's DateMax and iMax are not set
	/// here.
	/// </summary>
	public void GetData1_1n()
        {
            CForm1_1n _form1_1n = new CForm1_1n();
            CForm1_1 _form1_1 = new CForm1_1();

            // The total gets column number _months + 1, after every per-period column.
            _form1_1._file.SetBNS("param",6,(_form1_1n._months + 1));
            // The total spans from the first start date to the twelfth end date, so both lists
            // need at least twelve entries.
            _form1_1.Date1 = FlyDate1List[0];
            _form1_1.Date2 = FlyDate2List[11];
            _form1_1.sDate1 = _form1_1.sDate1 + _form1_1.Date1.Date.ToString();
            _form1_1.sDate2 = _form1_1.sDate2 + _form1_1.Date2.Date.ToString();
            for (int i = 0; i < _form1_1n._months; i++)
            {
                CForm1_1 _form = new CForm1_1();
                // Each period form gets its own column number i + 1, matching its position in
                // _formList.
                _form._file.SetBNS("param", 6, (i + 1));
                ReadForm1_1_New(_form, FlyDate1List[i], FlyDate2List[i]);
                _form1_1.iAll = _form1_1.iAll + _form.iAll;
                _form1_1.iInner = _form1_1.iInner + _form.iInner;
                _form1_1.iInternational = _form1_1.iInternational + _form.iInternational;
                _form1_1.iTransit = _form1_1.iTransit + _form.iTransit;
                _form1_1n._formList.Add(_form);
            }
            // FillValues runs only after all periods have been added in, so it sees the final
            // sums.
            _form1_1.FillValues();
            // Appended after the loop, the total sits at index _months; the render methods take
            // headings from Last() and treat the other entries as periods.
            _form1_1n._formList.Add(_form1_1);
            // Renders into _WebBrowserForm1_1 and _graphlineform, then shows them.
            SetWebBrowserForm1_1nText(_form1_1n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_1n(_form1_1n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Writes the multi-period table into the loaded DOM. Headings come from the total
        /// (Last()). The loop then fills ids "yoR.C", with rows 1 to 6 for the fields and C = i +
        /// 1. The fixed bound of 13 needs at least 13 entries in _formList; with _months of 12, i =
        /// 0 writes column 1 from the first period and i = 12 writes column 13 from the total.
        /// </summary>
        public void SetWebBrowserForm1_1n(CForm1_1n form1_1n, WebBrowser _bro)
        {
            HtmlDocument doc1_1 = _bro.Document;
            HtmlElement tag;

            tag = doc1_1.GetElementById("name1");
            tag.InnerText = form1_1n._formList.Last().sName;
            tag = doc1_1.GetElementById("date1");
            tag.InnerText = "Начало периода: " + form1_1n._formList.Last().Date1.Date.ToString();
            tag = doc1_1.GetElementById("date2");
            tag.InnerText = "Окончание периода: " + form1_1n._formList.Last().Date2.Date.ToString();
            string _strtempvar;
            for (int i = 0; i < 13; i++)
            {
                _strtempvar = "yo1." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_1n._formList[i].iAll.ToString();

                _strtempvar = "yo2." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_1n._formList[i].iInternational.ToString();

                _strtempvar = "yo3." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_1n._formList[i].iTransit.ToString();

                _strtempvar = "yo4." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_1n._formList[i].iInner.ToString();

                _strtempvar = "yo5." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                // Only the date part of DateMax is shown, in the current culture's format.
                tag.InnerText = form1_1n._formList[i].DateMax.Date.ToString();

                _strtempvar = "yo6." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_1n._formList[i].iMax.ToString();
            }
        }

        /// <summary>
        /// Text-template version of the multi-period table. The heading placeholders of the total's
        /// _file are replaced with the total's name and dates; here the dates come from Date1 and
        /// Date2 directly, not from sDate1 and sDate2.
        /// </summary>
        public void SetWebBrowserForm1_1nText(CForm1_1n form1_1n, WebBrowser _bro)
        {
            string _htmltxt = File.ReadAllText(_strForm1_1n, _TextEncodinc);
            _htmltxt = _htmltxt.Replace(form1_1n._formList.Last()._file._name, form1_1n._formList.Last().sName);
            _htmltxt = _htmltxt.Replace(form1_1n._formList.Last()._file._time01, form1_1n._formList.Last().Date1.Date.ToString());
            _htmltxt = _htmltxt.Replace(form1_1n._formList.Last()._file._time02, form1_1n._formList.Last().Date2.Date.ToString());
            // Walks all _months + 1 forms, total included. Each form's _file was set up in
            // GetData1_1n with its own column number.
            for (int i = 0; i < (form1_1n._months + 1); i++)
            {
                for (int j = 0; j < form1_1n._formList[i]._file._values.Count(); j++)
                {
                    string param = form1_1n._formList[i]._file._params[j];
                    string value = form1_1n._formList[i]._file._values[j];
                    _htmltxt = _htmltxt.Replace(param, value);
                }
            }
            CreateShowTempHtm(_htmltxt, _strForm1_1nTemp, _bro);
        }

        /// <summary>
        /// Line chart for the multi-period report: one series per count, each holding the period
        /// values in list order. For example, iAll of 3, 5 and 2 gives "'L',data:[3,5,2]". Series
        /// labels and headings come from the total form.
        /// </summary>
        public void SetGraphLineForm1_1n(CForm1_1n _form1_1n, WebBrowser _bro)
        {
            string maintxt = "Maintext";
            string undertxt = "Undertext";
            string lefttxt = "Lefttext";
            string _str1 = "";
            string _str2 = "";
            string _str3 = "";
            string _str4 = "";
            // Count() - 1 leaves out the last entry, the total, so it is not plotted as a period.
            for (int i = 0; i < _form1_1n._formList.Count() - 1; i++)
            {
                // The first value is written without a leading comma, and later ones are appended
                // after a comma. If the list holds only the total, the strings stay empty and each
                // series becomes data:[].
                if (i == 0)
                {
                    _str1 = _form1_1n._formList[i].iAll.ToString();
                    _str2 = _form1_1n._formList[i].iInternational.ToString();
                    _str3 = _form1_1n._formList[i].iTransit.ToString();
                    _str4 = _form1_1n._formList[i].iInner.ToString();
                }
                else
                {
                    _str1 = _str1 + ',' + _form1_1n._formList[i].iAll.ToString();
                    _str2 = _str2 + ',' + _form1_1n._formList[i].iInternational.ToString();
                    _str3 = _str3 + ',' + _form1_1n._formList[i].iTransit.ToString();
                    _str4 = _str4 + ',' + _form1_1n._formList[i].iInner.ToString();
                }
            }
            string ser1 = "'Series1',data:[]";
            string ser1txt = "'" + _form1_1n._formList.Last().sAll + "',data:[" + _str1 + "]";
            string ser2 = "'Series2',data:[]";
            string ser2txt = "'" + _form1_1n._formList.Last().sInternational + "',data:[" + _str2 + "]";
            string ser3 = "'Series3',data:[]";
            string ser3txt = "'" + _form1_1n._formList.Last().sTransit + "',data:[" + _str3 + "]";
            string ser4 = "'Series4',data:[]";
            string ser4txt = "'" + _form1_1n._formList.Last().sInner + "',data:[" + _str4 + "]";

            // The template placeholders are the same as in the single-period charts, but the data
            // arrays now hold several values.
            string htmFile = File.ReadAllText(_strLine1_1n, _TextEncodinc);
            htmFile = htmFile.Replace(maintxt, _form1_1n._formList.Last().sName);
            htmFile = htmFile.Replace(undertxt, _form1_1n._formList.Last().sDate1 + "  " + _form1_1n._formList.Last().sDate2);
            htmFile = htmFile.Replace(lefttxt, " ");
            htmFile = htmFile.Replace(ser1, ser1txt);
            htmFile = htmFile.Replace(ser2, ser2txt);
            htmFile = htmFile.Replace(ser3, ser3txt);
            htmFile = htmFile.Replace(ser4, ser4txt);
            CreateShowTempHtm(htmFile, _strLine1_1nTemp, _bro);
        }
	#endregion
	#region Работа с отчетами о характеристиках полетов в неделю
	/// <summary>
	/// Same pattern as GetData1_1n for report 1.2: per-period CForm1_2 objects filled by
	/// ReadForm1_2, plus a total at column _months + 1 summing all eleven counts. It renders into
	/// the same _WebBrowserForm1_1 and _graphlineform windows as the 1.1 report, replacing what
	/// they showed.
	/// </summary>
	public void GetData1_2n()
        {
            CForm1_2n _form1_2n = new CForm1_2n();
            CForm1_2 _form1_2 = new CForm1_2();

            // Eleven matches the eleven counts summed below and the yo1 to yo11 rows of the table.
            _form1_2._file.SetBNS("param",11,(_form1_2n._months + 1));
            _form1_2.Date1 = FlyDate1List[0];
            _form1_2.Date2 = FlyDate2List[11];
            _form1_2.sDate1 = _form1_2.sDate1 + _form1_2.Date1.Date.ToString();
            _form1_2.sDate2 = _form1_2.sDate2 + _form1_2.Date2.Date.ToString();
            for (int i = 0; i < _form1_2n._months; i++)
            {
                CForm1_2 _form = new CForm1_2();
                _form._file.SetBNS("param",11,(i + 1));
                // ReadForm1_2 is used here, where the 1.1 path calls ReadForm1_1_New.
                ReadForm1_2(_form, FlyDate1List[i], FlyDate2List[i]);
                _form1_2.iAll = _form1_2.iAll + _form.iAll;
                _form1_2.iRegAll = _form1_2.iRegAll + _form.iRegAll;
                _form1_2.iRegInternalAll = _form1_2.iRegInternalAll + _form.iRegInternalAll;
                _form1_2.iRegInternalRAK = _form1_2.iRegInternalRAK + _form.iRegInternalRAK;
                _form1_2.iRegInternalIAK = _form1_2.iRegInternalIAK + _form.iRegInternalIAK;
                _form1_2.iRegInner = _form1_2.iRegInner + _form.iRegInner;
                _form1_2.iChartAll = _form1_2.iChartAll + _form.iChartAll;
                _form1_2.iChartInternalAll = _form1_2.iChartInternalAll + _form.iChartInternalAll;
                _form1_2.iChartInternalRAK = _form1_2.iChartInternalRAK + _form.iChartInternalRAK;
                _form1_2.iChartInternalIAK = _form1_2.iChartInternalIAK + _form.iChartInternalIAK;
                _form1_2.iChartInner = _form1_2.iChartInner + _form.iChartInner;
                _form1_2n._formList.Add(_form);
            }
            _form1_2.FillValues();
            // As in report 1.1, the total is appended last so Last() supplies the headings.
            _form1_2n._formList.Add(_form1_2);
            SetWebBrowserForm1_2nText(_form1_2n, _WebBrowserForm1_1.WebBrowser);
            SetGraphLineForm1_2n(_form1_2n, _graphlineform.WebBrowser);
            _WebBrowserForm1_1.Show();
            _graphlineform.Show();
        }
        /// <summary>
        /// Writes the report 1.2 table into the loaded DOM: headings from the total, then eleven
        /// rows (yo1 to yo11) across 13 columns. The fixed bound of 13 needs at least 13 forms,
        /// with the total at index 12 when _months is 12.
        /// </summary>
        public void SetWebBrowserForm1_2n(CForm1_2n form1_2n, WebBrowser _bro)
        {
            HtmlDocument doc1_1 = _bro.Document;
            HtmlElement tag;

            tag = doc1_1.GetElementById("name1");
            tag.InnerText = form1_2n._formList.Last().sName;
            tag = doc1_1.GetElementById("date1");
            tag.InnerText = "Начало периода: " + form1_2n._formList.Last().Date1.Date.ToString();
            tag = doc1_1.GetElementById("date2");
            tag.InnerText = "Окончание периода: " + form1_2n._formList.Last().Date2.Date.ToString();
            string _strtempvar;

            for (int i = 0; i < 13; i++)
            {
                _strtempvar = "yo1." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iAll.ToString();

                _strtempvar = "yo2." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iRegAll.ToString();

                _strtempvar = "yo3." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iRegInternalAll.ToString();

                _strtempvar = "yo4." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iRegInternalRAK.ToString();

                _strtempvar = "yo5." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iRegInternalIAK.ToString();

                _strtempvar = "yo6." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iRegInner.ToString();

                _strtempvar = "yo7." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iChartAll.ToString();

                _strtempvar = "yo8." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iChartInternalAll.ToString();

                _strtempvar = "yo9." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iChartInternalRAK.ToString();

                // From the tenth row on, the id has a two-digit row number, e.g. "yo10.3" for the
                // third column.
                _strtempvar = "yo10." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iChartInternalIAK.ToString();

                _strtempvar = "yo11." + (i + 1).ToString();
                tag = doc1_1.GetElementById(_strtempvar);
                tag.InnerText = form1_2n._formList[i].iChartInner.ToString();
            }
        }
	#endregion
    }
}
