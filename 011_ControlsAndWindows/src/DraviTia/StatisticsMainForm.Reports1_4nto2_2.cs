/*
 * Builds the flight statistics reports shown in WebBrowser windows. Each renderer reads an HTML
 * template with _TextEncodinc, swaps placeholder strings for values or appends table rows, and
 * passes the text to CreateShowTempHtm with a temporary path and the target browser. The year
 * comparisons call MakeDateList for one year and then a GetDataFor method that reads the shared
 * FlyDate1List and FlyDate2List, so each date list must be built right before its read. Monthly
 * collections keep the whole-period total as their last entry, and the renderers take the title
 * and dates from Last().
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        /// <summary>
        /// Fills the 1_4n template by plain substitution. The last list entry, the whole-period
        /// total, supplies the title and both dates, and then each entry's parameter markers are
        /// replaced by its values. String.Replace swaps every occurrence and the steps run in
        /// order, so a marker that also appears inside text inserted by an earlier step is replaced
        /// there too.
        /// </summary>
        public void SetWebBrowserForm1_4nText(CForm1_4n form1_4n, System.Windows.Forms.WebBrowser _bro)
        {
            //выводим отчет за месяц
            string sTemp = File.ReadAllText(_strForm1_4n, _TextEncodinc);
            // Entry index for the loop below, which covers _months + 1 entries (each month plus
            // the total), so _formList must hold at least that many or the indexer throws.
            int iValue;
            string sParam;
            string sValue;
            //заменим имя в заголовке
            sTemp = sTemp.Replace(form1_4n._formList.Last()._file._name, form1_4n._formList.Last().sName);
            //заменим даты
            sTemp = sTemp.Replace(form1_4n._formList.Last()._file._time01, form1_4n._formList.Last().Date1.Date.ToString());
            sTemp = sTemp.Replace(form1_4n._formList.Last()._file._time02, form1_4n._formList.Last().Date2.Date.ToString());

            //и заменяем все остальное
            for (iValue = 0; iValue < form1_4n._months + 1; iValue++)
            {
                // The count of _values bounds this walk and the same index reads _params, so each
                // entry needs at least as many markers as values; _params[i] is the marker and
                // _values[i] its text.
                for (int i = 0; i < form1_4n._formList[iValue]._file._values.Count(); i++)
                {
                    sParam = form1_4n._formList[iValue]._file._params[i];
                    sValue = form1_4n._formList[iValue]._file._values[i];
                    // Example: marker "p1" with value "42" turns every "p1" still in the text into
                    // "42"; an empty marker makes Replace throw ArgumentException, a null one
                    // ArgumentNullException.
                    sTemp = sTemp.Replace(sParam, sValue);
                }
            }
            //Сохраняем в файл
            CreateShowTempHtm(sTemp, _strForm1_4nTemp, _bro);
        }
        /// <summary>
        /// Fills the line-chart template with five series, one point per month. The total entry at
        /// the end of _formList is left out of the data but supplies the title, dates and series
        /// labels. An empty _formList makes Last() throw InvalidOperationException; a list holding
        /// only the total leaves every data array empty.
        /// </summary>
        public void SetGraphLineForm1_4n(CForm1_4n _form1_4n, System.Windows.Forms.WebBrowser _bro)
        {
            string sParam1 = "Maintext";
            string sParam2 = "Undertext";
            string sParam3 = "Lefttext";
            string sAll = "";
            string sRAKAll = "";
            string sRAKInternal = "";
            string sRAKInner = "";
            string sIAK = "";

            // Stops one short of Count() to leave out the total entry. The first pass starts each
            // string with no separator and later passes prepend a comma, so counts 3, 5 and 7 give
            // "3,5,7".
            for (int i = 0; i < _form1_4n._formList.Count() - 1; i++)
            {
                if (i == 0)
                {
                    sAll = _form1_4n._formList[i].iAll.ToString();
                    sRAKAll = _form1_4n._formList[i].iRAKAll.ToString();
                    sRAKInternal = _form1_4n._formList[i].iRAKInternal.ToString();
                    sRAKInner = _form1_4n._formList[i].iRAKInner.ToString();
                    sIAK = _form1_4n._formList[i].iIAK.ToString();
                }
                else
                {
                    sAll = sAll + "," + _form1_4n._formList[i].iAll.ToString();
                    sRAKAll = sRAKAll + "," + _form1_4n._formList[i].iRAKAll.ToString();
                    sRAKInternal = sRAKInternal + "," + _form1_4n._formList[i].iRAKInternal.ToString();
                    sRAKInner = sRAKInner + "," + _form1_4n._formList[i].iRAKInner.ToString();
                    sIAK = sIAK + "," + _form1_4n._formList[i].iIAK.ToString();
                }
            }
            // Each series placeholder in the template has this exact form, an empty array under a
            // fixed name; the matching string ending in 2 keeps the syntax but puts the total
            // entry's label and the joined numbers in place, so "'Series1',data:[]" becomes
            // "'<sAll label>',data:[3,5,7]".
            string sAllTemp = "'Series1',data:[]";
            string sAllTemp2 = "'" + _form1_4n._formList.Last().sAll + "',data:[" + sAll + "]";
            string sAllTempRPL = "'Series2',data:[]";
            string sAllTempRPL2 = "'" + _form1_4n._formList.Last().sRAKAll + "',data:[" + sRAKAll + "]";
            string sAllTempRAK1 = "'Series3',data:[]";
            string sAllTempRAK12 = "'" + _form1_4n._formList.Last().sRAKInternal + "',data:[" + sRAKInternal + "]";
            string sAllTempRAK2 = "'Series4',data:[]";
            string sAllTempRAK22 = "'" + _form1_4n._formList.Last().sRAKInner + "',data:[" + sRAKInner + "]";
            string sAllTempIAK = "'Series5',data:[]";
            string sAllTempIAK2 = "'" + _form1_4n._formList.Last().sIAK + "',data:[" + sIAK + "]";

            // Read only after all series strings are ready; the file at _strLine1_4n must exist or
            // ReadAllText throws.
            string sTemp = File.ReadAllText(_strLine1_4n, _TextEncodinc);

            // Title, subtitle and left-caption markers go first; Lefttext becomes a single space,
            // which blanks that caption.
            sTemp = sTemp.Replace(sParam1, _form1_4n._formList.Last().sName);
            sTemp = sTemp.Replace(sParam2, _form1_4n._formList.Last().sDate1 + "  " + _form1_4n._formList.Last().sDate2);
            sTemp = sTemp.Replace(sParam3, " ");
            // Each placeholder must match the template exactly, including the quotes and the
            // missing space after the comma; a placeholder not found leaves the text unchanged and
            // that series empty.
            sTemp = sTemp.Replace(sAllTemp, sAllTemp2);
            sTemp = sTemp.Replace(sAllTempRPL, sAllTempRPL2);
            sTemp = sTemp.Replace(sAllTempRAK1, sAllTempRAK12);
            sTemp = sTemp.Replace(sAllTempRAK2, sAllTempRAK22);
            sTemp = sTemp.Replace(sAllTempIAK, sAllTempIAK2);
            
            
            //Сохраняем в файл
            CreateShowTempHtm(sTemp, _strLine1_4nTemp, _bro);
        }
        /// <summary>
        /// Builds the 2005 against 2006 comparison of flights by kind. MakeDateList overwrites the
        /// shared date lists, so each GetDataFor1_1s call must come right after the MakeDateList
        /// for its year; swapping the order would read both years with the same dates.
        /// </summary>
        public void GetData1_1s()
        {
            //получим данные за оба года                        
            CForm1_1s _forms = new CForm1_1s();
            //заполним список дат за 2005
            MakeDateList(2005);
            //получим данные за 2005            
            CForm1_1n _formbeforeyear = GetDataFor1_1s();
            //заполним список дат за 2006
            MakeDateList(2006);
            //получим данные за 2006
            CForm1_1n _formcurryear = GetDataFor1_1s();
            //добавим все в форму
            _forms._formA = _formbeforeyear;
            _forms._formB = _formcurryear;
            //рассчитаем дельту
            int i;
            // Only the months of the earlier year are compared, and the same index is read from
            // the later year, so both collections need that many monthly entries.
            for (i = 0; i < _formbeforeyear._months; i++)
            {
                Delta4Form1_1 _delta1 = new Delta4Form1_1();
                // Each percentage is earlier year over later year times 100: 80 flights in 2005
                // and 100 in 2006 give 80.0. Double division does not throw, so a zero 2006 count
                // shows up as Infinity or NaN in the table.
                _delta1.dAll = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iAll / (double)_formcurryear._formList.ElementAt(i).iAll);
                _delta1.dInternational = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iInternational / (double)_formcurryear._formList.ElementAt(i).iInternational);
                _delta1.dTransit = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iTransit / (double)_formcurryear._formList.ElementAt(i).iTransit);
                _delta1.dInner = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iInner / (double)_formcurryear._formList.ElementAt(i).iInner);
                _forms._formListDelta.Add(_delta1);
            }
            //выводим данные
            SetWebBrowserForm1_1sText(_forms, _WebBrowserForm1_1.WebBrowser);
            //уже вывели - покажем форму
            _WebBrowserForm1_1.Show();

        }
        /// <summary>
        /// Reads one year of monthly form 1_1 counts using the current FlyDate1List and
        /// FlyDate2List. Each month becomes its own entry, and a running total is appended last so
        /// that the renderers can reach it with Last().
        /// </summary>
        public CForm1_1n GetDataFor1_1s()
        {
            //заполним данные по месяцам
            CForm1_1n _form1_1n = new CForm1_1n();
            //данные за весь период (последняя в коллекции)
            CForm1_1 _formintegral = new CForm1_1();
            //выбираем тип отчета
            _formintegral._file.SetBNS("param", 6, _form1_1n._months + 1);
            _formintegral.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ВП РФ  ПО ВИДАМ ПОЛЕТОВ";
            // The total spans from the first month's start to the twelfth month's end, so both
            // date lists need at least twelve items whatever _months is.
            _formintegral.Date1 = FlyDate1List[0];
            _formintegral.Date2 = FlyDate2List[11];
            // sDate1 and sDate2 are appended to, not assigned, so whatever text the new object
            // starts with stays in front of the date.
            _formintegral.sDate1 = _formintegral.sDate1 + _formintegral.Date1.Date.ToString();
            _formintegral.sDate2 = _formintegral.sDate2 + _formintegral.Date2.Date.ToString();
        
            // Per month: a fresh entry bound to column i + 1 is filled by ReadForm1_1_New for that
            // month's dates, then its four counts are added to the total, which uses column
            // _months + 1.
            for (int i = 0; i < _form1_1n._months; i++)
            {
                CForm1_1 _form1_1 = new CForm1_1();
                //выбираем тип отчета
                _form1_1._file.SetBNS("param", 6, i + 1);
                _form1_1.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ВП РФ  ПО ВИДАМ ПОЛЕТОВ";
                ReadForm1_1_New(_form1_1, FlyDate1List[i], FlyDate2List[i]);
                // Only these four counts are summed; any other field of the total keeps its
                // initial value.
                _formintegral.iAll = _formintegral.iAll + _form1_1.iAll;
                _formintegral.iInner = _formintegral.iInner +_form1_1.iInner;
                _formintegral.iInternational = _formintegral.iInternational +_form1_1.iInternational;
                _formintegral.iTransit = _formintegral.iTransit +_form1_1.iTransit;
                _form1_1n._formList.Add(_form1_1);
            }
            // Added after the loop so the total is the last entry, which the renderers rely on.
            _form1_1n._formList.Add(_formintegral);
            return _form1_1n;
        }
        /// <summary>
        /// Builds the two-year comparison table. The title and start date come from the 2005 total,
        /// the end date from the 2006 total, and rows are then appended after the template text, so
        /// the template must end inside an open table; the closing tags are added at the very end.
        /// </summary>
        public void SetWebBrowserForm1_1sText(CForm1_1s form1_1s, System.Windows.Forms.WebBrowser _bro)
        {
            //выводим отчет 1_1s
            string sTemp = File.ReadAllText(_strForm1_1s, _TextEncodinc);
            int i;

            //заменим имя в заголовке
            sTemp = sTemp.Replace(form1_1s._formA._formList.Last()._file._name, form1_1s._formA._formList.Last().sName);
            //заменим даты
            sTemp = sTemp.Replace(form1_1s._formA._formList.Last()._file._time01, form1_1s._formA._formList.Last().Date1.Date.ToString());
            sTemp = sTemp.Replace(form1_1s._formB._formList.Last()._file._time02, form1_1s._formB._formList.Last().Date2.Date.ToString());


            // Row markup pieces: row opening, row closing, and the tags that close the table and
            // page after the last row.
            string sString1 = "<TR ALIGN=center>";
            string sString2 = "</TR>";
            string sString3 = "</TABLE></BODY></HTML>";
            string sString;
            string sString4 = "% изм";

            // Header row: for each of the four measures in the data rows (all, international,
            // transit, inner) a group of earlier year, later year and percentage change, twelve
            // cells in all.
            sString = sString1;
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += sString2;
            sTemp += sString;


            // One row per month: _Names4srav supplies the label and needs at least _months items;
            // each measure then shows 2005, 2006 and their percentage.
            for (i = 0; i < form1_1s._formA._months; i++)
            {
                sString = sString1;
                sString += createTableParam(_Names4srav[i], 0, 0);
                sString += createTableParam(form1_1s._formA._formList[i].iAll.ToString(), 0, 0);
                sString += createTableParam(form1_1s._formB._formList[i].iAll.ToString(), 0, 0);
                // The format "00.0" pads to two integer digits with one decimal, so 7.5 prints
                // "07.5" and 80 prints "80.0".
                sString += createTableParam(form1_1s._formListDelta[i].dAll.ToString("00.0"), 0, 0);
                sString += createTableParam(form1_1s._formA._formList[i].iInternational.ToString(), 0, 0);
                sString += createTableParam(form1_1s._formB._formList[i].iInternational.ToString(), 0, 0);

                sString += createTableParam(form1_1s._formListDelta[i].dInternational.ToString("00.0"), 0, 0);
                sString += createTableParam(form1_1s._formA._formList[i].iTransit.ToString(), 0, 0);
                sString += createTableParam(form1_1s._formB._formList[i].iTransit.ToString(), 0, 0);
                sString += createTableParam(form1_1s._formListDelta[i].dTransit.ToString("00.0"), 0, 0);
                sString += createTableParam(form1_1s._formA._formList[i].iInner.ToString(), 0, 0);
                sString += createTableParam(form1_1s._formB._formList[i].iInner.ToString(), 0, 0);
                sString += createTableParam(form1_1s._formListDelta[i].dInner.ToString("00.0"), 0, 0);
                sString += sString2;
                sTemp += sString;
            }
            // The closing tags go on once, after the last month row.
            sTemp += sString3;
            //Сохраняем в файл
            CreateShowTempHtm(sTemp, _strForm1_1sTemp, _bro);
        }
        /// <summary>
        /// Same two-year flow as GetData1_1s but for form 1_2, whose entries carry iAll and
        /// iRegAll; the date list for each year again has to be built right before its read.
        /// </summary>
        public void GetData1_2s()
        {
            //получим данные за оба года                        
            CForm1_2s _forms = new CForm1_2s();
            //заполним список дат за 2005
            MakeDateList(2005);
            //получим данные за 2005            
            CForm1_2n _formbeforeyear = GetDataFor1_2s();
            //заполним список дат за 2006
            MakeDateList(2006);
            //получим данные за 2006
            CForm1_2n _formcurryear = GetDataFor1_2s();
            //добавим все в форму
            _forms._formA = _formbeforeyear;
            _forms._formB = _formcurryear;
            //рассчитаем дельту
            int i;
            // Bounded by the earlier year's month count; the later year must have at least as many
            // entries.
            for (i = 0; i < _formbeforeyear._months; i++)
            {
                Delta4Form1_2 _delta1 = new Delta4Form1_2();
                // Only Delta1 is computed here; the ratio is previous year over current year times
                // 100, so 50 before and 40 now gives 125.0, and a zero current count yields
                // Infinity or NaN instead of an exception.
                _delta1.Delta1 = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iAll / (double)_formcurryear._formList.ElementAt(i).iAll);
                _forms._formListDelta.Add(_delta1);
            }
            //выводим данные
            SetWebBrowserForm1_2sText(_forms, _WebBrowserForm1_1.WebBrowser);
            //уже вывели - покажем форму
            _WebBrowserForm1_1.Show();
        }
        /// <summary>
        /// Reads one year of monthly form 1_2 entries with the current date lists and appends a
        /// running total as the last entry; as in GetDataFor1_1s, the total's period runs from
        /// FlyDate1List[0] to FlyDate2List[11].
        /// </summary>
        public CForm1_2n GetDataFor1_2s()
        {
            //заполним данные по месяцам
            CForm1_2n _form1_2n = new CForm1_2n();
            //данные за весь период (последняя в коллекции)
            CForm1_2 _formintegral = new CForm1_2();
            //выбираем тип отчета
            _formintegral._file.SetBNS("param", 12, _form1_2n._months + 1);
            _formintegral.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ВП РФ  ПО ВИДАМ ПОЛЕТОВ";
            _formintegral.Date1 = FlyDate1List[0];
            _formintegral.Date2 = FlyDate2List[11];
            // Appended to the existing text, as in GetDataFor1_1s.
            _formintegral.sDate1 = _formintegral.sDate1 + _formintegral.Date1.Date.ToString();
            _formintegral.sDate2 = _formintegral.sDate2 + _formintegral.Date2.Date.ToString();
        
            for (int i = 0; i < _form1_2n._months; i++)
            {
                CForm1_2 _form1_2 = new CForm1_2();
                // As in the 1_1 reader, each month's entry gets the layout of its own column.
                _form1_2._file.SetBNS("param", 12, i + 1);
                _form1_2.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ВП РФ  ПО ВИДАМ ПОЛЕТОВ";
                // Both readers fill the same entry in this order, so for any field both of them
                // set, the value from ReadForm1_2_New is the one kept.
                ReadForm1_2(_form1_2, FlyDate1List[i], FlyDate2List[i]);
                ReadForm1_2_New(_form1_2, FlyDate1List[i], FlyDate2List[i]);
                // Only iAll is added to the total; its iRegAll keeps its initial value.
                _formintegral.iAll = _formintegral.iAll + _form1_2.iAll;
                _form1_2n._formList.Add(_form1_2);
            }
            // Total added last so Last() finds it.
            _form1_2n._formList.Add(_formintegral);
            return _form1_2n;
        }
        /// <summary>
        /// Renders the form 1_2 comparison the same way as the 1_1 table, appending rows after the
        /// template text and closing the table at the end. The header keeps four year groups, while
        /// each month row carries two measures: all flights and iRegAll.
        /// </summary>
        public void SetWebBrowserForm1_2sText(CForm1_2s form1_2s, System.Windows.Forms.WebBrowser _bro)
        {
            //выводим отчет 1_2s
            string sTemp = File.ReadAllText(_strForm1_2s, _TextEncodinc);
            int i;

            //заменим имя в заголовке
            sTemp = sTemp.Replace(form1_2s._formA._formList.Last()._file._name, form1_2s._formA._formList.Last().sName);
            //заменим даты
            sTemp = sTemp.Replace(form1_2s._formA._formList.Last()._file._time01, form1_2s._formA._formList.Last().Date1.Date.ToString());
            sTemp = sTemp.Replace(form1_2s._formB._formList.Last()._file._time02, form1_2s._formB._formList.Last().Date2.Date.ToString());


            string sString1 = "<TR ALIGN=center>";
            string sString2 = "</TR>";
            string sString3 = "</TABLE></BODY></HTML>";
            string sString;
            string sString4 = "% изм";

            sString = sString1;
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += createTableParam(_element._year1.ToString(), 0, 0);
            sString += createTableParam(_element._year2.ToString(), 0, 0);
            sString += createTableParam(sString4, 0, 0);
            sString += sString2;
            sTemp += sString;


            for (i = 0; i < form1_2s._formA._months; i++)
            {
                sString = sString1;
                sString += createTableParam(_Names4srav[i], 0, 0);
                sString += createTableParam(form1_2s._formA._formList[i].iAll.ToString(), 0, 0);
                sString += createTableParam(form1_2s._formB._formList[i].iAll.ToString(), 0, 0);
                sString += createTableParam(form1_2s._formListDelta[i].Delta1.ToString("00.0"), 0, 0);
                sString += createTableParam(form1_2s._formA._formList[i].iRegAll.ToString(), 0, 0);
                sString += createTableParam(form1_2s._formB._formList[i].iRegAll.ToString(), 0, 0);
                // Delta2 is never set by the callers in this file, so this column shows its default
                // value.
                sString += createTableParam(form1_2s._formListDelta[i].Delta2.ToString("00.0"), 0, 0);
                sString += sString2;
                sTemp += sString;
            }
            // After the closing tags the page goes to _strForm1_1sTemp, the path the 1_1s table
            // also uses, so the two reports share one temporary file.
            sTemp += sString3;
            //Сохраняем в файл
            CreateShowTempHtm(sTemp, _strForm1_1sTemp, _bro);
        }
        /// <summary>
        /// As written this repeats GetData1_2s step for step: it reads form 1_2 data for both years
        /// and shows the same 1_2 comparison table in the same window.
        /// </summary>
        public void GetData1_3s()
        {
            //получим данные за оба года                        
            CForm1_2s _forms = new CForm1_2s();
            //заполним список дат за 2005
            MakeDateList(2005);
            //получим данные за 2005            
            CForm1_2n _formbeforeyear = GetDataFor1_2s();
            //заполним список дат за 2006
            MakeDateList(2006);
            //получим данные за 2006
            CForm1_2n _formcurryear = GetDataFor1_2s();
            //добавим все в форму
            _forms._formA = _formbeforeyear;
            _forms._formB = _formcurryear;
            //рассчитаем дельту
            int i;
            for (i = 0; i < _formbeforeyear._months; i++)
            {
                Delta4Form1_2 _delta1 = new Delta4Form1_2();
                _delta1.Delta1 = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iAll / (double)_formcurryear._formList.ElementAt(i).iAll);
                _forms._formListDelta.Add(_delta1);
            }
            //выводим данные
            SetWebBrowserForm1_2sText(_forms, _WebBrowserForm1_1.WebBrowser);
            //уже вывели - покажем форму
            _WebBrowserForm1_1.Show();


        }
        /// <summary>
        /// As written this also repeats GetData1_2s step for step and shows the same 1_2 comparison
        /// table in the same window.
        /// </summary>
        public void GetData1_4s()
        {
            //получим данные за оба года                        
            CForm1_2s _forms = new CForm1_2s();
            //заполним список дат за 2005
            MakeDateList(2005);
            //получим данные за 2005            
            CForm1_2n _formbeforeyear = GetDataFor1_2s();
            //заполним список дат за 2006
            MakeDateList(2006);
            //получим данные за 2006
            CForm1_2n _formcurryear = GetDataFor1_2s();
            //добавим все в форму
            _forms._formA = _formbeforeyear;
            _forms._formB = _formcurryear;
            //рассчитаем дельту
            int i;
            for (i = 0; i < _formbeforeyear._months; i++)
            {
                Delta4Form1_2 _delta1 = new Delta4Form1_2();
                _delta1.Delta1 = 100.0 * ((double)_formbeforeyear._formList.ElementAt(i).iAll / (double)_formcurryear._formList.ElementAt(i).iAll);
                _forms._formListDelta.Add(_delta1);
            }
            //выводим данные
            SetWebBrowserForm1_2sText(_forms, _WebBrowserForm1_1.WebBrowser);
            //уже вывели - покажем форму
            _WebBrowserForm1_1.Show();

        }
        #region Пункт меню-Отчет о полетах по формам 1_1Статистика
        /// <summary>
        /// Reports one period for the selected zone: reads the counts into a single form 1_1 entry
        /// and renders it four ways, a table plus column, bar and pie charts, each into its own
        /// window. All four pages are rendered before any window is shown; the bar window comes
        /// before the column window in the parameter list.
        /// </summary>
        public void GetData2_1(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            //данные за месяц
            CForm1_1 _form1_1 = new CForm1_1();
            //выбираем тип отчета
            _form1_1._file.SetBNS("param", 6, 1);
            _form1_1.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName + " ПО ВИДАМ ПОЛЕТОВ";
            // The period comes from the class-level FlyDate1 and FlyDate2, not from the year date
            // lists.
            ReadForm_1_Un(_form1_1, FlyDate1, FlyDate2, 2, _ElementId);
            //выводим данные
            SetWebBrowserForm1_1Text(_form1_1, _tform.WebBrowser);
            SetGraphColumnForm1_1(_form1_1, _colform.WebBrowser);
            SetGraphBarForm1_1(_form1_1, _barform.WebBrowser);
            SetGraphPieForm1_1(_form1_1, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        /// <summary>
        /// Counts flights through one zone by running three count queries on _connection (all,
        /// international, transit) and stores them, with the derived inner count, in _form before
        /// FillValues. The FlyDate1 and FlyDate2 parameters hide the class members of the same
        /// names, so the queries use the caller's dates.
        /// </summary>
        public void ReadForm2_1(CForm1_1 _form, DateTime FlyDate1, DateTime FlyDate2, String _name, int _id)
        {
            // Without a connection it returns at once and _form keeps whatever it held.
            if (bConnection == false)
                return;
            string sStr1, sStr2, sStr3, sStr4, sStr5, sStr6, sStr7;
            // Closes the first date literal and opens the second inside BETWEEN, giving "between
            // '01.03.06' AND '31.03.06'".
            string _sTempRascod = "' AND '";
            // Counting distinct planarch_id counts each flight plan once even when several of its
            // route components fall in the zone.
            sStr1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            // Limits routes to flight plans whose fly_date lies in the period and that are not
            // marked deleted; pnthist is joined through each component's begin point.
            sStr6 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            // Dates go into the query as dd.MM.yy text, so 1 March 2006 becomes "01.03.06";
            // BETWEEN includes both ends.
            sStr2 = FlyDate1.Date.ToString("dd.MM.yy");
            sStr3 = FlyDate2.Date.ToString("dd.MM.yy");
            // The zone filter keeps route components whose FIR belongs to the zone with id _id;
            // its closing parenthesis is added when sStr7 is assembled.
            sStr4 = "' and not planarch.isdelete=1 )) and routcomp.firs_id IN (select firs_id from firs where zc_id=";
            sStr5 = _id.ToString();
            // Parts join in this order: select, period start, separator, period end, filters and
            // zone id, then the final parenthesis.
            sStr7 = sStr1 + sStr6 + sStr2 + _sTempRascod + sStr3 + sStr4 + sStr5 + ")";
            int iValue = _connection.LoadAkData(sStr7);

            sStr1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            sStr6 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            sStr2 = FlyDate1.Date.ToString("dd.MM.yy");
            sStr3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Same query with isinterflight=1 added, counting international flights.
            sStr4 = "' and not planarch.isdelete=1 and planarch.isinterflight=1 )) and routcomp.firs_id IN (select firs_id from firs where zc_id=";
            sStr5 = _id.ToString();
            sStr7 = sStr1 + sStr6 + sStr2 + _sTempRascod + sStr3 + sStr4 + sStr5 + ")";
            int iValue2 =_connection.LoadAkData(sStr7);


            sStr1 = "select count( distinct (planarch_id) ) as VALUE from routcomp,routes,pnthist where routcomp.routes_id=routes.routes_id ";
            sStr6 = "and pnthist.pnthist_id = routcomp.begin_pnthist_id and routes.routes_id IN (select routes_id from routes where planarch_id IN ( select planarch_id from planarch where planarch.fly_date between '";
            sStr2 = FlyDate1.Date.ToString("dd.MM.yy");
            sStr3 = FlyDate2.Date.ToString("dd.MM.yy");
            // Same query with istransit=1 added, counting transit flights.
            sStr4 = "' and not planarch.isdelete=1 and planarch.istransit=1 )) and routcomp.firs_id IN (select firs_id from firs where zc_id=";
            sStr5 = _id.ToString();
            sStr7 = sStr1 + sStr6 + sStr2 + _sTempRascod + sStr3 + sStr4 + sStr5 + ")";
            int iValue3 = _connection.LoadAkData(sStr7);
            


            _form.Date1 = FlyDate1;
            _form.Date2 = FlyDate2;
            _form.iAll = iValue;
            _form.iInternational = iValue2;
            _form.iTransit = iValue3;
            // Inner flights are all minus international; transit is not subtracted. Example: 120
            // in all and 45 international give 75 inner.
            _form.iInner = _form.iAll - _form.iInternational;
            // Date text is appended to the existing sDate strings, as in the year readers.
            _form.sDate1 = _form.sDate1 + _form.Date1.Date.ToString();
            _form.sDate2 = _form.sDate2 + _form.Date2.Date.ToString();
            //заполним значения
            _form.FillValues();
        }
        #endregion

        #region Пункт меню-Отчет о полетах по формам 1_2 Статистика
        /// <summary>
        /// Same four-view zone report as GetData2_1 but for form 1_2 by flight type; SetBNS gets 11
        /// here, where the form 1_2 year reader passes 12, and ReadForm_2_Un fills the entry for
        /// the class-level period.
        /// </summary>
        public void GetData2_2(WebBrowserForm _tform, WebBrowserForm _barform, WebBrowserForm _colform, WebBrowserForm _pieform)
        {
            //данные за месяц
            CForm1_2 _form1_2 = new CForm1_2();
            //выбираем тип отчета
            _form1_2._file.SetBNS("param", 11, 1);
            _form1_2.sName = "КОЛИЧЕСТВО ПОЛЕТОВ ВОЗДУШНЫХ СУДОВ через ЗЦ " + _ElementName + " ПО ТИПАМ ПОЛЕТОВ";
            ReadForm_2_Un(_form1_2, FlyDate1, FlyDate2, 2, _ElementId);
            //выводим данные
            SetWebBrowserForm1_2Text(_form1_2, _tform.WebBrowser);
            // All four pages are rendered first and the windows shown afterwards; the column chart
            // goes to _colform, the third parameter.
            SetGraphColumnForm1_2(_form1_2, _colform.WebBrowser);
            SetGraphBarForm1_2(_form1_2, _barform.WebBrowser);
            SetGraphPieForm1_2(_form1_2, _pieform.WebBrowser);
            _tform.Show();
            _colform.Show();
            _barform.Show();
            _pieform.Show();
        }
        #endregion
    }
}
