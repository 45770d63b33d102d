/*
 * Click handlers of the statistics form turn the current combo-box choices into names and ids kept
 * in shared fields. They create a fresh column, bar and pie WebBrowserForm for each new result and
 * pass them, with the last entry of _WebBrowserFormList, to a GetData method chosen by
 * _ElementFormType. Each handler works on its own list (_AkList, _AirportList, _CountryList,
 * _CityList, _RcList, _ZcList) and calls its own numbered GetData group, where the second number
 * follows _ElementFormType. Helper methods build the fly_date filter, swap the table name in query
 * text, write HTML to a numbered file and show it, and save a Form1_1 as XML. Several handlers act
 * only while checkBox1 is checked.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using System.Xml.Serialization;

using System.Web;

using BaseCommonLibrary;

namespace DraviTia
{
    //класс описывающий форму с элементами управления для фильтрации статистических данных
    public partial class StatisticsMainForm : Form
    {
        #region Методы обработчики нажатий на кнопки выборки и сравнения статистики
        /// <summary>
        /// Looks up the item chosen in comboBoxAKR in _AkList by nameRus and leaves its name and id
        /// in _ElementName and _ElementId before the GetData11 call.
        /// </summary>
        private void buttonAK_Click(object sender, EventArgs e)
        {
            // An item must be selected, since a null SelectedItem makes ToString throw
            // NullReferenceException. If no list entry matches, the loop sets nothing and
            // _ElementName and _ElementId keep the values left by an earlier click.
            string RCR = comboBoxAKR.SelectedItem.ToString();
            for (int i = 0; i < _AkList.Count(); i++)
                if (_AkList[i].nameRus == RCR)
                {
                    _ElementName = RCR;
                    _ElementId = _AkList[i].id;
                    break;
                }
            // A new set of three forms is appended on every click, so the Last() calls below pick
            // exactly the forms made here. The forms stay in the lists even when _ElementFormType
            // matches no branch.
            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                // _WebBrowserFormList is not filled by this handler. It must already hold at least
                // one form, or Last() throws InvalidOperationException. This handler dispatches
                // only the values 1 to 3.
                GetData11_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 2)
            {
                GetData11_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 3)
            {
                GetData11_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
        }
        /// <summary>
        /// AP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAP_Click(object sender, EventArgs e)
        {
            // Same lookup as the handler above, but against _AirportList with comboBoxAPR, feeding
            // the GetData6 group. Here _ElementFormType values 1 to 4 are dispatched.
            string RCR = comboBoxAPR.SelectedItem.ToString();
            for (int i = 0; i < _AirportList.Count(); i++)
                if (_AirportList[i].nameRus == RCR)
                {
                    _ElementName = RCR;
                    _ElementId = _AirportList[i].id;
                    break;
                }
            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                GetData6_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 2)
            {
                GetData6_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 3)
            {
                GetData6_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 4)
            {
                GetData6_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
        }
        /// <summary>
        /// Sets up a pair of countries. comboBoxCNTRR is matched by nameRus into _FirstName and
        /// _FirstId; comboBoxCNTRL is matched below into _SecondName and _SecondId.
        /// </summary>
        private void buttonCntr_Click(object sender, EventArgs e)
        {
            string CNTR = comboBoxCNTRR.SelectedItem.ToString();
            for (int i = 0; i < _CountryList.Count(); i++)
                if (_CountryList[i].nameRus == CNTR)
                {
                    _FirstName = CNTR;
                    _FirstId = _CountryList[i].id;
                    break;
                }
            // This combo box is compared with nameLat, but the stored _SecondName is the matching
            // entry's nameRus, so both stored names use the same field. If the chosen text equals
            // an entry's nameLat, _SecondName gets that entry's nameRus and _SecondId its id.
            CNTR = comboBoxCNTRL.SelectedItem.ToString();
            for (int i = 0; i < _CountryList.Count(); i++)
                if (_CountryList[i].nameLat == CNTR)
                {
                    _SecondName = _CountryList[i].nameRus;
                    _SecondId = _CountryList[i].id;
                    break;
                }

            // Same three-form setup as the single-element handlers. The forms go to the GetData12
            // group for _ElementFormType 1 to 4.
            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                GetData12_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

            if (_ElementFormType == 2)
            {
                GetData12_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

            if (_ElementFormType == 3)
            {
                GetData12_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 4)
            {
                GetData12_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
        }
        /// <summary>
        /// Same two-step pair lookup as the country handler, over _CityList. comboBoxCTR is matched
        /// by nameRus into the first pair and comboBoxCTL by nameLat into the second, then
        /// dispatched to the GetData13 group.
        /// </summary>
        private void buttonCitys_Click(object sender, EventArgs e)
        {
            string CTR = comboBoxCTR.SelectedItem.ToString();
            for (int i = 0; i < _CityList.Count(); i++)
                if (_CityList[i].nameRus == CTR)
                {
                    _FirstName = CTR;
                    _FirstId = _CityList[i].id;
                    break;
                }
            CTR = comboBoxCTL.SelectedItem.ToString();
            for (int i = 0; i < _CityList.Count(); i++)
                if (_CityList[i].nameLat == CTR)
                {
                    _SecondName = _CityList[i].nameRus;
                    _SecondId = _CityList[i].id;
                    break;
                }

            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                GetData13_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

            if (_ElementFormType == 2)
            {
                GetData13_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

            if (_ElementFormType == 3)
            {
                GetData13_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 4)
            {
                GetData13_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
        }
        /// <summary>
        /// Sets up a pair of airports. Both lookups compare nameRus: comboBoxAPR, which the
        /// single-airport handler also reads, gives the first pair and comboBoxAP3R gives the
        /// second. An unmatched choice leaves the earlier values in that pair.
        /// </summary>
        private void buttonAPS_Click(object sender, EventArgs e)
        {
            string RCR = comboBoxAPR.SelectedItem.ToString();
            for (int i = 0; i < _AirportList.Count(); i++)
                if (_AirportList[i].nameRus == RCR)
                {
                    _FirstName = RCR;
                    _FirstId = _AirportList[i].id;
                    break;
                }
            RCR = comboBoxAP3R.SelectedItem.ToString();
            for (int i = 0; i < _AirportList.Count(); i++)
                if (_AirportList[i].nameRus == RCR)
                {
                    _SecondName = _AirportList[i].nameRus;
                    _SecondId = _AirportList[i].id;
                    break;
                }

            // Creates the three forms that go, with the last browser form, to the GetData14 group.
            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                GetData14_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

            if (_ElementFormType == 2)
            {
                GetData14_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

            if (_ElementFormType == 3)
            {
                GetData14_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 4)
            {
                GetData14_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
        }


        /// <summary>
        /// Рейсы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRC_Click(object sender, EventArgs e)
        {
            // Resolves comboBoxRCR against _RcList by nameRus into _ElementName and _ElementId,
            // then creates the forms and dispatches to the GetData3 group for _ElementFormType 1
            // to 4.
            string RCR = comboBoxRCR.SelectedItem.ToString();
            for (int i = 0; i < _RcList.Count(); i++)
                if (_RcList[i].nameRus == RCR)
                {
                    _ElementName = RCR;
                    _ElementId = _RcList[i].id;
                    break;
                }
            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                GetData3_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 2)
            {
                GetData3_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 3)
            {
                GetData3_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 4)
            {
                GetData3_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

        }

        private void buttonZC_Click(object sender, EventArgs e)
        {
            // Same single-element pattern over _ZcList and comboBoxZCR, feeding the GetData2
            // group.
            string ZCR = comboBoxZCR.SelectedItem.ToString();
            for (int i = 0; i < _ZcList.Count(); i++)
                if (_ZcList[i].nameRus == ZCR)
                {
                    _ElementName = ZCR;
                    _ElementId = _ZcList[i].id;
                    break;
                }
            WebBrowserForm _colform = new WebBrowserForm();
            _colformList.Add(_colform);
            WebBrowserForm _barform = new WebBrowserForm();
            _barformList.Add(_barform);
            WebBrowserForm _pieform = new WebBrowserForm();
            _pieformList.Add(_pieform);
            //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
            if (_ElementFormType == 1)
            {
                GetData2_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 2)
            {
                GetData2_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 3)
            {
                GetData2_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }
            if (_ElementFormType == 4)
            {
                GetData2_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
            }

        }
        #endregion

        #region Вспомогательные методы

        //метод для генерации строки с датами
        public string makeFlyDateStr(DateTime FlyDate1, DateTime FlyDate2)
        {
            // Builds a range condition on the fly_date column of _TableName. Date drops any time
            // of day, and each bound is written as a two-digit day, month and year joined by dots.
            // With _TableName T the result has the shape "T.fly_date between 'dd.MM.yy' AND
            // 'dd.MM.yy'". In SQL, BETWEEN includes both bounds, so FlyDate1 must not be later
            // than FlyDate2 for rows to match.
            String s = _TableName + ".fly_date between '"; 
            s += FlyDate1.Date.ToString("dd.MM.yy");
            s += "' AND '";
            s += FlyDate2.Date.ToString("dd.MM.yy");
            s += "'";
            return s;
        }
        //метод для замены имени таблицы в строке
        public string ChangeTableNameinStr(String _zapros)
        {
            // Replaces every case-sensitive occurrence of "planarch" with _TableName, so query
            // text written for that table runs against the current one. If _TableName is
            // "planarch", the text comes back unchanged.
            return _zapros.Replace("planarch", _TableName);
        }
        //метод для создания Html-файла при помощи параметров
        public void CreateShowTempHtm(string htmData, string _file, WebBrowser _bro)
        {
            // The counter is inserted before the last four characters, that is before a dot and a
            // three-letter extension. With _HtmFileNameNumber 7, "temp.htm" becomes "temp7.htm"
            // and the counter moves to 8, so each call writes its own file and earlier pages keep
            // theirs. A name shorter than four characters makes Insert throw
            // ArgumentOutOfRangeException.
            _file = _file.Insert(_file.Count() - 4, _HtmFileNameNumber.ToString());
            _HtmFileNameNumber++;
            // File.Delete does not throw when the file is missing. Deleting any leftover file
            // means the appending writer below starts from an empty file.
            File.Delete(_file);
            // Writes in _TextEncodinc. Close flushes the text to disk before the browser is
            // pointed at the file.
            StreamWriter sw = new StreamWriter(_file, true, _TextEncodinc);
            sw.Write(htmData);
            sw.Close();
            Uri url;
            // The Uri constructor needs an absolute path here; a relative file name throws
            // UriFormatException.
            url = new Uri(_file);
            _bro.Navigate(url);
            _bro.Visible = true;
            // без встроенного браузера (RunSettings.UseWinFormsWebBrowser) окно показывает страницу текстом
            (_bro.FindForm() as WebBrowserForm)?.ShowPage(htmData);
        }
        #endregion

        #region Функции для экспорта/импорта

        /// <summary>
        /// Wraps one CForm1_1 in a PMessage with Content "Form1_1", Version 1 and the current local
        /// time, then saves it to form1_1.xml in the process's current directory. StreamWriter
        /// without the append flag overwrites any earlier file, and the using block closes it even
        /// if Save throws.
        /// </summary>
        public void CreateXMLForm1_1(CForm1_1 form1_1)
        {

            PMessage fMes1_1 = new PMessage();

            fMes1_1.Content = "Form1_1";
            fMes1_1.Version = 1;
            fMes1_1.Date = DateTime.Now;

            fMes1_1.Forms.Add(form1_1);

            using (StreamWriter writer = new StreamWriter("form1_1.xml"))
            {
                fMes1_1.Save(writer);
            }
        }
        #endregion

        #region Обработчики событий для элементом управления(выпадающие списки, кнопки и т.п.)

        /// <summary>
        /// Empty handler: the change has no effect.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonCity_Click(object sender, EventArgs e)
        {
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void groupBoxAK_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs GetData7_1n only while checkBox1 is checked; otherwise the click does nothing.
        /// </summary>
        private void buttonAircompany_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
                GetData7_1n();
        }

        #region Доп.проверки

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Prepares the browser of _WebBrowserForm1_1 with 24 only when the box becomes
            // checked. Unchecking it leaves the browser as it is.
            if (checkBox1.Checked == true)
                PrepareWebBrowserForm(_WebBrowserForm1_1.WebBrowser, 24);
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike checkBox1, this calls PrepareWebBrowserForm with 31 on every change, whether
            // the box is being checked or cleared.
            PrepareWebBrowserForm(_WebBrowserForm1_1.WebBrowser, 31);
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Does nothing unless checkBox1 is checked. It uses the same three-form creation and
        /// dispatch as the other handlers, to the GetData1 group, but does no combo-box lookup.
        /// _ElementName, _ElementId and the pair fields therefore keep whatever earlier handlers
        /// set.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                WebBrowserForm _colform = new WebBrowserForm();
                _colformList.Add(_colform);
                WebBrowserForm _barform = new WebBrowserForm();
                _barformList.Add(_barform);
                WebBrowserForm _pieform = new WebBrowserForm();
                _pieformList.Add(_pieform);
                //далее в зависимости от того какую выборку хотим сделать, выполняем запрос к БД и заполняем наш набор форм
                if (_ElementFormType == 1)
                {
                    GetData1_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                }
                if (_ElementFormType == 2)
                {
                    GetData1_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                }
                if (_ElementFormType == 3)
                {
                    GetData1_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                }
                if (_ElementFormType == 4)
                {
                    GetData1_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                }
            }
        }

        /// <summary>
        /// Runs GetData6_1s only while checkBox1 is checked. Unlike the other GetData calls in this
        /// file, it gets no forms as arguments.
        /// </summary>
        private void buttonSrav_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            GetData6_1s();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: clicking button1 performs no action.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
