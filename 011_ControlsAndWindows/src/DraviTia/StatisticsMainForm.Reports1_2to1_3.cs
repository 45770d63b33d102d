/*
 * Fills reports 1.2 and 1.3 with counts and shows them in WebBrowser controls, as a table page and
 * as column, bar and pie chart pages. Each count is paired with a label on a CForm1_2 or CForm1_3
 * object. There are two ways to render. One writes values into an already loaded page by element
 * id. The other reads a template file with _TextEncodinc, replaces fixed placeholder strings in
 * it, and passes the text to CreateShowTempHtm with a temp path and the target browser. For 1.3
 * the counts come from NHibernate queries over Planarch through m_session, and must be read before
 * any render step runs.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZENDALOR.NHibernateModel;
using NHibernate;
using NHibernate.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;


namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Writes the report 1.2 title, period and eleven counts straight into the document the
        /// browser has already loaded. The page must be loaded and must contain every id used here.
        /// GetElementById returns null for an absent id, and setting InnerText on null throws,
        /// which leaves the page partly filled.
        /// </summary>
        public void SetWebBrowserForm1_2(CForm1_2 _form, WebBrowser _bro)
        {
            HtmlDocument doc = _bro.Document;
            HtmlElement doc2 = doc.GetElementById("name1");
            doc2.InnerText = _form.sName;
            doc2 = doc.GetElementById("date1");
            // The date is added with DateTime's default string conversion, so the text follows the
            // current culture and includes a midnight time part.
            doc2.InnerText = "Начало периода: " + _form.Date1.Date;
            doc2 = doc.GetElementById("date2");
            doc2.InnerText = "Окончание периода: " + _form.Date2.Date;

            // Cells "yo1.1" to "yo11.1" take the counts in the same order as series 1 to 11 in the
            // chart methods below.
            doc2 = doc.GetElementById("yo1.1");
            doc2.InnerText = _form.iAll.ToString();

            doc2 = doc.GetElementById("yo2.1");
            doc2.InnerText = _form.iRegAll.ToString();

            doc2 = doc.GetElementById("yo3.1");
            doc2.InnerText = _form.iRegInternalAll.ToString();

            doc2 = doc.GetElementById("yo4.1");
            doc2.InnerText = _form.iRegInternalRAK.ToString();

            doc2 = doc.GetElementById("yo5.1");
            doc2.InnerText = _form.iRegInternalIAK.ToString();

            doc2 = doc.GetElementById("yo6.1");
            doc2.InnerText = _form.iRegInner.ToString();

            doc2 = doc.GetElementById("yo7.1");
            doc2.InnerText = _form.iChartAll.ToString();

            doc2 = doc.GetElementById("yo8.1");
            doc2.InnerText = _form.iChartInternalAll.ToString();

            doc2 = doc.GetElementById("yo9.1");
            doc2.InnerText = _form.iChartInternalRAK.ToString();

            doc2 = doc.GetElementById("yo10.1");
            doc2.InnerText = _form.iChartInternalIAK.ToString();

            doc2 = doc.GetElementById("yo11.1");
            doc2.InnerText = _form.iChartInner.ToString();
        }

        /// <summary>
        /// Builds the report 1.2 table page by plain text substitution instead of touching a live
        /// DOM. This lets it work before any page is loaded in the browser.
        /// </summary>
        public void SetWebBrowserForm1_2Text(CForm1_2 _form,WebBrowser _bro)
        {
            string file = File.ReadAllText(_strForm1_2,_TextEncodinc);
            // Each Replace runs over the whole text and replaces every occurrence. A replacement
            // value that contains a later placeholder will itself be replaced by the later step.
            file = file.Replace(_form._file._name, _form.sName);
            file = file.Replace(_form._file._time01, _form.sDate1);
            file = file.Replace(_form._file._time02, _form.sDate2);
            // The loop bound comes from _values, but _params is indexed with the same i, so
            // _params needs at least as many entries. Pair i replaces every copy of _params[i]
            // with _values[i], one pair at a time. If one placeholder is contained in another, the
            // earlier step also changes that text.
            for (int i=0;i<_form._file._values.Count();i++)
            {
                string tmp1 = _form._file._params[i];
                string tmp2 = _form._file._values[i];
                file = file.Replace(tmp1,tmp2);
            }
            // Only the finished text and the temp path are handed on. The template on disk at
            // _strForm1_2 is never written.
            CreateShowTempHtm(file, _strForm1_2Temp, _bro);
        }
         
        /// <summary>
        /// Fills the column chart template for 1.2. Each placeholder series "'SeriesN',data:[]"
        /// becomes a one-point series named by the matching label. The series order and labels are
        /// the same as the table cells in SetWebBrowserForm1_2.
        /// </summary>
        public void SetGraphColumnForm1_2(CForm1_2 _form, WebBrowser _bro)
        {
            string tx1 = "Maintext";
            string tx2 = "Undertext";
            string tx3 = "Lefttext";
            // Example: if sAll is "A" and iAll is 42, the text "'Series1',data:[]" becomes
            // "'A',data:[42]". Because the closing quote follows the digit, "'Series1'" does not
            // match inside "'Series10'" or "'Series11'".
            string se1 = "'Series1',data:[]";
            string se1r = "'" + _form.sAll + "',data:[" + _form.iAll.ToString() + "]";
            string se2 = "'Series2',data:[]";
            string se2r = "'" + _form.sRegAll + "',data:[" + _form.iRegAll.ToString() + "]";
            string se3 = "'Series3',data:[]";
            string se3r = "'" + _form.sRegInternalAll + "',data:[" + _form.iRegInternalAll.ToString() + "]";
            string se4 = "'Series4',data:[]";
            string se4r = "'" + _form.sRegInternalRAK + "',data:[" + _form.iRegInternalRAK.ToString() + "]";
            string se5 = "'Series5',data:[]";
            string se5r = "'" + _form.sRegInternalIAK + "',data:[" + _form.iRegInternalIAK.ToString() + "]";
            string se6 = "'Series6',data:[]";
            string se6r = "'" + _form.sRegInner + "',data:[" + _form.iRegInner.ToString() + "]";
            string se7 = "'Series7',data:[]";
            string se7r = "'" + _form.sChartAll + "',data:[" + _form.iChartAll.ToString() + "]";
            string se8 = "'Series8',data:[]";
            string se8r = "'" + _form.sChartInternalAll + "',data:[" + _form.iChartInternalAll.ToString() + "]";
            string se9 = "'Series9',data:[]";
            string se9r = "'" + _form.sChartInternalRAK + "',data:[" + _form.iChartInternalRAK.ToString() + "]";
            string se10 = "'Series10',data:[]";
            string se10r = "'" + _form.sChartInternalIAK + "',data:[" + _form.iChartInternalIAK.ToString() + "]";
            string se11 = "'Series11',data:[]";
            string se11r = "'" + _form.sChartInner + "',data:[" + _form.iChartInner.ToString() + "]";

            // The template markers are literal strings and the match is case sensitive. A template
            // that spells a marker differently, or adds a space inside a series stub, keeps that
            // stub empty.
            string file = File.ReadAllText(_strColumn1_2, _TextEncodinc);
            // The title goes in first. Later Replace calls also scan the inserted name, so a label
            // that holds a later marker would be changed too.
            file = file.Replace(tx1, _form.sName);
            // Both date strings are joined by two spaces into the subtitle. This assumes the sDate
            // fields already carry any prefix text and dates.
            file = file.Replace(tx2, _form.sDate1 + "  " + _form.sDate2);
            // The left axis title is blanked with a single space rather than removed, so the
            // template's text around it stays the same.
            file = file.Replace(tx3, " ");
            file = file.Replace(se1, se1r);
            file = file.Replace(se2, se2r);
            file = file.Replace(se3, se3r);
            file = file.Replace(se4, se4r);
            file = file.Replace(se5, se5r);
            file = file.Replace(se6, se6r);
            file = file.Replace(se7, se7r);
            file = file.Replace(se8, se8r);
            file = file.Replace(se9, se9r);
            file = file.Replace(se10, se10r);
            file = file.Replace(se11, se11r);

            CreateShowTempHtm(file, _strColumn1_2Temp, _bro);
        }

        /// <summary>
        /// Same steps as SetGraphColumnForm1_2 but with the bar template _strBar1_2 and temp path
        /// _strBar1_2Temp. Any change to the series list has to be made in both methods.
        /// </summary>
        public void SetGraphBarForm1_2(CForm1_2 _form, WebBrowser _bro)
        {
            string tx1 = "Maintext";
            string tx2 = "Undertext";
            string tx3 = "Lefttext";
            string se1 = "'Series1',data:[]";
            string se1r = "'" + _form.sAll + "',data:[" + _form.iAll.ToString() + "]";
            string se2 = "'Series2',data:[]";
            string se2r = "'" + _form.sRegAll + "',data:[" + _form.iRegAll.ToString() + "]";
            string se3 = "'Series3',data:[]";
            string se3r = "'" + _form.sRegInternalAll + "',data:[" + _form.iRegInternalAll.ToString() + "]";
            string se4 = "'Series4',data:[]";
            string se4r = "'" + _form.sRegInternalRAK + "',data:[" + _form.iRegInternalRAK.ToString() + "]";
            string se5 = "'Series5',data:[]";
            string se5r = "'" + _form.sRegInternalIAK + "',data:[" + _form.iRegInternalIAK.ToString() + "]";
            string se6 = "'Series6',data:[]";
            string se6r = "'" + _form.sRegInner + "',data:[" + _form.iRegInner.ToString() + "]";
            string se7 = "'Series7',data:[]";
            string se7r = "'" + _form.sChartAll + "',data:[" + _form.iChartAll.ToString() + "]";
            string se8 = "'Series8',data:[]";
            string se8r = "'" + _form.sChartInternalAll + "',data:[" + _form.iChartInternalAll.ToString() + "]";
            string se9 = "'Series9',data:[]";
            string se9r = "'" + _form.sChartInternalRAK + "',data:[" + _form.iChartInternalRAK.ToString() + "]";
            string se10 = "'Series10',data:[]";
            string se10r = "'" + _form.sChartInternalIAK + "',data:[" + _form.iChartInternalIAK.ToString() + "]";
            string se11 = "'Series11',data:[]";
            string se11r = "'" + _form.sChartInner + "',data:[" + _form.iChartInner.ToString() + "]";

            string file = File.ReadAllText(_strBar1_2, _TextEncodinc);
            file = file.Replace(tx1, _form.sName);
            file = file.Replace(tx2, _form.sDate1 + "  " + _form.sDate2);
            file = file.Replace(tx3, " ");
            file = file.Replace(se1, se1r);
            file = file.Replace(se2, se2r);
            file = file.Replace(se3, se3r);
            file = file.Replace(se4, se4r);
            file = file.Replace(se5, se5r);
            file = file.Replace(se6, se6r);
            file = file.Replace(se7, se7r);
            file = file.Replace(se8, se8r);
            file = file.Replace(se9, se9r);
            file = file.Replace(se10, se10r);
            file = file.Replace(se11, se11r);

            CreateShowTempHtm(file, _strBar1_2Temp, _bro);
        }

        /// <summary>
        /// Fills the pie template for 1.2. Here each slice placeholder is a label and value pair
        /// "'DataN',1" rather than a series array.
        /// </summary>
        public void SetGraphPieForm1_2(CForm1_2 _form, WebBrowser _bro)
        {
            string tx1 = "Maintext";
            string tx2 = "Undertext";
            string tx3 = "Lefttext";
            string da1 = "'Data1',1";
            // Example: with sAll "A" and iAll 7, "'Data1',1" becomes "'A',7". The quote after the
            // number keeps "'Data1'" from matching "'Data10'" or "'Data11'".
            string da1r = "'" + _form.sAll + "'," + _form.iAll.ToString();
            string da2 = "'Data2',1";
            string da2r = "'" + _form.sRegAll + "'," + _form.iRegAll.ToString();
            string da3 = "'Data3',1";
            string da3r = "'" + _form.sRegInternalAll + "'," + _form.iRegInternalAll.ToString();
            string da4 = "'Data4',1";
            string da4r = "'" + _form.sRegInternalRAK + "'," + _form.iRegInternalRAK.ToString();
            string da5 = "'Data5',1";
            string da5r = "'" + _form.sRegInternalIAK + "'," + _form.iRegInternalIAK.ToString();
            string da6 = "'Data6',1";
            string da6r = "'" + _form.sRegInner + "'," + _form.iRegInner.ToString();
            string da7 = "'Data7',1";
            string da7r = "'" + _form.sChartAll + "'," + _form.iChartAll.ToString();
            string da8 = "'Data8',1";
            string da8r = "'" + _form.sChartInternalAll + "'," + _form.iChartInternalAll.ToString();
            string da9 = "'Data9',1";
            string da9r = "'" + _form.sChartInternalRAK + "'," + _form.iChartInternalRAK.ToString();
            string da10 = "'Data10',1";
            string da10r = "'" + _form.sChartInternalIAK + "'," + _form.iChartInternalIAK.ToString();
            string da11 = "'Data11',1";
            string da11r = "'" + _form.sChartInner + "'," + _form.iChartInner.ToString();

            string file = File.ReadAllText(_strPie1_2, _TextEncodinc);
            file = file.Replace(tx1, _form.sName);
            file = file.Replace(tx2, _form.sDate1 + "  " + _form.sDate2);
            file = file.Replace(tx3, " ");
            file = file.Replace(da1, da1r);
            file = file.Replace(da2, da2r);
            file = file.Replace(da3, da3r);
            file = file.Replace(da4, da4r);
            file = file.Replace(da5, da5r);
            file = file.Replace(da6, da6r);
            file = file.Replace(da7, da7r);
            file = file.Replace(da8, da8r);
            file = file.Replace(da9, da9r);
            file = file.Replace(da10, da10r);
            file = file.Replace(da11, da11r);

            // The pie uses its own temp path. This keeps its output separate from the column and
            // bar pages built from the same CForm1_2.
            CreateShowTempHtm(file, _strPie1_2Temp, _bro);
        }

        /// <summary>
        /// Runs the whole report 1.3 flow. It builds a fresh CForm1_3, reads its counts for the
        /// FlyDate1 to FlyDate2 range, and renders the table, column, bar and pie pages into the
        /// four given forms. The forms are shown only after every render call has run.
        /// </summary>
        public void GetData1_3(WebBrowserForm _tform,WebBrowserForm _barform,WebBrowserForm _colform,WebBrowserForm _pieform)
        {
            CForm1_3 tmp = new CForm1_3();
            // SetBNS is called with "param", 12 and 1 before the read. The text page built later
            // depends on the _params and _values lists being ready.
            tmp._file.SetBNS("param", 12, 1);
            // The counts are read with ReadForm1_3_New, not ReadForm1_3 below. A change to the
            // counting rules must go where this call points.
            ReadForm1_3_New(tmp, FlyDate1, FlyDate2);
            SetWebBrowserForm1_3Text(tmp, _tform.WebBrowser);
            SetGraphColumnForm1_3(tmp, _colform.WebBrowser);
            SetGraphBarForm1_3(tmp, _barform.WebBrowser);
            SetGraphPieForm1_3(tmp, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }

        /// <summary>
        /// Fills a CForm1_3 with counts of Planarch rows whose FlyDate lies in the inclusive range
        /// FlyDate1 to FlyDate2. The parameters hide the class members of the same names, so this
        /// method uses the caller's values. Each Count is a separate database query through
        /// m_session, so this makes twelve round trips.
        /// </summary>
        public void ReadForm1_3(CForm1_3 _form, DateTime FlyDate1, DateTime FlyDate2)
        {
            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;

            _form.iAll = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1) && (o.FlyDate.Value <= FlyDate2)).Count();
            // Counts rows where both flags are false: not transit and not in the zone.
            _form.iIOVPRF = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == false)
                                            && (o.Iszonein.Value == false)).Count();
            _form.iTransit = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)).Count();
            // This uses the same filter as iTransit, so both fields get the same number when read
            // from the same data.
            _form.iVPRFAllAll = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)).Count();
            _form.iVPRFAllInternal = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Isinterflight.Value == true)).Count();
            // The "Inner" count for the all group tests Isinterflight == false. The MZ and Zone
            // groups below test != true instead.
            _form.iVPRFAllInner = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Isinterflight.Value == false)).Count();
            // The transit rows are split two ways. The MZ group has Iszonein false and the Zone
            // group has Iszonein true. Each group is split again by Isinterflight into Internal
            // and Inner.
            _form.iVPRFMZAll = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Iszonein.Value == false)).Count();
            _form.iVPRFMZInternal = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Iszonein.Value == false)
                                            && (o.Isinterflight.Value == true)).Count();
            _form.iVPRFMZInner = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Iszonein.Value == false)
                                            && (o.Isinterflight.Value != true)).Count();
            _form.iVPRFZoneAll = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Iszonein.Value == true)).Count();
            _form.iVPRFZoneInternal = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Iszonein.Value == true)
                                            && (o.Isinterflight.Value == true)).Count();
            _form.iVPRFZoneInner = m_session.Query<Planarch>().Where(o => (o.FlyDate.Value >= FlyDate1)
                                            && (o.FlyDate.Value <= FlyDate2)
                                            && (o.Istransit.Value == true)
                                            && (o.Iszonein.Value == true)
                                            && (o.Isinterflight.Value != true)).Count();

            // += appends the date to whatever text sDate1 and sDate2 already hold. Calling this
            // twice on the same object adds the dates twice.
            _form.sDate1 += _form.Date1.Date;
            _form.sDate2 += _form.Date2.Date;

            // FillValues runs last, once every count and date string is set.
            _form.FillValues();
        }

        /// <summary>
        /// The 1.3 version of SetWebBrowserForm1_2. It has twelve cells, "yo1.1" to "yo12.1", in
        /// the same order as the twelve series in SetGraphColumnForm1_3. The loaded page needs
        /// every one of these ids.
        /// </summary>
        public void SetWebBrowserForm1_3(CForm1_3 _form, WebBrowser _bro)
        {
            HtmlDocument doc = _bro.Document;
            HtmlElement doc2 = doc.GetElementById("name1");
            doc2.InnerText = _form.sName;
            doc2 = doc.GetElementById("date1");
            doc2.InnerText = "Начало периода: " + _form.Date1.Date;
            doc2 = doc.GetElementById("date2");
            doc2.InnerText = "Окончание периода: " + _form.Date2.Date;

            doc2 = doc.GetElementById("yo1.1");
            doc2.InnerText = _form.iAll.ToString();

            doc2 = doc.GetElementById("yo2.1");
            doc2.InnerText = _form.iIOVPRF.ToString();

            doc2 = doc.GetElementById("yo3.1");
            doc2.InnerText = _form.iTransit.ToString();

            doc2 = doc.GetElementById("yo4.1");
            doc2.InnerText = _form.iVPRFAllAll.ToString();

            doc2 = doc.GetElementById("yo5.1");
            doc2.InnerText = _form.iVPRFAllInternal.ToString();

            doc2 = doc.GetElementById("yo6.1");
            doc2.InnerText = _form.iVPRFAllInner.ToString();

            doc2 = doc.GetElementById("yo7.1");
            doc2.InnerText = _form.iVPRFMZAll.ToString();

            doc2 = doc.GetElementById("yo8.1");
            doc2.InnerText = _form.iVPRFMZInternal.ToString();

            doc2 = doc.GetElementById("yo9.1");
            doc2.InnerText = _form.iVPRFMZInner.ToString();

            doc2 = doc.GetElementById("yo10.1");
            doc2.InnerText = _form.iVPRFZoneAll.ToString();

            doc2 = doc.GetElementById("yo11.1");
            doc2.InnerText = _form.iVPRFZoneInternal.ToString();

            doc2 = doc.GetElementById("yo12.1");
            doc2.InnerText = _form.iVPRFZoneInner.ToString();
        }

        /// <summary>
        /// Text substitution for the 1.3 table page, with the same order rules as
        /// SetWebBrowserForm1_2Text. It reads _strForm1_3 and writes through _strForm1_3Temp.
        /// </summary>
        public void SetWebBrowserForm1_3Text(CForm1_3 _form, WebBrowser _bro)
        {
            string file = File.ReadAllText(_strForm1_3, _TextEncodinc);
            file = file.Replace(_form._file._name, _form.sName);
            file = file.Replace(_form._file._time01, _form.sDate1);
            file = file.Replace(_form._file._time02, _form.sDate2);
            // _params must again be at least as long as _values, because both are indexed with the
            // same i.
            for (int i = 0; i < _form._file._values.Count(); i++)
            {
                string tmp1 = _form._file._params[i];
                string tmp2 = _form._file._values[i];
                file = file.Replace(tmp1, tmp2);
            }
            CreateShowTempHtm(file, _strForm1_3Temp, _bro);
        }

        /// <summary>
        /// Fills the 1.3 column chart template. It has twelve series in place of eleven, using the
        /// flag breakdown counted in ReadForm1_3.
        /// </summary>
        public void SetGraphColumnForm1_3(CForm1_3 _form, WebBrowser _bro)
        {
            string tx1 = "Maintext";
            string tx2 = "Undertext";
            string tx3 = "Lefttext";
            string se1 = "'Series1',data:[]";
            string se1r = "'" + _form.sAll + "',data:[" + _form.iAll.ToString() + "]";
            string se2 = "'Series2',data:[]";
            string se2r = "'" + _form.sIOVPRF + "',data:[" + _form.iIOVPRF.ToString() + "]";
            string se3 = "'Series3',data:[]";
            string se3r = "'" + _form.sTransit + "',data:[" + _form.iTransit.ToString() + "]";
            string se4 = "'Series4',data:[]";
            string se4r = "'" + _form.sVPRFAllAll + "',data:[" + _form.iVPRFAllAll.ToString() + "]";
            string se5 = "'Series5',data:[]";
            string se5r = "'" + _form.sVPRFAllInternal + "',data:[" + _form.iVPRFAllInternal.ToString() + "]";
            string se6 = "'Series6',data:[]";
            string se6r = "'" + _form.sVPRFAllInner + "',data:[" + _form.iVPRFAllInner.ToString() + "]";
            string se7 = "'Series7',data:[]";
            string se7r = "'" + _form.sVPRFMZAll + "',data:[" + _form.iVPRFMZAll.ToString() + "]";
            string se8 = "'Series8',data:[]";
            string se8r = "'" + _form.sVPRFMZInternal + "',data:[" + _form.iVPRFMZInternal.ToString() + "]";
            string se9 = "'Series9',data:[]";
            string se9r = "'" + _form.sVPRFMZInner + "',data:[" + _form.iVPRFMZInner.ToString() + "]";
            string se10 = "'Series10',data:[]";
            string se10r = "'" + _form.sVPRFZoneAll + "',data:[" + _form.iVPRFZoneAll.ToString() + "]";
            string se11 = "'Series11',data:[]";
            string se11r = "'" + _form.sVPRFZoneInternal + "',data:[" + _form.iVPRFZoneInternal.ToString() + "]";
            // Series 12 is the extra one for report 1.3. Its stub must be in the _strColumn1_3
            // template, or that count does not show on the chart.
            string se12 = "'Series12',data:[]";
            string se12r = "'" + _form.sVPRFZoneInner + "',data:[" + _form.iVPRFZoneInner.ToString() + "]";

            string file = File.ReadAllText(_strColumn1_3, _TextEncodinc);
            file = file.Replace(tx1, _form.sName);
            file = file.Replace(tx2, _form.sDate1 + "  " + _form.sDate2);
            file = file.Replace(tx3, " ");
            file = file.Replace(se1, se1r);
            file = file.Replace(se2, se2r);
            file = file.Replace(se3, se3r);
            file = file.Replace(se4, se4r);
            file = file.Replace(se5, se5r);
            file = file.Replace(se6, se6r);
            file = file.Replace(se7, se7r);
            file = file.Replace(se8, se8r);
            file = file.Replace(se9, se9r);
            file = file.Replace(se10, se10r);
            file = file.Replace(se11, se11r);
            file = file.Replace(se12, se12r);
            // The finished text goes to CreateShowTempHtm with _strColumn1_3Temp and the column
            // chart browser passed in by GetData1_3.
            CreateShowTempHtm(file, _strColumn1_3Temp, _bro);
        }
    }
}
