/*
 * Turns the statistics request chosen on _inputForm into calls to the GetData methods that fill
 * WebBrowserForm windows. MakeZapros reads the request's element type, date type and form type and
 * picks one data method; for element types other than 1, 12, 13 and 14 it loops over the selected
 * elements and hands each one to MakeZapros1 (period chart) or MakeZapros2 (comparison by dates).
 * Before each data call, new forms are appended to the shared lists _WebBrowserFormList,
 * _colformList, _barformList, _pieformList or _lineformList, and period-chart methods receive the
 * newest form of each list through Last(). Comparison branches call MakeDateList with _year1
 * before their data method. Nothing in this file clears the lists, so forms from repeated calls
 * accumulate.
 */
using System.Windows.Forms;
using NHibernate;
using System.Linq;



namespace DraviTia
{
    /// <summary>
    /// Основной класс, отвечающий за получение данных из БД и отрисовку графиков/таблиц.
    /// </summary>
    public partial class StatisticsMainForm : System.Windows.Forms.Form
    {
        #region public
        /// <summary>
        /// Функция, создающая запрос и добавляющая формы в массив для вывода
        /// </summary>
        public void MakeZapros()
        {
            
            // Every branch below reads _element, so it must be taken from _inputForm before any
            // test on its type fields.
            _element = _inputForm._element;
            // The period bounds are stored on the form before any branch runs, so they already
            // hold this request's values when the data methods below are called.
            this.FlyDate1 = _element.FlyDate1;
            this.FlyDate2 = _element.FlyDate2;
            #region События и оборудование
            // Element type 1 does not read _selectedElements; it is dispatched on date type 1
            // (period chart), 2 (comparison by dates) or 3 (table), then on form type 1 to 4 to
            // choose among the GetData1_* methods.
            if (_element._ElementType == 1) // События и оборудование
            {
                // Date types are tested with separate ifs, but since each value matches at most
                // one test, at most one of the three blocks runs; any other date type adds no
                // forms and calls nothing.
                if (_element._ElementDateType == 1) // График (за заданный период)
                {
                    // One main, one column, one bar and one pie form are created before the form
                    // type is checked, so they stay in the lists whichever form-type branch runs.
                    WebBrowserForm WBF = new WebBrowserForm();
                     _WebBrowserFormList .Add(WBF);
                     WebBrowserForm WBFCol = new WebBrowserForm();
                     _colformList.Add(WBFCol);
                     WebBrowserForm WBFBar = new WebBrowserForm();
                     _barformList.Add(WBFBar);
                     WebBrowserForm WBFPie = new WebBrowserForm();
                     _pieformList.Add(WBFPie);
                    #region Отказ
                    // Form types 1 to 4 each match one if, so exactly one of GetData1_1 to
                    // GetData1_4 runs for those values and none for any other value.
                    if (_element._ElementFormType == 1) // Отказ
                    {
                        // Last() returns the form appended just above in each list, because
                        // nothing is added between the Add calls and this call; the argument order
                        // main, column, bar, pie is the same in every period-chart call in this
                        // file.
                        this.GetData1_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                    }
                    #endregion
                    #region задержки
                    if (_element._ElementFormType == 2) // задержки
                    {
                        this.GetData1_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                    }
                    #endregion
                    #region Сбои при приёме
                    if (_element._ElementFormType == 3) // Сбои при приёме
                    {
                        this.GetData1_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                    }
                    #endregion
                    #region Сбои при обработке
                    if (_element._ElementFormType == 4) // Сбои при обработке
                    {
                        this.GetData1_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                    }
                    #endregion
                }
                // Comparison by dates uses a main form and a line form only; no column, bar or pie
                // forms are added in this branch.
                if (_element._ElementDateType == 2) // Линейчатая диаграмма (сравнить по датам)
                {
                    // MakeDateList runs before the forms are created and before the data method,
                    // in this branch and in every other comparison branch of the file.
                    this.MakeDateList(_element._year1);

                     // The main form and the line form are added to their lists but not passed on,
                     // because the *n methods take no arguments.
                     WebBrowserForm WBF = new WebBrowserForm();
                     _WebBrowserFormList.Add(WBF);
                     WebBrowserForm WBFLine = new WebBrowserForm();
                     _lineformList.Add(WBFLine);

                    #region Отказ
                    if (_element._ElementFormType == 1) // Отказ
                    {
                        // Called without arguments, unlike the period-chart variant; it gets the
                        // request only through the form's fields and lists.
                        this.GetData1_1n();
                    }
                    #endregion
                    #region задержки
                    if (_element._ElementFormType == 2) // задержки
                    {
                        this.GetData1_2n();
                    }
                    #endregion
                    #region Сбои при приёме
                    if (_element._ElementFormType == 3) // Сбои при приёме
                    {
                        this.GetData1_3n();
                    }
                    #endregion
                    #region Сбои при обработке
                    if (_element._ElementFormType == 4) // Сбои при обработке
                    {
                        this.GetData1_4n();
                    }
                    #endregion
                }

                // Date type 3 is handled only for element type 1; the two-stage branch and the
                // per-element branch have no table case.
                if (_element._ElementDateType == 3) //  Таблица
                {
                    
                    // A table needs a single main form, so only _WebBrowserFormList grows here.
                    WebBrowserForm WBF = new WebBrowserForm();
                    _WebBrowserFormList.Add(WBF);


                    #region Отказ
                    // The table variants GetData1_1s to GetData1_4s take no arguments either.
                    if (_element._ElementFormType == 1) // Отказ
                    {
                        this.GetData1_1s();
                    }
                    #endregion
                    #region задержки
                    if (_element._ElementFormType == 2) // задержки
                    {
                        this.GetData1_2s();
                    }
                    #endregion
                    #region Сбои при приёме
                    if (_element._ElementFormType == 3) // Сбои при приёме
                    {
                        this.GetData1_3s();
                    }
                    #endregion
                    #region Сбои при обработке
                    if (_element._ElementFormType == 4) // Сбои при обработке
                    {
                        this.GetData1_4s();
                    }

                    #endregion
                }
            }
            #endregion
            #region две стадии
            else if  (_element._ElementType==12 ||_element._ElementType == 13 || _element._ElementType==14)
            {
                // The two-stage types need at least two selected elements: [0] becomes the first
                // stage and [1] the second, and with fewer entries indexing [1] fails before any
                // form is created. Elements after the second are ignored.
                _FirstName = _element._selectedElements[0].nameRus;
                _FirstId = _element._selectedElements[0].id;
                _SecondName = _element._selectedElements[1].nameRus;
                _SecondId = _element._selectedElements[1].id;


                // The period chart for element types 12 to 14 creates the same four forms as type
                // 1, then dispatches first on element type and then on form type, giving twelve
                // possible GetData methods.
                if (_element._ElementDateType == 1) // График (за заданный период)
                {

                    WebBrowserForm WBF = new WebBrowserForm();
                    _WebBrowserFormList.Add(WBF);
                    WebBrowserForm WBFCol = new WebBrowserForm();
                     _colformList.Add(WBFCol);
                     WebBrowserForm WBFBar = new WebBrowserForm();
                     _barformList.Add(WBFBar);
                     WebBrowserForm WBFPie = new WebBrowserForm();
                     _pieformList.Add(WBFPie);

                    // Each pair of element type and form type picks its own method by name; for
                    // example element type 13 with form type 2 calls GetData13_2, and form type 5
                    // under any of these types calls nothing.
                    if (_element._ElementType == 12)
                    {
                        #region Задержки между радиозондом и GPS
                        if (_element._ElementFormType == 1)
                        {
                            // Receives the four forms just appended, in the order main, column,
                            // bar, pie.
                            this.GetData12_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                         #region Задержки между радиозондом и RPL00
                        if (_element._ElementFormType == 2)
                        {
                            this.GetData12_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                         #region Задержки между RPL00 и GPS
                        if (_element._ElementFormType == 3)
                        {
                            this.GetData12_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                         #region Задержки между ARM MRL и GPS
                        if (_element._ElementFormType == 4)
                        {
                            this.GetData12_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                    }
                    // A separate if rather than else-if, but element type has one value, so only
                    // one of the three inner blocks can run.
                    if (_element._ElementType == 13)
                    {
                        #region Задержки между Модулем импортиро и обработки и Eвентом 20
                        if (_element._ElementFormType == 1)
                        {
                            // Same four forms passed as in the type 12 block; only the method
                            // chosen differs.
                            this.GetData13_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                         #region Задержки между Модулем импортиро и обработки и Eвентом 110
                        if (_element._ElementFormType == 2)
                        {
                            this.GetData13_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                         #region Задержки между и Модулем импортиро и обработки и Модулем планирования предварительной и текущей обработки
                        if (_element._ElementFormType == 3)
                        {
                            this.GetData13_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                         #region Задержки между и Модулем импортиро и обработки и Модулем метеорологической обработки
                        if (_element._ElementFormType == 4)
                        {
                            this.GetData13_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                    }
                    // Element type 14 follows the same pattern with GetData14_1 to GetData14_4.
                    if (_element._ElementType == 14)
                    {
                        #region Обработка в Модуле планирования обработки и Событие 20
                        if (_element._ElementFormType == 1)
                        {
                            this.GetData14_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                        #region Обработка в Модуле планирования обработки и Событие 110
                        if (_element._ElementFormType == 2)
                        {
                            this.GetData14_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                        #region Обработка в Модуле текущей обработки и Модуле метеорологической обработки
                        if (_element._ElementFormType == 3)
                        {
                            this.GetData14_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                        #region Обработка в Модуле предварительной обработки и Модуле метеорологической обработки
                        if (_element._ElementFormType == 4)
                        {
                            this.GetData14_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                        }
                        #endregion
                    }

                }
                // Comparison by dates for the two-stage types adds a main form and a line form,
                // then calls one of the GetData12_*n, GetData13_*n or GetData14_*n methods without
                // arguments.
                if (_element._ElementDateType == 2) // Линейчатая диаграмма (сравнить по датам)
                {
                    // Called before the forms and the data call, as in the type 1 comparison
                    // branch.
                    this.MakeDateList(_element._year1);

                    // Both forms are appended before element type and form type are checked, so
                    // they remain in the lists even if no inner branch matches.
                    WebBrowserForm LineWBF = new WebBrowserForm();
                    _WebBrowserFormList.Add(LineWBF);
                     WebBrowserForm WBFLine = new WebBrowserForm();
                     _lineformList.Add(WBFLine);
                     // For example element type 12 with form type 3 ends in GetData12_3n.
                     if (_element._ElementType == 12)
                     {
                         #region Задержки между радиозондом и GPS
                         if (_element._ElementFormType == 1)
                         {
                             this.GetData12_1n();
                         }
                         #endregion
                         #region Задержки между радиозондом и RPL00
                         if (_element._ElementFormType == 2)
                         {
                             this.GetData12_2n();
                         }
                         #endregion
                         #region Задержки между RPL00 и GPS
                         if (_element._ElementFormType == 3)
                         {
                             this.GetData12_3n();
                         }
                         #endregion
                         #region Задержки между ARM MRL и GPS
                         if (_element._ElementFormType == 4)
                         {
                             this.GetData12_4n();
                         }
                         #endregion
                     }
                     // Same dispatch on form type 1 to 4 for element type 13.
                     if (_element._ElementType == 13)
                     {
                         #region Задержки между Модулем импортиро и обработки и Eвентом 20
                         if (_element._ElementFormType == 1)
                         {
                             this.GetData13_1n();
                         }
                         #endregion
                         #region Задержки между Модулем импортиро и обработки и Eвентом 110
                         if (_element._ElementFormType == 2)
                         {
                             this.GetData13_2n();
                         }
                         #endregion
                         #region Задержки между и Модулем импортиро и обработки и Модулем планирования предварительной и текущей обработки
                         if (_element._ElementFormType == 3)
                         {
                             this.GetData13_3n();
                         }
                         #endregion
                         #region Задержки между и Модулем импортиро и обработки и Модулем метеорологической обработки
                         if (_element._ElementFormType == 4)
                         {
                             this.GetData13_4n();
                         }
                         #endregion
                     }
                     // Same dispatch on form type 1 to 4 for element type 14.
                     if (_element._ElementType == 14)
                     {
                         #region Обработка в Модуле планирования обработки и Событие 20
                         if (_element._ElementFormType == 1)
                         {
                             this.GetData14_1n();
                         }
                         #endregion
                         #region Обработка в Модуле планирования обработки и Событие 110
                         if (_element._ElementFormType == 2)
                         {
                             this.GetData14_2n();
                         }
                         #endregion
                         #region Обработка в Модуле текущей обработки и Модуле метеорологической обработки
                         if (_element._ElementFormType == 3)
                         {
                             this.GetData14_3n();
                         }
                         #endregion
                         #region Обработка в Модуле предварительной обработки и Модуле метеорологической обработки
                         if (_element._ElementFormType == 4)
                         {
                             this.GetData14_4n();
                         }
                         #endregion
                     }
                }

            }
            #endregion

            #region БС
            else 
            {
                
                // Every element type not handled above is processed once per selected element;
                // with an empty selection the loop body never runs and no forms are added.
                for (int j = 0; j < _element._selectedElements.Count; j++)
                {


                    // The current element is stored in fields before the call because MakeZapros1
                    // and MakeZapros2 take no element argument; each iteration overwrites the
                    // values of the previous one.
                    _elStat = _element._selectedElements[j];
                    _ElementName = _elStat.nameRus;
                    _ElementId = _elStat.id;


                    // With date type 1 and three selected elements, MakeZapros1 runs three times
                    // and appends three forms to each of the four lists, twelve forms in all, each
                    // data call getting the forms made in its own iteration.
                    if (_element._ElementDateType == 1) // График (за заданный период)
                    {
                        MakeZapros1();

                    }

                    // With date type 2 each iteration calls MakeZapros2, which calls MakeDateList
                    // again with the same _year1 and appends one main and one line form per
                    // element.
                    if (_element._ElementDateType == 2) // Линейчатая диаграмма (сравнить по датам)
                    {
                        // Date type 3 has no case here, so a table request for these element types
                        // adds nothing.
                        MakeZapros2();
                        
                    }
                }

            }
            #endregion
        }
        #endregion
        
        #region Zaprosi
        /// <summary>
        /// Функция создает запрос для одной БС
        /// </summary>
        public void MakeZapros1()
        {
                    #region БС
                        // One set of four forms is appended per call, so inside the loop of
                        // MakeZapros each selected element gets its own main, column, bar and pie
                        // forms.
                        WebBrowserForm WBF = new WebBrowserForm();
                        _WebBrowserFormList.Add(WBF);
                        WebBrowserForm WBFCol = new WebBrowserForm();
                        _colformList.Add(WBFCol);
                        WebBrowserForm WBFBar = new WebBrowserForm();
                        _barformList.Add(WBFBar);
                        WebBrowserForm WBFPie = new WebBrowserForm();
                        _pieformList.Add(WBFPie);
                        // Element type 2 maps form types 1 to 4 onto GetData2_1 to GetData2_4.
                        if (_element._ElementType == 2) // Срочные  телеграммы
                        {
                            #region Срочные не переданных
                            if (_element._ElementFormType == 1) // Срочные не переданных (график)
                            {
                                // Last() returns the forms appended at the start of this call,
                                // because nothing else is added to the lists in between.
                                this.GetData2_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Срочные задержанных
                            if (_element._ElementFormType == 2) // Срочные задержанных
                            {
                                this.GetData2_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Срочные по грубым ошибкам
                            if (_element._ElementFormType == 3) // Срочные по грубым ошибкам
                            {
                                this.GetData2_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Срочные недостоверные
                            if (_element._ElementFormType == 4) // Срочные недостоверные
                            {
                                this.GetData2_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion

                        }
                        // Element type 3 maps form types 1 to 4 onto GetData3_1 to GetData3_4.
                        if (_element._ElementType == 3) // Несрочные телеграммы
                        {
                            #region Несрочные не переданных
                            if (_element._ElementFormType == 1) // Несрочные не переданных (график)
                            {
                                this.GetData3_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Несрочные задержанных
                            if (_element._ElementFormType == 2) // Несрочные задержанных
                            {
                                this.GetData3_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Несрочные по грубым ошибкам
                            if (_element._ElementFormType == 3) // Несрочные по грубым ошибкам
                            {
                                this.GetData3_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Несрочные недостоверные
                            if (_element._ElementFormType == 4) // Несрочные недостоверные
                            {
                                this.GetData3_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion

                        }
                        // Element types 4, 8, 9 and 10 share GetDataUnversal_1 to
                        // GetDataUnversal_4; these receive only the forms, so any difference
                        // between the four types has to come from fields such as _element.
                        if (_element._ElementType == 4 || _element._ElementType == 8 || _element._ElementType == 9 || _element._ElementType == 10) // 4 переслано, 8 сформированная, 9 подлежащая обработке, 10 переданная обработанная
                        {
                            #region переслано не переданных
                            if (_element._ElementFormType == 1) 
                            {
                                // Form type 1 within the shared group; the same call is made for
                                // each of the four element types.
                                this.GetDataUnversal_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region переслано задержанных
                            if (_element._ElementFormType == 2) // переслано задержанных
                            {
                                this.GetDataUnversal_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region переслано по грубым ошибкам
                            if (_element._ElementFormType == 3) // переслано по грубым ошибкам
                            {
                                this.GetDataUnversal_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region переслано недостоверные
                            if (_element._ElementFormType == 4) // переслано недостоверные
                            {
                                this.GetDataUnversal_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion

                        }
                        // Element type 6 maps form types 1 to 4 onto GetData6_1 to GetData6_4.
                        if (_element._ElementType == 6) //  Переданная, обработанная
                        {
                            #region Переданных не переданных
                            if (_element._ElementFormType == 1) 
                            {
                                this.GetData6_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Переданных задержанных
                            if (_element._ElementFormType == 2) // Переданных задержанных
                            {
                                this.GetData6_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Переданных по грубым ошибкам
                            if (_element._ElementFormType == 3) // Переданных по грубым ошибкам
                            {
                                this.GetData6_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region Переданных недостоверные
                            if (_element._ElementFormType == 4) // Переданных недостоверные
                            {
                                this.GetData6_4(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion

                        }
                        // Element type 11 has only three form types; form type 4 matches none of
                        // its blocks, leaving the four new forms in the lists without a data call.
                        if (_element._ElementType == 11) //  Задержка АРМ ЭКЗ
                        {
                            #region < 1 мин
                            if (_element._ElementFormType == 1) 
                            {
                                // Form type 1 calls GetData11_1 with the same four forms as the
                                // other period-chart calls.
                                this.GetData11_1(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region < 5 мин
                            if (_element._ElementFormType == 2) // < 5 мин
                            {
                                this.GetData11_2(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion
                             #region > 5 мин
                            if (_element._ElementFormType == 3) // > 5 мин
                            {
                                // Form type 3 calls GetData11_3; the comment on the test gives the
                                // delay band.
                                this.GetData11_3(_WebBrowserFormList.Last(), _colformList.Last(), _barformList.Last(), _pieformList.Last());
                            }
                            #endregion

                        }
                    #endregion


        }
        /// <summary>
        /// Функция создает запрос для одной БС для сравнения по датам
        /// </summary>
        public void MakeZapros2()
        {
                    // Called on every invocation, so in the per-element loop the date list is
                    // rebuilt once per selected element from the same _year1.
                    this.MakeDateList(_element._year1);

                     // A main form and a line form are appended before any type check and are not
                     // passed to the *n methods, which take no arguments.
                     WebBrowserForm WBF = new WebBrowserForm();
                     _WebBrowserFormList.Add(WBF);
                     WebBrowserForm WBFLine = new WebBrowserForm();
                     _lineformList.Add(WBFLine);

                    // Element type 2 maps form types 1 to 4 onto GetData2_1n to GetData2_4n.
                    if (_element._ElementType == 2) // Срочные  телеграммы
                    {
                        #region Срочные не переданных
                        if (_element._ElementFormType == 1) // Срочные не переданных (график)
                        {
                            this.GetData2_1n();
                        }
                        #endregion
                         #region Срочные задержанных
                        if (_element._ElementFormType == 2) // Срочные задержанных
                        {
                            this.GetData2_2n();
                        }
                        #endregion
                         #region Срочные по грубым ошибкам
                        if (_element._ElementFormType == 3) // Срочные по грубым ошибкам
                        {
                            this.GetData2_3n();
                        }
                        #endregion
                         #region Срочные недостоверные
                        if (_element._ElementFormType == 4) // Срочные недостоверные
                        {
                            this.GetData2_4n();
                        }
                        #endregion

                    }
                    // Element type 3 maps form types 1 to 4 onto GetData3_1n to GetData3_4n.
                    if (_element._ElementType == 3) // Несрочные телеграммы
                    {
                        #region Несрочные не переданных
                        if (_element._ElementFormType == 1) // Несрочные не переданных (график)
                        {
                            this.GetData3_1n();
                        }
                        #endregion
                         #region Несрочные задержанных
                        if (_element._ElementFormType == 2) // Несрочные задержанных
                        {
                            this.GetData3_2n();
                        }
                        #endregion
                         #region Несрочные по грубым ошибкам
                        if (_element._ElementFormType == 3) // Несрочные по грубым ошибкам
                        {
                            this.GetData3_3n();
                        }
                        #endregion
                         #region Несрочные недостоверные
                        if (_element._ElementFormType == 4) // Несрочные недостоверные
                        {
                            this.GetData3_4n();
                        }
                        #endregion

                    }
                    // Unlike MakeZapros1, which sends types 4, 8, 9 and 10 to the shared
                    // GetDataUnversal methods, this method matches type 4 alone, with its own
                    // GetData4_1n to GetData4_4n; types 8, 9 and 10 match no block here and call
                    // no data method.
                    if (_element._ElementType == 4) // 4 переслано
                    {
                        #region переслано не переданных
                        if (_element._ElementFormType == 1) 
                        {
                            this.GetData4_1n();
                        }
                        #endregion
                         #region переслано задержанных
                        if (_element._ElementFormType == 2) // переслано задержанных
                        {
                            this.GetData4_2n();
                        }
                        #endregion
                         #region переслано по грубым ошибкам
                        if (_element._ElementFormType == 3) // переслано по грубым ошибкам
                        {
                            this.GetData4_3n();
                        }
                        #endregion
                         #region переслано недостоверные
                        if (_element._ElementFormType == 4) // переслано недостоверные
                        {
                            this.GetData4_4n();
                        }
                        #endregion

                    }
                    // Element type 6 maps form types 1 to 4 onto GetData6_1n to GetData6_4n.
                    if (_element._ElementType == 6) //  Переданная, обработанная
                    {
                        #region Переданных не переданных
                        if (_element._ElementFormType == 1) 
                        {
                            this.GetData6_1n();
                        }
                        #endregion
                         #region Переданных задержанных
                        if (_element._ElementFormType == 2) // Переданных задержанных
                        {
                            this.GetData6_2n();
                        }
                        #endregion
                         #region Переданных по грубым ошибкам
                        if (_element._ElementFormType == 3) // Переданных по грубым ошибкам
                        {
                            this.GetData6_3n();
                        }
                        #endregion
                         #region Переданных недостоверные
                        if (_element._ElementFormType == 4) // Переданных недостоверные
                        {
                            this.GetData6_4n();
                        }
                        #endregion

                    }
                    // Element type 11 again has only form types 1 to 3, mapped onto GetData11_1n
                    // to GetData11_3n.
                    if (_element._ElementType == 11) //  Задержка тлг
                    {
                        #region < 1 мин
                        if (_element._ElementFormType == 1) 
                        {
                            // As with every *n call in this file, no forms are passed; the method
                            // is called after MakeDateList and after the two forms above have been
                            // appended.
                            this.GetData11_1n();
                        }
                        #endregion
                         #region < 5 мин
                        if (_element._ElementFormType == 2) // < 5 мин
                        {
                            this.GetData11_2n();
                        }
                        #endregion
                         #region > 5 мин
                        if (_element._ElementFormType == 3) // > 5 мин
                        {
                            this.GetData11_3n();
                        }
                        #endregion

                    }
        }
        #endregion
        }
}
