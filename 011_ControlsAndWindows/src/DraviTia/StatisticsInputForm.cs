/*
 * Gathers the parameters for a flight statistics report and sends them to the parent
 * StatisticsMainForm. The user picks a category in listBox1; UpdateElemetsCombo then fills four
 * lookup combos from the parent's lists. The add and remove buttons build a list of chosen items,
 * kept in step between listBoxVibor and _element._selectedElements. StartButton_Click copies the
 * form type, date mode, years, category and output checkboxes into the shared _element and calls
 * _papa.MakeZapros. SetPapa must run before a category is chosen or the report is started, since
 * both paths read _papa.
 */
using System;
using System.Linq;
using ZENDALOR;
using ControlsAndWindows;

namespace DraviTia
{
    public partial class StatisticsInputForm : ToolWindow
    {
        /// <summary>
        /// Parent form, assigned only through SetPapa. It supplies the element lists used to fill
        /// the combos and to look items up, and it receives the report request.
        /// </summary>
        public StatisticsMainForm _papa;
        /// <summary>
        /// Request being built up. It is created once per form and then changed piece by piece by
        /// the handlers below, not rebuilt on each click.
        /// </summary>
        public ElementClass _element;
        /// <summary>
        /// Holds the result of the most recent lookup in buttonAddElement; each add overwrites it.
        /// </summary>
        public ElementStat _elStat;

        public StatisticsInputForm()
        {
            InitializeComponent();
            // When DesignMode is true, construction stops right after the designer layout, so no
            // defaults, no _element and no event handlers are set up.
            if (DesignMode) return;
            // Runs before InitializeEvents, so the Checked values set inside ClearBtnState raise
            // no handlers of this form.
            ClearBtnState();
            _element = new ElementClass(1, 1, 1);
            _elStat = new ElementStat(0, "","","","");

            Header = "Статистика";
            ImageKey = "chart_organisation.png";
            InitializeEvents();
        }

        /// <summary>
        /// Hooks every handler in one place. This runs last in the constructor so the default state
        /// is not disturbed by handler side effects.
        /// </summary>
        private void InitializeEvents()
        {
             Load += (s, e) => ZENDALOR.VisualStyle.Apply(this);
             radioSravnen.CheckedChanged += new EventHandler(radioSravnen_CheckedChanged);
             radioNakoplen.CheckedChanged += new EventHandler(radioNakoplen_CheckedChanged);
             StartButton.Click += new EventHandler(StartButton_Click);
             buttonRemoveElement.Click += new EventHandler(buttonRemoveElement_Click);
             buttonAddElement.Click += new EventHandler(buttonAddElement_Click);
             comboViborNameEn.SelectedIndexChanged += new EventHandler(comboViborNameEn_SelectedIndexChanged);
             radioViborByNameEn.CheckedChanged += new EventHandler(radioViborByNameEn_CheckedChanged);
             comboViborCodeEn.SelectedIndexChanged += new EventHandler(comboViborCodeEn_SelectedIndexChanged);
             comboViborCode.SelectedIndexChanged += new EventHandler(comboViborCode_SelectedIndexChanged);
             comboViborName.SelectedIndexChanged += new EventHandler(comboViborName_SelectedIndexChanged);
             labelViborByCodeEng.CheckedChanged += new EventHandler(labelViborByCodeEng_CheckedChanged);
             radioViborByCode.CheckedChanged += new EventHandler(radioViborByCode_CheckedChanged);
             radioViborByName.CheckedChanged += new EventHandler(radioViborByName_CheckedChanged);
             AllRadioButton.CheckedChanged += new EventHandler(AllRadioButton_CheckedChanged);
             SomeRadioButton.CheckedChanged += new EventHandler(SomeRadioButton_CheckedChanged);
             OneRadioButton.CheckedChanged += new EventHandler(OneRadioButton_CheckedChanged);
             listBox1.SelectedIndexChanged += new EventHandler(listBox1_SelectedIndexChanged);
             radioZaPeriod.CheckedChanged += new EventHandler(radioZaPeriod_CheckedChanged);
         }
 
        /// <summary>
        /// Sets the starting state. Because the handlers are not attached yet, the enabled states
        /// they would produce are written here directly: "За период" mode with the year combos off,
        /// the Russian-name lookup mode, the single-element detail mode, and four of the five
        /// output checkboxes on (the line chart stays off).
        /// </summary>
        public void ClearBtnState()
        {
            labelHead.Visible = false;
            buttonAddElement.Enabled = false;
            buttonRemoveElement.Enabled = false;
            VidPolRadioButton.Checked = true;
            radioZaPeriod.Checked = true;
            comboYearNakopl.Enabled = false;
            comboYearSrav1.Enabled = false;
            comboYearSrav2.Enabled = false;
            labelYear.Enabled = false;
            labelYears.Enabled = false;
            checkTable.Checked = true;
            checkColumn.Checked = true;
            checkBar.Checked = true;
            checkPie.Checked = true;
            radioViborByName.Checked = true;

            comboViborName.Enabled = true;
            comboViborNameEn.Enabled = false;
            comboViborCode.Enabled = false;
            comboViborCodeEn.Enabled = false;
            OneRadioButton.Checked=true;
            // Element picking stays disabled until a category is chosen; UpdateElemetsCombo turns
            // it on for every category except the first.
            groupBoxVibor.Enabled = false;

            // Sorted lists mean a combo's item order no longer matches the order of the parent's
            // list. For that reason buttonAddElement finds items by their text, not by
            // SelectedIndex.
            comboViborName.Sorted=true;
            comboViborNameEn.Sorted = true;
            comboViborCode.Sorted = true;
            comboViborCodeEn.Sorted = true;
        }

        /// <summary>
        /// Must be called before the user picks a category or clicks start; both paths read _papa.
        /// </summary>
        public void SetPapa(StatisticsMainForm m)
        {
            _papa = m;
        }

    
        /// <summary>
        /// Assembles the request in _element and hands it to the parent. Fields are written as the
        /// checks go, so an early return leaves the values already written in _element.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            // Nothing happens until a category is selected in listBox1.
            if (listBox1.SelectedIndex == -1) return;

            // Form type is encoded as 1–4, in the order of the radio buttons in FormGroupBox.
            if (VidPolRadioButton.Checked)
                _element._ElementFormType = 1;
            if (TipPolRadioButton.Checked)
                _element._ElementFormType = 2;
            if (HarPolRadioButton.Checked)
                _element._ElementFormType = 3;
            if (AkPolRadioButton.Checked)
                _element._ElementFormType = 4;
    
            // .Date drops the time of day; the designer values carry 01:26.
            _element.FlyDate1=dateTimePicker1.Value.Date;
            _element.FlyDate2 = dateTimePicker2.Value.Date;

            // FindString returns the first item that starts with the text. No item in listBox1 is
            // a prefix of another, so this equals SelectedIndex. _ElementType is therefore 1–14 in
            // list order; for example "Авиакомпании" at index 10 gives 11.
            string selectedName = listBox1.SelectedItem.ToString();
            int selectedIndex = listBox1.FindString(selectedName);
            _element._ElementType = selectedIndex + 1;

            // Date mode is 1 for a date range, 2 for a single year with accumulation, and 3 for a
            // comparison of two years.
            if (radioZaPeriod.Checked)
                _element._ElementDateType = 1;
            if (radioNakoplen.Checked)
            {
                _element._ElementDateType = 2;
                // Depends on radioNakoplen_CheckedChanged having set SelectedIndex to 0. Year is
                // 2005 plus the item position, so "2006" at position 1 gives 2006.
                string selectedYear1 = comboYearNakopl.SelectedItem.ToString();
                int selectedIndex1 = comboYearNakopl.FindString(selectedYear1);
                _element._year1 = 2005 + selectedIndex1;
              
            }
            if (radioSravnen.Checked)
            {
                _element._ElementDateType = 3;
                // Both comparison years must be chosen; otherwise the request is not sent, though
                // _ElementDateType is already 3.
                if (comboYearSrav1.SelectedIndex == -1 || comboYearSrav2.SelectedIndex == -1)
                    return;
                string selectedYear1 = comboYearSrav1.SelectedItem.ToString();
                int selectedIndex1 = comboYearSrav1.FindString(selectedYear1);
                _element._year1 = 2005 + selectedIndex1;
                selectedYear1 = comboYearSrav2.SelectedItem.ToString(); 
                selectedIndex1 = comboYearSrav2.FindString(selectedYear1);
                _element._year2 = 2005 + selectedIndex1;
            }

            // Types 12, 13 and 14 are the pair categories (states, cities, airports) and need
            // exactly two selected elements. With one or three elements the click does nothing.
            if (_element._ElementType == 12 && _element._selectedElements.Count != 2)
                return; 
            if (_element._ElementType == 13 && _element._selectedElements.Count != 2)
                return;
            if (_element._ElementType == 14 && _element._selectedElements.Count != 2)
                return; 

            // Each output flag is stored as 0 or 1, not as a bool.
            _element._isTable = 0;
            if (checkTable.Checked == true)
                _element._isTable = 1;

            _element._isCol = 0;
            if (checkColumn.Checked == true)
                _element._isCol = 1;

            _element._isBar = 0;
            if (checkBar.Checked == true)
                _element._isBar = 1;

            _element._isPie = 0;
            if (checkPie.Checked == true)
                _element._isPie = 1;

            _element._isLine = 0;
            if (checkLine.Checked == true)
                _element._isLine = 1;

            // Called with no arguments once all checks pass.
            _papa.MakeZapros();
   
            
        }
      
        /// <summary>
        /// Changing the category discards any chosen elements, because they belong to the previous
        /// category's list.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedName = listBox1.SelectedItem.ToString();

            int selectedIndex = listBox1.FindString(selectedName); 
            // _ElementType is one-based while UpdateElemetsCombo below takes the zero-based index.
            // For example, "Аэропорты" at index 5 sets type 6 and calls UpdateElemetsCombo(5).
            _element._ElementType = selectedIndex + 1;

            if (_element._selectedElements.Count > 0)
            {
                // The list and the list box are cleared together so their indexes stay aligned for
                // buttonRemoveElement.
                _element._selectedElements.Clear();
                listBoxVibor.Items.Clear();
                comboViborName.SelectedIndex = -1;
                comboViborNameEn.SelectedIndex = -1;
                comboViborCode.SelectedIndex = -1;
                comboViborCodeEn.SelectedIndex = -1;
            }
            UpdateElemetsCombo(selectedIndex);
        }


        /// <summary>
        /// Refills the four lookup combos for the zero-based category index. Everything is first
        /// reset to visible and empty, then each branch hides the combos its items have no values
        /// for. Indexes 11–13 are the pair categories; only they enable the add and remove buttons
        /// directly, while other categories need SomeRadioButton.
        /// </summary>
        public void UpdateElemetsCombo(int index)
        {
            buttonAddElement.Enabled = false;
            buttonRemoveElement.Enabled = false;

            DetailGroupBox.Enabled = true;
            groupBoxVibor.Enabled = true;

            label2Vibor.Show();
            comboViborName.Show();
            comboViborNameEn.Show();
            comboViborCode.Show();
            comboViborCodeEn.Show();
            comboViborName.Items.Clear();
            comboViborNameEn.Items.Clear();
            comboViborCode.Items.Clear();
            comboViborCodeEn.Items.Clear();
            // Index 0 has no sub-elements to pick, so both selection groups are disabled.
            if (index == 0)
            {
                label2Vibor.Hide();
                DetailGroupBox.Enabled = false;
                groupBoxVibor.Enabled = false;
            }
            if (index == 1)
            {
                label2Vibor.Text = "Выбор ЗЦ:";
                for (int ii = 0; ii < _papa._ZcList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._ZcList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._ZcList[ii].nameLat);
                    comboViborCode.Items.Add(_papa._ZcList[ii].codeRus);
                    comboViborCodeEn.Items.Add(_papa._ZcList[ii].codeLat);
                }
            }
            if (index == 2)
            {
                label2Vibor.Text = "Выбор РЦ:";
                for (int ii = 0; ii < _papa._RcList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._RcList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._RcList[ii].nameLat);
                    comboViborCode.Items.Add(_papa._RcList[ii].codeRus);
                    comboViborCodeEn.Items.Add(_papa._RcList[ii].codeLat);
                }
            }
            if (index == 3)
            {
                label2Vibor.Text = "Выбор сектора:";
                for (int ii = 0; ii < _papa._SectorsList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._SectorsList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._SectorsList[ii].nameLat);
                    comboViborCode.Items.Add(_papa._SectorsList[ii].codeRus);
                    comboViborCodeEn.Items.Add(_papa._SectorsList[ii].codeLat);
                }
            }
            // Hiding the code combos does not change radioViborByCode or labelViborByCodeEng. If
            // one of those stays checked, buttonAddElement finds nothing selected in an empty
            // combo.
            if (index == 4)
            {
                label2Vibor.Text = "Выбор Пункта ОВД:";
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._PunctsOVDList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._PunctsOVDList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._PunctsOVDList[ii].nameLat);
                }
            }
            // Airports are listed by Russian name and both codes; there is no Latin-name combo for
            // them.
            if (index == 5)
            {
                label2Vibor.Text = "Выбор Аэропорта:";
                comboViborNameEn.Hide();
                for (int ii = 0; ii < _papa._AirportList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._AirportList[ii].nameRus);
                    comboViborCode.Items.Add(_papa._AirportList[ii].codeRus);
                    comboViborCodeEn.Items.Add(_papa._AirportList[ii].codeLat);
                }
            }
            if (index == 6) //транзитные маршруты
            {
                label2Vibor.Text = "Выбор Транзита:";
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._TransitSystList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._TransitSystList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._TransitSystList[ii].nameLat);
                }
            }
            if (index == 7) //участки вт
            {
                label2Vibor.Text = "Выбор участка ВТ:";
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._SegmentsList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._SegmentsList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._SegmentsList[ii].nameLat);
                }
            }
            if (index == 8) //вход/выход
            {
                label2Vibor.Text = "Выбор точки входа/выхода:";
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._InOutPointsList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._InOutPointsList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._InOutPointsList[ii].nameLat);
                }
            }
            if (index == 9) //под
            {
                label2Vibor.Text = "Выбор точки ПОД:";
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._PointsPODList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._PointsPODList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._PointsPODList[ii].nameLat);
                }
            }
            if (index == 10)
            {
                label2Vibor.Text = "Выбор авиакомпании:";
                comboViborNameEn.Hide();
                for (int ii = 0; ii < _papa._AkList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._AkList[ii].nameRus);
                    comboViborCode.Items.Add(_papa._AkList[ii].codeRus);
                    comboViborCodeEn.Items.Add(_papa._AkList[ii].codeLat);
                }
            }
            // Pair categories enable add and remove without waiting for SomeRadioButton, since two
            // elements are always needed.
            if (index == 11)
            {
                label2Vibor.Text = "Выбор государства:";
                DetailGroupBox.Enabled = true;
                buttonAddElement.Enabled = true;
                buttonRemoveElement.Enabled = true;
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._CountryList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._CountryList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._CountryList[ii].nameLat);

                }
            }
            if (index == 12)
            {
                label2Vibor.Text = "Выбор города:";
                DetailGroupBox.Enabled = true;
                buttonAddElement.Enabled = true;
                buttonRemoveElement.Enabled = true;
                comboViborCode.Hide();
                comboViborCodeEn.Hide();
                for (int ii = 0; ii < _papa._CityList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._CityList[ii].nameRus);
                    comboViborNameEn.Items.Add(_papa._CityList[ii].nameLat);
                }
            }
            if (index == 13)
            {
                label2Vibor.Text = "Выбор аэропорта:";
                DetailGroupBox.Enabled = true;
                buttonAddElement.Enabled = true;
                buttonRemoveElement.Enabled = true;
                comboViborNameEn.Hide();
                for (int ii = 0; ii < _papa._AirportList.Count(); ii++)
                {
                    comboViborName.Items.Add(_papa._AirportList[ii].nameRus);
                    comboViborCode.Items.Add(_papa._AirportList[ii].codeRus);
                    comboViborCodeEn.Items.Add(_papa._AirportList[ii].codeLat);
                }
            }
        }

        /// <summary>
        /// Acts only when the button becomes checked; CheckedChanged also fires when it is cleared.
        /// </summary>
        private void SomeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SomeRadioButton.Checked == false)
                return;
            buttonAddElement.Enabled = true;
            buttonRemoveElement.Enabled = true;
        }


        /// <summary>
        /// Looks up the item picked in whichever combo matches the checked lookup radio and appends
        /// it. Each append goes to listBoxVibor and _selectedElements together, in the same order.
        /// There is no duplicate check, so the same item can be added twice. A failed Find leaves
        /// _elStat null and adds nothing.
        /// </summary>
        private void buttonAddElement_Click(object sender, EventArgs e)
        {
                String str = "";
                if (radioViborByName.Checked == true && comboViborName.SelectedIndex != -1)
                {
                    str = comboViborName.SelectedItem.ToString();
                    // For type 14 the Russian-name lookup reads _AllElements[5] (14 − 9), the slot
                    // type 6 reads through ElementType − 1. The other three lookup modes read slot
                    // ElementType − 1, which is 13 for type 14.
                    if (_element._ElementType == 14)
                        _elStat = _papa._AllElements[_element._ElementType-9].Find(bk => bk.nameRus == str);
                    else
                      _elStat = _papa._AllElements[_element._ElementType-1].Find(bk => bk.nameRus == str);

                   if (_elStat != null)
                   {
                       // Entries are shown as "Russian name / Latin name" whatever field was used
                       // for the search.
                       str = _elStat.nameRus + " / " + _elStat.nameLat;
                       listBoxVibor.Items.Add(str);
                       _element._selectedElements.Add(_elStat);
                   }
                }
                if (radioViborByNameEn.Checked == true && comboViborNameEn.SelectedIndex != -1)
                {
                    str = comboViborNameEn.SelectedItem.ToString();
                    _elStat = _papa._AllElements[_element._ElementType-1].Find(bk => bk.nameLat == str);
                   if (_elStat != null)
                   {
                       str = _elStat.nameRus + " / " + _elStat.nameLat;
                       listBoxVibor.Items.Add(str);
                       _element._selectedElements.Add(_elStat);
                   }
                }
                if (radioViborByCode.Checked == true && comboViborCode.SelectedIndex != -1)
                {
                    str = comboViborCode.SelectedItem.ToString();
                    _elStat = _papa._AllElements[_element._ElementType-1].Find(bk => bk.codeRus == str);
                   if (_elStat != null)
                   {
                       str = _elStat.nameRus + " / "+ _elStat.nameLat;
                       listBoxVibor.Items.Add(str);
                       _element._selectedElements.Add(_elStat);
                   }
                }
                if (labelViborByCodeEng.Checked == true && comboViborCodeEn.SelectedIndex != -1)
                {
                    str = comboViborCodeEn.SelectedItem.ToString();
                   _elStat = _papa._AllElements[_element._ElementType-1].Find(bk => bk.codeLat == str);
                   if (_elStat != null)
                   {
                       str = _elStat.nameRus + " / "+ _elStat.nameLat;
                       listBoxVibor.Items.Add(str);
                       _element._selectedElements.Add(_elStat);
                   }
                }
           
        }

        /// <summary>
        /// Removes by position. This relies on listBoxVibor and _selectedElements having been
        /// filled and cleared in step. Without a selection in the list box nothing happens.
        /// </summary>
        private void buttonRemoveElement_Click(object sender, EventArgs e)
        {
            if (_element._selectedElements.Count > 0 && listBoxVibor.SelectedIndex != -1)
                {
                    string s =listBoxVibor.SelectedItem.ToString();
                    int Selected_Item_Index = listBoxVibor.SelectedIndex;
                    _element._selectedElements.RemoveAt(Selected_Item_Index);
                    listBoxVibor.Items.RemoveAt(Selected_Item_Index);
                }
        }
        
        /// <summary>
        /// Runs on both check and uncheck. Add and remove are turned off, so adding stays blocked
        /// unless SomeRadioButton or a pair category enables it.
        /// </summary>
        private void OneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            buttonAddElement.Enabled = false;
            buttonRemoveElement.Enabled = false;
        }

        private void AllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            buttonAddElement.Enabled = false;
            buttonRemoveElement.Enabled = false;
        }

        /// <summary>
        /// Runs whenever Checked changes, including when the button is cleared, and does not test
        /// Checked.
        /// </summary>
        private void radioZaPeriod_CheckedChanged(object sender, EventArgs e)
        {
            // радиобатон за период выбран
            dateTimePicker1.Enabled = true;    
            dateTimePicker2.Enabled = true;
            labelYear.Enabled = false;
            labelYears.Enabled = false;
            comboYearNakopl.Enabled = false;
            comboYearSrav1.Enabled = false;
            comboYearSrav2.Enabled = false;
        }

        private void radioNakoplen_CheckedChanged(object sender, EventArgs e)
        {
            // радиобатон с накоплением выбран
            dateTimePicker1.Enabled = false;
            dateTimePicker2.Enabled = false;
            labelYear.Enabled = true;
            labelYears.Enabled = false;
            comboYearNakopl.Enabled = true;
            // Preselects the first year ("2005") so StartButton_Click always finds a selected item
            // in this mode.
            comboYearNakopl.SelectedIndex = 0;
            comboYearSrav1.Enabled = false;
            comboYearSrav2.Enabled = false;
        }

        private void radioSravnen_CheckedChanged(object sender, EventArgs e)
        {
            // радиобатон со сравнением
            dateTimePicker1.Enabled = false;
            dateTimePicker2.Enabled = false;
            labelYear.Enabled = false;
            labelYears.Enabled = true;
            comboYearNakopl.Enabled = false;
            comboYearSrav1.Enabled = true;
            comboYearSrav2.Enabled = true;
        }

        /// <summary>
        /// Enables only the combo whose radio buttonAddElement tests for this mode. The four lookup
        /// handlers follow the same pattern.
        /// </summary>
        private void radioViborByName_CheckedChanged(object sender, EventArgs e)
        {
            comboViborName.Enabled = true;
            comboViborNameEn.Enabled = false;
            comboViborCode.Enabled = false;
            comboViborCodeEn.Enabled = false;
        }

        private void radioViborByNameEn_CheckedChanged(object sender, EventArgs e)
        
        {
            comboViborName.Enabled = false;
            comboViborNameEn.Enabled = true;
            comboViborCode.Enabled = false;
            comboViborCodeEn.Enabled = false;
        }

        private void radioViborByCode_CheckedChanged(object sender, EventArgs e)
        {
            comboViborName.Enabled = false;
            comboViborNameEn.Enabled = false;
            comboViborCode.Enabled = true;
            comboViborCodeEn.Enabled = false;
        }

        private void labelViborByCodeEng_CheckedChanged(object sender, EventArgs e)
        {
            comboViborName.Enabled = false;
            comboViborNameEn.Enabled = false;
            comboViborCode.Enabled = false;
            comboViborCodeEn.Enabled = true;
        }

        /// <summary>
        /// The chosen item is read only when the add button is clicked, so selection changes in the
        /// four lookup combos need no action here.
        /// </summary>
        private void comboViborName_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
      
        private void comboViborNameEn_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboViborCode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboViborCodeEn_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }

}
