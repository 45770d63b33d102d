/*
 * Shows application settings in a property grid inside a tool window and applies edits of the
 * Pelengator location or precision to the current Pelengator. The constructor builds the grid,
 * chooses which settings object it edits, sets the header and icon, and then wires events. The
 * change handler takes its new values from the shared Settings object, not from the event
 * arguments.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class SettingsWindow : ToolWindow
    {
        private IContainer components;
        private PropertyGridCover _propertyGridCover;

        public SettingsWindow()
        {
            InitializeComponent();
            if (DesignMode)
                return;
            // When the executable path contains "Arm", only UserSettings is shown; otherwise the
            // whole Settings object is.
            if (Application.ExecutablePath.Contains("Arm"))
            {
                _propertyGridCover.SetSelectedObject(BaseCommonLibrary.Utils.Settings.UserSettings);
            }
            else
            {
                _propertyGridCover.SetSelectedObject(BaseCommonLibrary.Utils.Settings);
            }
            Header = "Настройки";
            ImageKey = "cog_edit.png";
            InitializeEvents();
        }
        private void InitializeEvents()
        {
            Load += (s, e) => VisualStyle.Apply(this);
            _propertyGridCover.PropertyGrid.PropertyValueChanged += OnPropertyGridCoverPropertyValueChanged;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PropertyGridCover PropertyGridCover
        {
            get { return _propertyGridCover; }
        }
        private void OnPropertyGridCoverPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Changes without a property descriptor are ignored, so the name checks below never
            // dereference null.
            if (ReferenceEquals(null, e) || ReferenceEquals(null, e.ChangedItem) || ReferenceEquals(null, e.ChangedItem.PropertyDescriptor))
                return;
            // A change to either coordinate rebuilds the whole location from both current values.
            if (e.ChangedItem.PropertyDescriptor.Name == "PelengatorLocationLatitude" || e.ChangedItem.PropertyDescriptor.Name == "PelengatorLocationLongitude")
                Pelengator.Current.Location = Coordinate.FromGeographical(BaseCommonLibrary.Utils.Settings.PelengatorLocationLatitude, BaseCommonLibrary.Utils.Settings.PelengatorLocationLongitude);
            // Delta is half the precision: a precision of 4 gives a delta of 2.
            if (e.ChangedItem.PropertyDescriptor.Name == "PelengatorPrecision")
                Pelengator.Current.Delta = BaseCommonLibrary.Utils.Settings.PelengatorPrecision / 2.0;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this._propertyGridCover = new ControlsAndWindows.PropertyGridCover();
            this.SuspendLayout();
            this._propertyGridCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propertyGridCover.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._propertyGridCover.Location = new System.Drawing.Point(0, 0);
            this._propertyGridCover.Margin = new System.Windows.Forms.Padding(0);
            this._propertyGridCover.Name = "_propertyGridCover";
            this._propertyGridCover.Size = new System.Drawing.Size(269, 390);
            this._propertyGridCover.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._propertyGridCover);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SettingsWindow";
            this.Size = new System.Drawing.Size(269, 390);
            this.ResumeLayout(false);
        }
    }
}
