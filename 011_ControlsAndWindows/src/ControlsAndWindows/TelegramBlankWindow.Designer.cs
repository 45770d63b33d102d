namespace ControlsAndWindows
{
    partial class TelegramBlankWindow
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._mainPanel = new System.Windows.Forms.Panel();
            this._route = new ControlsAndWindows.SRichTextBox();
            this._departure = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this._destination = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this._aircraftCategory = new System.Windows.Forms.ComboBox();
            this._equipment = new System.Windows.Forms.ComboBox();
            this._altMod = new System.Windows.Forms.ComboBox();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this._speedMod = new System.Windows.Forms.ComboBox();
            this._flightType = new System.Windows.Forms.ComboBox();
            this._flightRule = new System.Windows.Forms.ComboBox();
            this._alt = new System.Windows.Forms.TextBox();
            this._speed = new System.Windows.Forms.TextBox();
            this._depTime = new System.Windows.Forms.TextBox();
            this._destTime = new System.Windows.Forms.TextBox();
            this._aircraftType = new System.Windows.Forms.ComboBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this._reservedPorts = new System.Windows.Forms.TextBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this._number = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this._typeCB = new System.Windows.Forms.ComboBox();
            this._mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainPanel
            // 
            this._mainPanel.Controls.Add(this._route);
            this._mainPanel.Controls.Add(this._departure);
            this._mainPanel.Controls.Add(this.label9);
            this._mainPanel.Controls.Add(this._destination);
            this._mainPanel.Controls.Add(this.label8);
            this._mainPanel.Controls.Add(this.label11);
            this._mainPanel.Controls.Add(this.label10);
            this._mainPanel.Controls.Add(this.label12);
            this._mainPanel.Controls.Add(this.label14);
            this._mainPanel.Controls.Add(this.label15);
            this._mainPanel.Controls.Add(this.label13);
            this._mainPanel.Controls.Add(this.label30);
            this._mainPanel.Controls.Add(this.label16);
            this._mainPanel.Controls.Add(this.label17);
            this._mainPanel.Controls.Add(this.label18);
            this._mainPanel.Controls.Add(this.label28);
            this._mainPanel.Controls.Add(this.label29);
            this._mainPanel.Controls.Add(this.label31);
            this._mainPanel.Controls.Add(this._aircraftCategory);
            this._mainPanel.Controls.Add(this._equipment);
            this._mainPanel.Controls.Add(this._altMod);
            this._mainPanel.Controls.Add(this.comboBox9);
            this._mainPanel.Controls.Add(this._speedMod);
            this._mainPanel.Controls.Add(this._flightType);
            this._mainPanel.Controls.Add(this._flightRule);
            this._mainPanel.Controls.Add(this._alt);
            this._mainPanel.Controls.Add(this._speed);
            this._mainPanel.Controls.Add(this._depTime);
            this._mainPanel.Controls.Add(this._destTime);
            this._mainPanel.Controls.Add(this._aircraftType);
            this._mainPanel.Controls.Add(this.textBox13);
            this._mainPanel.Controls.Add(this.textBox12);
            this._mainPanel.Controls.Add(this.textBox14);
            this._mainPanel.Controls.Add(this.textBox15);
            this._mainPanel.Controls.Add(this.textBox17);
            this._mainPanel.Controls.Add(this._reservedPorts);
            this._mainPanel.Controls.Add(this.textBox19);
            this._mainPanel.Controls.Add(this.textBox18);
            this._mainPanel.Controls.Add(this._number);
            this._mainPanel.Controls.Add(this.label32);
            this._mainPanel.Controls.Add(this._typeCB);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(0, 20);
            this._mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.Size = new System.Drawing.Size(611, 370);
            this._mainPanel.TabIndex = 1;
            // 
            // _route
            // 
            this._route.Location = new System.Drawing.Point(6, 118);
            this._route.Name = "_route";
            this._route.Size = new System.Drawing.Size(444, 60);
            this._route.TabIndex = 180;
            this._route.Text = "";
            // 
            // _departure
            // 
            this._departure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._departure.FormattingEnabled = true;
            this._departure.Items.AddRange(new object[] {
            "УРВА",
            "УРВВ",
            "УРВД",
            "УРВИ",
            "УРВК",
            "УРКА",
            "УРКВ",
            "УРКГ",
            "УРКЕ",
            "УРКК",
            "УРКМ",
            "УРКР",
            "УРКС",
            "УРКТ",
            "УРКХ",
            "УРМГ",
            "УРМЕ",
            "УРМК",
            "УРМЛ",
            "УРММ",
            "УРМН",
            "УРМО",
            "УРМП",
            "УРМС",
            "УРМТ",
            "УРМФ",
            "УРРА",
            "УРРВ",
            "УРРЕ",
            "УРРИ",
            "УРРМ",
            "УРРР",
            "УРРС",
            "УРРТ",
            "УРРХ",
            "УРРЫ",
            "УРРЯ",
            "УРСА",
            "УРСС",
            "ЬРАК",
            "ЬРАП",
            "ЬРАС",
            "ЬРВА",
            "ЬРВБ",
            "ЬРВГ",
            "ЬРВЖ",
            "ЬРВИ",
            "ЬРВЙ",
            "ЬРВЛ",
            "ЬРВМ",
            "ЬРВТ",
            "ЬРВФ",
            "ЬРВХ",
            "ЬРКА",
            "ЬРКБ",
            "ЬРКВ",
            "ЬРКГ",
            "ЬРКЕ",
            "ЬРКЛ",
            "ЬРКО",
            "ЬРКП",
            "ЬРКР",
            "ЬРКТ",
            "ЬРКХ",
            "ЬРМБ",
            "ЬРМВ",
            "ЬРМД",
            "ЬРМИ",
            "ЬРМН",
            "ЬРМР",
            "ЬРМТ",
            "ЬРМУ",
            "ЬРМФ",
            "ЬРМХ",
            "ЬРРБ",
            "ЬРРВ",
            "ЬРРГ",
            "ЬРРД",
            "ЬРРЕ",
            "ЬРРЖ",
            "ЬРРИ",
            "ЬРРЙ",
            "ЬРРК",
            "ЬРРЛ",
            "ЬРРМ",
            "ЬРРН",
            "ЬРРО",
            "ЬРРП",
            "ЬРРТ",
            "ЬРРФ",
            "ЬРРЦ",
            "ЬРСК",
            "ЬРСС"});
            this._departure.Location = new System.Drawing.Point(24, 63);
            this._departure.Name = "_departure";
            this._departure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._departure.Size = new System.Drawing.Size(73, 21);
            this._departure.TabIndex = 142;
            this._departure.Text = "УУБН";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(103, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(12, 13);
            this.label9.TabIndex = 179;
            this.label9.Text = "/";
            // 
            // _destination
            // 
            this._destination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._destination.FormattingEnabled = true;
            this._destination.Items.AddRange(new object[] {
            "УРВА",
            "УРВВ",
            "УРВД",
            "УРВИ",
            "УРВК",
            "УРКА",
            "УРКВ",
            "УРКГ",
            "УРКЕ",
            "УРКК",
            "УРКМ",
            "УРКР",
            "УРКС",
            "УРКТ",
            "УРКХ",
            "УРМГ",
            "УРМЕ",
            "УРМК",
            "УРМЛ",
            "УРММ",
            "УРМН",
            "УРМО",
            "УРМП",
            "УРМС",
            "УРМТ",
            "УРМФ",
            "УРРА",
            "УРРВ",
            "УРРЕ",
            "УРРИ",
            "УРРМ",
            "УРРР",
            "УРРС",
            "УРРТ",
            "УРРХ",
            "УРРЫ",
            "УРРЯ",
            "УРСА",
            "УРСС",
            "ЬРАК",
            "ЬРАП",
            "ЬРАС",
            "ЬРВА",
            "ЬРВБ",
            "ЬРВГ",
            "ЬРВЖ",
            "ЬРВИ",
            "ЬРВЙ",
            "ЬРВЛ",
            "ЬРВМ",
            "ЬРВТ",
            "ЬРВФ",
            "ЬРВХ",
            "ЬРКА",
            "ЬРКБ",
            "ЬРКВ",
            "ЬРКГ",
            "ЬРКЕ",
            "ЬРКЛ",
            "ЬРКО",
            "ЬРКП",
            "ЬРКР",
            "ЬРКТ",
            "ЬРКХ",
            "ЬРМБ",
            "ЬРМВ",
            "ЬРМД",
            "ЬРМИ",
            "ЬРМН",
            "ЬРМР",
            "ЬРМТ",
            "ЬРМУ",
            "ЬРМФ",
            "ЬРМХ",
            "ЬРРБ",
            "ЬРРВ",
            "ЬРРГ",
            "ЬРРД",
            "ЬРРЕ",
            "ЬРРЖ",
            "ЬРРИ",
            "ЬРРЙ",
            "ЬРРК",
            "ЬРРЛ",
            "ЬРРМ",
            "ЬРРН",
            "ЬРРО",
            "ЬРРП",
            "ЬРРТ",
            "ЬРРФ",
            "ЬРРЦ",
            "ЬРСК",
            "ЬРСС"});
            this._destination.Location = new System.Drawing.Point(24, 184);
            this._destination.Name = "_destination";
            this._destination.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._destination.Size = new System.Drawing.Size(73, 21);
            this._destination.TabIndex = 141;
            this._destination.Text = "УУБН";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(253, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 13);
            this.label8.TabIndex = 178;
            this.label8.Text = "/";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(12, 13);
            this.label11.TabIndex = 171;
            this.label11.Text = "–";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 187);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(12, 13);
            this.label10.TabIndex = 170;
            this.label10.Text = "–";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 214);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 13);
            this.label12.TabIndex = 169;
            this.label12.Text = "– ДАТА/";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 66);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 13);
            this.label14.TabIndex = 168;
            this.label14.Text = "–";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 39);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(12, 13);
            this.label15.TabIndex = 172;
            this.label15.Text = "–";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(103, 214);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 167;
            this.label13.Text = "ЕЕТ/";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(162, 39);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(12, 13);
            this.label30.TabIndex = 165;
            this.label30.Text = "–";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(21, 240);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(32, 13);
            this.label16.TabIndex = 176;
            this.label16.Text = "РЕГ/";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(224, 240);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(33, 13);
            this.label17.TabIndex = 177;
            this.label17.Text = "СТС/";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(103, 240);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 13);
            this.label18.TabIndex = 175;
            this.label18.Text = "МИН/";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(306, 239);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(39, 13);
            this.label28.TabIndex = 173;
            this.label28.Text = "ФИО/";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(21, 266);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(35, 13);
            this.label29.TabIndex = 174;
            this.label29.Text = "РМК/";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(162, 13);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(12, 13);
            this.label31.TabIndex = 166;
            this.label31.Text = "–";
            // 
            // _aircraftCategory
            // 
            this._aircraftCategory.FormattingEnabled = true;
            this._aircraftCategory.Items.AddRange(new object[] {
            "Л",
            "М",
            "Х"});
            this._aircraftCategory.Location = new System.Drawing.Point(121, 36);
            this._aircraftCategory.Name = "_aircraftCategory";
            this._aircraftCategory.Size = new System.Drawing.Size(35, 21);
            this._aircraftCategory.TabIndex = 161;
            this._aircraftCategory.Text = "Л";
            // 
            // _equipment
            // 
            this._equipment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this._equipment.FormattingEnabled = true;
            this._equipment.Items.AddRange(new object[] {
            "Ц ",
            "У",
            "Х",
            "Ж",
            "И ",
            "Ы ",
            "Й",
            "В",
            "Л",
            "М ",
            "З",
            "О"});
            this._equipment.Location = new System.Drawing.Point(180, 36);
            this._equipment.Name = "_equipment";
            this._equipment.Size = new System.Drawing.Size(67, 21);
            this._equipment.TabIndex = 162;
            this._equipment.Text = "Н";
            // 
            // _altMod
            // 
            this._altMod.FormattingEnabled = true;
            this._altMod.Items.AddRange(new object[] {
            "М",
            "С"});
            this._altMod.Location = new System.Drawing.Point(103, 91);
            this._altMod.Name = "_altMod";
            this._altMod.Size = new System.Drawing.Size(35, 21);
            this._altMod.TabIndex = 158;
            this._altMod.Text = "М";
            // 
            // comboBox9
            // 
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Items.AddRange(new object[] {
            "А ",
            "Ц ",
            "Ь ",
            "П ",
            "И ",
            "С "});
            this.comboBox9.Location = new System.Drawing.Point(271, 36);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(35, 21);
            this.comboBox9.TabIndex = 163;
            this.comboBox9.Text = "Ц ";
            // 
            // _speedMod
            // 
            this._speedMod.FormattingEnabled = true;
            this._speedMod.Items.AddRange(new object[] {
            "К",
            "М",
            "С"});
            this._speedMod.Location = new System.Drawing.Point(24, 90);
            this._speedMod.Name = "_speedMod";
            this._speedMod.Size = new System.Drawing.Size(35, 21);
            this._speedMod.TabIndex = 159;
            this._speedMod.Text = "К";
            // 
            // _flightType
            // 
            this._flightType.FormattingEnabled = true;
            this._flightType.Items.AddRange(new object[] {
            "С",
            "Н",
            "М",
            "Г",
            "Ь"});
            this._flightType.Location = new System.Drawing.Point(239, 9);
            this._flightType.Name = "_flightType";
            this._flightType.Size = new System.Drawing.Size(35, 21);
            this._flightType.TabIndex = 160;
            this._flightType.Text = "Н";
            // 
            // _flightRule
            // 
            this._flightRule.FormattingEnabled = true;
            this._flightRule.Items.AddRange(new object[] {
            "Ж",
            "И",
            "Ы",
            "З"});
            this._flightRule.Location = new System.Drawing.Point(180, 9);
            this._flightRule.Name = "_flightRule";
            this._flightRule.Size = new System.Drawing.Size(35, 21);
            this._flightRule.TabIndex = 157;
            this._flightRule.Text = "Ж";
            // 
            // _alt
            // 
            this._alt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._alt.Location = new System.Drawing.Point(144, 92);
            this._alt.Name = "_alt";
            this._alt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._alt.Size = new System.Drawing.Size(32, 20);
            this._alt.TabIndex = 147;
            this._alt.Text = "ПВП";
            // 
            // _speed
            // 
            this._speed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._speed.Location = new System.Drawing.Point(65, 91);
            this._speed.Name = "_speed";
            this._speed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._speed.Size = new System.Drawing.Size(32, 20);
            this._speed.TabIndex = 149;
            this._speed.Text = "0840";
            // 
            // _depTime
            // 
            this._depTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._depTime.Location = new System.Drawing.Point(103, 63);
            this._depTime.Name = "_depTime";
            this._depTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._depTime.Size = new System.Drawing.Size(32, 20);
            this._depTime.TabIndex = 144;
            this._depTime.Text = "0840";
            // 
            // _destTime
            // 
            this._destTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._destTime.Location = new System.Drawing.Point(106, 184);
            this._destTime.Name = "_destTime";
            this._destTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._destTime.Size = new System.Drawing.Size(32, 20);
            this._destTime.TabIndex = 148;
            this._destTime.Text = "0840";
            // 
            // _aircraftType
            // 
            this._aircraftType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._aircraftType.FormattingEnabled = true;
            this._aircraftType.Items.AddRange(new object[] {
            "35",
            "37",
            "A10",
            "A109",
            "A10A",
            "A115",
            "A122",
            "A124",
            "A140",
            "A19",
            "A205",
            "A21",
            "A211",
            "A212",
            "A22",
            "A225",
            "A22J",
            "A23",
            "A25",
            "A27",
            "A300",
            "A306",
            "A30B",
            "A310",
            "A318",
            "A319",
            "A320",
            "A321",
            "A330",
            "A332",
            "A333",
            "A340",
            "A342",
            "A343",
            "A345",
            "A346",
            "A388",
            "A3ST",
            "A4",
            "A412",
            "A50",
            "A6",
            "A61",
            "A7",
            "A748",
            "A890",
            "A9",
            "A900",
            "A960",
            "AB11",
            "AB15",
            "AB18",
            "AG5M",
            "AG9B",
            "AEST",
            "AV23",
            "AJ25",
            "AJET",
            "ALIZ",
            "ALO3",
            "AN12",
            "AN14",
            "AN2",
            "AN22",
            "AN24",
            "AN26",
            "AN28",
            "AN2M",
            "AN3",
            "AN30",
            "AN32",
            "AN38",
            "AN4R",
            "AN5M",
            "AN70",
            "AN72",
            "AN74",
            "AN8",
            "ANST",
            "AP20",
            "ARVA",
            "ARON",
            "AS02",
            "AS16",
            "AS32",
            "AS50",
            "AS55",
            "AS65",
            "ASTR",
            "AT3",
            "AT42",
            "AT43",
            "AT44",
            "AT45",
            "AT72",
            "ATZP",
            "ATZT",
            "ATL",
            "ATLA",
            "ATP",
            "ATR",
            "AH1",
            "AC11",
            "AC68",
            "AC6T",
            "AC80",
            "AC90",
            "ACRD",
            "AY22",
            "B06",
            "B06T",
            "B1",
            "B103",
            "B105",
            "B112",
            "B12",
            "B14A",
            "B190",
            "B212",
            "B214",
            "B222",
            "B230",
            "B25",
            "B26",
            "B350",
            "B412",
            "B430",
            "B461",
            "B462",
            "B463",
            "B52",
            "B701",
            "B703",
            "B707",
            "B712",
            "B720",
            "B721",
            "B722",
            "B727",
            "B72S",
            "B731",
            "B732",
            "B733",
            "B734",
            "B735",
            "B736",
            "B737",
            "B738",
            "B739",
            "B73A",
            "B73B",
            "B73F",
            "B73C",
            "B741",
            "B742",
            "B743",
            "B744",
            "B747",
            "B74A",
            "B74B",
            "B74D",
            "B74R",
            "B74S",
            "B74F",
            "B752",
            "B753",
            "B757",
            "B762",
            "B763",
            "B764",
            "B767",
            "B772",
            "B773",
            "B777",
            "BA10",
            "BA11",
            "BA31",
            "BA41",
            "BA46",
            "BALL",
            "BATP",
            "BDOG",
            "BE02",
            "BE10",
            "BE12",
            "BE18",
            "BE19",
            "BE20",
            "BE2H",
            "BE30",
            "BE32",
            "BE33",
            "BE35",
            "BE36",
            "BE3B",
            "BE3L",
            "BE40",
            "BE55",
            "BE58",
            "BE6",
            "BE60",
            "BE65",
            "BE76",
            "BE77",
            "BE80",
            "BE90",
            "BE95",
            "BE99",
            "BE9L",
            "BE9T",
            "BE9F",
            "BELF",
            "BER2",
            "BER4",
            "BEST",
            "BJ40",
            "BK17",
            "BL8",
            "BN2",
            "BN2P",
            "BN2T",
            "BN3",
            "BRB2",
            "BS60",
            "BSTP",
            "BUC",
            "BH04",
            "BH05",
            "BH06",
            "BH09",
            "BH12",
            "BH22",
            "BH41",
            "W3",
            "WA12",
            "WA41",
            "WA50",
            "WA54",
            "WA80",
            "WA81",
            "WW24",
            "WLL",
            "WLSK",
            "WLCM",
            "G115",
            "G159",
            "G164",
            "G200",
            "G21T",
            "G222",
            "G2GL",
            "G3",
            "G4SG",
            "G64",
            "G73T",
            "GA20",
            "GA2C",
            "GA84",
            "GAZL",
            "GALS",
            "GALX",
            "GL25",
            "GL5T",
            "GLAS",
            "GLEX",
            "GLID",
            "GLF2",
            "GLF3",
            "GLF4",
            "GLF5",
            "GM17",
            "GR15",
            "GULF",
            "GYRO",
            "D11",
            "D140",
            "D228",
            "D28D",
            "D328",
            "DA01",
            "DA10",
            "DA20",
            "DA21",
            "DA50",
            "DA90",
            "DV20",
            "DIMO",
            "DNGO",
            "DO27",
            "DO28",
            "DR10",
            "DR40",
            "DR42",
            "DR44",
            "DR46",
            "DR48",
            "DUB1",
            "DUB2",
            "DH1",
            "DH2",
            "DH3",
            "DH4",
            "DH5",
            "DH6",
            "DH7",
            "DH8",
            "DH83",
            "DH8A",
            "DH8B",
            "DH8D",
            "DH8C",
            "DHC1",
            "DHC2",
            "DHC3",
            "DHC4",
            "DHC5",
            "DHC6",
            "DHC7",
            "DHC8",
            "DC10",
            "DC3",
            "DC3S",
            "DC4",
            "DC6",
            "DC7",
            "DC8",
            "DC85",
            "DC86",
            "DC87",
            "DC8S",
            "DC8Q",
            "DC9",
            "DC91",
            "DC92",
            "DC93",
            "DC94",
            "DC95",
            "DC9Q",
            "E110",
            "E111",
            "E120",
            "E121",
            "E135",
            "E145",
            "E170",
            "E190",
            "E2",
            "E201",
            "E25",
            "E3",
            "E312",
            "E326",
            "E3A",
            "E3TF",
            "E3CF",
            "E400",
            "E45X",
            "E6",
            "E711",
            "E720",
            "E721",
            "E767",
            "E810",
            "E820",
            "E9",
            "EA30",
            "EA31",
            "EA32",
            "EA33",
            "EA34",
            "EA6B",
            "ELTR",
            "EN28",
            "EN48",
            "EC35",
            "ETAR",
            "EH10",
            "EH28",
            "EH80",
            "EC20",
            "EC30",
            "EC55",
            "EXPL",
            "V10",
            "VA17",
            "VECT",
            "VISC",
            "VMT",
            "VTOR",
            "VF14",
            "VC10",
            "VC11",
            "VC7",
            "VC8",
            "Z37T",
            "Z42",
            "Z50",
            "I103",
            "I114",
            "I115",
            "I153",
            "I16",
            "I3",
            "I62M",
            "I78M",
            "IA50",
            "IA58",
            "IL14",
            "IL18",
            "IL28",
            "IL38",
            "IL62",
            "IL76",
            "IL86",
            "IL96",
            "IPAN",
            "IR23",
            "IR25",
            "IR27",
            "IR28",
            "IS28",
            "IC16",
            "IC23",
            "IC25",
            "IC27",
            "IC28",
            "IC30",
            "IC8M",
            "J328",
            "J728",
            "JAGR",
            "JS31",
            "JS32",
            "JS41",
            "JSTA",
            "JSTB",
            "JU52",
            "JC21",
            "JCOM",
            "K126",
            "K226",
            "K35A",
            "K35E",
            "K35R",
            "KA16",
            "KA18",
            "KA25",
            "KA26",
            "KA27",
            "KA32",
            "KA50",
            "KA52",
            "KA62",
            "KE3",
            "CONC",
            "KSTK",
            "KH07",
            "KH17",
            "KC10",
            "L10",
            "L101",
            "L13M",
            "L188",
            "L19",
            "L200",
            "L29",
            "L295",
            "L29A",
            "L29B",
            "L329",
            "L382",
            "L39",
            "L410",
            "L49",
            "L610",
            "L749",
            "LA25",
            "LA4",
            "LA42",
            "LAKX",
            "LAMA",
            "LJ24",
            "LJ25",
            "LJ31",
            "LJ35",
            "LJ45",
            "LJ55",
            "LJ60",
            "LR24",
            "LR25",
            "LR31",
            "LR35",
            "LR36",
            "LR55",
            "LR60",
            "LYNX",
            "M101",
            "M17",
            "M18",
            "M20",
            "M200",
            "M203",
            "M20P",
            "M20T",
            "M326",
            "M339",
            "M34V",
            "M4",
            "M5",
            "M55",
            "M6",
            "M7",
            "MBK7",
            "MG15",
            "MG17",
            "MG19",
            "MG21",
            "MG23",
            "MG25",
            "MG29",
            "MG31",
            "MG44",
            "MGAT",
            "MD11",
            "MD80",
            "MD81",
            "MD82",
            "MD83",
            "MD87",
            "MD88",
            "MD90",
            "MD95",
            "MERK",
            "MI10",
            "MI14",
            "MI2",
            "MI24",
            "MI26",
            "MI28",
            "MI34",
            "MI38",
            "MI4",
            "MI6",
            "MI8",
            "MIR2",
            "MIR3",
            "MIR4",
            "MIR5",
            "MIRA",
            "ML4",
            "ML5",
            "ML6",
            "MO20",
            "MO2J",
            "MO2K",
            "MOL1",
            "MRF1",
            "MRC",
            "MT2",
            "MU2",
            "MU3",
            "MU30",
            "MF15",
            "MF17",
            "MH61",
            "MC39",
            "MY20",
            "MYA4",
            "MYS4",
            "N260",
            "N262",
            "N265",
            "ND16",
            "ND26",
            "NIM",
            "NOMA",
            "O1",
            "O142",
            "O29",
            "O37T",
            "O39",
            "O410",
            "O50",
            "O610",
            "OA7",
            "OVOD",
            "OV10",
            "OPCA",
            "OSCR",
            "P166",
            "P16T",
            "P180",
            "P28A",
            "P28B",
            "P28R",
            "P28T",
            "P2J",
            "P3",
            "P31T",
            "P32R",
            "P46T",
            "P66P",
            "P66T",
            "P68",
            "P68T",
            "P808",
            "PA11",
            "PA18",
            "PA23",
            "PA24",
            "PA25",
            "PA27",
            "PA28",
            "PA30",
            "PA31",
            "PA32",
            "PA34",
            "PA36",
            "PA38",
            "PA41",
            "PA42",
            "PA44",
            "PA46",
            "PA60",
            "PARO",
            "PASE",
            "PAT4",
            "PAY1",
            "PAY2",
            "PAY3",
            "PAY4",
            "PAYE",
            "PEGA",
            "PZ04",
            "PZ06",
            "PZ6T",
            "PILL",
            "PL12",
            "PL6",
            "PL6A",
            "PL6B",
            "PL6C",
            "PL7",
            "PL9",
            "PN68",
            "PN6C",
            "PN8T",
            "PO11",
            "PO18",
            "PO2",
            "PO6T",
            "POW4",
            "POI1",
            "POK6",
            "PONY",
            "PRM1",
            "PSW4",
            "PUMA",
            "PC12",
            "PC6P",
            "PC6T",
            "PC7",
            "PC9",
            "R100",
            "R135",
            "R2",
            "R200",
            "R22",
            "R300",
            "R44",
            "R90R",
            "RA06",
            "RA50",
            "RA72",
            "RALL",
            "RATL",
            "RV01",
            "RJ1H",
            "RJ70",
            "RJ85",
            "RF6",
            "RH22",
            "S1",
            "S108",
            "S202",
            "S210",
            "S211",
            "C295",
            "S3",
            "S330",
            "S332",
            "S342",
            "S350",
            "S355",
            "S360",
            "S366",
            "S37",
            "S3A",
            "S400",
            "S55P",
            "S58P",
            "S60",
            "S601",
            "S61",
            "S76",
            "S80",
            "S880",
            "S885",
            "S890",
            "S92",
            "SA30",
            "SA60",
            "SB20",
            "SB35",
            "SB37",
            "SBR1",
            "SW2",
            "SW3",
            "SW4",
            "SW4A",
            "SW4B",
            "SK55",
            "SK58",
            "SK61",
            "SK70",
            "SK76",
            "SL39",
            "SL90",
            "SM11",
            "SM20",
            "SM26",
            "SM60",
            "SM6T",
            "SM92",
            "SN4",
            "SP91",
            "SP95",
            "SR20",
            "SR22",
            "SR71",
            "STAR",
            "SU15",
            "SU17",
            "SU24",
            "SU25",
            "SU26",
            "SU27",
            "SU29",
            "SU31",
            "SU38",
            "SU49",
            "SU7",
            "SU80",
            "SUBA",
            "SF34",
            "SH33",
            "SH36",
            "SH5",
            "SH7",
            "SHAR",
            "SHAC",
            "SHIP",
            "SC01",
            "SC3",
            "SC7",
            "SY6M",
            "T101",
            "T108",
            "T122",
            "T134",
            "T144",
            "T154",
            "T160",
            "T1A",
            "T204",
            "T214",
            "T22M",
            "T23",
            "T27",
            "T29",
            "T3",
            "T33",
            "T334",
            "T34",
            "T34P",
            "T35",
            "T37",
            "T39",
            "T41",
            "T411",
            "T42",
            "T724",
            "TAMP",
            "TB09",
            "TB10",
            "TB20",
            "TB30",
            "TBM7",
            "TN12",
            "TOBA",
            "TOR",
            "TR1",
            "TRID",
            "TRIN",
            "TRIS",
            "TU16",
            "TU22",
            "TU34",
            "TU4",
            "TU54",
            "TU95",
            "TUP4",
            "TUCA",
            "TFUN",
            "U16",
            "U2",
            "U21F",
            "U3",
            "U7",
            "ULAC",
            "US1",
            "US1A",
            "UH1",
            "UH12",
            "UH1N",
            "UHEL",
            "F1",
            "F100",
            "F104",
            "F106",
            "F111",
            "F14",
            "F15",
            "F16",
            "F18",
            "F260",
            "F26T",
            "F27",
            "F28",
            "F2TH",
            "F4",
            "F406",
            "F5",
            "F50",
            "F60",
            "F600",
            "F70",
            "F900",
            "FA10",
            "FA11",
            "FA20",
            "FA22",
            "FA27",
            "FA4",
            "FA50",
            "FA78",
            "FANT",
            "FB10",
            "FB2",
            "FBA2",
            "FK10",
            "FK28",
            "FK50",
            "FK60",
            "FK70",
            "FOX",
            "FT91",
            "FH11",
            "FH20",
            "FH2B",
            "H12T",
            "H19",
            "H2",
            "H25A",
            "H25B",
            "H25C",
            "H269",
            "H3",
            "H46",
            "H47",
            "H500",
            "H58",
            "H6",
            "H60",
            "H64",
            "H64A",
            "HAWK",
            "HAR",
            "HB42",
            "HV34",
            "HL11",
            "HL12",
            "HL2T",
            "HN15",
            "HN16",
            "HN74",
            "HP7",
            "HPR7",
            "HR10",
            "HS25",
            "HT16",
            "HU1B",
            "HU50",
            "HU53",
            "HU64",
            "HUCO",
            "HF20",
            "C1",
            "C101",
            "C109",
            "C117",
            "C119",
            "C123",
            "C130",
            "C131",
            "C133",
            "C135",
            "C140",
            "C141",
            "C150",
            "C152",
            "C160",
            "C17",
            "C172",
            "C177",
            "C180",
            "C182",
            "C185",
            "C190",
            "C195",
            "C1KA",
            "C2",
            "C206",
            "C207",
            "C208",
            "C20A",
            "C210",
            "C212",
            "C22J",
            "C25A",
            "C27J",
            "C303",
            "C30J",
            "C310",
            "C337",
            "C340",
            "C401",
            "C402",
            "C404",
            "C414",
            "C421",
            "C425",
            "C441",
            "C46",
            "C47",
            "C5",
            "C500",
            "C501",
            "C525",
            "C54",
            "C550",
            "C551",
            "C560",
            "C56X",
            "C5A",
            "C650",
            "C680",
            "C750",
            "C9",
            "C97",
            "CARJ",
            "CD22",
            "CD24",
            "CE15",
            "CE22",
            "CE25",
            "CEGL",
            "CENT",
            "CV24",
            "CV34",
            "CV44",
            "CV58",
            "CV64",
            "CV99",
            "CVLP",
            "CVLT",
            "CL21",
            "CL2P",
            "CL2T",
            "CL30",
            "CL44",
            "CL60",
            "CL65",
            "CM11",
            "CN35",
            "CNBR",
            "CNDR",
            "COMT",
            "CONI",
            "CRJ1",
            "CRJ2",
            "CRJ7",
            "CRJ9",
            "CS01",
            "CS12",
            "CH47",
            "CH60",
            "Y11",
            "Y12",
            "YS11",
            "Y112",
            "Y130",
            "Y141",
            "Y18T",
            "YAK3",
            "YAK9",
            "YK11",
            "YK12",
            "YK18",
            "YK28",
            "YK38",
            "YK40",
            "YK42",
            "YK50",
            "YK52",
            "YK53",
            "YK54",
            "YK55",
            "YK58",
            "CNBR",
            "A350",
            "BL14",
            "BLAD",
            "",
            "IL20",
            "",
            "",
            "MI8M",
            "MI8P",
            "MI8T",
            "RH44",
            "",
            "",
            "C295",
            "C90",
            "",
            "",
            "",
            "AA5",
            "GOLF",
            "DA40",
            "DA42",
            "DELF",
            "MVN1",
            "MG3",
            "SP55",
            "C510",
            "CA8",
            "MD52",
            "MD60",
            "COUR",
            "CRES",
            "",
            "AC6L",
            "AC95",
            "CH7B",
            "B18T",
            "B407",
            "B427",
            "E300",
            "OKHO",
            "EA50",
            "P750",
            "B783",
            "B788",
            "B789",
            "EC35",
            "EC45",
            "ECHO",
            "",
            "Z26",
            "FA7X",
            "BE23",
            "BE24",
            "HA4T",
            "BLKS",
            "BLCF",
            "",
            "JH7",
            "R721",
            "R722",
            "A119",
            "A139",
            "A148",
            "A223",
            "WW23",
            "G150",
            "L6",
            "RC70",
            "C170",
            "C175",
            "A743",
            "GA7",
            "LGEZ",
            "LJ40",
            "SBR2",
            "SG92",
            "SEAT",
            "SIGM",
            "C25B",
            "J3",
            "JAB4",
            "HMNY",
            "A270",
            "GA8",
            "SEAW",
            "DH82",
            "MVN1",
            "SU95",
            "NIMB",
            "U21",
            "B77W",
            "B77L",
            "VUT1",
            "RV10",
            "RV7",
            "RV9",
            "A35",
            "SIRA",
            "CE27",
            "MRMD",
            "T50",
            "OVOD"});
            this._aircraftType.Location = new System.Drawing.Point(24, 36);
            this._aircraftType.Name = "_aircraftType";
            this._aircraftType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._aircraftType.Size = new System.Drawing.Size(73, 21);
            this._aircraftType.TabIndex = 140;
            this._aircraftType.Text = "АН24";
            // 
            // textBox13
            // 
            this.textBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox13.Location = new System.Drawing.Point(262, 236);
            this.textBox13.Name = "textBox13";
            this.textBox13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox13.Size = new System.Drawing.Size(38, 20);
            this.textBox13.TabIndex = 146;
            this.textBox13.Text = "08";
            // 
            // textBox12
            // 
            this.textBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox12.Location = new System.Drawing.Point(65, 211);
            this.textBox12.Name = "textBox12";
            this.textBox12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox12.Size = new System.Drawing.Size(32, 20);
            this.textBox12.TabIndex = 145;
            this.textBox12.Text = "0840";
            // 
            // textBox14
            // 
            this.textBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox14.Location = new System.Drawing.Point(59, 236);
            this.textBox14.Name = "textBox14";
            this.textBox14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox14.Size = new System.Drawing.Size(38, 20);
            this.textBox14.TabIndex = 150;
            this.textBox14.Text = "08406";
            // 
            // textBox15
            // 
            this.textBox15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox15.Location = new System.Drawing.Point(351, 236);
            this.textBox15.Name = "textBox15";
            this.textBox15.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox15.Size = new System.Drawing.Size(99, 20);
            this.textBox15.TabIndex = 154;
            this.textBox15.Text = "ПЕТРОВ";
            // 
            // textBox17
            // 
            this.textBox17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox17.Location = new System.Drawing.Point(144, 236);
            this.textBox17.Name = "textBox17";
            this.textBox17.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox17.Size = new System.Drawing.Size(74, 20);
            this.textBox17.TabIndex = 156;
            this.textBox17.Text = "150 3.0";
            // 
            // _reservedPorts
            // 
            this._reservedPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this._reservedPorts.Location = new System.Drawing.Point(144, 184);
            this._reservedPorts.Name = "_reservedPorts";
            this._reservedPorts.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._reservedPorts.Size = new System.Drawing.Size(306, 20);
            this._reservedPorts.TabIndex = 155;
            // 
            // textBox19
            // 
            this.textBox19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox19.Location = new System.Drawing.Point(59, 263);
            this.textBox19.Name = "textBox19";
            this.textBox19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox19.Size = new System.Drawing.Size(391, 20);
            this.textBox19.TabIndex = 152;
            this.textBox19.Text = "ОБЕСПЕЧЕНИЕ СОГЛАСОВАНО\r\n ДОПУЩЕН К ПОДБОРУ ПЛОЩАДОК С ВОЗДУХА БЕЗ СРО КОРПОРАТИВНЫ" +
                "Е ПЕРЕВОЗКИ";
            // 
            // textBox18
            // 
            this.textBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox18.Location = new System.Drawing.Point(144, 210);
            this.textBox18.Name = "textBox18";
            this.textBox18.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox18.Size = new System.Drawing.Size(306, 20);
            this.textBox18.TabIndex = 151;
            this.textBox18.Text = "0840";
            // 
            // _number
            // 
            this._number.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this._number.Location = new System.Drawing.Point(81, 10);
            this._number.Name = "_number";
            this._number.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._number.Size = new System.Drawing.Size(75, 20);
            this._number.TabIndex = 153;
            this._number.Text = "BP3422";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(63, 13);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(12, 13);
            this.label32.TabIndex = 164;
            this.label32.Text = "–";
            // 
            // _typeCB
            // 
            this._typeCB.FormattingEnabled = true;
            this._typeCB.Items.AddRange(new object[] {
            "ППЛ",
            "ПЛС",
            "ФПЛ",
            "ПЛН"});
            this._typeCB.Location = new System.Drawing.Point(6, 9);
            this._typeCB.Name = "_typeCB";
            this._typeCB.Size = new System.Drawing.Size(51, 21);
            this._typeCB.TabIndex = 143;
            this._typeCB.Text = "ППЛ";
            // 
            // TelegramBlankWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TelegramBlankWindow";
            this.Size = new System.Drawing.Size(611, 390);
            this._mainPanel.ResumeLayout(false);
            this._mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _mainPanel;
        private SRichTextBox _route;
        private System.Windows.Forms.ComboBox _departure;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox _destination;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox _aircraftCategory;
        private System.Windows.Forms.ComboBox _equipment;
        private System.Windows.Forms.ComboBox _altMod;
        private System.Windows.Forms.ComboBox comboBox9;
        private System.Windows.Forms.ComboBox _speedMod;
        private System.Windows.Forms.ComboBox _flightType;
        private System.Windows.Forms.ComboBox _flightRule;
        private System.Windows.Forms.TextBox _alt;
        private System.Windows.Forms.TextBox _speed;
        private System.Windows.Forms.TextBox _depTime;
        private System.Windows.Forms.TextBox _destTime;
        private System.Windows.Forms.ComboBox _aircraftType;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.TextBox _reservedPorts;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox _number;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox _typeCB;
    }
}
