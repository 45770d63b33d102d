/*
 * Shows a tool window where the user checks ZC volumes from the map, edits the distribution
 * settings of the selected one, and sends either telegrams or guides for the checked ones. The
 * constructor fills the list through a ListViewHandler, which filters Manager.Map.Volumes to ZC
 * volumes and formats each row with UpdateListViewItem. Selecting a row shows that volume's
 * DistributionSettings in the property grid. Send copies the checked rows and the combo box and
 * radio button states into a Distribution object and passes it to DistributionManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BaseCommonLibrary;

using ZENDALOR;


namespace ControlsAndWindows
{
    public class DistributionWindow : ToolWindow
    {
        /// <summary>
        /// Handles column layout, filtering and row formatting for _listView, and is assigned only
        /// outside design mode.
        /// </summary>
        private readonly ListViewHandler _listViewHandler;

        public DistributionWindow()
        {
            InitializeComponent();

            // In design mode the rest of the setup is skipped, so _listViewHandler stays null and
            // no event handlers are attached.
            if (DesignMode) return;

            _listViewHandler = new ListViewHandler("DistributionZCList", true);
            // Rows whose item is an AirspaceVolume are formatted by UpdateListViewItem below.
            _listViewHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AirspaceVolume), UpdateListViewItem));

            _listViewHandler.Columns = new List<ColumnHeaderInfo>();
            _listViewHandler.Columns.Add(new ColumnHeaderInfo { Name = "Image", Text = "", DisplayIndex = 0, Width = 25, FixedWidth = true });
            // UpdateListViewItem looks up sub-items by the column names "Code" and "Name", so
            // renaming them here leaves those cells unfilled.
            _listViewHandler.Columns.Add(new ColumnHeaderInfo { Name = "Code", Text = "Код ЗЦ", DisplayIndex = 1, Width = 50 });
            _listViewHandler.Columns.Add(new ColumnHeaderInfo { Name = "Name", Text = "Название", DisplayIndex = 2, Width = 120 });
            _listViewHandler.ListView = _listView;
            _listViewHandler.UpdateListViewColumns();

            // With MultiSelect off, at most one row is selected, and that row drives the property
            // grid, while the check boxes mark the set to send.
            _listView.MultiSelect = false;
            _listView.CheckBoxes = true;

            _listViewHandler.Filter = new Filter<AirspaceVolume>("", delegate(AirspaceVolume v, Filter<AirspaceVolume> f) { return v.Type == VolumeType.ZC; });
            _listViewHandler.SetItems(Manager.Map.Volumes);

            _propertyGridCover.PropertyGrid.HelpVisible = false;
            _propertyGridCover.PropertyGrid.ToolbarVisible = false;
            _propertyGridCover.PropertyGrid.PropertySort = PropertySort.NoSort;

            _comboBox.Items.Add("Телеграммы");
            _comboBox.Items.Add("Справочники");
            // Index 0 means telegrams and index 1 means guides, and Send relies on this order. The
            // handler that enables the radio buttons is attached later, so it does not run here.
            _comboBox.SelectedIndex = 0;
            _fullRB.Checked = true;
            _tomorrowRB.Checked = true;

            Header = "Рассылка";
            ImageKey = "chart_organisation.png";

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += (s, e) => VisualStyle.Apply(this);

            _comboBox.SelectedIndexChanged += (s, e) =>
                {
                    // Choosing guides (index 1) disables all four radio buttons, but their checked
                    // states are kept.
                    bool enabled = (_comboBox.SelectedIndex == 0);
                    _todayRB.Enabled = _tomorrowRB.Enabled = _changesRB.Enabled = _fullRB.Enabled = enabled;
                };

            _sendButton.Click += (s, e) => Send();

            _listView.SelectedIndexChanged += (s, e) =>
            {
                if (_listView.SelectedItems.Count > 0)
                {
                    AirspaceVolume zc = _listView.SelectedItems[0].Tag as AirspaceVolume;
                    _propertyGridCover.SetSelectedObject(zc.DistributionSettings);
                }
                else
                {
                    _propertyGridCover.SetSelectedObject(null);
                }
            };
        }

        private void Send()
        {
            List<AirspaceVolume> l = new List<AirspaceVolume>();
            // Collects the Tag of every checked row, in list order, whichever row is selected.
            for (int i = 0; i < _listView.Items.Count; i++)
            {
                if (_listView.Items[i].Checked)
                {
                    l.Add(_listView.Items[i].Tag as AirspaceVolume);
                }
            }

            if (l.Count == 0)
            {
                MessageBoxWindow.Show("Необходимо выбрать один или несколько ЗЦ для рассылки", "Сообщение", MessageBoxButtons.OK);
                return;
            }

            Distribution distr = new Distribution();
            distr.DataType = _comboBox.SelectedIndex == 0 ? DistributionDataType.Telegrams : DistributionDataType.Guides;
            // Each setting is read from one button of its radio pair, and the other button is
            // implied. Both settings are filled in even for guides, when the buttons are disabled.
            distr.Incremental = _changesRB.Checked;
            distr.Period = _todayRB.Checked ? DistributionPeriod.Today : DistributionPeriod.Tomorrow;
            distr.ZCList.Clear();
            distr.ZCList.AddRange(l);

            // Example: with "Справочники" chosen and two rows checked, SendGuides receives a
            // Distribution with DataType Guides and those two volumes.
            if (distr.DataType == DistributionDataType.Telegrams)
                DistributionManager.SendTelegrams(distr);
            else
                DistributionManager.SendGuides(distr);
        }

        private void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            AirspaceVolume zc = (AirspaceVolume)item;
            string imageKey = "";
            listViewItem.ImageKey = imageKey;
            // ContainsKey skips a cell when the row has no column with that name.
            if (listViewItem.SubItems.ContainsKey("Code")) listViewItem.SubItems["Code"].Text = zc.Code.RP();
            if (listViewItem.SubItems.ContainsKey("Name")) listViewItem.SubItems["Name"].Text = zc.Name.RP();

            // Redraws only this row, and only once it belongs to a ListView.
            if (!ReferenceEquals(null, listViewItem.ListView)) listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._panel1 = new System.Windows.Forms.Panel();
            this._todayRB = new System.Windows.Forms.RadioButton();
            this._tomorrowRB = new System.Windows.Forms.RadioButton();
            this._panel2 = new System.Windows.Forms.Panel();
            this._fullRB = new System.Windows.Forms.RadioButton();
            this._changesRB = new System.Windows.Forms.RadioButton();
            this._listView = new System.Windows.Forms.ListView();
            this._propertyGridCover = new ControlsAndWindows.PropertyGridCover();
            this._sendButton = new System.Windows.Forms.Button();
            this._comboBox = new System.Windows.Forms.ComboBox();
            this._panel1.SuspendLayout();
            this._panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Разослать:";
            // 
            // _panel1
            // 
            this._panel1.Controls.Add(this._tomorrowRB);
            this._panel1.Controls.Add(this._todayRB);
            this._panel1.Location = new System.Drawing.Point(6, 49);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(90, 49);
            this._panel1.TabIndex = 3;
            // 
            // _todayRB
            // 
            this._todayRB.AutoSize = true;
            this._todayRB.Location = new System.Drawing.Point(0, 0);
            this._todayRB.Name = "_todayRB";
            this._todayRB.Size = new System.Drawing.Size(82, 17);
            this._todayRB.TabIndex = 0;
            this._todayRB.TabStop = true;
            this._todayRB.Text = "За сегодня";
            this._todayRB.UseVisualStyleBackColor = true;
            // 
            // _tomorrowRB
            // 
            this._tomorrowRB.AutoSize = true;
            this._tomorrowRB.Location = new System.Drawing.Point(0, 23);
            this._tomorrowRB.Name = "_tomorrowRB";
            this._tomorrowRB.Size = new System.Drawing.Size(77, 17);
            this._tomorrowRB.TabIndex = 1;
            this._tomorrowRB.TabStop = true;
            this._tomorrowRB.Text = "На завтра";
            this._tomorrowRB.UseVisualStyleBackColor = true;
            // 
            // _panel2
            // 
            this._panel2.Controls.Add(this._fullRB);
            this._panel2.Controls.Add(this._changesRB);
            this._panel2.Location = new System.Drawing.Point(102, 49);
            this._panel2.Name = "_panel2";
            this._panel2.Size = new System.Drawing.Size(90, 49);
            this._panel2.TabIndex = 3;
            // 
            // _fullRB
            // 
            this._fullRB.AutoSize = true;
            this._fullRB.Location = new System.Drawing.Point(0, 23);
            this._fullRB.Name = "_fullRB";
            this._fullRB.Size = new System.Drawing.Size(82, 17);
            this._fullRB.TabIndex = 1;
            this._fullRB.TabStop = true;
            this._fullRB.Text = "Полностью";
            this._fullRB.UseVisualStyleBackColor = true;
            // 
            // _changesRB
            // 
            this._changesRB.AutoSize = true;
            this._changesRB.Location = new System.Drawing.Point(0, 0);
            this._changesRB.Name = "_changesRB";
            this._changesRB.Size = new System.Drawing.Size(83, 17);
            this._changesRB.TabIndex = 0;
            this._changesRB.TabStop = true;
            this._changesRB.Text = "Изменения";
            this._changesRB.UseVisualStyleBackColor = true;
            // 
            // _listView
            // 
            this._listView.FullRowSelect = true;
            this._listView.Location = new System.Drawing.Point(6, 104);
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(378, 150);
            this._listView.TabIndex = 4;
            this._listView.UseCompatibleStateImageBehavior = false;
            this._listView.View = System.Windows.Forms.View.Details;
            // 
            // _propertyGridCover
            // 
            this._propertyGridCover.Location = new System.Drawing.Point(390, 104);
            this._propertyGridCover.Name = "_propertyGridCover";
            this._propertyGridCover.Size = new System.Drawing.Size(270, 150);
            this._propertyGridCover.TabIndex = 5;
            // 
            // _sendButton
            // 
            this._sendButton.Location = new System.Drawing.Point(6, 260);
            this._sendButton.Name = "_sendButton";
            this._sendButton.Size = new System.Drawing.Size(186, 23);
            this._sendButton.TabIndex = 6;
            this._sendButton.Text = "Разослать";
            this._sendButton.UseVisualStyleBackColor = true;
            // 
            // _comboBox
            // 
            this._comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBox.FormattingEnabled = true;
            this._comboBox.Location = new System.Drawing.Point(6, 22);
            this._comboBox.Name = "_comboBox";
            this._comboBox.Size = new System.Drawing.Size(186, 21);
            this._comboBox.TabIndex = 7;
            // 
            // DistributionWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._comboBox);
            this.Controls.Add(this._sendButton);
            this.Controls.Add(this._propertyGridCover);
            this.Controls.Add(this._listView);
            this.Controls.Add(this._panel2);
            this.Controls.Add(this._panel1);
            this.Controls.Add(this.label1);
            this.Name = "DistributionWindow";
            this.Size = new System.Drawing.Size(680, 335);
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            this._panel2.ResumeLayout(false);
            this._panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Each panel holds one pair of radio buttons, so the two pairs toggle independently:
        /// today/tomorrow here, and changes/full in _panel2.
        /// </summary>
        private System.Windows.Forms.Panel _panel1;
        private System.Windows.Forms.RadioButton _tomorrowRB;
        private System.Windows.Forms.RadioButton _todayRB;
        private System.Windows.Forms.Panel _panel2;
        private System.Windows.Forms.RadioButton _fullRB;
        private System.Windows.Forms.RadioButton _changesRB;
        private System.Windows.Forms.ListView _listView;
        private PropertyGridCover _propertyGridCover;
        private System.Windows.Forms.Button _sendButton;
        private ComboBox _comboBox;
    }
}
