/*
 * Runs a tool window that lists flights and keeps the list's selection in step with a shared set
 * of selected flights, which the map chart also reads. Making one row the single selection adds
 * its flight to that set as a temporary pick, and the pick is dropped when the selection moves. A
 * click on the chart-visibility column or the Enter key toggles a lasting pick instead. Changes to
 * the shared set come back through OnSelectedFlightsAfterChanged and refresh only the affected
 * rows. Subclasses supply the view, toolbar, removal and header hooks, which the constructor calls
 * in a fixed order after the designer layout is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows.Common;
using MessageProcessingServer;
using ZENDALOR;
using Visualization.OpenGL;

namespace ControlsAndWindows
{
	public class FlightsListWindow : ToolWindow
	{
		/// <summary>
		/// Backing delegate for CreateNewFlightRequest. It is marked NonSerialized so subscribers
		/// are not serialized with the window.
		/// </summary>
		[NonSerialized] private EventHandler createNewFlightRequest;
		protected ContextMenu _flightContextMenu;
		protected ListViewHandler _flightsHandler;
		protected ListView _flightsListView;
		[NonSerialized] private EventHandler selectFlightRequest;
		protected SearchFlightInfo _searchFlightInfo;
		/// <summary>
		/// Flight added to the shared selection only because it became the single list selection.
		/// The next selection change removes it, and ChangeSelectedOnMap clears this field to turn
		/// the pick into a lasting one.
		/// </summary>
		private Flight _tempSelectedFlight;
		/// <summary>
		/// Created on first use in LoadFlightsFromDatabase and reused afterwards; while it is busy,
		/// further load requests are ignored.
		/// </summary>
		private BackgroundWorker _downloadFlightsFromDatabaseBW;
		private IContainer components;
		protected SpecialListView _specialListView;

		/// <summary>
		/// InitializeFilters dereferences _flightsHandler and InitializeEvents dereferences
		/// _flightsListView, so a subclass must assign both in InitializeView or
		/// InitializeToolStripElements, which run before those calls.
		/// </summary>
		protected FlightsListWindow()
		{
			this.InitializeComponent();
			// In the designer only the layout is built; the subclass hooks and the subscriptions
			// to the shared flight set are skipped.
			if (this.DesignMode)
			{
				return;
			}
			this.InitializeView();
			this.InitializeToolStripElements();
			this.InitializeFilters();
			this.InitializeToolStripEvents();
			this._specialListView.ReportMaker = this.CreateReportMaker();
			this.Header = "Список ВС";
			this.ImageKey = "table.png";
			this.InitializeEvents();
		}

		protected virtual void InitializeEvents()
		{
			base.Load += delegate(object s, EventArgs e)
			{
				ZENDALOR.VisualStyle.Apply(this);
			};
			this._flightsListView.SelectedIndexChanged += this.OnFlightsListViewSelectedIndexChanged;
			this._flightsListView.DoubleClick += this.OnItemDoubleClick;
			// Clicks act only when the chart is enabled and land on the FlightVisibleOnChart
			// column; clicks on any other column fall through to normal selection.
			this._flightsListView.MouseClick += delegate(object s, MouseEventArgs e)
			{
				if (!RunSettings.Settings.ShowChart || !GuiUtils.IfClickOnColumn(this._flightsListView, "FlightVisibleOnChart", e.Location))
				{
					return;
				}
				ListViewItem item = this._flightsListView.GetItemAt(e.Location.X, e.Location.Y);
				if (!ReferenceEquals(null, item))
				{
					this.ChangeSelectedOnMap(item);
				}
			};
			this._flightsListView.PreviewKeyDown += this.OnFlightsListViewPreviewKeyDown;
			// Other handlers in this class detach this subscription while they change the set
			// themselves, then reattach it, so their own changes do not echo back here.
			ZENDALOR.FlightManager.SelectedFlights.AfterChanged += this.OnSelectedFlightsAfterChanged;
		}

		/// <summary>
		/// Toggles a lasting pick. If the flight is the current temporary pick, it is already in
		/// the set, so clearing _tempSelectedFlight keeps it selected for good rather than removing
		/// it. Otherwise the flight's membership in the set is flipped. The map is centred only
		/// when the flight ends up selected, and the row is redrawn once at the end.
		/// </summary>
		public void ChangeSelectedOnMap(ListViewItem item)
		{
			Flight tag = item.Tag as Flight;
			if (ReferenceEquals(null, tag))
			{
				return;
			}
			if (ReferenceEquals(tag, this._tempSelectedFlight))
			{
				this._tempSelectedFlight = null;
			}
			else
			{
				// The set's change event is detached during the edit, so the row refresh below is
				// the only one made for this change.
				ZENDALOR.FlightManager.SelectedFlights.AfterChanged -= this.OnSelectedFlightsAfterChanged;
				if (ZENDALOR.FlightManager.IsFlightSelected(tag))
				{
					ZENDALOR.FlightManager.SelectedFlights.Remove(tag);
				}
				else
				{
					ZENDALOR.FlightManager.SelectedFlights.Add(tag);
				}
				ZENDALOR.FlightManager.SelectedFlights.AfterChanged += this.OnSelectedFlightsAfterChanged;
			}
			if (ZENDALOR.FlightManager.IsFlightSelected(tag))
			{
				MapChartManager mapChartManager = ZENDALOR.App.Current.GetElement<MapChartManager>("MapChartManager");
				if (!ReferenceEquals(null, mapChartManager))
				{
					mapChartManager.CenterByObject(tag);
				}
			}
			this._flightsHandler.UpdateItem(tag, null, false, false);
		}

		/// <summary>
		/// Enter toggles the pick only when exactly one row is selected; with several rows selected
		/// it does nothing.
		/// </summary>
		protected virtual void OnFlightsListViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (this._flightsListView.SelectedItems.Count != 1)
			{
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				this.ChangeSelectedOnMap(this._flightsListView.SelectedItems[0]);
			}
		}

		/// <summary>
		/// The context menu gets the first selected flight even when several rows are selected. The
		/// old temporary pick is removed before a new one is added, so at most one temporary pick
		/// exists. Example: selecting A, then B, adds A, then removes A and adds B. If B was
		/// already a lasting pick, it is not made temporary, so moving away from it leaves it
		/// selected.
		/// </summary>
		protected virtual void OnFlightsListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, this._flightContextMenu))
			{
				this._flightContextMenu.Tag = ((this._flightsListView.SelectedItems.Count > 0) ? (this._flightsListView.SelectedItems[0].Tag as Flight) : null);
			}
			if (ZENDALOR.FlightManager.IsFlightSelected(this._tempSelectedFlight))
			{
				ZENDALOR.FlightManager.SelectedFlights.AfterChanged -= this.OnSelectedFlightsAfterChanged;
				ZENDALOR.FlightManager.SelectedFlights.Remove(this._tempSelectedFlight);
				ZENDALOR.FlightManager.SelectedFlights.AfterChanged += this.OnSelectedFlightsAfterChanged;
				this._tempSelectedFlight = null;
			}
			Flight flight = (this._flightsListView.SelectedItems.Count != 1) ? null : (this._flightsListView.SelectedItems[0].Tag as Flight);
			if (ReferenceEquals(null, flight))
			{
				return;
			}
			if (!ZENDALOR.FlightManager.IsFlightSelected(flight))
			{
				ZENDALOR.FlightManager.SelectedFlights.AfterChanged -= this.OnSelectedFlightsAfterChanged;
				ZENDALOR.FlightManager.SelectedFlights.Add(this._tempSelectedFlight = flight);
				ZENDALOR.FlightManager.SelectedFlights.AfterChanged += this.OnSelectedFlightsAfterChanged;
			}
			// The properties window follows the selection only while it is visible.
			FlightPropertiesWindow flightPropertiesWindow = ZENDALOR.App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
			if (!ReferenceEquals(null, flightPropertiesWindow) && flightPropertiesWindow.Visible)
			{
				flightPropertiesWindow.Flight = flight;
			}
		}

		/// <summary>
		/// Single-item operations carry a Flight in Target, and range operations carry a
		/// List&lt;Flight&gt;; each affected row is redrawn. SyncRequired rebuilds the whole list
		/// instead.
		/// </summary>
		protected void OnSelectedFlightsAfterChanged(object sender, ListEventArgs e)
		{
			Flight target = e.Target as Flight;
			List<Flight> list = e.Target as List<Flight>;
			switch (e.Operation)
			{
			case ListOperation.Add:
				this._flightsHandler.UpdateItem(target, null, false, false);
				return;
			case ListOperation.AddRange:
				for (int i = 0; i < list.Count; i++)
				{
					this._flightsHandler.UpdateItem(list[i], null, false, false);
				}
				return;
			case ListOperation.Remove:
				this._flightsHandler.UpdateItem(target, null, false, false);
				return;
			case ListOperation.RemoveRange:
				for (int j = 0; j < list.Count; j++)
				{
					this._flightsHandler.UpdateItem(list[j], null, false, false);
				}
				return;
			case ListOperation.UpdateItem:
				this._flightsHandler.UpdateItem(target, null, false, false);
				return;
			case ListOperation.SyncRequired:
				this._flightsHandler.UpdateList(null);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Unselects flights that the handler holds but that the current filters hide. The shown
		/// rows are copied once into a snapshot, and each selected flight is then checked by
		/// reference against the handler's Items and that snapshot. Example: if three flights are
		/// selected and one of them is filtered out, only that one is removed. An index that cannot
		/// be read is skipped, and the header refresh is posted to the UI thread.
		/// </summary>
		protected void OnFlightsHandlerUpdateWorkerCompleted(object sender, EventArgs e)
		{
			GuiUtils.BeginInvoke(this, new Action(this.UpdateHeaderText), false);
			List<ListViewItem> list = new List<ListViewItem>(this._flightsHandler.ShownItems);
			List<Flight> flightsShown = list.ConvertAll((ListViewItem item) => item.Tag as Flight);
			List<Flight> flightsToUnselect = new List<Flight>();
			for (int i = 0; i < ZENDALOR.FlightManager.SelectedFlights.Count; i++)
			{
				Flight flight;
				try
				{
					flight = ZENDALOR.FlightManager.SelectedFlights[i];
				}
				catch (Exception)
				{
					continue;
				}
				bool heldByHandler = false;
				for (int j = 0; j < this._flightsHandler.Items.Count; j++)
				{
					try
					{
						if (ReferenceEquals(flight, this._flightsHandler.Items[j]))
						{
							heldByHandler = true;
							break;
						}
					}
					catch (Exception ex)
					{
						Utils.Log.Add(ex);
						break;
					}
				}
				if (heldByHandler && ReferenceEquals(null, flightsShown.Find((Flight f) => ReferenceEquals(f, flight))))
				{
					flightsToUnselect.Add(flight);
				}
			}
			// More than four removals are wrapped in BeginUpdate/EndUpdate. For example, five
			// removals are batched, while four raise one change each. Because the catch absorbs
			// any Remove failure, EndUpdate still runs.
			bool batchUpdate = flightsToUnselect.Count > 4;
			if (batchUpdate)
			{
				ZENDALOR.FlightManager.SelectedFlights.BeginUpdate();
			}
			try
			{
				for (int k = 0; k < flightsToUnselect.Count; k++)
				{
					ZENDALOR.FlightManager.SelectedFlights.Remove(flightsToUnselect[k]);
				}
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
			if (batchUpdate)
			{
				ZENDALOR.FlightManager.SelectedFlights.EndUpdate();
			}
		}

		protected void OnFlightsAfterChanged(object sender, ListEventArgs e)
		{
			GuiUtils.BeginInvoke(this, new Action(this.UpdateHeaderText), false);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SpecialListView FlightsListView
		{
			get
			{
				return this._specialListView;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ListViewHandler FlightsHandler
		{
			get
			{
				return this._flightsHandler;
			}
		}

		/// <summary>
		/// The setter moves both subscriptions from the old object to the new one and refilters in
		/// between. A null value is allowed and leaves nothing subscribed.
		/// </summary>
		public SearchFlightInfo SearchFlightInfo
		{
			get
			{
				return this._searchFlightInfo;
			}
			set
			{
				if (!ReferenceEquals(null, this._searchFlightInfo))
				{
					this._searchFlightInfo.AfterChanged -= this.OnSearchFlightInfoAfterChanged;
					this._searchFlightInfo.PropertyChanged -= this.OnSearchFlightInfoPropertyChanged;
				}
				this._searchFlightInfo = value;
				this.UpdateFilterBySearchFlightInfo();
				if (!ReferenceEquals(null, this._searchFlightInfo))
				{
					this._searchFlightInfo.AfterChanged += this.OnSearchFlightInfoAfterChanged;
					this._searchFlightInfo.PropertyChanged += this.OnSearchFlightInfoPropertyChanged;
				}
			}
		}

		protected void UpdateFilterBySearchFlightInfo()
		{
			ReferenceEquals(null, this._searchFlightInfo);
		}

		protected void OnSearchFlightInfoAfterChanged(object sender, EventArgs e)
		{
			this.UpdateFilterBySearchFlightInfo();
		}

		protected void OnSearchFlightInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.UpdateFilterBySearchFlightInfo();
		}

		/// <summary>
		/// Both accessors are synchronized on the instance, so concurrent add and remove calls
		/// cannot lose a handler.
		/// </summary>
		public event EventHandler CreateNewFlightRequest
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.createNewFlightRequest = (EventHandler)Delegate.Combine(this.createNewFlightRequest, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.createNewFlightRequest = (EventHandler)Delegate.Remove(this.createNewFlightRequest, value);
			}
		}

		protected void RaiseCreateNewFlightRequestEvent()
		{
			EventHandler eventHandler = this.createNewFlightRequest;
			if (!ReferenceEquals(null, eventHandler))
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		public event EventHandler SelectFlightRequest
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.selectFlightRequest = (EventHandler)Delegate.Combine(this.selectFlightRequest, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.selectFlightRequest = (EventHandler)Delegate.Remove(this.selectFlightRequest, value);
			}
		}

		/// <summary>
		/// The flight, not the window, is passed as the sender, so subscribers read the flight from
		/// sender; it can be null when the row tag is not a Flight.
		/// </summary>
		protected virtual void RaiseSelectFlightRequestEvent(Flight flight)
		{
			EventHandler eventHandler = this.selectFlightRequest;
			if (!ReferenceEquals(null, eventHandler))
			{
				eventHandler(flight, EventArgs.Empty);
			}
		}

		protected virtual void InitializeView()
		{
		}

		/// <summary>
		/// Adds three time filters, a route filter and a point filter to the handler. A filter
		/// whose Tag is empty lets every row through.
		/// </summary>
		protected virtual void InitializeFilters()
		{
			List<string> list = new List<string>(new string[]
			{
				"FlightViewerETD_ATD",
				"FlightViewerTimeIn",
				"FlightViewerTimeOut"
			});
			for (int i = 0; i < list.Count; i++)
			{
				// The variable is declared inside the loop and assigned before use, so each lambda
				// reads its own filter's Tag and Parameters. Parameters must be a
				// SortedList<string, object> holding ColumnHeaderName before the filter runs.
				Filter<ListViewItem> filter = null;
				filter = new Filter<ListViewItem>(list[i], delegate(ListViewItem item, Filter<ListViewItem> f)
				{
					string text = ((string)filter.Tag).Trim();
					if (string.IsNullOrEmpty(text))
					{
						return true;
					}
					string cellText = item.SubItems[((SortedList<string, object>)filter.Parameters)["ColumnHeaderName"].ToString()].Text;
					return Utils.CheckTime(text, cellText);
				});
				filter.Tag = "";
				this._flightsHandler.UserFilters.Add(filter);
			}
			Filter<ListViewItem> traceFilter = null;
			// Matches the Tag expression against the flight's route string; rows whose tag is not
			// a Flight fail whenever an expression is set.
			traceFilter = new Filter<ListViewItem>("Трассы", delegate(ListViewItem item, Filter<ListViewItem> filter)
			{
				string expr = (string)traceFilter.Tag;
				if (string.IsNullOrEmpty(expr))
				{
					return true;
				}
				if (item.Tag is Flight)
				{
					Flight flight = item.Tag as Flight;
					return Utils.CheckText(expr, flight.RouteString);
				}
				return false;
			});
			traceFilter.Tag = "";
			this._flightsHandler.UserFilters.Add(traceFilter);
			Filter<ListViewItem> pointFilter = null;
			// Passes a flight when any point in its plan is a MapPoint whose Code or CodeLat
			// equals the Tag text, ignoring case.
			pointFilter = new Filter<ListViewItem>("Точки", delegate(ListViewItem item, Filter<ListViewItem> filter)
			{
				string text = (string)pointFilter.Tag;
				if (string.IsNullOrEmpty(text))
				{
					return true;
				}
				if (item.Tag is Flight)
				{
					Flight flight = item.Tag as Flight;
					for (int j = 0; j < flight.FlightPlan.Points.Count; j++)
					{
						if (flight.FlightPlan.Points[j].Point is MapPoint && (string.Compare(((MapPoint)flight.FlightPlan.Points[j].Point).Code, text, true) == 0 || string.Compare(((MapPoint)flight.FlightPlan.Points[j].Point).CodeLat, text, true) == 0))
						{
							return true;
						}
					}
				}
				return false;
			});
			pointFilter.Tag = "";
			this._flightsHandler.UserFilters.Add(pointFilter);
			// The list view is told about the filters only after all five have been added.
			this._specialListView.UpdateFilters();
		}

		protected virtual void InitializeToolStripElements()
		{
		}

		protected virtual void InitializeToolStripEvents()
		{
		}

		protected virtual void UpdateListViewItem(ListViewItem listViewItem, object item)
		{
		}

		/// <summary>
		/// The window is stored in Tag so the report maker can reach it.
		/// </summary>
		protected virtual SpecialListViewReportMaker CreateReportMaker()
		{
			return new FlightsListWindowReportMaker(this._specialListView)
			{
				Tag = this
			};
		}

		/// <summary>
		/// Raises the select request and then centres the map on the flight. Unlike
		/// ChangeSelectedOnMap, it does not change the shared selection.
		/// </summary>
		protected virtual void OnItemDoubleClick(object sender, EventArgs e)
		{
			if (this._flightsListView.SelectedItems.Count == 1)
			{
				Flight flight = this._flightsListView.SelectedItems[0].Tag as Flight;
				this.RaiseSelectFlightRequestEvent(flight);
				MapChartManager mapChartManager = ZENDALOR.App.Current.GetElement<MapChartManager>("MapChartManager");
				if (!ReferenceEquals(null, mapChartManager))
				{
					mapChartManager.CenterByObject(flight);
				}
			}
		}

		/// <summary>
		/// Magenta pixels in the image are drawn as transparent.
		/// </summary>
		protected ToolStripButton CreateImageTSB(string caption, Image image, string name)
		{
			return new ToolStripButton
			{
				DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
				Image = image,
				ImageTransparentColor = Color.Magenta,
				Name = name,
				Size = new Size(23, 22),
				Text = caption
			};
		}

		protected ToolStripSplitButton CreateImageTSSB(string caption, Image image, string name)
		{
			return new ToolStripSplitButton
			{
				DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
				Image = image,
				ImageTransparentColor = Color.Magenta,
				Name = name,
				Size = new Size(23, 22),
				Text = caption
			};
		}

		/// <summary>
		/// Tags are compared by reference, so only the same object is found.
		/// </summary>
		private ListViewItem FindListViewItemByTag(ListView listView, object tag)
		{
			foreach (ListViewItem listViewItem in listView.Items)
			{
				if (listViewItem.Tag == tag)
				{
					return listViewItem;
				}
			}
			return null;
		}

		/// <summary>
		/// The dialog is prefilled with the last input, which defaults to "RPL ". That input is
		/// saved even when the dialog is cancelled, then split on single spaces and passed to
		/// Program.Main on the background worker. "RPL " splits into "RPL" and an empty string.
		/// </summary>
		protected void LoadFlightsFromDatabase()
		{
			if (!ReferenceEquals(null, this._downloadFlightsFromDatabaseBW) && this._downloadFlightsFromDatabaseBW.IsBusy)
			{
				return;
			}
			string text = "LoadFlightsFromDatabaseInputString";
			if (!Utils.SettingsDictionary.ContainsKey(text))
			{
				Utils.SettingsDictionary.Add(text, "RPL ");
			}
			InputStringWindow inputStringWindow = new InputStringWindow();
			inputStringWindow.InputString = (Utils.SettingsDictionary[text] as string);
			DialogResult dialogResult = DialogResult.None;
			dialogResult = inputStringWindow.ShowDialog(null, false, false, true, FormBorderStyle.FixedToolWindow, this, null, null, true);
			string inputString = inputStringWindow.InputString;
			Utils.SettingsDictionary[text] = inputString;
			if (dialogResult != DialogResult.OK)
			{
				return;
			}
			string[] arguments = inputString.Split(new char[]
			{
				' '
			});
			if (ReferenceEquals(null, this._downloadFlightsFromDatabaseBW))
			{
				this._downloadFlightsFromDatabaseBW = new BackgroundWorker();
				this._downloadFlightsFromDatabaseBW.DoWork += delegate(object s, DoWorkEventArgs e)
				{
					Program.Main(e.Argument as string[]);
				};
			}
			this._downloadFlightsFromDatabaseBW.RunWorkerAsync(arguments);
		}

		/// <summary>
		/// Progress is i*100/Count, computed before i advances. With 50 ids, the last step reports
		/// 98, not 100.
		/// </summary>
		protected void _worker_LoadFlightsTactic(object sender, DoWorkEventArgs e)
		{
			DateTime utcNow = DateTime.UtcNow;
			List<decimal> flightIdTactic = ZENDALOR.NHModelManager.Current.GetFlightIdTactic(DateTime.Parse("05.04.2006"));
			for (int i = 0; i < flightIdTactic.Count; i++)
			{
				ZENDALOR.FlightManager.Flights.Add(ZENDALOR.NHModelManager.Current.GetFlightById(flightIdTactic[i]));
				ShowProgressHandler.DefaultUpdate(i * 100 / flightIdTactic.Count, string.Format("{0} ({1}/{2}); Прошло {3} сек.", new object[]
				{
					"Загрузка планов",
					i,
					flightIdTactic.Count,
					(DateTime.UtcNow - utcNow).TotalSeconds.ToString("00")
				}), 1);
			}
		}

		/// <summary>
		/// One row is confirmed by its flight number, and several rows by their count. Declining
		/// removes nothing. After a multi-row removal the selection is cleared, and any failure is
		/// logged instead of thrown.
		/// </summary>
		protected void DeleteFlightTSBClick(object sender, EventArgs e)
		{
			if (this._flightsListView.SelectedItems.Count == 0)
			{
				return;
			}
			List<Flight> list = new List<Flight>();
			if (this._flightsListView.SelectedItems.Count == 1)
			{
				Flight flight = this._flightsListView.SelectedItems[0].Tag as Flight;
				if (MessageBoxWindow.Show("Удалить " + flight.Number + "?", "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					list.Add(flight);
					this.RemoveFlights(list);
					return;
				}
			}
			else if (MessageBoxWindow.Show(string.Concat(new object[]
			{
				"Удалить ",
				this._flightsListView.SelectedItems.Count,
				" планов?"
			}), "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					foreach (ListViewItem listViewItem in this._flightsListView.SelectedItems)
					{
						list.Add(listViewItem.Tag as Flight);
					}
					this.RemoveFlights(list);
					this._flightsListView.SelectedItems.Clear();
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}
			}
		}

		protected virtual void RemoveFlights(List<Flight> flightsToRemove)
		{
		}

		/// <summary>
		/// Placeholder header that subclasses override; it is posted to the UI thread whenever the
		/// flights or the handler change.
		/// </summary>
		protected virtual void UpdateHeaderText()
		{
			this.Header = "<< No header >>";
		}

		/// <summary>
		/// Rebuilds the whole list the same way a SyncRequired change does.
		/// </summary>
		public void UpdateList()
		{
			this._flightsHandler.UpdateList(null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._specialListView = new SpecialListView();
			base.SuspendLayout();
			this._specialListView.Dock = DockStyle.Fill;
			this._specialListView.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this._specialListView.Location = new Point(0, 20);
			this._specialListView.Margin = new Padding(0);
			this._specialListView.Name = "_specialListView";
			this._specialListView.Size = new Size(1342, 511);
			this._specialListView.TabIndex = 1;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this._specialListView);
			base.Name = "FlightsListWindow";
			base.Size = new Size(1342, 531);
			base.ResumeLayout(false);
		}
	}
}
