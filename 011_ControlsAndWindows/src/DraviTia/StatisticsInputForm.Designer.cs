using ControlsAndWindows;
namespace DraviTia
{
    partial class StatisticsInputForm : ToolWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioSravnen = new System.Windows.Forms.RadioButton();
            this.comboYearNakopl = new System.Windows.Forms.ComboBox();
            this.radioNakoplen = new System.Windows.Forms.RadioButton();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.labelYears = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelYear = new System.Windows.Forms.Label();
            this.StartButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkLine = new System.Windows.Forms.CheckBox();
            this.checkPie = new System.Windows.Forms.CheckBox();
            this.checkTable = new System.Windows.Forms.CheckBox();
            this.checkBar = new System.Windows.Forms.CheckBox();
            this.checkColumn = new System.Windows.Forms.CheckBox();
            this.comboYearSrav1 = new System.Windows.Forms.ComboBox();
            this.ChallengeGroupBox = new System.Windows.Forms.GroupBox();
            this.buttonRemoveElement = new System.Windows.Forms.Button();
            this.buttonAddElement = new System.Windows.Forms.Button();
            this.groupBoxVibor = new System.Windows.Forms.GroupBox();
            this.comboViborNameEn = new System.Windows.Forms.ComboBox();
            this.radioViborByNameEn = new System.Windows.Forms.RadioButton();
            this.comboViborCodeEn = new System.Windows.Forms.ComboBox();
            this.comboViborCode = new System.Windows.Forms.ComboBox();
            this.comboViborName = new System.Windows.Forms.ComboBox();
            this.labelViborByCodeEng = new System.Windows.Forms.RadioButton();
            this.radioViborByCode = new System.Windows.Forms.RadioButton();
            this.radioViborByName = new System.Windows.Forms.RadioButton();
            this.label2Vibor = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.listBoxVibor = new System.Windows.Forms.ListBox();
            this.DetailGroupBox = new System.Windows.Forms.GroupBox();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.SomeRadioButton = new System.Windows.Forms.RadioButton();
            this.OneRadioButton = new System.Windows.Forms.RadioButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.labelHead = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboYearSrav2 = new System.Windows.Forms.ComboBox();
            this.radioZaPeriod = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AkPolRadioButton = new System.Windows.Forms.RadioButton();
            this.FormGroupBox = new System.Windows.Forms.GroupBox();
            this.HarPolRadioButton = new System.Windows.Forms.RadioButton();
            this.TipPolRadioButton = new System.Windows.Forms.RadioButton();
            this.VidPolRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.ChallengeGroupBox.SuspendLayout();
            this.groupBoxVibor.SuspendLayout();
            this.DetailGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.FormGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioSravnen
            // 
            this.radioSravnen.AutoSize = true;
            this.radioSravnen.Location = new System.Drawing.Point(20, 83);
            this.radioSravnen.Name = "radioSravnen";
            this.radioSravnen.Size = new System.Drawing.Size(143, 17);
            this.radioSravnen.TabIndex = 2;
            this.radioSravnen.TabStop = true;
            this.radioSravnen.Text = "Со сравнением данных";
            this.radioSravnen.UseVisualStyleBackColor = true;
            // 
            // comboYearNakopl
            // 
            this.comboYearNakopl.FormattingEnabled = true;
            this.comboYearNakopl.Items.AddRange(new object[] {
            "2005",
            "2006"});
            this.comboYearNakopl.Location = new System.Drawing.Point(219, 55);
            this.comboYearNakopl.Name = "comboYearNakopl";
            this.comboYearNakopl.Size = new System.Drawing.Size(104, 21);
            this.comboYearNakopl.TabIndex = 1;
            // 
            // radioNakoplen
            // 
            this.radioNakoplen.AutoSize = true;
            this.radioNakoplen.Location = new System.Drawing.Point(20, 61);
            this.radioNakoplen.Name = "radioNakoplen";
            this.radioNakoplen.Size = new System.Drawing.Size(143, 17);
            this.radioNakoplen.TabIndex = 1;
            this.radioNakoplen.TabStop = true;
            this.radioNakoplen.Text = "С накоплением данных";
            this.radioNakoplen.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(173, 27);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(150, 20);
            this.dateTimePicker2.TabIndex = 0;
            this.dateTimePicker2.Value = new System.DateTime(2006, 6, 5, 1, 26, 0, 0);
            // 
            // labelYears
            // 
            this.labelYears.AutoSize = true;
            this.labelYears.Location = new System.Drawing.Point(9, 83);
            this.labelYears.Name = "labelYears";
            this.labelYears.Size = new System.Drawing.Size(28, 13);
            this.labelYears.TabIndex = 3;
            this.labelYears.Text = "Год:";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(12, 27);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(150, 20);
            this.dateTimePicker1.TabIndex = 0;
            this.dateTimePicker1.Value = new System.DateTime(2006, 6, 1, 1, 26, 0, 0);
            // 
            // labelYear
            // 
            this.labelYear.AutoSize = true;
            this.labelYear.Location = new System.Drawing.Point(9, 59);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(28, 13);
            this.labelYear.TabIndex = 3;
            this.labelYear.Text = "Год:";
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(321, 674);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(329, 27);
            this.StartButton.TabIndex = 13;
            this.StartButton.Text = "Показать статистику";
            this.StartButton.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkLine);
            this.groupBox3.Controls.Add(this.checkPie);
            this.groupBox3.Controls.Add(this.checkTable);
            this.groupBox3.Controls.Add(this.checkBar);
            this.groupBox3.Controls.Add(this.checkColumn);
            this.groupBox3.Location = new System.Drawing.Point(820, 493);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(190, 147);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Форма вывода:";
            // 
            // checkLine
            // 
            this.checkLine.AutoSize = true;
            this.checkLine.Location = new System.Drawing.Point(15, 114);
            this.checkLine.Name = "checkLine";
            this.checkLine.Size = new System.Drawing.Size(64, 17);
            this.checkLine.TabIndex = 7;
            this.checkLine.Text = "График";
            this.checkLine.UseVisualStyleBackColor = true;
            // 
            // checkPie
            // 
            this.checkPie.AutoSize = true;
            this.checkPie.Location = new System.Drawing.Point(15, 91);
            this.checkPie.Name = "checkPie";
            this.checkPie.Size = new System.Drawing.Size(132, 17);
            this.checkPie.TabIndex = 7;
            this.checkPie.Text = "круговая диаграмма";
            this.checkPie.UseVisualStyleBackColor = true;
            // 
            // checkTable
            // 
            this.checkTable.AutoSize = true;
            this.checkTable.Location = new System.Drawing.Point(15, 21);
            this.checkTable.Name = "checkTable";
            this.checkTable.Size = new System.Drawing.Size(69, 17);
            this.checkTable.TabIndex = 7;
            this.checkTable.Text = "Таблица";
            this.checkTable.UseVisualStyleBackColor = true;
            // 
            // checkBar
            // 
            this.checkBar.AutoSize = true;
            this.checkBar.Location = new System.Drawing.Point(15, 69);
            this.checkBar.Name = "checkBar";
            this.checkBar.Size = new System.Drawing.Size(146, 17);
            this.checkBar.TabIndex = 7;
            this.checkBar.Text = "Линейчатая диаграмма";
            this.checkBar.UseVisualStyleBackColor = true;
            // 
            // checkColumn
            // 
            this.checkColumn.AutoSize = true;
            this.checkColumn.Location = new System.Drawing.Point(15, 46);
            this.checkColumn.Name = "checkColumn";
            this.checkColumn.Size = new System.Drawing.Size(146, 17);
            this.checkColumn.TabIndex = 7;
            this.checkColumn.Text = "Столбцевая диаграмма";
            this.checkColumn.UseVisualStyleBackColor = true;
            // 
            // comboYearSrav1
            // 
            this.comboYearSrav1.FormattingEnabled = true;
            this.comboYearSrav1.Items.AddRange(new object[] {
            "2005",
            "2006"});
            this.comboYearSrav1.Location = new System.Drawing.Point(85, 80);
            this.comboYearSrav1.Name = "comboYearSrav1";
            this.comboYearSrav1.Size = new System.Drawing.Size(104, 21);
            this.comboYearSrav1.TabIndex = 1;
            // 
            // ChallengeGroupBox
            // 
            this.ChallengeGroupBox.Controls.Add(this.buttonRemoveElement);
            this.ChallengeGroupBox.Controls.Add(this.buttonAddElement);
            this.ChallengeGroupBox.Controls.Add(this.groupBoxVibor);
            this.ChallengeGroupBox.Controls.Add(this.label2Vibor);
            this.ChallengeGroupBox.Controls.Add(this.label9);
            this.ChallengeGroupBox.Controls.Add(this.listBoxVibor);
            this.ChallengeGroupBox.Controls.Add(this.DetailGroupBox);
            this.ChallengeGroupBox.Controls.Add(this.listBox1);
            this.ChallengeGroupBox.Location = new System.Drawing.Point(50, 84);
            this.ChallengeGroupBox.Name = "ChallengeGroupBox";
            this.ChallengeGroupBox.Size = new System.Drawing.Size(960, 371);
            this.ChallengeGroupBox.TabIndex = 8;
            this.ChallengeGroupBox.TabStop = false;
            this.ChallengeGroupBox.Text = "Выбор элемента";
            // 
            // buttonRemoveElement
            // 
            this.buttonRemoveElement.Location = new System.Drawing.Point(923, 200);
            this.buttonRemoveElement.Name = "buttonRemoveElement";
            this.buttonRemoveElement.Size = new System.Drawing.Size(31, 27);
            this.buttonRemoveElement.TabIndex = 23;
            this.buttonRemoveElement.Text = "-";
            this.buttonRemoveElement.UseVisualStyleBackColor = true;
            // 
            // buttonAddElement
            // 
            this.buttonAddElement.Location = new System.Drawing.Point(923, 159);
            this.buttonAddElement.Name = "buttonAddElement";
            this.buttonAddElement.Size = new System.Drawing.Size(31, 27);
            this.buttonAddElement.TabIndex = 20;
            this.buttonAddElement.Text = "+";
            this.buttonAddElement.UseVisualStyleBackColor = true;
            // 
            // groupBoxVibor
            // 
            this.groupBoxVibor.Controls.Add(this.comboViborNameEn);
            this.groupBoxVibor.Controls.Add(this.radioViborByNameEn);
            this.groupBoxVibor.Controls.Add(this.comboViborCodeEn);
            this.groupBoxVibor.Controls.Add(this.comboViborCode);
            this.groupBoxVibor.Controls.Add(this.comboViborName);
            this.groupBoxVibor.Controls.Add(this.labelViborByCodeEng);
            this.groupBoxVibor.Controls.Add(this.radioViborByCode);
            this.groupBoxVibor.Controls.Add(this.radioViborByName);
            this.groupBoxVibor.Location = new System.Drawing.Point(245, 194);
            this.groupBoxVibor.Name = "groupBoxVibor";
            this.groupBoxVibor.Size = new System.Drawing.Size(368, 153);
            this.groupBoxVibor.TabIndex = 3;
            this.groupBoxVibor.TabStop = false;
            // 
            // comboViborNameEn
            // 
            this.comboViborNameEn.FormattingEnabled = true;
            this.comboViborNameEn.Location = new System.Drawing.Point(140, 48);
            this.comboViborNameEn.Name = "comboViborNameEn";
            this.comboViborNameEn.Size = new System.Drawing.Size(214, 21);
            this.comboViborNameEn.TabIndex = 13;
            // 
            // radioViborByNameEn
            // 
            this.radioViborByNameEn.AutoSize = true;
            this.radioViborByNameEn.Location = new System.Drawing.Point(12, 49);
            this.radioViborByNameEn.Name = "radioViborByNameEn";
            this.radioViborByNameEn.Size = new System.Drawing.Size(124, 17);
            this.radioViborByNameEn.TabIndex = 12;
            this.radioViborByNameEn.TabStop = true;
            this.radioViborByNameEn.Text = "По названию (англ)";
            this.radioViborByNameEn.UseVisualStyleBackColor = true;
            // 
            // comboViborCodeEn
            // 
            this.comboViborCodeEn.FormattingEnabled = true;
            this.comboViborCodeEn.Location = new System.Drawing.Point(255, 104);
            this.comboViborCodeEn.Name = "comboViborCodeEn";
            this.comboViborCodeEn.Size = new System.Drawing.Size(100, 21);
            this.comboViborCodeEn.TabIndex = 11;
            // 
            // comboViborCode
            // 
            this.comboViborCode.FormattingEnabled = true;
            this.comboViborCode.Location = new System.Drawing.Point(255, 77);
            this.comboViborCode.Name = "comboViborCode";
            this.comboViborCode.Size = new System.Drawing.Size(100, 21);
            this.comboViborCode.TabIndex = 10;
            // 
            // comboViborName
            // 
            this.comboViborName.FormattingEnabled = true;
            this.comboViborName.Location = new System.Drawing.Point(118, 19);
            this.comboViborName.Name = "comboViborName";
            this.comboViborName.Size = new System.Drawing.Size(236, 21);
            this.comboViborName.TabIndex = 9;
            // 
            // labelViborByCodeEng
            // 
            this.labelViborByCodeEng.AutoSize = true;
            this.labelViborByCodeEng.Location = new System.Drawing.Point(12, 108);
            this.labelViborByCodeEng.Name = "labelViborByCodeEng";
            this.labelViborByCodeEng.Size = new System.Drawing.Size(97, 17);
            this.labelViborByCodeEng.TabIndex = 2;
            this.labelViborByCodeEng.TabStop = true;
            this.labelViborByCodeEng.Text = "По коду (англ)";
            this.labelViborByCodeEng.UseVisualStyleBackColor = true;
            // 
            // radioViborByCode
            // 
            this.radioViborByCode.AutoSize = true;
            this.radioViborByCode.Location = new System.Drawing.Point(12, 85);
            this.radioViborByCode.Name = "radioViborByCode";
            this.radioViborByCode.Size = new System.Drawing.Size(65, 17);
            this.radioViborByCode.TabIndex = 1;
            this.radioViborByCode.TabStop = true;
            this.radioViborByCode.Text = "По коду";
            this.radioViborByCode.UseVisualStyleBackColor = true;
            // 
            // radioViborByName
            // 
            this.radioViborByName.AutoSize = true;
            this.radioViborByName.Location = new System.Drawing.Point(12, 20);
            this.radioViborByName.Name = "radioViborByName";
            this.radioViborByName.Size = new System.Drawing.Size(92, 17);
            this.radioViborByName.TabIndex = 0;
            this.radioViborByName.TabStop = true;
            this.radioViborByName.Text = "По названию";
            this.radioViborByName.UseVisualStyleBackColor = true;
            // 
            // label2Vibor
            // 
            this.label2Vibor.AutoSize = true;
            this.label2Vibor.Location = new System.Drawing.Point(364, 166);
            this.label2Vibor.Name = "label2Vibor";
            this.label2Vibor.Size = new System.Drawing.Size(81, 13);
            this.label2Vibor.TabIndex = 22;
            this.label2Vibor.Text = "Выбор города:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(626, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(123, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Выбранные элементы:";
            // 
            // listBoxVibor
            // 
            this.listBoxVibor.FormattingEnabled = true;
            this.listBoxVibor.Location = new System.Drawing.Point(629, 44);
            this.listBoxVibor.Name = "listBoxVibor";
            this.listBoxVibor.Size = new System.Drawing.Size(288, 303);
            this.listBoxVibor.TabIndex = 20;
            // 
            // DetailGroupBox
            // 
            this.DetailGroupBox.Controls.Add(this.AllRadioButton);
            this.DetailGroupBox.Controls.Add(this.SomeRadioButton);
            this.DetailGroupBox.Controls.Add(this.OneRadioButton);
            this.DetailGroupBox.Location = new System.Drawing.Point(324, 31);
            this.DetailGroupBox.Name = "DetailGroupBox";
            this.DetailGroupBox.Size = new System.Drawing.Size(200, 100);
            this.DetailGroupBox.TabIndex = 1;
            this.DetailGroupBox.TabStop = false;
            this.DetailGroupBox.Text = "Детализация:";
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.AutoSize = true;
            this.AllRadioButton.Location = new System.Drawing.Point(20, 64);
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.Size = new System.Drawing.Size(98, 17);
            this.AllRadioButton.TabIndex = 2;
            this.AllRadioButton.TabStop = true;
            this.AllRadioButton.Text = "Все элементы";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            // 
            // SomeRadioButton
            // 
            this.SomeRadioButton.AutoSize = true;
            this.SomeRadioButton.Location = new System.Drawing.Point(20, 42);
            this.SomeRadioButton.Name = "SomeRadioButton";
            this.SomeRadioButton.Size = new System.Drawing.Size(139, 17);
            this.SomeRadioButton.TabIndex = 1;
            this.SomeRadioButton.TabStop = true;
            this.SomeRadioButton.Text = "Несколько элементов";
            this.SomeRadioButton.UseVisualStyleBackColor = true;
            // 
            // OneRadioButton
            // 
            this.OneRadioButton.AutoSize = true;
            this.OneRadioButton.Location = new System.Drawing.Point(20, 20);
            this.OneRadioButton.Name = "OneRadioButton";
            this.OneRadioButton.Size = new System.Drawing.Size(97, 17);
            this.OneRadioButton.TabIndex = 0;
            this.OneRadioButton.TabStop = true;
            this.OneRadioButton.Text = "Один элемент";
            this.OneRadioButton.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Items.AddRange(new object[] {
            "ВП РФ",
            "ЗЦ (ВЗЦ)",
            "РЦ (ВРЦ)",
            "Секторы ОВД",
            "Пункты ОВД",
            "Аэропорты",
            "Системы транзитных маршрутов",
            "Участки ВТ",
            "Коридоры (точи) вх/вых в/из ВП РФ",
            "Точки ПОД",
            "Авиакомпании",
            "Полеты между парами государств",
            "Полеты между парами городов",
            "Полеты между парами аэропортов"});
            this.listBox1.Location = new System.Drawing.Point(19, 31);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(202, 316);
            this.listBox1.TabIndex = 0;
            // 
            // labelHead
            // 
            this.labelHead.AutoSize = true;
            this.labelHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelHead.Location = new System.Drawing.Point(129, 32);
            this.labelHead.Name = "labelHead";
            this.labelHead.Size = new System.Drawing.Size(803, 20);
            this.labelHead.TabIndex = 14;
            this.labelHead.Text = "Отчетность по количеству полетов воздушных судов в ВП РФ по видам                     " +
                "полетов";
            this.labelHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboYearSrav2);
            this.groupBox2.Controls.Add(this.comboYearSrav1);
            this.groupBox2.Controls.Add(this.comboYearNakopl);
            this.groupBox2.Controls.Add(this.dateTimePicker2);
            this.groupBox2.Controls.Add(this.labelYears);
            this.groupBox2.Controls.Add(this.dateTimePicker1);
            this.groupBox2.Controls.Add(this.labelYear);
            this.groupBox2.Location = new System.Drawing.Point(460, 493);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(336, 133);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Выбор периода (года)";
            // 
            // comboYearSrav2
            // 
            this.comboYearSrav2.FormattingEnabled = true;
            this.comboYearSrav2.Items.AddRange(new object[] {
            "2005",
            "2006"});
            this.comboYearSrav2.Location = new System.Drawing.Point(219, 80);
            this.comboYearSrav2.Name = "comboYearSrav2";
            this.comboYearSrav2.Size = new System.Drawing.Size(104, 21);
            this.comboYearSrav2.TabIndex = 4;
            // 
            // radioZaPeriod
            // 
            this.radioZaPeriod.AutoSize = true;
            this.radioZaPeriod.Location = new System.Drawing.Point(20, 39);
            this.radioZaPeriod.Name = "radioZaPeriod";
            this.radioZaPeriod.Size = new System.Drawing.Size(77, 17);
            this.radioZaPeriod.TabIndex = 0;
            this.radioZaPeriod.TabStop = true;
            this.radioZaPeriod.Text = "За период";
            this.radioZaPeriod.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioSravnen);
            this.groupBox1.Controls.Add(this.radioNakoplen);
            this.groupBox1.Controls.Add(this.radioZaPeriod);
            this.groupBox1.Location = new System.Drawing.Point(261, 492);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 134);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Тип отчетности:";
            // 
            // AkPolRadioButton
            // 
            this.AkPolRadioButton.AutoSize = true;
            this.AkPolRadioButton.Location = new System.Drawing.Point(20, 91);
            this.AkPolRadioButton.Name = "AkPolRadioButton";
            this.AkPolRadioButton.Size = new System.Drawing.Size(161, 17);
            this.AkPolRadioButton.TabIndex = 2;
            this.AkPolRadioButton.TabStop = true;
            this.AkPolRadioButton.Text = "По группам авиакомпаний";
            this.AkPolRadioButton.UseVisualStyleBackColor = true;
            // 
            // FormGroupBox
            // 
            this.FormGroupBox.Controls.Add(this.AkPolRadioButton);
            this.FormGroupBox.Controls.Add(this.HarPolRadioButton);
            this.FormGroupBox.Controls.Add(this.TipPolRadioButton);
            this.FormGroupBox.Controls.Add(this.VidPolRadioButton);
            this.FormGroupBox.Location = new System.Drawing.Point(50, 492);
            this.FormGroupBox.Name = "FormGroupBox";
            this.FormGroupBox.Size = new System.Drawing.Size(190, 134);
            this.FormGroupBox.TabIndex = 9;
            this.FormGroupBox.TabStop = false;
            this.FormGroupBox.Text = "Тип формы:";
            // 
            // HarPolRadioButton
            // 
            this.HarPolRadioButton.AutoSize = true;
            this.HarPolRadioButton.Location = new System.Drawing.Point(20, 68);
            this.HarPolRadioButton.Name = "HarPolRadioButton";
            this.HarPolRadioButton.Size = new System.Drawing.Size(137, 17);
            this.HarPolRadioButton.TabIndex = 2;
            this.HarPolRadioButton.TabStop = true;
            this.HarPolRadioButton.Text = "По характеру полетов";
            this.HarPolRadioButton.UseVisualStyleBackColor = true;
            // 
            // TipPolRadioButton
            // 
            this.TipPolRadioButton.AutoSize = true;
            this.TipPolRadioButton.Location = new System.Drawing.Point(20, 46);
            this.TipPolRadioButton.Name = "TipPolRadioButton";
            this.TipPolRadioButton.Size = new System.Drawing.Size(117, 17);
            this.TipPolRadioButton.TabIndex = 1;
            this.TipPolRadioButton.TabStop = true;
            this.TipPolRadioButton.Text = "По типам полетов";
            this.TipPolRadioButton.UseVisualStyleBackColor = true;
            // 
            // VidPolRadioButton
            // 
            this.VidPolRadioButton.AutoSize = true;
            this.VidPolRadioButton.Location = new System.Drawing.Point(20, 24);
            this.VidPolRadioButton.Name = "VidPolRadioButton";
            this.VidPolRadioButton.Size = new System.Drawing.Size(118, 17);
            this.VidPolRadioButton.TabIndex = 0;
            this.VidPolRadioButton.TabStop = true;
            this.VidPolRadioButton.Text = "По видам полетов";
            this.VidPolRadioButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "№1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 476);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "№2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 476);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "№3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(435, 476);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "№4";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(795, 476);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "№5";
            // 
            // InputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1057, 762);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.ChallengeGroupBox);
            this.Controls.Add(this.labelHead);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.FormGroupBox);
            this.Name = "InputForm";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ChallengeGroupBox.ResumeLayout(false);
            this.ChallengeGroupBox.PerformLayout();
            this.groupBoxVibor.ResumeLayout(false);
            this.groupBoxVibor.PerformLayout();
            this.DetailGroupBox.ResumeLayout(false);
            this.DetailGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.FormGroupBox.ResumeLayout(false);
            this.FormGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioSravnen;
        private System.Windows.Forms.ComboBox comboYearNakopl;
        private System.Windows.Forms.RadioButton radioNakoplen;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label labelYears;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkLine;
        private System.Windows.Forms.CheckBox checkPie;
        private System.Windows.Forms.CheckBox checkTable;
        private System.Windows.Forms.CheckBox checkBar;
        private System.Windows.Forms.CheckBox checkColumn;
        private System.Windows.Forms.ComboBox comboYearSrav1;
        private System.Windows.Forms.GroupBox ChallengeGroupBox;
        private System.Windows.Forms.GroupBox DetailGroupBox;
        private System.Windows.Forms.RadioButton AllRadioButton;
        private System.Windows.Forms.RadioButton SomeRadioButton;
        private System.Windows.Forms.RadioButton OneRadioButton;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label labelHead;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioZaPeriod;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton AkPolRadioButton;
        private System.Windows.Forms.GroupBox FormGroupBox;
        private System.Windows.Forms.RadioButton HarPolRadioButton;
        private System.Windows.Forms.RadioButton TipPolRadioButton;
        private System.Windows.Forms.RadioButton VidPolRadioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListBox listBoxVibor;
        private System.Windows.Forms.Label label2Vibor;
        private System.Windows.Forms.GroupBox groupBoxVibor;
        private System.Windows.Forms.RadioButton radioViborByCode;
        private System.Windows.Forms.RadioButton radioViborByName;
        private System.Windows.Forms.ComboBox comboViborCode;
        private System.Windows.Forms.ComboBox comboViborName;
        private System.Windows.Forms.Button buttonAddElement;
        private System.Windows.Forms.ComboBox comboViborCodeEn;
        private System.Windows.Forms.RadioButton labelViborByCodeEng;
        private System.Windows.Forms.ComboBox comboViborNameEn;
        private System.Windows.Forms.RadioButton radioViborByNameEn;
        private System.Windows.Forms.ComboBox comboYearSrav2;
        private System.Windows.Forms.Button buttonRemoveElement; 
    }
}
