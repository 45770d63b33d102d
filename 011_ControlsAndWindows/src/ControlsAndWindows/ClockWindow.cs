/*
 * A small always-on-top form that shows the current time and date, in UTC or local time as chosen
 * by two radio buttons, along with the current daylight phase and when that phase begins and ends.
 * A one-second timer calls UpdateTime, and either radio button changing also calls it. UpdateTime
 * works out the phase from local time and only then converts the displayed times to UTC when
 * needed. When the user closes the form it is hidden, not destroyed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    public class ClockWindow :System.Windows.Forms.Form,ZENDALOR.IVisualStyle
    {
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label _dateLabel;
        private System.Windows.Forms.Label _timeLabel;
        private System.Windows.Forms.Label _beginLabel;
        private System.Windows.Forms.Label _stateLabel;
        private System.Windows.Forms.Label _beginValueLabel;
        private System.Windows.Forms.Label _stateValueLabel;
        private System.Windows.Forms.Label _endValueLabel;
        private System.Windows.Forms.RadioButton _localRB;
        private System.Windows.Forms.RadioButton _utcRB;
        private System.Windows.Forms.Panel _showTimeModePanel;
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _endLabel;
        private System.ComponentModel.IContainer components;

        public ClockWindow()
        {
            InitializeComponent();

            // In design mode no timer or event handlers are created, so the designer shows only
            // the placeholder texts.
            if (DesignMode) return;

            timer = new System.Windows.Forms.Timer();
            // The interval is 1000 ms, so the display refreshes once per second. The first refresh
            // comes on the first tick, so the placeholder texts show until then.
            timer.Interval = 1000;

            InitializeEvents();

            timer.Start();
        }

        private void InitializeEvents()
        {
            Load += new System.EventHandler((s, e) =>
            {
                ZENDALOR.VisualStyle.Apply(this);
            });

            timer.Tick += new System.EventHandler((s, e) => 
            {
                UpdateTime();
            });

            // Only user closes are cancelled. Other close reasons, such as application exit, still
            // close the form.
            FormClosing += new System.Windows.Forms.FormClosingEventHandler((s, e) =>
            {
                if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            });

            // Checking one radio button unchecks the other, so both handlers run and UpdateTime
            // runs twice for a single switch.
            _utcRB.CheckedChanged+=new EventHandler((s,e)=>
            {
                UpdateTime();
            });

            _localRB.CheckedChanged+=new EventHandler((s,e)=>
            {
                UpdateTime();
            });
        }

        /// <summary>
        /// Any exception is logged and swallowed, so the timer keeps ticking. Labels already set
        /// before the failure keep their new values.
        /// </summary>
        protected void UpdateTime()
        {
            try
            {
                DateTime utc = ZENDALOR.Manager.CurrentUTCTime;
                DateTime local = ZENDALOR.Manager.CurrentLocalTime;

                DateTime showTime = _utcRB.Checked ? utc : local;

                _timeLabel.Text = showTime.ToString("HH:mm:ss");
                _dateLabel.Text = showTime.ToString("dddd dd.MM.yyyy");

                // Tomorrow's times are needed because a night that starts this evening ends at
                // tomorrow's sunrise.
                ZENDALOR.DayLightStateTimes todayDLST = ZENDALOR.DayLightStateTimes.GetDayLightStateTimes(local.Date);
                ZENDALOR.DayLightStateTimes tomorrowDLST = ZENDALOR.DayLightStateTimes.GetDayLightStateTimes(local.Date.AddDays(1));

                // The phase is chosen from local time of day against local phase times. The UTC
                // conversion below happens afterwards and changes only the times shown, not the
                // phase.
                ZENDALOR.DayLightState state = todayDLST.GetState(local.TimeOfDay);

                // Between midnight and sunrise the night began the previous evening and ends at
                // today's sunrise.
                if (state == ZENDALOR.DayLightState.Night && local.TimeOfDay < todayDLST.Sunrise)
                {
                    tomorrowDLST = todayDLST;
                    todayDLST = ZENDALOR.DayLightStateTimes.GetDayLightStateTimes(local.Date.AddDays(-1));
                }

                _stateLabel.Text = EnumHandler.GetEnumDescription(state);

                // If the state has no attachment, the value label keeps its previous text.
                object dlsAttch = EnumHandler.GetEnumAttachment(state);
                if(!object.ReferenceEquals(dlsAttch,null))
                {
                    _stateValueLabel.Text = dlsAttch.ToString();
                }

                // Both objects are converted here, after the night shift above, so the Night
                // case's begin and end are shown in UTC too.
                if (_utcRB.Checked)
                {
                    todayDLST = todayDLST.GetUTCTimes();
                    tomorrowDLST = tomorrowDLST.GetUTCTimes();
                }
                
                // Each case fills the begin and end cells from the phase boundaries. Darker
                // backgrounds mark the parts of the cycle without full daylight. The end caption
                // is never changed here.
                switch (state)
                {
                    case ZENDALOR.DayLightState.Dawn:
                        _beginLabel.Text = "Восход";
                        _beginValueLabel.Text = Utils.TimeSpanToString(todayDLST.Sunrise,"HH:mm");
                        _endValueLabel.Text = Utils.TimeSpanToString(todayDLST.Day, "HH:mm");
                        _stateLabel.BackColor = SystemColors.Control;
                        _stateValueLabel.BackColor = SystemColors.ControlDark;
                        break;

                    case ZENDALOR.DayLightState.Day:
                        _beginLabel.Text = "Начало";
                        _beginValueLabel.Text = Utils.TimeSpanToString(todayDLST.Day, "HH:mm");
                        _endValueLabel.Text = Utils.TimeSpanToString(todayDLST.Sunset,"HH:mm");
                        _stateLabel.BackColor = SystemColors.Control;
                        _stateValueLabel.BackColor = SystemColors.Control;
                        break;

                    case ZENDALOR.DayLightState.Dusk:
                        _beginLabel.Text = "Заход";
                        _beginValueLabel.Text = Utils.TimeSpanToString(todayDLST.Sunset, "HH:mm");
                        _endValueLabel.Text = Utils.TimeSpanToString(todayDLST.Night, "HH:mm");
                        _stateLabel.BackColor = SystemColors.Control;
                        _stateValueLabel.BackColor = SystemColors.ControlDark;
                        break;

                    case ZENDALOR.DayLightState.Night:
                        _beginLabel.Text = "Начало";
                        _beginValueLabel.Text = Utils.TimeSpanToString(todayDLST.Night, "HH:mm");
                        // For a night that started this evening, tomorrowDLST is the next day's
                        // times. After midnight it was shifted to today's times, so the end is
                        // always the next sunrise.
                        _endValueLabel.Text = Utils.TimeSpanToString(tomorrowDLST.Sunrise,"HH:mm");
                        _stateLabel.BackColor = SystemColors.ControlDark;
                        _stateValueLabel.BackColor = SystemColors.ControlDark;
                        break;
                    // Any other state leaves the begin and end cells and colours as they were.
                    default:break;  
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
        }

        #region IVisualStyle

        public virtual bool ItselfDefinesTheVisualStyle
        {
            // Returning true lets the form report that it sets its own style through
            // ApplyVisualStyle.
            get { return true; }
        }

        public virtual void ApplyVisualStyle()
        {
            // This replaces the Stencil font set in InitializeComponent, so the designer font is
            // only seen before the style is applied.
            _timeLabel.Font = ZENDALOR.Resources.Fonts.Quartz;
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container when called with disposing true, then lets
        /// the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer also leaves the UTC button checked. This happens before the handlers are
        /// attached, so it starts no update.
        /// </summary>
        private void InitializeComponent()
        {
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._timeLabel = new System.Windows.Forms.Label();
            this._dateLabel = new System.Windows.Forms.Label();
            this._panel = new System.Windows.Forms.Panel();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._beginLabel = new System.Windows.Forms.Label();
            this._stateLabel = new System.Windows.Forms.Label();
            this._endLabel = new System.Windows.Forms.Label();
            this._beginValueLabel = new System.Windows.Forms.Label();
            this._stateValueLabel = new System.Windows.Forms.Label();
            this._endValueLabel = new System.Windows.Forms.Label();
            this._showTimeModePanel = new System.Windows.Forms.Panel();
            this._localRB = new System.Windows.Forms.RadioButton();
            this._utcRB = new System.Windows.Forms.RadioButton();
            this._mainTableLayoutPanel.SuspendLayout();
            this._panel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._showTimeModePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.ColumnCount = 1;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.Controls.Add(this._timeLabel, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._dateLabel, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this._panel, 0, 2);
            this._mainTableLayoutPanel.Controls.Add(this._showTimeModePanel, 0, 3);
            this._mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 4;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(260, 141);
            this._mainTableLayoutPanel.TabIndex = 2;
            // 
            // _timeLabel
            // 
            this._timeLabel.AutoSize = true;
            this._timeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeLabel.Font = new System.Drawing.Font("Stencil", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._timeLabel.Location = new System.Drawing.Point(0, 0);
            this._timeLabel.Margin = new System.Windows.Forms.Padding(0);
            this._timeLabel.Name = "_timeLabel";
            this._timeLabel.Size = new System.Drawing.Size(260, 40);
            this._timeLabel.TabIndex = 0;
            this._timeLabel.Text = "12:59:35";
            this._timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _dateLabel
            // 
            this._dateLabel.AutoSize = true;
            this._dateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dateLabel.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._dateLabel.Location = new System.Drawing.Point(0, 40);
            this._dateLabel.Margin = new System.Windows.Forms.Padding(0);
            this._dateLabel.Name = "_dateLabel";
            this._dateLabel.Size = new System.Drawing.Size(260, 25);
            this._dateLabel.TabIndex = 1;
            this._dateLabel.Text = "вторник 25.04.2010";
            this._dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _panel
            // 
            this._panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._panel.Controls.Add(this._tableLayoutPanel);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 65);
            this._panel.Margin = new System.Windows.Forms.Padding(0);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(260, 56);
            this._panel.TabIndex = 2;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this._tableLayoutPanel.Controls.Add(this._beginLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._stateLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._endLabel, 2, 0);
            this._tableLayoutPanel.Controls.Add(this._beginValueLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._stateValueLabel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._endValueLabel, 2, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(256, 52);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _beginLabel
            // 
            this._beginLabel.AutoSize = true;
            this._beginLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._beginLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._beginLabel.Location = new System.Drawing.Point(0, 0);
            this._beginLabel.Margin = new System.Windows.Forms.Padding(0);
            this._beginLabel.Name = "_beginLabel";
            this._beginLabel.Size = new System.Drawing.Size(85, 25);
            this._beginLabel.TabIndex = 0;
            this._beginLabel.Text = "Заход/Восход/Начало";
            this._beginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _stateLabel
            // 
            this._stateLabel.AutoSize = true;
            this._stateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._stateLabel.Location = new System.Drawing.Point(85, 0);
            this._stateLabel.Margin = new System.Windows.Forms.Padding(0);
            this._stateLabel.Name = "_stateLabel";
            this._stateLabel.Size = new System.Drawing.Size(85, 25);
            this._stateLabel.TabIndex = 1;
            this._stateLabel.Text = "День/Сумерки/Ночь";
            this._stateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _endLabel
            // 
            this._endLabel.AutoSize = true;
            this._endLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._endLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._endLabel.Location = new System.Drawing.Point(170, 0);
            this._endLabel.Margin = new System.Windows.Forms.Padding(0);
            this._endLabel.Name = "_endLabel";
            this._endLabel.Size = new System.Drawing.Size(86, 25);
            this._endLabel.TabIndex = 2;
            this._endLabel.Text = "Окончание";
            this._endLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _beginValueLabel
            // 
            this._beginValueLabel.AutoSize = true;
            this._beginValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._beginValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._beginValueLabel.Location = new System.Drawing.Point(0, 25);
            this._beginValueLabel.Margin = new System.Windows.Forms.Padding(0);
            this._beginValueLabel.Name = "_beginValueLabel";
            this._beginValueLabel.Size = new System.Drawing.Size(85, 25);
            this._beginValueLabel.TabIndex = 3;
            this._beginValueLabel.Text = "16:02";
            this._beginValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _stateValueLabel
            // 
            this._stateValueLabel.AutoSize = true;
            this._stateValueLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this._stateValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stateValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._stateValueLabel.Location = new System.Drawing.Point(85, 25);
            this._stateValueLabel.Margin = new System.Windows.Forms.Padding(0);
            this._stateValueLabel.Name = "_stateValueLabel";
            this._stateValueLabel.Size = new System.Drawing.Size(85, 25);
            this._stateValueLabel.TabIndex = 4;
            this._stateValueLabel.Text = "Утренние/Ночные";
            this._stateValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _endValueLabel
            // 
            this._endValueLabel.AutoSize = true;
            this._endValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._endValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._endValueLabel.Location = new System.Drawing.Point(170, 25);
            this._endValueLabel.Margin = new System.Windows.Forms.Padding(0);
            this._endValueLabel.Name = "_endValueLabel";
            this._endValueLabel.Size = new System.Drawing.Size(86, 25);
            this._endValueLabel.TabIndex = 5;
            this._endValueLabel.Text = "16:40";
            this._endValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _showTimeModePanel
            // 
            this._showTimeModePanel.Controls.Add(this._localRB);
            this._showTimeModePanel.Controls.Add(this._utcRB);
            this._showTimeModePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._showTimeModePanel.Location = new System.Drawing.Point(0, 121);
            this._showTimeModePanel.Margin = new System.Windows.Forms.Padding(0);
            this._showTimeModePanel.Name = "_showTimeModePanel";
            this._showTimeModePanel.Size = new System.Drawing.Size(260, 20);
            this._showTimeModePanel.TabIndex = 3;
            // 
            // _localRB
            // 
            this._localRB.AutoSize = true;
            this._localRB.Location = new System.Drawing.Point(184, 0);
            this._localRB.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._localRB.Name = "_localRB";
            this._localRB.Size = new System.Drawing.Size(69, 17);
            this._localRB.TabIndex = 1;
            this._localRB.Text = "Местное";
            this._localRB.UseVisualStyleBackColor = true;
            // 
            // _utcRB
            // 
            this._utcRB.AutoSize = true;
            this._utcRB.Checked = true;
            this._utcRB.Location = new System.Drawing.Point(123, 0);
            this._utcRB.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this._utcRB.Name = "_utcRB";
            this._utcRB.Size = new System.Drawing.Size(47, 17);
            this._utcRB.TabIndex = 0;
            this._utcRB.TabStop = true;
            this._utcRB.Text = "UTC";
            this._utcRB.UseVisualStyleBackColor = true;
            // 
            // ClockWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 141);
            this.Controls.Add(this._mainTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClockWindow";
            this.Text = "Системная информация";
            this.TopMost = true;
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this._panel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._showTimeModePanel.ResumeLayout(false);
            this._showTimeModePanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
