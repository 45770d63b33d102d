namespace ControlsAndWindows
{
    public partial class FlightTimetableWindowGC : FlightTimetableWindowParent
    {
        #region Windows designer Component Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmenu_Routes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiRoutes_NewRoute = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiRoutes_DeleteRoute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiRoutes_SetAsMainRoute = new System.Windows.Forms.ToolStripMenuItem();
            this._headerLabelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._headerLabel = new System.Windows.Forms.Label();
            this._mainPanel = new System.Windows.Forms.Panel();
            this.pnl_Upper = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCancelRPLInput = new System.Windows.Forms.Button();
            this.pnl_FlightOrderSelectorControls = new System.Windows.Forms.Panel();
            this.btn_FlightOrder_Next = new System.Windows.Forms.Button();
            this.btn_FlightOrder_Prev = new System.Windows.Forms.Button();
            this._txt_TotalFlyOrders = new System.Windows.Forms.TextBox();
            this.lbl_FlyOrder_From = new System.Windows.Forms.Label();
            this.lbl_FlyOrder = new System.Windows.Forms.Label();
            this._txt_FlyOrder = new System.Windows.Forms.TextBox();
            this.pnl_FlightFromToData = new System.Windows.Forms.Panel();
            this._txt_FlyTime = new System.Windows.Forms.MaskedTextBox();
            this._txt_DepartureTime = new System.Windows.Forms.MaskedTextBox();
            this._txt_AirportName_Destination = new System.Windows.Forms.TextBox();
            this._txt_AirportName_Departure = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this._txt_ArriveTime = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this._cbx_AirportCode_Departure = new System.Windows.Forms.ComboBox();
            this._cbx_AirportCode_Destination = new System.Windows.Forms.ComboBox();
            this.pnl_RPLFLightData_Route = new System.Windows.Forms.Panel();
            this._txt_Field15_ReadonlyPrefix = new System.Windows.Forms.TextBox();
            this.pnl_RouteID = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this._txt_IDRoute = new System.Windows.Forms.TextBox();
            this._btnChooseProperRouteFromStatistic = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this._txt_RouteWarning = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this._txt_RouteComment = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this._cbx_HeightLabel = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this._txt_HeightValue = new System.Windows.Forms.TextBox();
            this.pnlSpeed = new System.Windows.Forms.Panel();
            this._cbx_SpeedLabel = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this._txt_SpeedValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this._txt_EET = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._txt_Field15_RouteAsText = new System.Windows.Forms.TextBox();
            this._lsv_Routes = new System.Windows.Forms.ListView();
            this._labelMainAndAlternativeRoutes = new System.Windows.Forms.Label();
            this.pnl_IntersectRussiaBorder = new System.Windows.Forms.Panel();
            this._pbxDelete_GatewayOUT = new System.Windows.Forms.PictureBox();
            this._pbxDelete_GatewayIN = new System.Windows.Forms.PictureBox();
            this._pbxDelete_PointOUT = new System.Windows.Forms.PictureBox();
            this._pbxDelete_PointIN = new System.Windows.Forms.PictureBox();
            this._txt_TimeOut = new System.Windows.Forms.MaskedTextBox();
            this._txt_TimeIn = new System.Windows.Forms.MaskedTextBox();
            this._cbx_GatwayOut = new System.Windows.Forms.ComboBox();
            this.lbl_GatwayOut = new System.Windows.Forms.Label();
            this._cbx_GatwayIn = new System.Windows.Forms.ComboBox();
            this.lbl_GatwayIn = new System.Windows.Forms.Label();
            this._cbx_PointIn = new System.Windows.Forms.ComboBox();
            this.lbl_TimeOut = new System.Windows.Forms.Label();
            this.lbl_TimeIn = new System.Windows.Forms.Label();
            this.lblPointOut = new System.Windows.Forms.Label();
            this._cbx_PointOut = new System.Windows.Forms.ComboBox();
            this.lbl_PointIn = new System.Windows.Forms.Label();
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding = new System.Windows.Forms.Panel();
            this.lbl_PortsOfTechnicalLanding = new System.Windows.Forms.Label();
            this._lsv_AirportsOfTechnicalLanding = new System.Windows.Forms.ListView();
            this.pnl_RPLFlightData_PeriodicData = new System.Windows.Forms.Panel();
            this._labelDays = new System.Windows.Forms.Label();
            this._labelTo = new System.Windows.Forms.Label();
            this._txt_WeekDays = new System.Windows.Forms.MaskedTextBox();
            this._dtp_DateTo = new System.Windows.Forms.DateTimePicker();
            this._labelDateFrom = new System.Windows.Forms.Label();
            this._dtp_DateFrom = new System.Windows.Forms.DateTimePicker();
            this.pnl_FlightCode = new System.Windows.Forms.Panel();
            this._pbxDelete_Litera = new System.Windows.Forms.PictureBox();
            this._cbx_Litera = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._txt_FlightNumber = new System.Windows.Forms.TextBox();
            this.lbl_Litera = new System.Windows.Forms.Label();
            this.pnl_AircraftData = new System.Windows.Forms.Panel();
            this._pbxDelete_CraftType = new System.Windows.Forms.PictureBox();
            this._cbx_AircraftEquipment = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_TurbulenceCategory = new System.Windows.Forms.Label();
            this._cbx_TurbulenceCategory = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this._cbx_TypeVS = new System.Windows.Forms.ComboBox();
            this.pnl_AirCompany = new System.Windows.Forms.Panel();
            this._cbx_Company = new System.Windows.Forms.ComboBox();
            this._txt_CompanyName = new System.Windows.Forms.Label();
            this._companyLabel = new System.Windows.Forms.Label();
            this.pnl_ID = new System.Windows.Forms.Panel();
            this._IDLabel = new System.Windows.Forms.Label();
            this._txt_IDRPL = new System.Windows.Forms.TextBox();
            this.pnl_RPLFlightData_FlightOrderSelector = new System.Windows.Forms.Panel();
            this.pnl_RPLSource = new System.Windows.Forms.Panel();
            this.lbl_RPLSource = new System.Windows.Forms.Label();
            this._txt_RPLSource = new System.Windows.Forms.TextBox();
            this.pnl_BackFlightData = new System.Windows.Forms.Panel();
            this.lbl_BackFlight = new System.Windows.Forms.Label();
            this._txt_BackFlight = new System.Windows.Forms.TextBox();
            this.pnl_RPLFlightData_Comments = new System.Windows.Forms.Panel();
            this.lbl_Comment = new System.Windows.Forms.Label();
            this._txt_RPLComments = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this._txt_RPLNote = new System.Windows.Forms.TextBox();
            this.pnl_RPLFlightData_AlternateAircrafts = new System.Windows.Forms.Panel();
            this.lbl_AlternateAircrafts = new System.Windows.Forms.Label();
            this._lsv_AlternateAircrafts = new System.Windows.Forms.ListView();
            this.pnl_FlightCategoriesData = new System.Windows.Forms.Panel();
            this._txt_IsFlightInternationalOrInner = new System.Windows.Forms.TextBox();
            this._txt_InZone = new System.Windows.Forms.TextBox();
            this.lbl_InZone = new System.Windows.Forms.Label();
            this._txt_IsTranzit = new System.Windows.Forms.TextBox();
            this.lbl_Tranzit = new System.Windows.Forms.Label();
            this.lbl_InternationalOrInner = new System.Windows.Forms.Label();
            this.btnSaveInputedRPL = new System.Windows.Forms.Button();
            this._chkbx_IsTemporal = new System.Windows.Forms.CheckBox();
            this.lbl_NoFlightPlanMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmenu_Routes.SuspendLayout();
            this._headerLabelTableLayoutPanel.SuspendLayout();
            this._mainPanel.SuspendLayout();
            this.pnl_Upper.SuspendLayout();
            this.pnl_FlightOrderSelectorControls.SuspendLayout();
            this.pnl_FlightFromToData.SuspendLayout();
            this.pnl_RPLFLightData_Route.SuspendLayout();
            this.pnl_RouteID.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlSpeed.SuspendLayout();
            this.pnl_IntersectRussiaBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_GatewayOUT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_GatewayIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_PointOUT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_PointIN)).BeginInit();
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.SuspendLayout();
            this.pnl_RPLFlightData_PeriodicData.SuspendLayout();
            this.pnl_FlightCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_Litera)).BeginInit();
            this.pnl_AircraftData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_CraftType)).BeginInit();
            this.pnl_AirCompany.SuspendLayout();
            this.pnl_ID.SuspendLayout();
            this.pnl_RPLFlightData_FlightOrderSelector.SuspendLayout();
            this.pnl_RPLSource.SuspendLayout();
            this.pnl_BackFlightData.SuspendLayout();
            this.pnl_RPLFlightData_Comments.SuspendLayout();
            this.pnl_RPLFlightData_AlternateAircrafts.SuspendLayout();
            this.pnl_FlightCategoriesData.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmenu_Routes
            // 
            this.cmenu_Routes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiRoutes_NewRoute,
            this.cmiRoutes_DeleteRoute,
            this.toolStripMenuItem1,
            this.cmiRoutes_SetAsMainRoute});
            this.cmenu_Routes.Name = "cmenu_Routes";
            this.cmenu_Routes.Size = new System.Drawing.Size(174, 76);
            // 
            // cmiRoutes_NewRoute
            // 
            this.cmiRoutes_NewRoute.Name = "cmiRoutes_NewRoute";
            this.cmiRoutes_NewRoute.Size = new System.Drawing.Size(173, 22);
            this.cmiRoutes_NewRoute.Text = "Новый";
            // 
            // cmiRoutes_DeleteRoute
            // 
            this.cmiRoutes_DeleteRoute.Name = "cmiRoutes_DeleteRoute";
            this.cmiRoutes_DeleteRoute.Size = new System.Drawing.Size(173, 22);
            this.cmiRoutes_DeleteRoute.Text = "Удалить";
            this.cmiRoutes_DeleteRoute.Click += new System.EventHandler(this.OncmiRoutes_DeleteRoute_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(170, 6);
            // 
            // cmiRoutes_SetAsMainRoute
            // 
            this.cmiRoutes_SetAsMainRoute.Name = "cmiRoutes_SetAsMainRoute";
            this.cmiRoutes_SetAsMainRoute.Size = new System.Drawing.Size(173, 22);
            this.cmiRoutes_SetAsMainRoute.Text = "Выбрать главным";
            this.cmiRoutes_SetAsMainRoute.Click += new System.EventHandler(this.OncmiRoutes_SetAsMainRoute_Click);
            // 
            // _headerLabelTableLayoutPanel
            // 
            this._headerLabelTableLayoutPanel.ColumnCount = 1;
            this._headerLabelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._headerLabelTableLayoutPanel.Controls.Add(this._headerLabel, 0, 0);
            this._headerLabelTableLayoutPanel.Controls.Add(this._mainPanel, 0, 1);
            this._headerLabelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headerLabelTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._headerLabelTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._headerLabelTableLayoutPanel.Name = "_headerLabelTableLayoutPanel";
            this._headerLabelTableLayoutPanel.RowCount = 2;
            this._headerLabelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._headerLabelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._headerLabelTableLayoutPanel.Size = new System.Drawing.Size(1048, 382);
            this._headerLabelTableLayoutPanel.TabIndex = 0;
            // 
            // _headerLabel
            // 
            this._headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headerLabel.Location = new System.Drawing.Point(3, 0);
            this._headerLabel.Name = "_headerLabel";
            this._headerLabel.Size = new System.Drawing.Size(1042, 20);
            this._headerLabel.TabIndex = 0;
            this._headerLabel.Text = "Заголовок окна";
            this._headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _mainPanel
            // 
            this._mainPanel.Controls.Add(this.pnl_Upper);
            this._mainPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(0, 20);
            this._mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.Size = new System.Drawing.Size(1048, 362);
            this._mainPanel.TabIndex = 1;
            // 
            // pnl_Upper
            // 
            this.pnl_Upper.Controls.Add(this.button1);
            this.pnl_Upper.Controls.Add(this.btnCancelRPLInput);
            this.pnl_Upper.Controls.Add(this.pnl_FlightOrderSelectorControls);
            this.pnl_Upper.Controls.Add(this.pnl_FlightFromToData);
            this.pnl_Upper.Controls.Add(this.pnl_RPLFLightData_Route);
            this.pnl_Upper.Controls.Add(this.pnl_RPLFlightData_PeriodicData);
            this.pnl_Upper.Controls.Add(this.pnl_FlightCode);
            this.pnl_Upper.Controls.Add(this.pnl_AircraftData);
            this.pnl_Upper.Controls.Add(this.pnl_AirCompany);
            this.pnl_Upper.Controls.Add(this.pnl_ID);
            this.pnl_Upper.Controls.Add(this.pnl_RPLFlightData_FlightOrderSelector);
            this.pnl_Upper.Controls.Add(this.pnl_RPLFlightData_Comments);
            this.pnl_Upper.Controls.Add(this.pnl_RPLFlightData_AlternateAircrafts);
            this.pnl_Upper.Controls.Add(this.pnl_FlightCategoriesData);
            this.pnl_Upper.Controls.Add(this.btnSaveInputedRPL);
            this.pnl_Upper.Controls.Add(this._chkbx_IsTemporal);
            this.pnl_Upper.Controls.Add(this.lbl_NoFlightPlanMessage);
            this.pnl_Upper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Upper.Location = new System.Drawing.Point(0, 0);
            this.pnl_Upper.Name = "pnl_Upper";
            this.pnl_Upper.Size = new System.Drawing.Size(1048, 362);
            this.pnl_Upper.TabIndex = 45;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(797, 241);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 102;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCancelRPLInput
            // 
            this.btnCancelRPLInput.Location = new System.Drawing.Point(693, 176);
            this.btnCancelRPLInput.Name = "btnCancelRPLInput";
            this.btnCancelRPLInput.Size = new System.Drawing.Size(84, 23);
            this.btnCancelRPLInput.TabIndex = 101;
            this.btnCancelRPLInput.Text = "Отмена";
            this.btnCancelRPLInput.UseVisualStyleBackColor = true;
            this.btnCancelRPLInput.Visible = false;
            this.btnCancelRPLInput.Click += new System.EventHandler(this.OnbtnCancelRPLInput_Click);
            // 
            // pnl_FlightOrderSelectorControls
            // 
            this.pnl_FlightOrderSelectorControls.Controls.Add(this.btn_FlightOrder_Next);
            this.pnl_FlightOrderSelectorControls.Controls.Add(this.btn_FlightOrder_Prev);
            this.pnl_FlightOrderSelectorControls.Controls.Add(this._txt_TotalFlyOrders);
            this.pnl_FlightOrderSelectorControls.Controls.Add(this.lbl_FlyOrder_From);
            this.pnl_FlightOrderSelectorControls.Controls.Add(this.lbl_FlyOrder);
            this.pnl_FlightOrderSelectorControls.Controls.Add(this._txt_FlyOrder);
            this.pnl_FlightOrderSelectorControls.Location = new System.Drawing.Point(406, 152);
            this.pnl_FlightOrderSelectorControls.Name = "pnl_FlightOrderSelectorControls";
            this.pnl_FlightOrderSelectorControls.Size = new System.Drawing.Size(171, 24);
            this.pnl_FlightOrderSelectorControls.TabIndex = 100;
            this.pnl_FlightOrderSelectorControls.Visible = false;
            // 
            // btn_FlightOrder_Next
            // 
            this.btn_FlightOrder_Next.Location = new System.Drawing.Point(143, -1);
            this.btn_FlightOrder_Next.Name = "btn_FlightOrder_Next";
            this.btn_FlightOrder_Next.Size = new System.Drawing.Size(19, 23);
            this.btn_FlightOrder_Next.TabIndex = 90;
            this.btn_FlightOrder_Next.Text = ">";
            this.btn_FlightOrder_Next.UseVisualStyleBackColor = true;
            // 
            // btn_FlightOrder_Prev
            // 
            this.btn_FlightOrder_Prev.Location = new System.Drawing.Point(123, -1);
            this.btn_FlightOrder_Prev.Name = "btn_FlightOrder_Prev";
            this.btn_FlightOrder_Prev.Size = new System.Drawing.Size(19, 23);
            this.btn_FlightOrder_Prev.TabIndex = 89;
            this.btn_FlightOrder_Prev.Text = "<";
            this.btn_FlightOrder_Prev.UseVisualStyleBackColor = true;
            // 
            // _txt_TotalFlyOrders
            // 
            this._txt_TotalFlyOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_TotalFlyOrders.Location = new System.Drawing.Point(101, 1);
            this._txt_TotalFlyOrders.Name = "_txt_TotalFlyOrders";
            this._txt_TotalFlyOrders.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_TotalFlyOrders.Size = new System.Drawing.Size(18, 20);
            this._txt_TotalFlyOrders.TabIndex = 88;
            this._txt_TotalFlyOrders.Text = "1";
            // 
            // lbl_FlyOrder_From
            // 
            this.lbl_FlyOrder_From.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_FlyOrder_From.AutoSize = true;
            this.lbl_FlyOrder_From.Location = new System.Drawing.Point(84, 4);
            this.lbl_FlyOrder_From.Name = "lbl_FlyOrder_From";
            this.lbl_FlyOrder_From.Size = new System.Drawing.Size(19, 13);
            this.lbl_FlyOrder_From.TabIndex = 87;
            this.lbl_FlyOrder_From.Text = "из";
            this.lbl_FlyOrder_From.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_FlyOrder
            // 
            this.lbl_FlyOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_FlyOrder.AutoSize = true;
            this.lbl_FlyOrder.Location = new System.Drawing.Point(3, 4);
            this.lbl_FlyOrder.Name = "lbl_FlyOrder";
            this.lbl_FlyOrder.Size = new System.Drawing.Size(64, 13);
            this.lbl_FlyOrder.TabIndex = 86;
            this.lbl_FlyOrder.Text = "Перелет №";
            this.lbl_FlyOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_FlyOrder
            // 
            this._txt_FlyOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_FlyOrder.Location = new System.Drawing.Point(66, 1);
            this._txt_FlyOrder.Name = "_txt_FlyOrder";
            this._txt_FlyOrder.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_FlyOrder.Size = new System.Drawing.Size(18, 20);
            this._txt_FlyOrder.TabIndex = 85;
            this._txt_FlyOrder.Text = "1";
            // 
            // pnl_FlightFromToData
            // 
            this.pnl_FlightFromToData.Controls.Add(this._txt_FlyTime);
            this.pnl_FlightFromToData.Controls.Add(this._txt_DepartureTime);
            this.pnl_FlightFromToData.Controls.Add(this._txt_AirportName_Destination);
            this.pnl_FlightFromToData.Controls.Add(this._txt_AirportName_Departure);
            this.pnl_FlightFromToData.Controls.Add(this.label9);
            this.pnl_FlightFromToData.Controls.Add(this.label7);
            this.pnl_FlightFromToData.Controls.Add(this.label11);
            this.pnl_FlightFromToData.Controls.Add(this.label23);
            this.pnl_FlightFromToData.Controls.Add(this._txt_ArriveTime);
            this.pnl_FlightFromToData.Controls.Add(this.label27);
            this.pnl_FlightFromToData.Controls.Add(this.label26);
            this.pnl_FlightFromToData.Controls.Add(this.label25);
            this.pnl_FlightFromToData.Controls.Add(this._cbx_AirportCode_Departure);
            this.pnl_FlightFromToData.Controls.Add(this._cbx_AirportCode_Destination);
            this.pnl_FlightFromToData.Location = new System.Drawing.Point(12, 106);
            this.pnl_FlightFromToData.Name = "pnl_FlightFromToData";
            this.pnl_FlightFromToData.Size = new System.Drawing.Size(372, 92);
            this.pnl_FlightFromToData.TabIndex = 99;
            // 
            // _txt_FlyTime
            // 
            this._txt_FlyTime.Location = new System.Drawing.Point(318, 46);
            this._txt_FlyTime.Mask = "0000";
            this._txt_FlyTime.Name = "_txt_FlyTime";
            this._txt_FlyTime.Size = new System.Drawing.Size(39, 20);
            this._txt_FlyTime.TabIndex = 93;
            // 
            // _txt_DepartureTime
            // 
            this._txt_DepartureTime.Location = new System.Drawing.Point(250, 21);
            this._txt_DepartureTime.Mask = "0000";
            this._txt_DepartureTime.Name = "_txt_DepartureTime";
            this._txt_DepartureTime.Size = new System.Drawing.Size(36, 20);
            this._txt_DepartureTime.TabIndex = 92;
            // 
            // _txt_AirportName_Destination
            // 
            this._txt_AirportName_Destination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_AirportName_Destination.Location = new System.Drawing.Point(81, 67);
            this._txt_AirportName_Destination.Name = "_txt_AirportName_Destination";
            this._txt_AirportName_Destination.ReadOnly = true;
            this._txt_AirportName_Destination.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_AirportName_Destination.Size = new System.Drawing.Size(157, 20);
            this._txt_AirportName_Destination.TabIndex = 91;
            this._txt_AirportName_Destination.Text = "аэродром посадки";
            // 
            // _txt_AirportName_Departure
            // 
            this._txt_AirportName_Departure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_AirportName_Departure.Location = new System.Drawing.Point(84, 21);
            this._txt_AirportName_Departure.Name = "_txt_AirportName_Departure";
            this._txt_AirportName_Departure.ReadOnly = true;
            this._txt_AirportName_Departure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_AirportName_Departure.Size = new System.Drawing.Size(154, 20);
            this._txt_AirportName_Departure.TabIndex = 90;
            this._txt_AirportName_Departure.Text = "аэродром вылета";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(71, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(10, 13);
            this.label9.TabIndex = 89;
            this.label9.Text = "-";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(71, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 13);
            this.label7.TabIndex = 88;
            this.label7.Text = "-";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(247, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 13);
            this.label11.TabIndex = 87;
            this.label11.Text = "Вр.пос.";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(247, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(46, 13);
            this.label23.TabIndex = 86;
            this.label23.Text = "Вр.выл.";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_ArriveTime
            // 
            this._txt_ArriveTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_ArriveTime.Location = new System.Drawing.Point(244, 67);
            this._txt_ArriveTime.Name = "_txt_ArriveTime";
            this._txt_ArriveTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_ArriveTime.Size = new System.Drawing.Size(47, 20);
            this._txt_ArriveTime.TabIndex = 78;
            this._txt_ArriveTime.Text = "0840";
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 50);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(70, 13);
            this.label27.TabIndex = 76;
            this.label27.Text = "А/д посадки";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(3, 4);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 13);
            this.label26.TabIndex = 75;
            this.label26.Text = "А/д вылета";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.AutoEllipsis = true;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(315, 28);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(52, 13);
            this.label25.TabIndex = 77;
            this.label25.Text = "В полете";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbx_AirportCode_Departure
            // 
            this._cbx_AirportCode_Departure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_AirportCode_Departure.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_AirportCode_Departure.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_AirportCode_Departure.FormattingEnabled = true;
            this._cbx_AirportCode_Departure.Location = new System.Drawing.Point(4, 20);
            this._cbx_AirportCode_Departure.Name = "_cbx_AirportCode_Departure";
            this._cbx_AirportCode_Departure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_AirportCode_Departure.Size = new System.Drawing.Size(64, 21);
            this._cbx_AirportCode_Departure.TabIndex = 72;
            this._cbx_AirportCode_Departure.Tag = "1";
            this._cbx_AirportCode_Departure.Text = "УУБН";
            // 
            // _cbx_AirportCode_Destination
            // 
            this._cbx_AirportCode_Destination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_AirportCode_Destination.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_AirportCode_Destination.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_AirportCode_Destination.FormattingEnabled = true;
            this._cbx_AirportCode_Destination.Location = new System.Drawing.Point(2, 67);
            this._cbx_AirportCode_Destination.Name = "_cbx_AirportCode_Destination";
            this._cbx_AirportCode_Destination.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_AirportCode_Destination.Size = new System.Drawing.Size(66, 21);
            this._cbx_AirportCode_Destination.TabIndex = 73;
            this._cbx_AirportCode_Destination.Tag = "1";
            this._cbx_AirportCode_Destination.Text = "УУБН";
            // 
            // pnl_RPLFLightData_Route
            // 
            this.pnl_RPLFLightData_Route.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_RPLFLightData_Route.Controls.Add(this._txt_Field15_ReadonlyPrefix);
            this.pnl_RPLFLightData_Route.Controls.Add(this.pnl_RouteID);
            this.pnl_RPLFLightData_Route.Controls.Add(this._btnChooseProperRouteFromStatistic);
            this.pnl_RPLFLightData_Route.Controls.Add(this.label12);
            this.pnl_RPLFLightData_Route.Controls.Add(this._txt_RouteWarning);
            this.pnl_RPLFLightData_Route.Controls.Add(this.label10);
            this.pnl_RPLFLightData_Route.Controls.Add(this._txt_RouteComment);
            this.pnl_RPLFLightData_Route.Controls.Add(this.panel1);
            this.pnl_RPLFLightData_Route.Controls.Add(this.pnlSpeed);
            this.pnl_RPLFLightData_Route.Controls.Add(this.label5);
            this.pnl_RPLFLightData_Route.Controls.Add(this._txt_EET);
            this.pnl_RPLFLightData_Route.Controls.Add(this.label2);
            this.pnl_RPLFLightData_Route.Controls.Add(this._txt_Field15_RouteAsText);
            this.pnl_RPLFLightData_Route.Controls.Add(this._lsv_Routes);
            this.pnl_RPLFLightData_Route.Controls.Add(this._labelMainAndAlternativeRoutes);
            this.pnl_RPLFLightData_Route.Controls.Add(this.pnl_IntersectRussiaBorder);
            this.pnl_RPLFLightData_Route.Controls.Add(this.pnl_RPLFlightData_AirportsOfTechnicalLanding);
            this.pnl_RPLFLightData_Route.Location = new System.Drawing.Point(13, 204);
            this.pnl_RPLFLightData_Route.Name = "pnl_RPLFLightData_Route";
            this.pnl_RPLFLightData_Route.Size = new System.Drawing.Size(764, 326);
            this.pnl_RPLFLightData_Route.TabIndex = 98;
            // 
            // _txt_Field15_ReadonlyPrefix
            // 
            this._txt_Field15_ReadonlyPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_Field15_ReadonlyPrefix.Location = new System.Drawing.Point(257, 132);
            this._txt_Field15_ReadonlyPrefix.Name = "_txt_Field15_ReadonlyPrefix";
            this._txt_Field15_ReadonlyPrefix.ReadOnly = true;
            this._txt_Field15_ReadonlyPrefix.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_Field15_ReadonlyPrefix.Size = new System.Drawing.Size(79, 20);
            this._txt_Field15_ReadonlyPrefix.TabIndex = 101;
            // 
            // pnl_RouteID
            // 
            this.pnl_RouteID.Controls.Add(this.label14);
            this.pnl_RouteID.Controls.Add(this._txt_IDRoute);
            this.pnl_RouteID.Location = new System.Drawing.Point(196, 158);
            this.pnl_RouteID.Name = "pnl_RouteID";
            this.pnl_RouteID.Size = new System.Drawing.Size(88, 20);
            this.pnl_RouteID.TabIndex = 100;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 2);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 13);
            this.label14.TabIndex = 37;
            this.label14.Text = "ID";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_IDRoute
            // 
            this._txt_IDRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_IDRoute.Location = new System.Drawing.Point(19, 0);
            this._txt_IDRoute.Name = "_txt_IDRoute";
            this._txt_IDRoute.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_IDRoute.Size = new System.Drawing.Size(73, 20);
            this._txt_IDRoute.TabIndex = 36;
            this._txt_IDRoute.Text = "523";
            // 
            // _btnChooseProperRouteFromStatistic
            // 
            this._btnChooseProperRouteFromStatistic.Location = new System.Drawing.Point(657, 147);
            this._btnChooseProperRouteFromStatistic.Name = "_btnChooseProperRouteFromStatistic";
            this._btnChooseProperRouteFromStatistic.Size = new System.Drawing.Size(84, 23);
            this._btnChooseProperRouteFromStatistic.TabIndex = 99;
            this._btnChooseProperRouteFromStatistic.Text = "Подобрать";
            this._btnChooseProperRouteFromStatistic.UseVisualStyleBackColor = true;
            this._btnChooseProperRouteFromStatistic.Visible = false;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(199, 260);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 13);
            this.label12.TabIndex = 98;
            this.label12.Text = "Предупреждение";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_RouteWarning
            // 
            this._txt_RouteWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txt_RouteWarning.Location = new System.Drawing.Point(257, 276);
            this._txt_RouteWarning.Multiline = true;
            this._txt_RouteWarning.Name = "_txt_RouteWarning";
            this._txt_RouteWarning.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_RouteWarning.Size = new System.Drawing.Size(491, 37);
            this._txt_RouteWarning.TabIndex = 97;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(199, 204);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 13);
            this.label10.TabIndex = 96;
            this.label10.Text = "Комментарий";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_RouteComment
            // 
            this._txt_RouteComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txt_RouteComment.Location = new System.Drawing.Point(257, 220);
            this._txt_RouteComment.Multiline = true;
            this._txt_RouteComment.Name = "_txt_RouteComment";
            this._txt_RouteComment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_RouteComment.Size = new System.Drawing.Size(491, 37);
            this._txt_RouteComment.TabIndex = 95;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._cbx_HeightLabel);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this._txt_HeightValue);
            this.panel1.Location = new System.Drawing.Point(317, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(142, 23);
            this.panel1.TabIndex = 94;
            // 
            // _cbx_HeightLabel
            // 
            this._cbx_HeightLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbx_HeightLabel.DropDownWidth = 400;
            this._cbx_HeightLabel.FormattingEnabled = true;
            this._cbx_HeightLabel.Location = new System.Drawing.Point(44, 0);
            this._cbx_HeightLabel.Name = "_cbx_HeightLabel";
            this._cbx_HeightLabel.Size = new System.Drawing.Size(48, 21);
            this._cbx_HeightLabel.TabIndex = 38;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(0, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(46, 13);
            this.label13.TabIndex = 37;
            this.label13.Text = "Эшелон";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_HeightValue
            // 
            this._txt_HeightValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_HeightValue.Location = new System.Drawing.Point(94, -1);
            this._txt_HeightValue.Name = "_txt_HeightValue";
            this._txt_HeightValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_HeightValue.Size = new System.Drawing.Size(45, 20);
            this._txt_HeightValue.TabIndex = 36;
            // 
            // pnlSpeed
            // 
            this.pnlSpeed.Controls.Add(this._cbx_SpeedLabel);
            this.pnlSpeed.Controls.Add(this.label8);
            this.pnlSpeed.Controls.Add(this._txt_SpeedValue);
            this.pnlSpeed.Location = new System.Drawing.Point(205, 9);
            this.pnlSpeed.Name = "pnlSpeed";
            this.pnlSpeed.Size = new System.Drawing.Size(112, 23);
            this.pnlSpeed.TabIndex = 93;
            // 
            // _cbx_SpeedLabel
            // 
            this._cbx_SpeedLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbx_SpeedLabel.DropDownWidth = 350;
            this._cbx_SpeedLabel.FormattingEnabled = true;
            this._cbx_SpeedLabel.Location = new System.Drawing.Point(32, 0);
            this._cbx_SpeedLabel.Name = "_cbx_SpeedLabel";
            this._cbx_SpeedLabel.Size = new System.Drawing.Size(31, 21);
            this._cbx_SpeedLabel.TabIndex = 39;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(2, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "Скор.";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_SpeedValue
            // 
            this._txt_SpeedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_SpeedValue.Location = new System.Drawing.Point(63, 0);
            this._txt_SpeedValue.Name = "_txt_SpeedValue";
            this._txt_SpeedValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_SpeedValue.Size = new System.Drawing.Size(47, 20);
            this._txt_SpeedValue.TabIndex = 36;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(199, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 91;
            this.label5.Text = "EET";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_EET
            // 
            this._txt_EET.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txt_EET.Location = new System.Drawing.Point(257, 181);
            this._txt_EET.Name = "_txt_EET";
            this._txt_EET.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_EET.Size = new System.Drawing.Size(491, 20);
            this._txt_EET.TabIndex = 90;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(199, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Маршрут";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_Field15_RouteAsText
            // 
            this._txt_Field15_RouteAsText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txt_Field15_RouteAsText.Location = new System.Drawing.Point(342, 128);
            this._txt_Field15_RouteAsText.Multiline = true;
            this._txt_Field15_RouteAsText.Name = "_txt_Field15_RouteAsText";
            this._txt_Field15_RouteAsText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_Field15_RouteAsText.Size = new System.Drawing.Size(309, 42);
            this._txt_Field15_RouteAsText.TabIndex = 88;
            // 
            // _lsv_Routes
            // 
            this._lsv_Routes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._lsv_Routes.FullRowSelect = true;
            this._lsv_Routes.GridLines = true;
            this._lsv_Routes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lsv_Routes.HideSelection = false;
            this._lsv_Routes.Location = new System.Drawing.Point(0, 21);
            this._lsv_Routes.MultiSelect = false;
            this._lsv_Routes.Name = "_lsv_Routes";
            this._lsv_Routes.Size = new System.Drawing.Size(199, 294);
            this._lsv_Routes.TabIndex = 87;
            this._lsv_Routes.UseCompatibleStateImageBehavior = false;
            this._lsv_Routes.View = System.Windows.Forms.View.Details;
            // 
            // _labelMainAndAlternativeRoutes
            // 
            this._labelMainAndAlternativeRoutes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelMainAndAlternativeRoutes.AutoSize = true;
            this._labelMainAndAlternativeRoutes.Location = new System.Drawing.Point(1, 5);
            this._labelMainAndAlternativeRoutes.Name = "_labelMainAndAlternativeRoutes";
            this._labelMainAndAlternativeRoutes.Size = new System.Drawing.Size(202, 13);
            this._labelMainAndAlternativeRoutes.TabIndex = 41;
            this._labelMainAndAlternativeRoutes.Text = "Главный и альтернативные маршруты";
            this._labelMainAndAlternativeRoutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl_IntersectRussiaBorder
            // 
            this.pnl_IntersectRussiaBorder.Controls.Add(this._pbxDelete_GatewayOUT);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._pbxDelete_GatewayIN);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._pbxDelete_PointOUT);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._pbxDelete_PointIN);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._txt_TimeOut);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._txt_TimeIn);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._cbx_GatwayOut);
            this.pnl_IntersectRussiaBorder.Controls.Add(this.lbl_GatwayOut);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._cbx_GatwayIn);
            this.pnl_IntersectRussiaBorder.Controls.Add(this.lbl_GatwayIn);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._cbx_PointIn);
            this.pnl_IntersectRussiaBorder.Controls.Add(this.lbl_TimeOut);
            this.pnl_IntersectRussiaBorder.Controls.Add(this.lbl_TimeIn);
            this.pnl_IntersectRussiaBorder.Controls.Add(this.lblPointOut);
            this.pnl_IntersectRussiaBorder.Controls.Add(this._cbx_PointOut);
            this.pnl_IntersectRussiaBorder.Controls.Add(this.lbl_PointIn);
            this.pnl_IntersectRussiaBorder.Location = new System.Drawing.Point(236, 34);
            this.pnl_IntersectRussiaBorder.Name = "pnl_IntersectRussiaBorder";
            this.pnl_IntersectRussiaBorder.Size = new System.Drawing.Size(284, 92);
            this.pnl_IntersectRussiaBorder.TabIndex = 64;
            // 
            // _pbxDelete_GatewayOUT
            // 
            this._pbxDelete_GatewayOUT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxDelete_GatewayOUT.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbxDelete_GatewayOUT.Image = global::ZENDALOR.Resources.AllImages["RedCross.png"];
            this._pbxDelete_GatewayOUT.Location = new System.Drawing.Point(210, 58);
            this._pbxDelete_GatewayOUT.Name = "_pbxDelete_GatewayOUT";
            this._pbxDelete_GatewayOUT.Size = new System.Drawing.Size(10, 10);
            this._pbxDelete_GatewayOUT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pbxDelete_GatewayOUT.TabIndex = 108;
            this._pbxDelete_GatewayOUT.TabStop = false;
            // 
            // _pbxDelete_GatewayIN
            // 
            this._pbxDelete_GatewayIN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxDelete_GatewayIN.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbxDelete_GatewayIN.Image = global::ZENDALOR.Resources.AllImages["RedCross.png"];
            this._pbxDelete_GatewayIN.Location = new System.Drawing.Point(210, 18);
            this._pbxDelete_GatewayIN.Name = "_pbxDelete_GatewayIN";
            this._pbxDelete_GatewayIN.Size = new System.Drawing.Size(10, 10);
            this._pbxDelete_GatewayIN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pbxDelete_GatewayIN.TabIndex = 107;
            this._pbxDelete_GatewayIN.TabStop = false;
            // 
            // _pbxDelete_PointOUT
            // 
            this._pbxDelete_PointOUT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxDelete_PointOUT.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbxDelete_PointOUT.Image = global::ZENDALOR.Resources.AllImages["RedCross.png"];
            this._pbxDelete_PointOUT.Location = new System.Drawing.Point(92, 58);
            this._pbxDelete_PointOUT.Name = "_pbxDelete_PointOUT";
            this._pbxDelete_PointOUT.Size = new System.Drawing.Size(10, 10);
            this._pbxDelete_PointOUT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pbxDelete_PointOUT.TabIndex = 106;
            this._pbxDelete_PointOUT.TabStop = false;
            // 
            // _pbxDelete_PointIN
            // 
            this._pbxDelete_PointIN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxDelete_PointIN.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbxDelete_PointIN.Image = global::ZENDALOR.Resources.AllImages["RedCross.png"];
            this._pbxDelete_PointIN.Location = new System.Drawing.Point(93, 18);
            this._pbxDelete_PointIN.Name = "_pbxDelete_PointIN";
            this._pbxDelete_PointIN.Size = new System.Drawing.Size(10, 10);
            this._pbxDelete_PointIN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pbxDelete_PointIN.TabIndex = 105;
            this._pbxDelete_PointIN.TabStop = false;
            // 
            // _txt_TimeOut
            // 
            this._txt_TimeOut.Location = new System.Drawing.Point(222, 63);
            this._txt_TimeOut.Mask = "0000";
            this._txt_TimeOut.Name = "_txt_TimeOut";
            this._txt_TimeOut.Size = new System.Drawing.Size(51, 20);
            this._txt_TimeOut.TabIndex = 102;
            // 
            // _txt_TimeIn
            // 
            this._txt_TimeIn.Location = new System.Drawing.Point(223, 23);
            this._txt_TimeIn.Mask = "0000";
            this._txt_TimeIn.Name = "_txt_TimeIn";
            this._txt_TimeIn.Size = new System.Drawing.Size(50, 20);
            this._txt_TimeIn.TabIndex = 102;
            // 
            // _cbx_GatwayOut
            // 
            this._cbx_GatwayOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_GatwayOut.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_GatwayOut.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_GatwayOut.FormattingEnabled = true;
            this._cbx_GatwayOut.Location = new System.Drawing.Point(106, 63);
            this._cbx_GatwayOut.Name = "_cbx_GatwayOut";
            this._cbx_GatwayOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_GatwayOut.Size = new System.Drawing.Size(111, 21);
            this._cbx_GatwayOut.TabIndex = 73;
            // 
            // lbl_GatwayOut
            // 
            this.lbl_GatwayOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_GatwayOut.AutoSize = true;
            this.lbl_GatwayOut.Location = new System.Drawing.Point(106, 47);
            this.lbl_GatwayOut.Name = "lbl_GatwayOut";
            this.lbl_GatwayOut.Size = new System.Drawing.Size(111, 13);
            this.lbl_GatwayOut.TabIndex = 72;
            this.lbl_GatwayOut.Text = "Коридор вых. из РФ";
            this.lbl_GatwayOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbx_GatwayIn
            // 
            this._cbx_GatwayIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_GatwayIn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_GatwayIn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_GatwayIn.FormattingEnabled = true;
            this._cbx_GatwayIn.Location = new System.Drawing.Point(106, 23);
            this._cbx_GatwayIn.Name = "_cbx_GatwayIn";
            this._cbx_GatwayIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_GatwayIn.Size = new System.Drawing.Size(111, 21);
            this._cbx_GatwayIn.TabIndex = 71;
            // 
            // lbl_GatwayIn
            // 
            this.lbl_GatwayIn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_GatwayIn.AutoSize = true;
            this.lbl_GatwayIn.Location = new System.Drawing.Point(104, 7);
            this.lbl_GatwayIn.Name = "lbl_GatwayIn";
            this.lbl_GatwayIn.Size = new System.Drawing.Size(97, 13);
            this.lbl_GatwayIn.TabIndex = 70;
            this.lbl_GatwayIn.Text = "Коридор вх. в РФ";
            this.lbl_GatwayIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbx_PointIn
            // 
            this._cbx_PointIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_PointIn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_PointIn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_PointIn.FormattingEnabled = true;
            this._cbx_PointIn.Location = new System.Drawing.Point(6, 23);
            this._cbx_PointIn.Name = "_cbx_PointIn";
            this._cbx_PointIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_PointIn.Size = new System.Drawing.Size(94, 21);
            this._cbx_PointIn.TabIndex = 66;
            // 
            // lbl_TimeOut
            // 
            this.lbl_TimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_TimeOut.AutoSize = true;
            this.lbl_TimeOut.Location = new System.Drawing.Point(223, 47);
            this.lbl_TimeOut.Name = "lbl_TimeOut";
            this.lbl_TimeOut.Size = new System.Drawing.Size(61, 13);
            this.lbl_TimeOut.TabIndex = 63;
            this.lbl_TimeOut.Text = "Вр.Выхода";
            this.lbl_TimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_TimeIn
            // 
            this.lbl_TimeIn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_TimeIn.AutoSize = true;
            this.lbl_TimeIn.Location = new System.Drawing.Point(220, 7);
            this.lbl_TimeIn.Name = "lbl_TimeIn";
            this.lbl_TimeIn.Size = new System.Drawing.Size(53, 13);
            this.lbl_TimeIn.TabIndex = 62;
            this.lbl_TimeIn.Text = "Вр.Входа";
            this.lbl_TimeIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPointOut
            // 
            this.lblPointOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPointOut.AutoSize = true;
            this.lblPointOut.Location = new System.Drawing.Point(3, 47);
            this.lblPointOut.Name = "lblPointOut";
            this.lblPointOut.Size = new System.Drawing.Size(77, 13);
            this.lblPointOut.TabIndex = 65;
            this.lblPointOut.Text = "Точка выхода";
            this.lblPointOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbx_PointOut
            // 
            this._cbx_PointOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_PointOut.FormattingEnabled = true;
            this._cbx_PointOut.Location = new System.Drawing.Point(5, 63);
            this._cbx_PointOut.Name = "_cbx_PointOut";
            this._cbx_PointOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_PointOut.Size = new System.Drawing.Size(94, 21);
            this._cbx_PointOut.TabIndex = 68;
            // 
            // lbl_PointIn
            // 
            this.lbl_PointIn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_PointIn.AutoSize = true;
            this.lbl_PointIn.Location = new System.Drawing.Point(2, 7);
            this.lbl_PointIn.Name = "lbl_PointIn";
            this.lbl_PointIn.Size = new System.Drawing.Size(69, 13);
            this.lbl_PointIn.TabIndex = 64;
            this.lbl_PointIn.Text = "Точка входа";
            this.lbl_PointIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl_RPLFlightData_AirportsOfTechnicalLanding
            // 
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.Controls.Add(this.lbl_PortsOfTechnicalLanding);
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.Controls.Add(this._lsv_AirportsOfTechnicalLanding);
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.Location = new System.Drawing.Point(523, 9);
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.Name = "pnl_RPLFlightData_AirportsOfTechnicalLanding";
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.Size = new System.Drawing.Size(227, 117);
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.TabIndex = 82;
            // 
            // lbl_PortsOfTechnicalLanding
            // 
            this.lbl_PortsOfTechnicalLanding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_PortsOfTechnicalLanding.AutoSize = true;
            this.lbl_PortsOfTechnicalLanding.Location = new System.Drawing.Point(2, 2);
            this.lbl_PortsOfTechnicalLanding.Name = "lbl_PortsOfTechnicalLanding";
            this.lbl_PortsOfTechnicalLanding.Size = new System.Drawing.Size(150, 13);
            this.lbl_PortsOfTechnicalLanding.TabIndex = 74;
            this.lbl_PortsOfTechnicalLanding.Text = "Аэродромы технич. посадки";
            this.lbl_PortsOfTechnicalLanding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lsv_AirportsOfTechnicalLanding
            // 
            this._lsv_AirportsOfTechnicalLanding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lsv_AirportsOfTechnicalLanding.CheckBoxes = true;
            this._lsv_AirportsOfTechnicalLanding.FullRowSelect = true;
            this._lsv_AirportsOfTechnicalLanding.GridLines = true;
            this._lsv_AirportsOfTechnicalLanding.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lsv_AirportsOfTechnicalLanding.HideSelection = false;
            this._lsv_AirportsOfTechnicalLanding.Location = new System.Drawing.Point(3, 18);
            this._lsv_AirportsOfTechnicalLanding.MultiSelect = false;
            this._lsv_AirportsOfTechnicalLanding.Name = "_lsv_AirportsOfTechnicalLanding";
            this._lsv_AirportsOfTechnicalLanding.ShowGroups = false;
            this._lsv_AirportsOfTechnicalLanding.Size = new System.Drawing.Size(221, 95);
            this._lsv_AirportsOfTechnicalLanding.TabIndex = 73;
            this._lsv_AirportsOfTechnicalLanding.UseCompatibleStateImageBehavior = false;
            this._lsv_AirportsOfTechnicalLanding.View = System.Windows.Forms.View.Details;
            // 
            // pnl_RPLFlightData_PeriodicData
            // 
            this.pnl_RPLFlightData_PeriodicData.Controls.Add(this._labelDays);
            this.pnl_RPLFlightData_PeriodicData.Controls.Add(this._labelTo);
            this.pnl_RPLFlightData_PeriodicData.Controls.Add(this._txt_WeekDays);
            this.pnl_RPLFlightData_PeriodicData.Controls.Add(this._dtp_DateTo);
            this.pnl_RPLFlightData_PeriodicData.Controls.Add(this._labelDateFrom);
            this.pnl_RPLFlightData_PeriodicData.Controls.Add(this._dtp_DateFrom);
            this.pnl_RPLFlightData_PeriodicData.Location = new System.Drawing.Point(139, 55);
            this.pnl_RPLFlightData_PeriodicData.Name = "pnl_RPLFlightData_PeriodicData";
            this.pnl_RPLFlightData_PeriodicData.Size = new System.Drawing.Size(270, 41);
            this.pnl_RPLFlightData_PeriodicData.TabIndex = 97;
            // 
            // _labelDays
            // 
            this._labelDays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelDays.AutoSize = true;
            this._labelDays.Location = new System.Drawing.Point(197, 1);
            this._labelDays.Name = "_labelDays";
            this._labelDays.Size = new System.Drawing.Size(66, 13);
            this._labelDays.TabIndex = 31;
            this._labelDays.Text = "Дни полета";
            this._labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelTo
            // 
            this._labelTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelTo.AutoSize = true;
            this._labelTo.Location = new System.Drawing.Point(97, 1);
            this._labelTo.Name = "_labelTo";
            this._labelTo.Size = new System.Drawing.Size(89, 13);
            this._labelTo.TabIndex = 28;
            this._labelTo.Text = "Дата окончания";
            this._labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_WeekDays
            // 
            this._txt_WeekDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_WeekDays.Location = new System.Drawing.Point(200, 18);
            this._txt_WeekDays.Mask = "0000000";
            this._txt_WeekDays.Name = "_txt_WeekDays";
            this._txt_WeekDays.PromptChar = '0';
            this._txt_WeekDays.ResetOnPrompt = false;
            this._txt_WeekDays.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_WeekDays.Size = new System.Drawing.Size(63, 20);
            this._txt_WeekDays.TabIndex = 30;
            this._txt_WeekDays.ValidatingType = typeof(int);
            // 
            // _dtp_DateTo
            // 
            this._dtp_DateTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._dtp_DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_DateTo.Location = new System.Drawing.Point(100, 18);
            this._dtp_DateTo.Name = "_dtp_DateTo";
            this._dtp_DateTo.Size = new System.Drawing.Size(94, 20);
            this._dtp_DateTo.TabIndex = 29;
            // 
            // _labelDateFrom
            // 
            this._labelDateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelDateFrom.AutoSize = true;
            this._labelDateFrom.Location = new System.Drawing.Point(8, 1);
            this._labelDateFrom.Name = "_labelDateFrom";
            this._labelDateFrom.Size = new System.Drawing.Size(71, 13);
            this._labelDateFrom.TabIndex = 26;
            this._labelDateFrom.Text = "Дата начала";
            this._labelDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _dtp_DateFrom
            // 
            this._dtp_DateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._dtp_DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_DateFrom.Location = new System.Drawing.Point(2, 18);
            this._dtp_DateFrom.Name = "_dtp_DateFrom";
            this._dtp_DateFrom.Size = new System.Drawing.Size(94, 20);
            this._dtp_DateFrom.TabIndex = 27;
            // 
            // pnl_FlightCode
            // 
            this.pnl_FlightCode.Controls.Add(this._pbxDelete_Litera);
            this.pnl_FlightCode.Controls.Add(this._cbx_Litera);
            this.pnl_FlightCode.Controls.Add(this.label3);
            this.pnl_FlightCode.Controls.Add(this._txt_FlightNumber);
            this.pnl_FlightCode.Controls.Add(this.lbl_Litera);
            this.pnl_FlightCode.Location = new System.Drawing.Point(13, 55);
            this.pnl_FlightCode.Name = "pnl_FlightCode";
            this.pnl_FlightCode.Size = new System.Drawing.Size(124, 41);
            this.pnl_FlightCode.TabIndex = 96;
            // 
            // _pbxDelete_Litera
            // 
            this._pbxDelete_Litera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxDelete_Litera.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbxDelete_Litera.Image = global::ZENDALOR.Resources.AllImages["RedCross.png"];
            this._pbxDelete_Litera.Location = new System.Drawing.Point(112, 13);
            this._pbxDelete_Litera.Name = "_pbxDelete_Litera";
            this._pbxDelete_Litera.Size = new System.Drawing.Size(10, 10);
            this._pbxDelete_Litera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pbxDelete_Litera.TabIndex = 104;
            this._pbxDelete_Litera.TabStop = false;
            // 
            // _cbx_Litera
            // 
            this._cbx_Litera.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_Litera.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_Litera.DropDownWidth = 200;
            this._cbx_Litera.FormattingEnabled = true;
            this._cbx_Litera.Location = new System.Drawing.Point(72, 18);
            this._cbx_Litera.Name = "_cbx_Litera";
            this._cbx_Litera.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_Litera.Size = new System.Drawing.Size(46, 21);
            this._cbx_Litera.TabIndex = 70;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Рейс";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_FlightNumber
            // 
            this._txt_FlightNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_FlightNumber.Location = new System.Drawing.Point(6, 18);
            this._txt_FlightNumber.Name = "_txt_FlightNumber";
            this._txt_FlightNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_FlightNumber.Size = new System.Drawing.Size(60, 20);
            this._txt_FlightNumber.TabIndex = 15;
            this._txt_FlightNumber.Text = "BP3422";
            // 
            // lbl_Litera
            // 
            this.lbl_Litera.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Litera.AutoSize = true;
            this.lbl_Litera.Location = new System.Drawing.Point(72, 1);
            this.lbl_Litera.Name = "lbl_Litera";
            this.lbl_Litera.Size = new System.Drawing.Size(44, 13);
            this.lbl_Litera.TabIndex = 18;
            this.lbl_Litera.Text = "Литера";
            this.lbl_Litera.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl_AircraftData
            // 
            this.pnl_AircraftData.Controls.Add(this._pbxDelete_CraftType);
            this.pnl_AircraftData.Controls.Add(this._cbx_AircraftEquipment);
            this.pnl_AircraftData.Controls.Add(this.label6);
            this.pnl_AircraftData.Controls.Add(this.lbl_TurbulenceCategory);
            this.pnl_AircraftData.Controls.Add(this._cbx_TurbulenceCategory);
            this.pnl_AircraftData.Controls.Add(this.label4);
            this.pnl_AircraftData.Controls.Add(this._cbx_TypeVS);
            this.pnl_AircraftData.Location = new System.Drawing.Point(406, 55);
            this.pnl_AircraftData.Name = "pnl_AircraftData";
            this.pnl_AircraftData.Size = new System.Drawing.Size(254, 41);
            this.pnl_AircraftData.TabIndex = 95;
            // 
            // _pbxDelete_CraftType
            // 
            this._pbxDelete_CraftType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pbxDelete_CraftType.Cursor = System.Windows.Forms.Cursors.Hand;
            this._pbxDelete_CraftType.Image = global::ZENDALOR.Resources.AllImages["RedCross.png"];
            this._pbxDelete_CraftType.Location = new System.Drawing.Point(72, 11);
            this._pbxDelete_CraftType.Name = "_pbxDelete_CraftType";
            this._pbxDelete_CraftType.Size = new System.Drawing.Size(10, 10);
            this._pbxDelete_CraftType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pbxDelete_CraftType.TabIndex = 103;
            this._pbxDelete_CraftType.TabStop = false;
            // 
            // _cbx_AircraftEquipment
            // 
            this._cbx_AircraftEquipment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_AircraftEquipment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_AircraftEquipment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_AircraftEquipment.FormattingEnabled = true;
            this._cbx_AircraftEquipment.Location = new System.Drawing.Point(133, 16);
            this._cbx_AircraftEquipment.Name = "_cbx_AircraftEquipment";
            this._cbx_AircraftEquipment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_AircraftEquipment.Size = new System.Drawing.Size(114, 21);
            this._cbx_AircraftEquipment.TabIndex = 69;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(130, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 68;
            this.label6.Text = "Оборудование ВС";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_TurbulenceCategory
            // 
            this.lbl_TurbulenceCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_TurbulenceCategory.AutoSize = true;
            this.lbl_TurbulenceCategory.Location = new System.Drawing.Point(90, 0);
            this.lbl_TurbulenceCategory.Name = "lbl_TurbulenceCategory";
            this.lbl_TurbulenceCategory.Size = new System.Drawing.Size(34, 13);
            this.lbl_TurbulenceCategory.TabIndex = 67;
            this.lbl_TurbulenceCategory.Text = "Турб.";
            this.lbl_TurbulenceCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbx_TurbulenceCategory
            // 
            this._cbx_TurbulenceCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_TurbulenceCategory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_TurbulenceCategory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_TurbulenceCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbx_TurbulenceCategory.Enabled = false;
            this._cbx_TurbulenceCategory.FormattingEnabled = true;
            this._cbx_TurbulenceCategory.Items.AddRange(new object[] {
            "H",
            "M",
            "L"});
            this._cbx_TurbulenceCategory.Location = new System.Drawing.Point(85, 16);
            this._cbx_TurbulenceCategory.Name = "_cbx_TurbulenceCategory";
            this._cbx_TurbulenceCategory.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_TurbulenceCategory.Size = new System.Drawing.Size(39, 21);
            this._cbx_TurbulenceCategory.TabIndex = 66;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 65;
            this.label4.Text = "Тип ВС";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbx_TypeVS
            // 
            this._cbx_TypeVS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._cbx_TypeVS.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_TypeVS.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_TypeVS.FormattingEnabled = true;
            this._cbx_TypeVS.Location = new System.Drawing.Point(2, 16);
            this._cbx_TypeVS.Name = "_cbx_TypeVS";
            this._cbx_TypeVS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_TypeVS.Size = new System.Drawing.Size(77, 21);
            this._cbx_TypeVS.TabIndex = 64;
            // 
            // pnl_AirCompany
            // 
            this.pnl_AirCompany.Controls.Add(this._cbx_Company);
            this.pnl_AirCompany.Controls.Add(this._txt_CompanyName);
            this.pnl_AirCompany.Controls.Add(this._companyLabel);
            this.pnl_AirCompany.Location = new System.Drawing.Point(12, 28);
            this.pnl_AirCompany.Name = "pnl_AirCompany";
            this.pnl_AirCompany.Size = new System.Drawing.Size(393, 23);
            this.pnl_AirCompany.TabIndex = 94;
            // 
            // _cbx_Company
            // 
            this._cbx_Company.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbx_Company.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbx_Company.DropDownWidth = 200;
            this._cbx_Company.FormattingEnabled = true;
            this._cbx_Company.Location = new System.Drawing.Point(39, 1);
            this._cbx_Company.Name = "_cbx_Company";
            this._cbx_Company.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._cbx_Company.Size = new System.Drawing.Size(63, 21);
            this._cbx_Company.TabIndex = 71;
            // 
            // _txt_CompanyName
            // 
            this._txt_CompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txt_CompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._txt_CompanyName.Location = new System.Drawing.Point(108, 4);
            this._txt_CompanyName.Name = "_txt_CompanyName";
            this._txt_CompanyName.Size = new System.Drawing.Size(279, 13);
            this._txt_CompanyName.TabIndex = 35;
            this._txt_CompanyName.Text = "АЭРОФЛОТ";
            this._txt_CompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _companyLabel
            // 
            this._companyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._companyLabel.AutoSize = true;
            this._companyLabel.Location = new System.Drawing.Point(6, 4);
            this._companyLabel.Name = "_companyLabel";
            this._companyLabel.Size = new System.Drawing.Size(26, 13);
            this._companyLabel.TabIndex = 34;
            this._companyLabel.Text = "А/К";
            this._companyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnl_ID
            // 
            this.pnl_ID.Controls.Add(this._IDLabel);
            this.pnl_ID.Controls.Add(this._txt_IDRPL);
            this.pnl_ID.Location = new System.Drawing.Point(312, 3);
            this.pnl_ID.Name = "pnl_ID";
            this.pnl_ID.Size = new System.Drawing.Size(93, 20);
            this.pnl_ID.TabIndex = 92;
            // 
            // _IDLabel
            // 
            this._IDLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._IDLabel.AutoSize = true;
            this._IDLabel.Location = new System.Drawing.Point(2, 3);
            this._IDLabel.Name = "_IDLabel";
            this._IDLabel.Size = new System.Drawing.Size(18, 13);
            this._IDLabel.TabIndex = 37;
            this._IDLabel.Text = "ID";
            this._IDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_IDRPL
            // 
            this._txt_IDRPL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_IDRPL.Location = new System.Drawing.Point(23, -1);
            this._txt_IDRPL.Name = "_txt_IDRPL";
            this._txt_IDRPL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_IDRPL.Size = new System.Drawing.Size(64, 20);
            this._txt_IDRPL.TabIndex = 36;
            this._txt_IDRPL.Text = "523";
            // 
            // pnl_RPLFlightData_FlightOrderSelector
            // 
            this.pnl_RPLFlightData_FlightOrderSelector.Controls.Add(this.pnl_RPLSource);
            this.pnl_RPLFlightData_FlightOrderSelector.Controls.Add(this.pnl_BackFlightData);
            this.pnl_RPLFlightData_FlightOrderSelector.Location = new System.Drawing.Point(406, 106);
            this.pnl_RPLFlightData_FlightOrderSelector.Name = "pnl_RPLFlightData_FlightOrderSelector";
            this.pnl_RPLFlightData_FlightOrderSelector.Size = new System.Drawing.Size(254, 42);
            this.pnl_RPLFlightData_FlightOrderSelector.TabIndex = 87;
            // 
            // pnl_RPLSource
            // 
            this.pnl_RPLSource.Controls.Add(this.lbl_RPLSource);
            this.pnl_RPLSource.Controls.Add(this._txt_RPLSource);
            this.pnl_RPLSource.Location = new System.Drawing.Point(102, 3);
            this.pnl_RPLSource.Name = "pnl_RPLSource";
            this.pnl_RPLSource.Size = new System.Drawing.Size(149, 42);
            this.pnl_RPLSource.TabIndex = 87;
            // 
            // lbl_RPLSource
            // 
            this.lbl_RPLSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_RPLSource.AutoSize = true;
            this.lbl_RPLSource.Location = new System.Drawing.Point(3, 1);
            this.lbl_RPLSource.Name = "lbl_RPLSource";
            this.lbl_RPLSource.Size = new System.Drawing.Size(81, 13);
            this.lbl_RPLSource.TabIndex = 60;
            this.lbl_RPLSource.Text = "Источник РПЛ";
            this.lbl_RPLSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_RPLSource
            // 
            this._txt_RPLSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_RPLSource.Location = new System.Drawing.Point(6, 17);
            this._txt_RPLSource.Name = "_txt_RPLSource";
            this._txt_RPLSource.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_RPLSource.Size = new System.Drawing.Size(139, 20);
            this._txt_RPLSource.TabIndex = 61;
            this._txt_RPLSource.Text = "FR";
            // 
            // pnl_BackFlightData
            // 
            this.pnl_BackFlightData.Controls.Add(this.lbl_BackFlight);
            this.pnl_BackFlightData.Controls.Add(this._txt_BackFlight);
            this.pnl_BackFlightData.Location = new System.Drawing.Point(3, 3);
            this.pnl_BackFlightData.Name = "pnl_BackFlightData";
            this.pnl_BackFlightData.Size = new System.Drawing.Size(93, 40);
            this.pnl_BackFlightData.TabIndex = 85;
            // 
            // lbl_BackFlight
            // 
            this.lbl_BackFlight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_BackFlight.AutoSize = true;
            this.lbl_BackFlight.Location = new System.Drawing.Point(2, 0);
            this.lbl_BackFlight.Name = "lbl_BackFlight";
            this.lbl_BackFlight.Size = new System.Drawing.Size(85, 13);
            this.lbl_BackFlight.TabIndex = 79;
            this.lbl_BackFlight.Text = "Обратный рейс";
            this.lbl_BackFlight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_BackFlight
            // 
            this._txt_BackFlight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_BackFlight.Location = new System.Drawing.Point(5, 16);
            this._txt_BackFlight.Name = "_txt_BackFlight";
            this._txt_BackFlight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_BackFlight.Size = new System.Drawing.Size(73, 20);
            this._txt_BackFlight.TabIndex = 78;
            this._txt_BackFlight.Text = "не задан";
            // 
            // pnl_RPLFlightData_Comments
            // 
            this.pnl_RPLFlightData_Comments.Controls.Add(this.lbl_Comment);
            this.pnl_RPLFlightData_Comments.Controls.Add(this._txt_RPLComments);
            this.pnl_RPLFlightData_Comments.Controls.Add(this.lblNote);
            this.pnl_RPLFlightData_Comments.Controls.Add(this._txt_RPLNote);
            this.pnl_RPLFlightData_Comments.Location = new System.Drawing.Point(794, 0);
            this.pnl_RPLFlightData_Comments.Name = "pnl_RPLFlightData_Comments";
            this.pnl_RPLFlightData_Comments.Size = new System.Drawing.Size(297, 222);
            this.pnl_RPLFlightData_Comments.TabIndex = 85;
            // 
            // lbl_Comment
            // 
            this.lbl_Comment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Comment.AutoSize = true;
            this.lbl_Comment.Location = new System.Drawing.Point(7, 109);
            this.lbl_Comment.Name = "lbl_Comment";
            this.lbl_Comment.Size = new System.Drawing.Size(77, 13);
            this.lbl_Comment.TabIndex = 84;
            this.lbl_Comment.Text = "Комментарии";
            this.lbl_Comment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_RPLComments
            // 
            this._txt_RPLComments.Location = new System.Drawing.Point(3, 126);
            this._txt_RPLComments.Multiline = true;
            this._txt_RPLComments.Name = "_txt_RPLComments";
            this._txt_RPLComments.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_RPLComments.Size = new System.Drawing.Size(288, 85);
            this._txt_RPLComments.TabIndex = 83;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(7, 4);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(70, 13);
            this.lblNote.TabIndex = 82;
            this.lblNote.Text = "Примечание";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_RPLNote
            // 
            this._txt_RPLNote.Location = new System.Drawing.Point(3, 19);
            this._txt_RPLNote.Multiline = true;
            this._txt_RPLNote.Name = "_txt_RPLNote";
            this._txt_RPLNote.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_RPLNote.Size = new System.Drawing.Size(288, 84);
            this._txt_RPLNote.TabIndex = 81;
            // 
            // pnl_RPLFlightData_AlternateAircrafts
            // 
            this.pnl_RPLFlightData_AlternateAircrafts.Controls.Add(this.lbl_AlternateAircrafts);
            this.pnl_RPLFlightData_AlternateAircrafts.Controls.Add(this._lsv_AlternateAircrafts);
            this.pnl_RPLFlightData_AlternateAircrafts.Location = new System.Drawing.Point(666, 0);
            this.pnl_RPLFlightData_AlternateAircrafts.Name = "pnl_RPLFlightData_AlternateAircrafts";
            this.pnl_RPLFlightData_AlternateAircrafts.Size = new System.Drawing.Size(122, 114);
            this.pnl_RPLFlightData_AlternateAircrafts.TabIndex = 83;
            // 
            // lbl_AlternateAircrafts
            // 
            this.lbl_AlternateAircrafts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_AlternateAircrafts.AutoSize = true;
            this.lbl_AlternateAircrafts.Location = new System.Drawing.Point(2, 2);
            this.lbl_AlternateAircrafts.Name = "lbl_AlternateAircrafts";
            this.lbl_AlternateAircrafts.Size = new System.Drawing.Size(109, 13);
            this.lbl_AlternateAircrafts.TabIndex = 76;
            this.lbl_AlternateAircrafts.Text = "Альтернативные ВС";
            this.lbl_AlternateAircrafts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lsv_AlternateAircrafts
            // 
            this._lsv_AlternateAircrafts.CheckBoxes = true;
            this._lsv_AlternateAircrafts.FullRowSelect = true;
            this._lsv_AlternateAircrafts.GridLines = true;
            this._lsv_AlternateAircrafts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lsv_AlternateAircrafts.HideSelection = false;
            this._lsv_AlternateAircrafts.Location = new System.Drawing.Point(3, 18);
            this._lsv_AlternateAircrafts.MultiSelect = false;
            this._lsv_AlternateAircrafts.Name = "_lsv_AlternateAircrafts";
            this._lsv_AlternateAircrafts.ShowGroups = false;
            this._lsv_AlternateAircrafts.Size = new System.Drawing.Size(114, 93);
            this._lsv_AlternateAircrafts.TabIndex = 75;
            this._lsv_AlternateAircrafts.UseCompatibleStateImageBehavior = false;
            this._lsv_AlternateAircrafts.View = System.Windows.Forms.View.Details;
            // 
            // pnl_FlightCategoriesData
            // 
            this.pnl_FlightCategoriesData.Controls.Add(this._txt_IsFlightInternationalOrInner);
            this.pnl_FlightCategoriesData.Controls.Add(this._txt_InZone);
            this.pnl_FlightCategoriesData.Controls.Add(this.lbl_InZone);
            this.pnl_FlightCategoriesData.Controls.Add(this._txt_IsTranzit);
            this.pnl_FlightCategoriesData.Controls.Add(this.lbl_Tranzit);
            this.pnl_FlightCategoriesData.Controls.Add(this.lbl_InternationalOrInner);
            this.pnl_FlightCategoriesData.Location = new System.Drawing.Point(406, 3);
            this.pnl_FlightCategoriesData.Name = "pnl_FlightCategoriesData";
            this.pnl_FlightCategoriesData.Size = new System.Drawing.Size(227, 48);
            this.pnl_FlightCategoriesData.TabIndex = 75;
            // 
            // _txt_IsFlightInternationalOrInner
            // 
            this._txt_IsFlightInternationalOrInner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_IsFlightInternationalOrInner.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this._txt_IsFlightInternationalOrInner.Location = new System.Drawing.Point(0, 20);
            this._txt_IsFlightInternationalOrInner.Name = "_txt_IsFlightInternationalOrInner";
            this._txt_IsFlightInternationalOrInner.ReadOnly = true;
            this._txt_IsFlightInternationalOrInner.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_IsFlightInternationalOrInner.Size = new System.Drawing.Size(79, 20);
            this._txt_IsFlightInternationalOrInner.TabIndex = 53;
            this._txt_IsFlightInternationalOrInner.Text = "Межд./Внутр.";
            // 
            // _txt_InZone
            // 
            this._txt_InZone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_InZone.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this._txt_InZone.Location = new System.Drawing.Point(146, 20);
            this._txt_InZone.Name = "_txt_InZone";
            this._txt_InZone.ReadOnly = true;
            this._txt_InZone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_InZone.Size = new System.Drawing.Size(70, 20);
            this._txt_InZone.TabIndex = 52;
            this._txt_InZone.Text = "Межзон./Внутризон";
            // 
            // lbl_InZone
            // 
            this.lbl_InZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_InZone.AutoSize = true;
            this.lbl_InZone.Location = new System.Drawing.Point(156, 0);
            this.lbl_InZone.Name = "lbl_InZone";
            this.lbl_InZone.Size = new System.Drawing.Size(32, 13);
            this.lbl_InZone.TabIndex = 51;
            this.lbl_InZone.Text = "Зона";
            this.lbl_InZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txt_IsTranzit
            // 
            this._txt_IsTranzit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._txt_IsTranzit.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this._txt_IsTranzit.Location = new System.Drawing.Point(78, 20);
            this._txt_IsTranzit.Name = "_txt_IsTranzit";
            this._txt_IsTranzit.ReadOnly = true;
            this._txt_IsTranzit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._txt_IsTranzit.Size = new System.Drawing.Size(70, 20);
            this._txt_IsTranzit.TabIndex = 50;
            this._txt_IsTranzit.Text = "Да/Нет";
            // 
            // lbl_Tranzit
            // 
            this.lbl_Tranzit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Tranzit.AutoSize = true;
            this.lbl_Tranzit.Location = new System.Drawing.Point(89, 0);
            this.lbl_Tranzit.Name = "lbl_Tranzit";
            this.lbl_Tranzit.Size = new System.Drawing.Size(49, 13);
            this.lbl_Tranzit.TabIndex = 49;
            this.lbl_Tranzit.Text = "Транзит";
            this.lbl_Tranzit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_InternationalOrInner
            // 
            this.lbl_InternationalOrInner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_InternationalOrInner.AutoSize = true;
            this.lbl_InternationalOrInner.Location = new System.Drawing.Point(2, 0);
            this.lbl_InternationalOrInner.Name = "lbl_InternationalOrInner";
            this.lbl_InternationalOrInner.Size = new System.Drawing.Size(81, 13);
            this.lbl_InternationalOrInner.TabIndex = 47;
            this.lbl_InternationalOrInner.Text = "Междун/Внутр";
            this.lbl_InternationalOrInner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSaveInputedRPL
            // 
            this.btnSaveInputedRPL.Location = new System.Drawing.Point(605, 176);
            this.btnSaveInputedRPL.Name = "btnSaveInputedRPL";
            this.btnSaveInputedRPL.Size = new System.Drawing.Size(84, 23);
            this.btnSaveInputedRPL.TabIndex = 68;
            this.btnSaveInputedRPL.Text = "Сохранить";
            this.btnSaveInputedRPL.UseVisualStyleBackColor = true;
            this.btnSaveInputedRPL.Visible = false;
            this.btnSaveInputedRPL.Click += new System.EventHandler(this.OnbtnSaveInputedRPL_Click);
            // 
            // _chkbx_IsTemporal
            // 
            this._chkbx_IsTemporal.AutoSize = true;
            this._chkbx_IsTemporal.Location = new System.Drawing.Point(16, 6);
            this._chkbx_IsTemporal.Name = "_chkbx_IsTemporal";
            this._chkbx_IsTemporal.Size = new System.Drawing.Size(85, 17);
            this._chkbx_IsTemporal.TabIndex = 47;
            this._chkbx_IsTemporal.Text = "Временный";
            this._chkbx_IsTemporal.UseVisualStyleBackColor = true;
            // 
            // lbl_NoFlightPlanMessage
            // 
            this.lbl_NoFlightPlanMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_NoFlightPlanMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_NoFlightPlanMessage.Location = new System.Drawing.Point(0, 0);
            this.lbl_NoFlightPlanMessage.Name = "lbl_NoFlightPlanMessage";
            this.lbl_NoFlightPlanMessage.Size = new System.Drawing.Size(1048, 362);
            this.lbl_NoFlightPlanMessage.TabIndex = 86;
            this.lbl_NoFlightPlanMessage.Text = "План отсутствует";
            this.lbl_NoFlightPlanMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 44;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 100);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ключ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlightTimetableWindowGC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._headerLabelTableLayoutPanel);
            this.Name = "FlightTimetableWindowGC";
            this.Size = new System.Drawing.Size(1048, 382);
            this.Controls.SetChildIndex(this._headerLabelTableLayoutPanel, 0);
            this.cmenu_Routes.ResumeLayout(false);
            this._headerLabelTableLayoutPanel.ResumeLayout(false);
            this._mainPanel.ResumeLayout(false);
            this.pnl_Upper.ResumeLayout(false);
            this.pnl_Upper.PerformLayout();
            this.pnl_FlightOrderSelectorControls.ResumeLayout(false);
            this.pnl_FlightOrderSelectorControls.PerformLayout();
            this.pnl_FlightFromToData.ResumeLayout(false);
            this.pnl_FlightFromToData.PerformLayout();
            this.pnl_RPLFLightData_Route.ResumeLayout(false);
            this.pnl_RPLFLightData_Route.PerformLayout();
            this.pnl_RouteID.ResumeLayout(false);
            this.pnl_RouteID.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlSpeed.ResumeLayout(false);
            this.pnlSpeed.PerformLayout();
            this.pnl_IntersectRussiaBorder.ResumeLayout(false);
            this.pnl_IntersectRussiaBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_GatewayOUT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_GatewayIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_PointOUT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_PointIN)).EndInit();
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.ResumeLayout(false);
            this.pnl_RPLFlightData_AirportsOfTechnicalLanding.PerformLayout();
            this.pnl_RPLFlightData_PeriodicData.ResumeLayout(false);
            this.pnl_RPLFlightData_PeriodicData.PerformLayout();
            this.pnl_FlightCode.ResumeLayout(false);
            this.pnl_FlightCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_Litera)).EndInit();
            this.pnl_AircraftData.ResumeLayout(false);
            this.pnl_AircraftData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxDelete_CraftType)).EndInit();
            this.pnl_AirCompany.ResumeLayout(false);
            this.pnl_AirCompany.PerformLayout();
            this.pnl_ID.ResumeLayout(false);
            this.pnl_ID.PerformLayout();
            this.pnl_RPLFlightData_FlightOrderSelector.ResumeLayout(false);
            this.pnl_RPLSource.ResumeLayout(false);
            this.pnl_RPLSource.PerformLayout();
            this.pnl_BackFlightData.ResumeLayout(false);
            this.pnl_BackFlightData.PerformLayout();
            this.pnl_RPLFlightData_Comments.ResumeLayout(false);
            this.pnl_RPLFlightData_Comments.PerformLayout();
            this.pnl_RPLFlightData_AlternateAircrafts.ResumeLayout(false);
            this.pnl_RPLFlightData_AlternateAircrafts.PerformLayout();
            this.pnl_FlightCategoriesData.ResumeLayout(false);
            this.pnl_FlightCategoriesData.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

    }
}
