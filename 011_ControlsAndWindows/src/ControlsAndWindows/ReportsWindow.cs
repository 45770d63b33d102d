/*
 * Lets an operator pick one of a fixed set of report generators, build a plain-text report for a
 * date range, and then print it, save it, send it as an AFTN telegram or send it by email. The
 * constructor fills the combo box with the generator objects themselves, so the selected item is
 * the IReportMaker that every action casts to. Each output action first checks that a report type
 * is selected and, when the maker needs a range, that From is not after To. It then reuses the
 * text already in the editable report box and regenerates only when that box is empty, so any
 * edits the user made are what gets printed, saved or sent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ACC = ControlsAndWindows.Common;
using BCL = BaseCommonLibrary;

namespace ControlsAndWindows
{
    /// <summary>
    /// Tool window whose single report box holds the text shared by the create, print, save and
    /// send actions.
    /// </summary>
    public class ReportsWindow : ToolWindow
    {
        #region — объекты генераторов отчетов —

        /// <summary>
        /// Each generator is created once and reused, so the dates written into it by CreateReport
        /// stay on the instance between calls.
        /// </summary>
        private readonly ZENDALOR.DailyPlanReportMaker _dailyPlanReportMaker = new ZENDALOR.DailyPlanReportMaker();
        private readonly ZENDALOR.RestrictionsReportMaker _restrictionsReportMaker = new ZENDALOR.RestrictionsReportMaker();
        private readonly ZENDALOR.FlightsTimeReportMaker _flightsTimeReportMaker = new ZENDALOR.FlightsTimeReportMaker();
        private readonly ZENDALOR.MapPointsReportMaker _mapPointsReportMaker = new ZENDALOR.MapPointsReportMaker();
        private readonly ZENDALOR.AirwaysReportMaker _airwaysReportMaker = new ZENDALOR.AirwaysReportMaker();
        private readonly ZENDALOR.BordersReportMaker _bordersReportMaker = new ZENDALOR.BordersReportMaker();
        private readonly ZENDALOR.MeteoReportMaker _meteoReportMaker = new ZENDALOR.MeteoReportMaker();
        private readonly ZENDALOR.ComplexFISReportMaker _сomplexFISReportMaker = new ZENDALOR.ComplexFISReportMaker();

        /// <summary>
        /// Insertion order in this list becomes the order of entries in the report type combo box.
        /// </summary>
        private readonly System.Collections.Generic.List<BCL.IReportMaker>
            _reportMakers = new System.Collections.Generic.List<BCL.IReportMaker>();

        #endregion

        public ReportsWindow()
        {
            this.InitializeComponent();
            // In the designer, stop after building the controls so generators, images and the
            // email menu are not set up.
            if (DesignMode) return;

            this._reportMakers.Add(this._dailyPlanReportMaker);
            this._reportMakers.Add(this._restrictionsReportMaker);
            this._reportMakers.Add(this._flightsTimeReportMaker);
            this._reportMakers.Add(this._mapPointsReportMaker);
            this._reportMakers.Add(this._airwaysReportMaker);
            this._reportMakers.Add(this._bordersReportMaker);
            this._reportMakers.Add(this._meteoReportMaker);
            this._reportMakers.Add(this._сomplexFISReportMaker);

            // The items are the maker objects; with no DisplayMember set, the combo box shows each
            // one's ToString text.
            this._reportTypeComboBox.Items.Clear();
            for (int i = 0; i < this._reportMakers.Count; i++)
                this._reportTypeComboBox.Items.Add(this._reportMakers[i]);

            this._saveButton.Image = ZENDALOR.Resources.AllImages["report_disk.png"];
            this._printButton.Image = ZENDALOR.Resources.AllImages["printer.png"];
            this._createReportButton.Image = ZENDALOR.Resources.AllImages["report_go.png"];
            this._sendByEmailButton.Image = ZENDALOR.Resources.AllImages["email_go.png"];
            this._sendAsAttachment.Image = ZENDALOR.Resources.AllImages["email_open.png"];
            this._sendAsAttachment.Image = ZENDALOR.Resources.AllImages["email_attach.png"];
            // The menu created in InitializeComponent is replaced here, so the two menu items must
            // be added after this line to appear in it.
            this._sendByEmailCMS = ACC.GuiUtils.GetNewContextMenuStrip(true);
            this._sendByEmailCMS.Items.Add(this._sendAsText);
            this._sendByEmailCMS.Items.Add(this._sendAsAttachment);
            Header = "Отчеты";
            ImageKey = "report_edit.png";

            this.InitializeEvents();
        }

        /// <summary>
        /// Регистрирует обработчики событий
        /// </summary>
        private void InitializeEvents()
        {
            // Dates are set on Load rather than in the constructor; the default range runs from
            // the current UTC day at midnight to five days later, e.g. a time of 14:30 on day D
            // gives From = D 00:00 and To = D+5 00:00.
            this.Load += (s, e) =>
                         {
                             ZENDALOR.VisualStyle.Apply(this);

                             this._dateFrom.Value = ZENDALOR.Manager.CurrentUTCTime.Date;
                             this._dateTo.Value = ZENDALOR.Manager.CurrentUTCTime.Date + TimeSpan.FromDays(5);
                         };

            this._createReportButton.Click += (s, e) => this.CreateReport();
            this._printButton.Click += (s, e) => this.PrintReport();
            this._saveButton.Click += (s, e) => this.SaveReport();
            this._sendByAftnButton.Click += (s, e) => this.SendByAftn();
            // Opens the text/attachment menu directly under the button by offsetting it by the
            // button height.
            this._sendByEmailButton.Click += (s, e) => this._sendByEmailCMS.Show(this._sendByEmailButton, new Point(0, this._sendByEmailButton.Height));
            this._sendAsText.Click += (s, e) => this.SendByEmail(false);
            this._sendAsAttachment.Click += (s, e) => this.SendByEmail(true);
        }

        /// <summary>
        /// Проверка корректности интервала "От" "До"
        /// </summary>
        /// <returns>Истина при корректном интервале</returns>
        private bool CheckDateFromTo()
        {
            bool res;
            // Only the date parts are compared, so From and To on the same day pass, whatever
            // times the pickers hold.
            res = this._dateFrom.Value.Date <= this._dateTo.Value.Date;
            if (!res)
                BCL.MessageBoxWindow.Show("Некорректный интервал \"От/До\"", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
            return res;
        }

        /// <summary>
        /// Создает отчет
        /// </summary>
        private void CreateReport()
        {
            if (ReferenceEquals(null, this._reportTypeComboBox.SelectedItem))
            {
                BCL.MessageBoxWindow.Show("Выберите тип отчета", "Создание отчета", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            BCL.IReportMaker reportMaker = (BCL.IReportMaker)this._reportTypeComboBox.SelectedItem;
            // Makers that don't need a range skip the check but still receive both dates below.
            if (reportMaker.NeedFromTo && !this.CheckDateFromTo()) return;

            reportMaker.FromDate = this._dateFrom.Value.Date;
            reportMaker.ToDate = this._dateTo.Value.Date;
            string result = reportMaker.GetTextReport();
            // Overwrites anything the user had typed or edited in the report box.
            this._reportBox.Text = result;
        }

        /// <summary>
        /// Сохраняет отчет в файл
        /// </summary>
        private void SaveReport()
        {
            if (ReferenceEquals(null, this._reportTypeComboBox.SelectedItem))
            {
                BCL.MessageBoxWindow.Show("Выберите тип отчета", "Сохранение отчета", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            BCL.IReportMaker reportMaker = (BCL.IReportMaker)this._reportTypeComboBox.SelectedItem;
            if (reportMaker.NeedFromTo && !this.CheckDateFromTo()) return;

            // An edited report is saved as edited; only an empty box triggers a fresh
            // CreateReport, which repeats the selection and range checks that already passed here.
            string result = this._reportBox.Text;
            if (string.IsNullOrEmpty(result))
            {
                this.CreateReport();
                result = this._reportBox.Text;
            }

            // Suggested file name comes from the maker, replacing the designer default.
            string fileName = reportMaker.ReportName + ".txt";

            this._saveFileDialog.FileName = fileName;
            if (this._saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Overwrites the chosen file if it exists; WriteAllText with no encoding argument
                // writes UTF-8 without a byte order mark.
                File.WriteAllText(this._saveFileDialog.FileName, result);
            }
        }

        /// <summary>
        /// Печатает отчет
        /// </summary>
        private void PrintReport()
        {
            if (ReferenceEquals(null, this._reportTypeComboBox.SelectedItem))
            {
                BCL.MessageBoxWindow.Show("Выберите тип отчета", "Печать отчета", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            BCL.IReportMaker reportMaker = (BCL.IReportMaker)this._reportTypeComboBox.SelectedItem;
            if (reportMaker.NeedFromTo && !this.CheckDateFromTo()) return;

            string result = this._reportBox.Text;
            if (string.IsNullOrEmpty(result))
            {
                this.CreateReport();
                result = this._reportBox.Text;
            }

            // Plain text is wrapped as an HTML document titled with the report name before being
            // handed to the print service.
            ReportService.Print(
                BCL.ReportMaker.GetHtmlDocument(reportMaker.ReportName, BCL.ReportMaker.Text(result)),
                false, true, true);
        }

        /// <summary>
        /// Отсылает отчет по АФТН
        /// </summary>
        private void SendByAftn()
        {
            if (ReferenceEquals(null, this._reportTypeComboBox.SelectedItem))
            {
                BCL.MessageBoxWindow.Show("Выберите тип отчета", "Отправка сообщения", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            BCL.IReportMaker reportMaker = (BCL.IReportMaker)this._reportTypeComboBox.SelectedItem;
            if (reportMaker.NeedFromTo && !this.CheckDateFromTo()) return;

            string mainText = this._reportBox.Text;
            if (string.IsNullOrEmpty(mainText))
            {
                this.CreateReport();
                mainText = this._reportBox.Text;
            }

            // Builds the telegram as a header line of "ГГ" and the default AFTN mailing list, a
            // blank line, then the report; e.g. a list "AAA BBB" gives "ГГ AAA BBB", CRLF, CRLF,
            // then the report text.
            string telegramText = string.Format("{0} {1}\r\n", "ГГ", BCL.Utils.Settings.DefaultAftnMailingList);
            telegramText += "\r\n" + mainText;

            // The telegram is created from the text, marked as outgoing, then registered with the
            // telegram manager and raised as the selected draft, so it is queued there rather than
            // sent from this window.
            ZENDALOR.Telegram telegram = ZENDALOR.Telegram.CreateTelegram(telegramText, true, ZENDALOR.TelegramSource.Manual);   //Создаем телеграмму
            telegram.Incoming = false;                         //Исходящая
            telegram.TelegramSendingDateTime = telegram.TelegramReceivingDateTime = ZENDALOR.Manager.CurrentUTCTime;   // as CrewReportWindow dates its telegram; else the list shows 01 0000
            telegram.Source = ZENDALOR.TelegramSource.File;               //Из файла

            ZENDALOR.TelegramManager.Current.AddTelegram(telegram);
            ZENDALOR.TelegramManager.RaiseSelectedDraftTelegramEvent(telegram, true);
        }

        /// <summary>
        /// Отсылает отчет по электронной почте
        /// </summary>
        private void SendByEmail(bool asAttachment)
        {
            if (ReferenceEquals(null, this._reportTypeComboBox.SelectedItem))
            {
                BCL.MessageBoxWindow.Show("Выберите тип отчета", "Отправка сообщения", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            BCL.IReportMaker reportMaker = (BCL.IReportMaker)this._reportTypeComboBox.SelectedItem;
            if (reportMaker.NeedFromTo && !this.CheckDateFromTo()) return;
            
            string text = this._reportBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                this.CreateReport();
                text = this._reportBox.Text;
            }

            CreateEMailMessageWindow window = new CreateEMailMessageWindow();
            ActiveUp.Net.Mail.Message message = new ActiveUp.Net.Mail.Message();
            // textForMessage decides whether the report goes into the body; the attachment path
            // sets it only when writing the temporary file fails and the user agrees to fall back.
            bool textForMessage = false;
            if (!asAttachment) textForMessage = true;
            else
            {
                string fileName = reportMaker.ReportName + ".txt";
                // The attachment is written to the system temp folder under the report name, so a
                // second send of the same report type overwrites the earlier file.
                fileName = Path.Combine(Path.GetTempPath(), fileName);
                try
                {
                    File.WriteAllText(fileName, text);
                    message.Attachments.Add(fileName,true);
                }
                catch (Exception ex)
                {
                    BCL.Utils.Log.Add(ex);
                    // Cancel abandons the send entirely; OK falls through to put the report in the
                    // message body instead.
                    if (BCL.MessageBoxWindow.Show(
                        "Не удалось сохранить файл для последующей отправки.\r\nОтправить как текст сообщения?",
                        "Отправка сообщения", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        textForMessage = true;
                    }
                    else return;
                }
            }
            if (textForMessage)
            {
                message.BodyText.Text = text;
                // The koi8-r charsets are set only when the report is in the body; an attached
                // message keeps the library defaults.
                message.Charset = "koi8-r";
                message.BodyText.Charset = "koi8-r";
                message.BodyHtml.Charset = "koi8-r";
            }
            // The prepared message is handed to the compose window, which is shown owned by this
            // window so the user can address and send it.
            window.Message = message;

            window.ShowDialogForm(null, null, true, true, true, FormBorderStyle.Sizable, this, "CreateEMailMessageWindow", null, true);
        }

        #region Private Members

        /// <summary>
        /// Releases the designer component container, which owns the designer-created context menu,
        /// before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private IContainer components;
        private Button _saveButton;
        private Button _printButton;
        private Button _createReportButton;
        private DateTimePicker _dateTo;
        private Label _toLabel;
        private DateTimePicker _dateFrom;
        private Label _fromLabel;
        private ComboBox _reportTypeComboBox;
        private Label _reportLabel;
        private SaveFileDialog _saveFileDialog;
        private Button _sendByEmailButton;
        private ContextMenuStrip _sendByEmailCMS;
        private ToolStripMenuItem _sendAsText;
        private ToolStripMenuItem _sendAsAttachment;
        private Button _sendByAftnButton;
        private TableLayoutPanel _tableLayoutPanel;
        private TableLayoutPanel _mainTableLayoutPanel;
        private TextBox _reportBox;
        private TableLayoutPanel _buttonsTableLayoutPanel;

        /// <summary>
        /// Designer layout: an outer one-column table puts an auto-sized header table on top and
        /// gives the fixed-width Courier report box all remaining height; the header holds the type
        /// combo, the create/print/save row, the From/To pickers and the two send buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._sendByAftnButton = new System.Windows.Forms.Button();
            this._sendByEmailButton = new System.Windows.Forms.Button();
            this._saveButton = new System.Windows.Forms.Button();
            this._printButton = new System.Windows.Forms.Button();
            this._createReportButton = new System.Windows.Forms.Button();
            this._dateTo = new System.Windows.Forms.DateTimePicker();
            this._toLabel = new System.Windows.Forms.Label();
            this._dateFrom = new System.Windows.Forms.DateTimePicker();
            this._fromLabel = new System.Windows.Forms.Label();
            this._reportTypeComboBox = new System.Windows.Forms.ComboBox();
            this._reportLabel = new System.Windows.Forms.Label();
            this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this._sendByEmailCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._sendAsText = new System.Windows.Forms.ToolStripMenuItem();
            this._sendAsAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._reportBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel.SuspendLayout();
            this._buttonsTableLayoutPanel.SuspendLayout();
            this._mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sendByAftnButton
            // 
            this._sendByAftnButton.AutoSize = true;
            this._sendByAftnButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._sendByAftnButton.Dock = System.Windows.Forms.DockStyle.Left;
            this._sendByAftnButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._sendByAftnButton.Location = new System.Drawing.Point(658, 3);
            this._sendByAftnButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._sendByAftnButton.Name = "_sendByAftnButton";
            this._sendByAftnButton.Size = new System.Drawing.Size(122, 25);
            this._sendByAftnButton.TabIndex = 6;
            this._sendByAftnButton.Text = "Отправить по АФТН";
            this._sendByAftnButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._sendByAftnButton.UseVisualStyleBackColor = true;
            // 
            // _sendByEmailButton
            // 
            this._sendByEmailButton.AutoSize = true;
            this._sendByEmailButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._sendByEmailButton.Dock = System.Windows.Forms.DockStyle.Left;
            this._sendByEmailButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._sendByEmailButton.Location = new System.Drawing.Point(658, 34);
            this._sendByEmailButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._sendByEmailButton.Name = "_sendByEmailButton";
            this._sendByEmailButton.Size = new System.Drawing.Size(185, 25);
            this._sendByEmailButton.TabIndex = 6;
            this._sendByEmailButton.Text = "Отправить по электронной почте";
            this._sendByEmailButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._sendByEmailButton.UseVisualStyleBackColor = true;
            // 
            // _saveButton
            // 
            this._saveButton.AutoSize = true;
            this._saveButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._saveButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._saveButton.Location = new System.Drawing.Point(275, 3);
            this._saveButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new System.Drawing.Size(130, 25);
            this._saveButton.TabIndex = 6;
            this._saveButton.Text = "Сохранить";
            this._saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._saveButton.UseVisualStyleBackColor = true;
            // 
            // _printButton
            // 
            this._printButton.AutoSize = true;
            this._printButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._printButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._printButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._printButton.Location = new System.Drawing.Point(139, 3);
            this._printButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._printButton.Name = "_printButton";
            this._printButton.Size = new System.Drawing.Size(130, 25);
            this._printButton.TabIndex = 5;
            this._printButton.Text = "Печать";
            this._printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._printButton.UseVisualStyleBackColor = true;
            // 
            // _createReportButton
            // 
            this._createReportButton.AutoSize = true;
            this._createReportButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._createReportButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._createReportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._createReportButton.Location = new System.Drawing.Point(3, 3);
            this._createReportButton.MinimumSize = new System.Drawing.Size(0, 25);
            this._createReportButton.Name = "_createReportButton";
            this._createReportButton.Size = new System.Drawing.Size(130, 25);
            this._createReportButton.TabIndex = 4;
            this._createReportButton.Text = "Создать";
            this._createReportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._createReportButton.UseVisualStyleBackColor = true;
            // 
            // _dateTo
            // 
            this._dateTo.Location = new System.Drawing.Point(487, 35);
            this._dateTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this._dateTo.Name = "_dateTo";
            this._dateTo.Size = new System.Drawing.Size(165, 20);
            this._dateTo.TabIndex = 3;
            // 
            // _toLabel
            // 
            this._toLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._toLabel.AutoSize = true;
            this._toLabel.Location = new System.Drawing.Point(456, 40);
            this._toLabel.Name = "_toLabel";
            this._toLabel.Size = new System.Drawing.Size(25, 13);
            this._toLabel.TabIndex = 2;
            this._toLabel.Text = "До:";
            // 
            // _dateFrom
            // 
            this._dateFrom.Location = new System.Drawing.Point(487, 4);
            this._dateFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this._dateFrom.Name = "_dateFrom";
            this._dateFrom.Size = new System.Drawing.Size(165, 20);
            this._dateFrom.TabIndex = 3;
            // 
            // _fromLabel
            // 
            this._fromLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._fromLabel.AutoSize = true;
            this._fromLabel.Location = new System.Drawing.Point(457, 9);
            this._fromLabel.Name = "_fromLabel";
            this._fromLabel.Size = new System.Drawing.Size(23, 13);
            this._fromLabel.TabIndex = 2;
            this._fromLabel.Text = "От:";
            // 
            // _reportTypeComboBox
            // 
            this._reportTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._reportTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._reportTypeComboBox.FormattingEnabled = true;
            this._reportTypeComboBox.Location = new System.Drawing.Point(49, 4);
            this._reportTypeComboBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 3);
            this._reportTypeComboBox.MinimumSize = new System.Drawing.Size(400, 0);
            this._reportTypeComboBox.Name = "_reportTypeComboBox";
            this._reportTypeComboBox.Size = new System.Drawing.Size(400, 21);
            this._reportTypeComboBox.TabIndex = 1;
            // 
            // _reportLabel
            // 
            this._reportLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._reportLabel.AutoSize = true;
            this._reportLabel.Location = new System.Drawing.Point(3, 9);
            this._reportLabel.Name = "_reportLabel";
            this._reportLabel.Size = new System.Drawing.Size(39, 13);
            this._reportLabel.TabIndex = 0;
            this._reportLabel.Text = "Отчет:";
            // 
            // _saveFileDialog
            // 
            this._saveFileDialog.FileName = "Отчет.txt";
            this._saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
            this._saveFileDialog.FilterIndex = 0;
            this._saveFileDialog.InitialDirectory = "E:\\Operator\\Desktop";
            this._saveFileDialog.Title = "Выберите файл для сохранения отчета";
            // 
            // _sendByEmailCMS
            // 
            this._sendByEmailCMS.Name = "_sendByEmailCMS";
            this._sendByEmailCMS.Size = new System.Drawing.Size(61, 4);
            // 
            // _sendAsText
            // 
            this._sendAsText.Name = "_sendAsText";
            this._sendAsText.Size = new System.Drawing.Size(32, 19);
            this._sendAsText.Text = "Как текст сообщения";
            // 
            // _sendAsAttachment
            // 
            this._sendAsAttachment.Name = "_sendAsAttachment";
            this._sendAsAttachment.Size = new System.Drawing.Size(32, 19);
            this._sendAsAttachment.Text = "В виде приложения";
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 5;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Controls.Add(this._buttonsTableLayoutPanel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._reportTypeComboBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._sendByEmailButton, 4, 1);
            this._tableLayoutPanel.Controls.Add(this._sendByAftnButton, 4, 0);
            this._tableLayoutPanel.Controls.Add(this._dateTo, 3, 1);
            this._tableLayoutPanel.Controls.Add(this._dateFrom, 3, 0);
            this._tableLayoutPanel.Controls.Add(this._toLabel, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._fromLabel, 2, 0);
            this._tableLayoutPanel.Controls.Add(this._reportLabel, 0, 0);
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(846, 62);
            this._tableLayoutPanel.TabIndex = 8;
            // 
            // _buttonsTableLayoutPanel
            // 
            this._buttonsTableLayoutPanel.AutoSize = true;
            this._buttonsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonsTableLayoutPanel.ColumnCount = 3;
            this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this._buttonsTableLayoutPanel.Controls.Add(this._createReportButton, 0, 0);
            this._buttonsTableLayoutPanel.Controls.Add(this._printButton, 1, 0);
            this._buttonsTableLayoutPanel.Controls.Add(this._saveButton, 2, 0);
            this._buttonsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonsTableLayoutPanel.Location = new System.Drawing.Point(45, 31);
            this._buttonsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._buttonsTableLayoutPanel.Name = "_buttonsTableLayoutPanel";
            this._buttonsTableLayoutPanel.RowCount = 1;
            this._buttonsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._buttonsTableLayoutPanel.Size = new System.Drawing.Size(408, 31);
            this._buttonsTableLayoutPanel.TabIndex = 10;
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.ColumnCount = 1;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.Controls.Add(this._tableLayoutPanel, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._reportBox, 0, 1);
            this._mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 2;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(896, 462);
            this._mainTableLayoutPanel.TabIndex = 9;
            // 
            // _reportBox
            // 
            this._reportBox.AcceptsReturn = true;
            this._reportBox.AcceptsTab = true;
            this._reportBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._reportBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._reportBox.HideSelection = false;
            this._reportBox.Location = new System.Drawing.Point(0, 62);
            this._reportBox.Margin = new System.Windows.Forms.Padding(0);
            this._reportBox.Multiline = true;
            this._reportBox.Name = "_reportBox";
            this._reportBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._reportBox.Size = new System.Drawing.Size(896, 400);
            this._reportBox.TabIndex = 9;
            this._reportBox.WordWrap = false;
            // 
            // ReportsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ReportsWindow";
            this.Size = new System.Drawing.Size(896, 462);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._buttonsTableLayoutPanel.ResumeLayout(false);
            this._buttonsTableLayoutPanel.PerformLayout();
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
