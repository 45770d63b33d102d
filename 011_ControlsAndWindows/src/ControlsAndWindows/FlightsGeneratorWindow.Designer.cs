using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    public partial class FlightsGeneratorWindow
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NumericUpDown _flightsCountNUD;
        private Label label1;
        private DateTimePicker _minTimeDTP;
        private Label label2;
        private Button _generateButton;
        private DateTimePicker _maxTimeDTP;
        private Label label3;
        private TableLayoutPanel _timesTableLayoutPanel;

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
            _flightsCountNUD = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            _minTimeDTP = new System.Windows.Forms.DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            _generateButton = new System.Windows.Forms.Button();
            _maxTimeDTP = new System.Windows.Forms.DateTimePicker();
            label3 = new System.Windows.Forms.Label();
            _timesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(_flightsCountNUD)).BeginInit();
            _timesTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _flightsCountNUD
            // 
            _flightsCountNUD.AutoSize = true;
            _flightsCountNUD.Dock = System.Windows.Forms.DockStyle.Fill;
            _flightsCountNUD.Location = new System.Drawing.Point(3, 22);
            _flightsCountNUD.Name = "_flightsCountNUD";
            _flightsCountNUD.Size = new System.Drawing.Size(66, 20);
            _flightsCountNUD.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(66, 19);
            label1.TabIndex = 1;
            label1.Text = "Количество";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _minTimeDTP
            // 
            _minTimeDTP.CustomFormat = "dd.MM.yyy HH:mm";
            _minTimeDTP.Dock = System.Windows.Forms.DockStyle.Fill;
            _minTimeDTP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            _minTimeDTP.Location = new System.Drawing.Point(75, 22);
            _minTimeDTP.Name = "_minTimeDTP";
            _minTimeDTP.Size = new System.Drawing.Size(158, 20);
            _minTimeDTP.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(75, 3);
            label2.Margin = new System.Windows.Forms.Padding(3);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(158, 13);
            label2.TabIndex = 3;
            label2.Text = "Мин. время вылета";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _generateButton
            // 
            _generateButton.AutoSize = true;
            _generateButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _timesTableLayoutPanel.SetColumnSpan(_generateButton, 3);
            _generateButton.Location = new System.Drawing.Point(2, 48);
            _generateButton.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            _generateButton.Name = "_generateButton";
            _generateButton.Size = new System.Drawing.Size(94, 23);
            _generateButton.TabIndex = 4;
            _generateButton.Text = "Сгенерировать";
            _generateButton.UseVisualStyleBackColor = true;
            // 
            // _maxTimeDTP
            // 
            _maxTimeDTP.CustomFormat = "dd.MM.yyy HH:mm";
            _maxTimeDTP.Dock = System.Windows.Forms.DockStyle.Fill;
            _maxTimeDTP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            _maxTimeDTP.Location = new System.Drawing.Point(239, 22);
            _maxTimeDTP.Name = "_maxTimeDTP";
            _maxTimeDTP.Size = new System.Drawing.Size(158, 20);
            _maxTimeDTP.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(239, 3);
            label3.Margin = new System.Windows.Forms.Padding(3);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(158, 13);
            label3.TabIndex = 3;
            label3.Text = "Макс. время вылета";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _timesTableLayoutPanel
            // 
            _timesTableLayoutPanel.AutoSize = true;
            _timesTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _timesTableLayoutPanel.ColumnCount = 3;
            _timesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _timesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _timesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _timesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _timesTableLayoutPanel.Controls.Add(label2, 1, 0);
            _timesTableLayoutPanel.Controls.Add(label3, 2, 0);
            _timesTableLayoutPanel.Controls.Add(_generateButton, 0, 2);
            _timesTableLayoutPanel.Controls.Add(_maxTimeDTP, 2, 1);
            _timesTableLayoutPanel.Controls.Add(label1, 0, 0);
            _timesTableLayoutPanel.Controls.Add(_minTimeDTP, 1, 1);
            _timesTableLayoutPanel.Controls.Add(_flightsCountNUD, 0, 1);
            _timesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _timesTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _timesTableLayoutPanel.Name = "_timesTableLayoutPanel";
            _timesTableLayoutPanel.RowCount = 3;
            _timesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _timesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _timesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _timesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _timesTableLayoutPanel.Size = new System.Drawing.Size(400, 74);
            _timesTableLayoutPanel.TabIndex = 5;
            // 
            // FlightsGeneratorWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(_timesTableLayoutPanel);
            Name = "FlightsGeneratorWindow";
            Size = new System.Drawing.Size(400, 74);
            ((System.ComponentModel.ISupportInitialize)(_flightsCountNUD)).EndInit();
            _timesTableLayoutPanel.ResumeLayout(false);
            _timesTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
