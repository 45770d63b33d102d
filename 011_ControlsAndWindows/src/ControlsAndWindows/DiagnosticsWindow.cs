/*
 * Shows the diagnostic records of one telegram in a dockable list whose rows can be filtered by
 * two toggle buttons. Setting Diagnostics, clicking either toggle, or a TelegramUpdated
 * notification for the same telegram with a process-state change all lead to UpdateErrorsList.
 * That method queues a rebuild of every row through GuiUtils.BeginInvoke, and each row is tagged
 * with its telegram, field and record. Double-clicking a row raises SelectTelegramAndFieldRequest
 * and asks the map chart manager to center on the record's linked object. The static
 * TelegramManager subscription made at construction is removed in Dispose.
 */
using BaseCommonLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ControlsAndWindows
{
    using ZENDALOR;
    using ControlsAndWindows.Common;
    using Visualization.OpenGL;

    public class DiagnosticsWindow : ToolWindow
	{
        #region Поля
        /// <summary>
        /// Used to filter update notifications by reference and to resolve field positions; it is
        /// only assigned through the Telegram property, which does not trigger a rebuild.
        /// </summary>
        private Telegram _telegram;

        /// <summary>
        /// Source of the listed records; assigning it through the Diagnostics property rebuilds the
        /// list immediately.
        /// </summary>
        private Diagnostics _diagnostics;

        /// <summary>
        /// Запрос на выбор телеграммы и поля.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler SelectTelegramAndFieldRequest;

        private IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private ToolStrip _toolStrip;
        private ToolStripButton _errorsTSB;
        private ToolStripSeparator _toolStripSeparator;
        private ToolStripButton _warningsTSB;
        private ListView _errorsListView;
        private ColumnHeader _errorListImageCH;
        private ColumnHeader _errorListStartIndexCH;
        private ColumnHeader _errorListMessageCH;

        #endregion//Поля
        #region События
        /// <summary>
        /// Вызвать событие запроса на выбор телеграммы и поля.
        /// </summary>
        /// <param name="telegramAndField">Телеграмма и поле.</param>
        protected void RaiseSelectTelegramAndFieldRequestEvent(Tuple<Telegram, Field> telegramAndField)
        {
            // The sender passed to handlers is the Tuple<Telegram, Field>, not this window, so
            // subscribers must cast sender to read the selection.
            if (!object.ReferenceEquals(null, SelectTelegramAndFieldRequest))
            {
                SelectTelegramAndFieldRequest(telegramAndField, EventArgs.Empty);
            }
        }

        #endregion //События

        /// <summary>
        /// Picks the first run of one or two digits from an owner's display name, e.g. "Field 17"
        /// gives "17" and "123" gives "12".
        /// </summary>
        Regex _reg = new Regex("\\d{1,2}", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);

        public DiagnosticsWindow()
        {
            this.InitializeComponent(); 

            // In design mode the images, header and event wiring are skipped, so the designer
            // shows only the bare layout.
            if (this.DesignMode)
                return;

            this._errorsListView.SmallImageList = Resources.ImageList;
            this._errorsTSB.Image = Resources.AllImages["exclamation.png"];
            this._warningsTSB.Image = Resources.AllImages["error.png"];

            this.Header = "Ошибки";
            this.ImageKey = "error.png";

            this.InitializeEvents();
        }

        private void InitializeEvents()
        {
            this.Load += (s, e) => { ZENDALOR.VisualStyle.Apply(this);};

            // With CheckOnClick the button's Checked state is already flipped when Click fires, so
            // the rebuild sees the new filter.
            this._errorsTSB.Click += (s, e) => this.UpdateErrorsList();
            this._warningsTSB.Click += (s, e) => this.UpdateErrorsList();

            this._errorsListView.DoubleClick += (s, e) =>
            {
                if (this._errorsListView.SelectedItems.Count > 0)
                {
                    // Tags are built in GetErrorListListViewItems; Item1 and Item2 are null when
                    // no telegram is set or the record is not linked to a Field.
                    var tuple = this._errorsListView.SelectedItems[0].Tag as Tuple<Telegram, Field,DiagnosticRecord>;
                    this.RaiseSelectTelegramAndFieldRequestEvent(new Tuple<Telegram, Field>(tuple.Item1,tuple.Item2));

                    DiagnosticRecord record = tuple.Item3;
                    // The chart manager is looked up by name, and centering happens only when the
                    // manager, the record and its linked object all exist.
                    var chartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
                    if (!object.ReferenceEquals(null, chartManager)
                        && !object.ReferenceEquals(null, record)
                        && !object.ReferenceEquals(null, record.LinkedObject))
                    {
                        chartManager.CenterByObject(record.LinkedObject);
                    }
                }
            };

            // This is a static event, so the window stays referenced from TelegramManager until
            // Dispose unsubscribes it.
            TelegramManager.TelegramUpdated += this.OnTelegramUpdated;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ListView ErrorsListView
        {
            get
            {
                return this._errorsListView;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Telegram Telegram
        {
            get
            {
                return _telegram;
            }
            set
            {
                _telegram = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Diagnostics Diagnostics
        {
            get
            {
                return this._diagnostics;
            }
            set
            {
                this._diagnostics = value;
                this.UpdateErrorsList();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStrip ToolStrip
        {
            get
            {
                return this._toolStrip;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripButton WarningsTSB
        {
            get
            {
                return this._warningsTSB;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripButton ErrorsTSB
        {
            get
            {
                return this._errorsTSB;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripSeparator ToolStripSeparator
        {
            get
            {
                return this._toolStripSeparator;
            }
        }

        private void OnTelegramUpdated(object sender, TelegramUpdatedEventArgs e)
        {
            // Updates are accepted only after work has started, for this window's own telegram
            // instance by reference, and only for process-state changes.
            if (Manager.WorkStarted
                && !Object.ReferenceEquals(null, e)
                && !Object.ReferenceEquals(null, e.Telegram)
                && Object.ReferenceEquals(this.Telegram, e.Telegram)
                && e.Reason == TelegramUpdatedReason.TelegramProcessStateChanged)
            {
                this.UpdateErrorsList();
            }
        }

        public void UpdateErrorsList()
        {
            // Rebuilding is queued through GuiUtils.BeginInvoke so callers on non-UI threads, such
            // as the TelegramUpdated handler, can use this method.
            GuiUtils.BeginInvoke(this, new Action(this.ExecuteUpdateErrorsList), false);
        }

        private void ExecuteUpdateErrorsList()
        {
            List<ListViewItem> listViewItems = new List<ListViewItem>();

            if (!Object.ReferenceEquals(null, this._diagnostics))
            {
                // Ok records are added whenever diagnostics exist, regardless of the toggles; rows
                // end up ordered Ok, then Error, then Warning.
                listViewItems.AddRange(GetErrorListListViewItems(this._diagnostics, this._telegram, DiagnosticType.Ok));

                if (this._errorsTSB.Checked)
                {
                    listViewItems.AddRange(GetErrorListListViewItems(this._diagnostics, this._telegram, DiagnosticType.Error));
                }

                if (this._warningsTSB.Checked)
                {
                    listViewItems.AddRange(GetErrorListListViewItems(this._diagnostics, this._telegram, DiagnosticType.Warning));
                }
            }

            // BeginUpdate/EndUpdate suppress repainting while the list is cleared and refilled.
            this._errorsListView.BeginUpdate();

            this._errorsListView.Items.Clear();
            if (listViewItems.Count > 0)
            {
                this._errorsListView.Items.AddRange(listViewItems.ToArray());

                // The message column is sized to its content but kept at least 200 pixels wide.
                this._errorListMessageCH.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                if (this._errorListMessageCH.Width < 200)
                {
                    this._errorListMessageCH.Width = 200;
                }
            }

            this._errorsListView.EndUpdate();
        }

        private List<ListViewItem> GetErrorListListViewItems(Diagnostics diagnostics, Telegram telegram, DiagnosticType type)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            if (Object.ReferenceEquals(null, diagnostics)
                || Object.ReferenceEquals(null, diagnostics.Records))
            {
                return items;
            }

            try
            {
                ListViewItem item;
                // Errors get exclamation.png and warnings error.png, matching the toggle icons;
                // any other type gets comment_edit.png.
                string imageKey = type == DiagnosticType.Error ? "exclamation.png" : type == DiagnosticType.Warning ? "error.png" : "comment_edit.png";
                Field field;
                string ind;
                TelegramPositionInfo tpi;
                Match m;
                foreach (var record in diagnostics.Records)
                {
                    if (record.Type == type)
                    {
                        field = record.LinkedObject as Field;
                        // The field column stays empty when the record has no linked Field or no
                        // telegram is set.
                        ind = "";
                        if (!Object.ReferenceEquals(null, field)&& !Object.ReferenceEquals(null, telegram))
                        {
                            // Default label is the two-digit start index, e.g. 5 becomes "05"; it
                            // is replaced below when the owner chain is long enough.
                            ind = field.StartIndex.ToString("00");
                            tpi = telegram.GetTelegramPositionInfo(field.StartIndex);
                            try
                            {
                                // Uses the second-to-last owner's display name; if that is the
                                // literal "Подтелеграмма" and a third-to-last exists, that one is
                                // used instead.
                                if (tpi.Owners.Count - 2 >= 0)
                                {
                                    ind = tpi.Owners[tpi.Owners.Count - 2].DisplayName;                                    
                                    if (ind == "Подтелеграмма" && tpi.Owners.Count - 3 >= 0)
                                    {
                                        ind = tpi.Owners[tpi.Owners.Count - 3].DisplayName;
                                    }
                                    // When the name contains digits only the first one or two are
                                    // kept; otherwise the whole display name remains.
                                    m = _reg.Match(ind);
                                    //если это строка, а не несколько чисел с запятой
                                    if (m.Success)
                                    {
                                        ind = m.Value;
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                // A failed position lookup is only logged; the row is still added
                                // with whatever label was reached.
                                Utils.Log.Add(exc);
                            }
                        }
                        // Columns are the blank image cell, the field label and the record text,
                        // with new lines and tabs replaced before passing through Utils.RP.
                        item = new ListViewItem(new string[] { "", ind, Utils.RP(Utils.ReplaceNewLinesAndTabs((record).ToString())) });
                        item.ImageKey = imageKey;
                        item.Tag = new Tuple<Telegram, Field, DiagnosticRecord>(telegram, field, record);
                        items.Add(item);
                    } 
                }
            }
            catch (Exception e)
            {
                // An exception here ends the loop, but rows collected before it are still
                // returned.
                Utils.Log.Add(e);
            }

            return items;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing from the static event lets the disposed window be released and
                // stops later rebuild requests.
                TelegramManager.TelegramUpdated -= this.OnTelegramUpdated;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row table with an auto-sized toolstrip above a details ListView; both
        /// toggle buttons start checked, so all types show at first.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new TableLayoutPanel();
            this._toolStrip = new ToolStrip();
            this._errorsTSB = new ToolStripButton();
            this._toolStripSeparator = new ToolStripSeparator();
            this._warningsTSB = new ToolStripButton();
            this._errorsListView = new ListView();
            this._errorListImageCH = new ColumnHeader();
            this._errorListStartIndexCH = new ColumnHeader();
            this._errorListMessageCH = new ColumnHeader();
            this._tableLayoutPanel.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._errorsListView, 0, 1);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Location = new Point(0, 0);
            this._tableLayoutPanel.Margin = new Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new Size(269, 390);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _toolStrip
            // 
            this._toolStrip.AutoSize = false;
            this._toolStrip.Dock = DockStyle.Fill;
            this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new ToolStripItem[] { this._errorsTSB, this._toolStripSeparator, this._warningsTSB });
            this._toolStrip.Location = new Point(0, 20);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.RenderMode = ToolStripRenderMode.System;
            this._toolStrip.Size = new Size(269, 25);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "_toolStrip";
            // 
            // _errorsTSB
            // 
            this._errorsTSB.Checked = true;
            this._errorsTSB.CheckOnClick = true;
            this._errorsTSB.CheckState = CheckState.Checked;
            this._errorsTSB.ImageTransparentColor = Color.Magenta;
            this._errorsTSB.Name = "_errorsToolStripButton";
            this._errorsTSB.Size = new Size(58, 22);
            this._errorsTSB.Text = "Ошибки";
            // 
            // _toolStripSeparator
            // 
            this._toolStripSeparator.Name = "toolStripSeparator1";
            this._toolStripSeparator.Size = new Size(6, 25);
            // 
            // _warningsTSB
            // 
            this._warningsTSB.Checked = true;
            this._warningsTSB.CheckOnClick = true;
            this._warningsTSB.CheckState = CheckState.Checked;
            this._warningsTSB.ImageTransparentColor = Color.Magenta;
            this._warningsTSB.Name = "_warningsToolStripButton";
            this._warningsTSB.Size = new Size(106, 22);
            this._warningsTSB.Text = "Предупреждения";
            // 
            // _errorsListView
            // 
            this._errorsListView.Columns.AddRange(new ColumnHeader[] { this._errorListImageCH, this._errorListStartIndexCH, this._errorListMessageCH });
            this._errorsListView.Dock = DockStyle.Fill;
            this._errorsListView.BorderStyle = BorderStyle.None;
            this._errorsListView.FullRowSelect = true;
            this._errorsListView.HideSelection = false;
            this._errorsListView.Location = new Point(0, 45);
            this._errorsListView.Margin = new Padding(0);
            this._errorsListView.MultiSelect = false;
            this._errorsListView.Name = "_errorsListView";
            this._errorsListView.ShowItemToolTips = true;
            this._errorsListView.Size = new Size(269, 345);
            this._errorsListView.TabIndex = 2;
            this._errorsListView.UseCompatibleStateImageBehavior = false;
            this._errorsListView.View = View.Details;
            // 
            // _errorListImageCH
            // 
            this._errorListImageCH.Text = "";
            this._errorListImageCH.Width = 25;
            // 
            // _errorListStartIndexCH
            // 
            this._errorListStartIndexCH.Text = "Поле";
            this._errorListStartIndexCH.Width = 42;
            // 
            // _errorListMessageCH
            // 
            this._errorListMessageCH.Text = "Сообщение";
            this._errorListMessageCH.Width = 650;
            // 
            // DiagnosticsWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new Padding(0);
            this.Name = "TelegramsErrorsListWindow";
            this.Size = new Size(269, 390);
            this._tableLayoutPanel.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
