/*
 * Tool window whose whole area is a docked SpecialListView; outside the designer the constructor
 * sets its header and image key, then hooks Load to apply the shared visual style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsAndWindows;

namespace ControlsAndWindowsLibrary.Temp
{
	public class FlightsListWindow2 : ToolWindow
	{
		protected ListViewHandler _listViewHandler;
		protected ListView _listView;

		private IContainer components;
		private SpecialListView _specialListView;

		public FlightsListWindow2()
		{
			InitializeComponent();

			// In design mode, the header, image and Load handler are skipped.
			if (DesignMode)
				return;

			Header                           = "Список ВС";
			ImageKey 	                 = "table.png";

			InitializeEvents();
		}

		private void InitializeEvents()
		{
			Load += new EventHandler(
				(s,e) =>
					{
						ZENDALOR.VisualStyle.Apply(this);
					}
			);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._specialListView = new SpecialListView();
			this.SuspendLayout();

			this._specialListView.Dock     = DockStyle.Fill;
			this._specialListView.Location = new Point(0, 0);
			this._specialListView.Margin   = new Padding(0);
			this._specialListView.Name     = "_specialListView";
			this._specialListView.Size     = new Size(963, 454);
			this._specialListView.TabIndex = 0;

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode       = AutoScaleMode.Font;
			this.Controls.Add(this._specialListView);
			this.Name                = "FlightsListWindow2";
			this.Size                = new Size(963, 454);
			this.ResumeLayout(false);
		}
	}
}
