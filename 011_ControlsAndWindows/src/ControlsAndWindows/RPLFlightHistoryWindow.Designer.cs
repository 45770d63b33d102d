using ZENDALOR;

namespace ControlsAndWindows
{
     partial class RPLFlightHistoryWindow
     {
          private System.ComponentModel.IContainer components;
          private System.Windows.Forms.TableLayoutPanel _headerLabelTableLayoutPanel;
          private System.Windows.Forms.Label _headerLabel;
          private SpecialListView _specialListView;
          private FlightTimetableWindowGC _flightTimetableWindowGC;

          protected override void Dispose(bool disposing)
          {
               if (disposing && components != null)
                    components.Dispose();
               base.Dispose(disposing);
          }

          private void InitializeComponent()
          {
               this._headerLabelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
               this._headerLabel = new System.Windows.Forms.Label();
               this._specialListView = new SpecialListView();
               this._flightTimetableWindowGC = new FlightTimetableWindowGC();
               this._headerLabelTableLayoutPanel.SuspendLayout();
               this.SuspendLayout();
               // 
               // _headerLabelTableLayoutPanel
               // 
               this._headerLabelTableLayoutPanel.ColumnCount = 2;
               this._headerLabelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.40228F));
               this._headerLabelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.59772F));
               this._headerLabelTableLayoutPanel.Controls.Add(this._headerLabel, 0, 0);
               this._headerLabelTableLayoutPanel.Controls.Add(this._specialListView, 0, 1);
               this._headerLabelTableLayoutPanel.Controls.Add(this._flightTimetableWindowGC, 1, 1);
               this._headerLabelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
               this._headerLabelTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
               this._headerLabelTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
               this._headerLabelTableLayoutPanel.Name = "_headerLabelTableLayoutPanel";
               this._headerLabelTableLayoutPanel.RowCount = 2;
               this._headerLabelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
               this._headerLabelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
               this._headerLabelTableLayoutPanel.Size = new System.Drawing.Size(967, 816);
               this._headerLabelTableLayoutPanel.TabIndex = 0;
               this._headerLabelTableLayoutPanel.SetColumnSpan(this._headerLabel, 2);
               // 
               // _headerLabel
               // 
               this._headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
               this._headerLabel.Location = new System.Drawing.Point(3, 0);
               this._headerLabel.Name = "_headerLabel";
               this._headerLabel.Size = new System.Drawing.Size(961, 20);
               this._headerLabel.TabIndex = 0;
               this._headerLabel.Text = "Заголовок окна";
               this._headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               // 
               // _specialListView
               // 
               this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
               this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
               this._specialListView.Location = new System.Drawing.Point(0, 20);
               this._specialListView.Margin = new System.Windows.Forms.Padding(0);
               this._specialListView.Name = "_specialListView";
               this._specialListView.Size = new System.Drawing.Size(323, 796);
               this._specialListView.TabIndex = 1;
               // 
               // _flightTimetableWindowGC
               // 
               this._flightTimetableWindowGC.AllowDrop = true;
               this._flightTimetableWindowGC.BackColor = System.Drawing.SystemColors.Control;
               this._flightTimetableWindowGC.Dock = System.Windows.Forms.DockStyle.Fill;
               this._flightTimetableWindowGC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
               this._flightTimetableWindowGC.Location = new System.Drawing.Point(323, 20);
               this._flightTimetableWindowGC.Margin = new System.Windows.Forms.Padding(0);
               this._flightTimetableWindowGC.Name = "_flightTimetableWindowGC";
               this._flightTimetableWindowGC.Size = new System.Drawing.Size(644, 796);
               this._flightTimetableWindowGC.TabIndex = 2;
               // 
               // RPLFlightHistoryWindow
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.Controls.Add(this._headerLabelTableLayoutPanel);
               this.Name = "RPLFlightHistoryWindow";
               this.Size = new System.Drawing.Size(967, 816);
               this.Controls.SetChildIndex(this._headerLabelTableLayoutPanel, 0);
               this._headerLabelTableLayoutPanel.ResumeLayout(false);
               this.ResumeLayout(false);
          }
     }
}
