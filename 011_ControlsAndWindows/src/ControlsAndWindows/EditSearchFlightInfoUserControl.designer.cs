using System;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    partial class EditSearchFlightInfoUserControl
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
            this._numberLabel = new System.Windows.Forms.Label();
            this._numberTextBox = new System.Windows.Forms.TextBox();
            this._checkBox = new System.Windows.Forms.CheckBox();
            this._flightDateLabel = new System.Windows.Forms.Label();
            this._departureAirportLabel = new System.Windows.Forms.Label();
            this._departureAirportTextBox = new System.Windows.Forms.TextBox();
            this._arrivialAirportLabel = new System.Windows.Forms.Label();
            this._arrivialAirportTextBox = new System.Windows.Forms.TextBox();
            this._regNumberLabel = new System.Windows.Forms.Label();
            this._regNumberTextBox = new System.Windows.Forms.TextBox();
            this._aircraftTypeLabel = new System.Windows.Forms.Label();
            this._aircraftTypeTextBox = new System.Windows.Forms.TextBox();
            this._pointInLabel = new System.Windows.Forms.Label();
            this._pointInTextBox = new System.Windows.Forms.TextBox();
            this._pointOutLabel = new System.Windows.Forms.Label();
            this._pointOutTextBox = new System.Windows.Forms.TextBox();
            this._flightDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // _numberLabel
            // 
            this._numberLabel.AutoSize = true;
            this._numberLabel.Location = new System.Drawing.Point(23, 4);
            this._numberLabel.Name = "_numberLabel";
            this._numberLabel.Size = new System.Drawing.Size(74, 13);
            this._numberLabel.TabIndex = 0;
            this._numberLabel.Text = "Номер рейса";
            // 
            // _numberTextBox
            // 
            this._numberTextBox.Location = new System.Drawing.Point(24, 22);
            this._numberTextBox.Name = "_numberTextBox";
            this._numberTextBox.Size = new System.Drawing.Size(80, 20);
            this._numberTextBox.TabIndex = 1;
            // 
            // _checkBox
            // 
            this._checkBox.AutoSize = true;
            this._checkBox.Location = new System.Drawing.Point(3, 25);
            this._checkBox.Name = "_checkBox";
            this._checkBox.Size = new System.Drawing.Size(15, 14);
            this._checkBox.TabIndex = 2;
            this._checkBox.UseVisualStyleBackColor = true;
            // 
            // _flightDateLabel
            // 
            this._flightDateLabel.AutoSize = true;
            this._flightDateLabel.Location = new System.Drawing.Point(109, 4);
            this._flightDateLabel.Name = "_flightDateLabel";
            this._flightDateLabel.Size = new System.Drawing.Size(71, 13);
            this._flightDateLabel.TabIndex = 0;
            this._flightDateLabel.Text = "Дата полета";
            // 
            // _departureAirportLabel
            // 
            this._departureAirportLabel.AutoSize = true;
            this._departureAirportLabel.Location = new System.Drawing.Point(195, 4);
            this._departureAirportLabel.Name = "_departureAirportLabel";
            this._departureAirportLabel.Size = new System.Drawing.Size(69, 13);
            this._departureAirportLabel.TabIndex = 0;
            this._departureAirportLabel.Text = "Аэр. вылета";
            // 
            // _departureAirportTextBox
            // 
            this._departureAirportTextBox.Location = new System.Drawing.Point(196, 22);
            this._departureAirportTextBox.Name = "_departureAirportTextBox";
            this._departureAirportTextBox.Size = new System.Drawing.Size(80, 20);
            this._departureAirportTextBox.TabIndex = 1;
            // 
            // _arrivialAirportLabel
            // 
            this._arrivialAirportLabel.AutoSize = true;
            this._arrivialAirportLabel.Location = new System.Drawing.Point(281, 4);
            this._arrivialAirportLabel.Name = "_arrivialAirportLabel";
            this._arrivialAirportLabel.Size = new System.Drawing.Size(74, 13);
            this._arrivialAirportLabel.TabIndex = 0;
            this._arrivialAirportLabel.Text = "Аэр. посадки";
            // 
            // _arrivialAirportTextBox
            // 
            this._arrivialAirportTextBox.Location = new System.Drawing.Point(282, 22);
            this._arrivialAirportTextBox.Name = "_arrivialAirportTextBox";
            this._arrivialAirportTextBox.Size = new System.Drawing.Size(80, 20);
            this._arrivialAirportTextBox.TabIndex = 1;
            // 
            // _regNumberLabel
            // 
            this._regNumberLabel.AutoSize = true;
            this._regNumberLabel.Location = new System.Drawing.Point(367, 4);
            this._regNumberLabel.Name = "_regNumberLabel";
            this._regNumberLabel.Size = new System.Drawing.Size(27, 13);
            this._regNumberLabel.TabIndex = 0;
            this._regNumberLabel.Text = "РЕГ";
            // 
            // _regNumberTextBox
            // 
            this._regNumberTextBox.Location = new System.Drawing.Point(368, 22);
            this._regNumberTextBox.Name = "_regNumberTextBox";
            this._regNumberTextBox.Size = new System.Drawing.Size(80, 20);
            this._regNumberTextBox.TabIndex = 1;
            // 
            // _aircraftTypeLabel
            // 
            this._aircraftTypeLabel.AutoSize = true;
            this._aircraftTypeLabel.Location = new System.Drawing.Point(453, 4);
            this._aircraftTypeLabel.Name = "_aircraftTypeLabel";
            this._aircraftTypeLabel.Size = new System.Drawing.Size(43, 13);
            this._aircraftTypeLabel.TabIndex = 0;
            this._aircraftTypeLabel.Text = "Тип ВС";
            // 
            // _aircraftTypeTextBox
            // 
            this._aircraftTypeTextBox.Location = new System.Drawing.Point(454, 22);
            this._aircraftTypeTextBox.Name = "_aircraftTypeTextBox";
            this._aircraftTypeTextBox.Size = new System.Drawing.Size(80, 20);
            this._aircraftTypeTextBox.TabIndex = 1;
            // 
            // _pointInLabel
            // 
            this._pointInLabel.AutoSize = true;
            this._pointInLabel.Location = new System.Drawing.Point(539, 4);
            this._pointInLabel.Name = "_pointInLabel";
            this._pointInLabel.Size = new System.Drawing.Size(69, 13);
            this._pointInLabel.TabIndex = 0;
            this._pointInLabel.Text = "Точка входа";
            // 
            // _pointInTextBox
            // 
            this._pointInTextBox.Location = new System.Drawing.Point(540, 22);
            this._pointInTextBox.Name = "_pointInTextBox";
            this._pointInTextBox.Size = new System.Drawing.Size(80, 20);
            this._pointInTextBox.TabIndex = 1;
            // 
            // _pointOutLabel
            // 
            this._pointOutLabel.AutoSize = true;
            this._pointOutLabel.Location = new System.Drawing.Point(625, 4);
            this._pointOutLabel.Name = "_pointOutLabel";
            this._pointOutLabel.Size = new System.Drawing.Size(77, 13);
            this._pointOutLabel.TabIndex = 0;
            this._pointOutLabel.Text = "Точка выхода";
            // 
            // _pointOutTextBox
            // 
            this._pointOutTextBox.Location = new System.Drawing.Point(626, 22);
            this._pointOutTextBox.Name = "_pointOutTextBox";
            this._pointOutTextBox.Size = new System.Drawing.Size(80, 20);
            this._pointOutTextBox.TabIndex = 1;
            // 
            // _flightDateTimePicker
            // 
            this._flightDateTimePicker.CustomFormat = "dd.MM.yyyy";
            this._flightDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._flightDateTimePicker.Location = new System.Drawing.Point(110, 22);
            this._flightDateTimePicker.Name = "_flightDateTimePicker";
            this._flightDateTimePicker.Size = new System.Drawing.Size(80, 20);
            this._flightDateTimePicker.TabIndex = 3;
            this._flightDateTimePicker.Value = new System.DateTime(2011, 6, 22, 0, 0, 0, 0);
            // 
            // EditSearchFlightInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._flightDateTimePicker);
            this.Controls.Add(this._checkBox);
            this.Controls.Add(this._pointOutTextBox);
            this.Controls.Add(this._arrivialAirportTextBox);
            this.Controls.Add(this._pointOutLabel);
            this.Controls.Add(this._arrivialAirportLabel);
            this.Controls.Add(this._pointInTextBox);
            this.Controls.Add(this._departureAirportTextBox);
            this.Controls.Add(this._pointInLabel);
            this.Controls.Add(this._departureAirportLabel);
            this.Controls.Add(this._aircraftTypeTextBox);
            this.Controls.Add(this._aircraftTypeLabel);
            this.Controls.Add(this._flightDateLabel);
            this.Controls.Add(this._regNumberTextBox);
            this.Controls.Add(this._regNumberLabel);
            this.Controls.Add(this._numberTextBox);
            this.Controls.Add(this._numberLabel);
            this.Name = "EditSearchFlightInfoUserControl";
            this.Size = new System.Drawing.Size(709, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _numberLabel;
        private System.Windows.Forms.TextBox _numberTextBox;
        private System.Windows.Forms.CheckBox _checkBox;
        private System.Windows.Forms.Label _flightDateLabel;
        private System.Windows.Forms.Label _departureAirportLabel;
        private System.Windows.Forms.TextBox _departureAirportTextBox;
        private System.Windows.Forms.Label _arrivialAirportLabel;
        private System.Windows.Forms.TextBox _arrivialAirportTextBox;
        private System.Windows.Forms.Label _regNumberLabel;
        private System.Windows.Forms.TextBox _regNumberTextBox;
        private System.Windows.Forms.Label _aircraftTypeLabel;
        private System.Windows.Forms.TextBox _aircraftTypeTextBox;
        private System.Windows.Forms.Label _pointInLabel;
        private System.Windows.Forms.TextBox _pointInTextBox;
        private System.Windows.Forms.Label _pointOutLabel;
        private System.Windows.Forms.TextBox _pointOutTextBox;
        private DateTimePicker _flightDateTimePicker;
    }
}
