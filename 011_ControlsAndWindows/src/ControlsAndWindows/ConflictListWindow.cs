/*
 * Shows the conflicts in FlightManager.Conflicts in a SpecialListView and fills each row from a
 * Conflict, FlightConflict or ZoneConflict. Double-clicking a row centres the map on that
 * conflict. The constructor builds the ListViewHandler and its columns and then calls
 * InitializeEvents, which must come last because it uses both _conflictsHandler and
 * _conflictsListView. Manager's bulk-processing events wrap large changes in
 * BeginUpdate/EndUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZENDALOR;
using BaseCommonLibrary;

using Visualization.OpenGL;

namespace ControlsAndWindows
{
	public class ConflictListWindow : ToolWindow
	{
		protected ListView _conflictsListView;

		protected ListViewHandler _conflictsHandler;

		private System.ComponentModel.IContainer components;

		private SpecialListView _specialListView;

		public ConflictListWindow()
			: base()
		{
			InitializeComponent();

			// In the designer, stop after InitializeComponent so that no handler, global list or
			// map service is touched.
			if (DesignMode)
				return;

			_conflictsHandler = new ListViewHandler("Conflicts", true) { SupportIconsInColumns = true };

			_conflictsHandler.GetItemGroupMethod = (c => "Conflicts");
			// The same fill method is registered under the base type and under both subclasses,
			// each keyed by its Type.
			_conflictsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Conflict), UpdateListViewItem));
			_conflictsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(FlightConflict), UpdateListViewItem));
			_conflictsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(ZoneConflict), UpdateListViewItem));

			_conflictsHandler.Columns = new List<ColumnHeaderInfo>();
			// These column keys are the sub-item keys UpdateListViewItem looks up. A key renamed
			// here but not there leaves that cell silently empty, because every write is guarded
			// by ContainsKey.
			_conflictsHandler.AddColumn("Image", "", 25, true, true, false);
			_conflictsHandler.AddColumn("Time", "Время", 80, false, false, true);
			_conflictsHandler.AddColumn("Part1", "Участник 1", 90, false, false, true).TextAlign = HorizontalAlignment.Center;
			_conflictsHandler.AddColumn("Part2", "Участник 2", 90, false, false, true).TextAlign = HorizontalAlignment.Center;
			_conflictsHandler.AddColumn("Point", "Точка", 100, false, false, true).TextAlign = HorizontalAlignment.Center;
			_conflictsHandler.SetColumnsDisplayIndexes();

			// The handler works on the designer-built SpecialListView, and the inner ListView
			// taken below is the one the events are hooked to.
			_conflictsHandler.SpecialListView = _specialListView;

			_conflictsListView = _specialListView.ListView;

			this.Header = "Конфликты";
			this.ImageKey = "error.png";

			InitializeEvents();
		}

		private void InitializeEvents()
		{
			Load += new EventHandler((s, e) =>
				{
					VisualStyle.Apply(this);
				});

			_conflictsHandler.SetItems(FlightManager.Conflicts);

			// These two subscriptions form a pair, so bulk work started by Manager is closed by
			// the matching EndUpdate.
			Manager.StartProcessingLargeAmountsOfData += (s, e) => _conflictsHandler.BeginUpdate();
			Manager.EndOfProcessingLargeAmountsOfData += (s, e) => _conflictsHandler.EndUpdate();

			_conflictsListView.MouseDoubleClick += (s, e) =>
				{
					// Only an exact single selection centres the map; an empty or multiple
					// selection does nothing.
					if (_conflictsListView.SelectedItems.Count != 1)
						return;

					Conflict conflict = (_conflictsListView.SelectedItems[0].Tag as Conflict);

					// The map manager is fetched by name on each double-click. If it is not
					// registered, the click is ignored.
					MapChartManager mapCtrl = App.Current.GetElement<MapChartManager>("MapChartManager");
					if (!ReferenceEquals(null, mapCtrl))
						mapCtrl.CenterByObject(conflict);
				};
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListViewHandler ConflictsHandler
		{
			get { return _conflictsHandler; }
		}

		/// <summary>
		/// Fills one row's cells from a conflict, writing a cell only when its key exists in the
		/// row. A FlightConflict gets exclamation.png and the second flight's NumberWithReg in
		/// Part2. Any other conflict gets error.png, and its Part2 is read as a ZoneConflict's
		/// ConflictZone text. Time uses "dd MMM HHmm", e.g. 05 Mar 1430.
		/// </summary>
		protected void UpdateListViewItem(ListViewItem listViewItem, object item)
		{
			var c = (Conflict)item;

			if (listViewItem.SubItems.ContainsKey("Image"))
				listViewItem.SubItems["Image"].Tag = c is FlightConflict ? "exclamation.png" : "error.png";

			if (listViewItem.SubItems.ContainsKey("Point"))
				listViewItem.SubItems["Point"].Text = CoordinateFormat.Telegram11a.ToString(c.Point).RPNLT();

			if (listViewItem.SubItems.ContainsKey("Time"))
				listViewItem.SubItems["Time"].Text = c.Time.ToString("dd MMM HHmm");

			if (listViewItem.SubItems.ContainsKey("Part1"))
				listViewItem.SubItems["Part1"].Text = c.Flight.NumberWithReg.RPNLT();

			if (listViewItem.SubItems.ContainsKey("Part2"))
				if (c is FlightConflict)
					listViewItem.SubItems["Part2"].Text = (c as FlightConflict).Flight2.NumberWithReg.RPNLT();
				else
					listViewItem.SubItems["Part2"].Text = ((c as ZoneConflict).ConflictZone).ToString().RPNLT();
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
			this._specialListView = new ControlsAndWindows.SpecialListView();
			this.SuspendLayout();
			// 
			// _specialListView
			// 
			this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._specialListView.Location = new System.Drawing.Point(0, 20);
			this._specialListView.Margin = new System.Windows.Forms.Padding(0);
			this._specialListView.Name = "_specialListView";
			this._specialListView.Size = new System.Drawing.Size(269, 370);
			this._specialListView.TabIndex = 1;
			// 
			// ConflictListWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._specialListView);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ConflictListWindow";
			this.Size = new System.Drawing.Size(269, 390);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
