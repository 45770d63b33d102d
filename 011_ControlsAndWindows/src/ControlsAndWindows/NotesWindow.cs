/*
 * A tool window that, outside the designer, refreshes the active notes when built and applies a
 * visual style on load. Each refresh schedules the next one for the coming midnight through
 * GuiUtils.BeginInvoke, so the refresh repeats daily.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsAndWindows.Common;
using BaseCommonLibrary;
using ZENDALOR;
using ControlsAndWindows;

namespace ControlsAndWindows
{
	public class NotesWindow : ToolWindow
    {
        private IContainer components;

        public NotesWindow()
		{
            InitializeComponent();

            // Returning here in the designer skips the note refresh, the scheduled task and the
            // Load handler.
            if (DesignMode)
            {
                return;
            }

            UpdateActiveNotes();
            InitializeEvents();
        }
        private void InitializeEvents()
        {
            Load += (s, e) => ZENDALOR.VisualStyle.Apply(this);
        }

        public void UpdateActiveNotes()
        {
            Note.UpdateActiveNotes();
            // DateTime.Now.Date.Add of one day gives tomorrow at 00:00, so a call at 15:30 queues
            // the next run for 00:00.
            var task=new ScheduleTask(() => GuiUtils.BeginInvoke(this, UpdateActiveNotes, false), DateTime.Now.Date.Add(TimeSpan.FromDays(1)));
            Manager.ScheduleHandler.AddTask(task);
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null if InitializeComponent never ran.
            if (disposing && !ReferenceEquals(null, components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "NotesWindow";
        }
    }
}
