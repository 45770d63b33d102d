/*
 * Shows a flight's diagnostic records as a history list, with a selection check-box icon, a type
 * icon, a date, a description and the linked object. The Flight setter moves the Changed
 * subscription to the new flight, so only the current flight refreshes the list. Each change
 * reloads all records. Dispose detaches from the flight so the flight stops pointing at this
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZENDALOR;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	public class FlightHistoryWindow : ToolWindow
	{
		protected Flight _flight;
		protected ListViewHandler _commandsHandler;
		protected ListView _historyListView;

		private System.ComponentModel.IContainer components;

		private SpecialListView _specialListView;

		public FlightHistoryWindow()
			: base()
		{
			InitializeComponent();

			if (DesignMode)
				return;

			_commandsHandler = new ListViewHandler("FlightHistory", true) { SupportIconsInColumns = true };
			// All records fall into a single group.
			_commandsHandler.GetItemGroupMethod = (f => "История");

			_commandsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(DiagnosticRecord), UpdateListViewItem));

			_commandsHandler.Columns = new List<ColumnHeaderInfo>();
			_commandsHandler.AddColumn("SelectionImage", "", 25, true, true, false);
			_commandsHandler.AddColumn("Image", "", 25, true, true, false);
			_commandsHandler.AddColumn("Date", "Дата", 150, false, false, true);
			_commandsHandler.AddColumn("Description", "Описание", 250, false, false, true);
			_commandsHandler.AddColumn("Attachment", "", 350, false, false, true);
			_commandsHandler.SetColumnsDisplayIndexes();
			_commandsHandler.AutoUpdateOnItemChanges = true;
			_commandsHandler.SpecialListView = _specialListView;

			_historyListView = _specialListView.ListView;

			Header = "История";
			ImageKey = "table.png";

			InitializeEvents();
		}

		private void InitializeEvents()
		{
			Load += new EventHandler((s, e) =>
				{
					VisualStyle.Apply(this);
				});
			// Keeps the selection icon in step with selection, because UpdateListViewItem sets it
			// only when a row is filled.
			_historyListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler((s, e) =>
				{
					if (e.Item.SubItems.ContainsKey("SelectionImage"))
					{
						e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
					}
				});
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Flight Flight
		{
			get
			{
				return _flight;
			}
			set
			{
				// Assigning the same flight does nothing, which avoids a second subscription and a
				// needless reload.
				if (!ReferenceEquals(value, _flight))
				{
					// Detach from the old flight before replacing it, or its changes would keep
					// reloading this list.
					if (!ReferenceEquals(null, _flight))
						_flight.Changed -= OnFlightChanged;

					_flight = value;

					if (ReferenceEquals(null, _flight))
					{
						// A null flight empties the list and leaves no subscription.
						_commandsHandler.SetItems(null);
						return;
					}
					_flight.Changed += OnFlightChanged;
					_commandsHandler.SetItems(_flight.Diagnostics.Records);
				}
			}
		}

		/// <summary>
		/// Any change to the flight reloads the whole record list rather than single rows.
		/// </summary>
		public void OnFlightChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _flight))
				_commandsHandler.SetItems(_flight.Diagnostics.Records);
		}

		private void UpdateListViewItem(ListViewItem listViewItem, object item)
		{
			var dr = (DiagnosticRecord)item;
			string t = "";
			// Only Error and Warning get an icon; any other type leaves the Image tag as an empty
			// string.
			switch (dr.Type)
			{
				case DiagnosticType.Error:
					t = "error.png"; break;
				case DiagnosticType.Warning:
					t = "exclamation.png"; break;
			}
			
			if (listViewItem.SubItems.ContainsKey("SelectionImage"))
				listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";

			if (listViewItem.SubItems.ContainsKey("Image"))
				listViewItem.SubItems["Image"].Tag = t;

			if (listViewItem.SubItems.ContainsKey("Date"))
				listViewItem.SubItems["Date"].Text = dr.Time.ToString("dd MMM HH:mm");

			if (listViewItem.SubItems.ContainsKey("Description"))
				listViewItem.SubItems["Description"].Text = dr.ToString().RPNLT();

			// The Attachment cell is written only when a linked object exists; otherwise its
			// existing text is left alone.
			if (!ReferenceEquals(null, dr.LinkedObject))
				if (listViewItem.SubItems.ContainsKey("Attachment"))
					listViewItem.SubItems["Attachment"].Text = dr.LinkedObject.ToString().RPNLT();
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribe during disposal so the flight's Changed event no longer calls into a
			// disposed window.
			if (disposing && !ReferenceEquals(null, _flight))
				_flight.Changed -= OnFlightChanged;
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
			// FlightHistoryWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._specialListView);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FlightHistoryWindow";
			this.Size = new System.Drawing.Size(269, 390);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
