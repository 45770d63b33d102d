/*
 * A tool window listing NOTAMs in a SpecialListView filled by a ListViewHandler, with a read-only
 * rich text pane beside it that shows the selected entry. The constructor sets up the columns,
 * grouping by NOTAM type and a text filter, then InitializeEvents wires the handlers.
 * UpdateNotamsSourceList picks what the handler shows. It uses the global
 * RestrictionsManager.Notams list by default. When a Flight is set and the toolbar toggle is on,
 * it uses instead a cached EventedList of the NOTAMs affecting that flight's plan. That cache,
 * _notamsForFlight, is shared by the Flight setter, OnFlightAfterChanged and
 * UpdateNotamsSourceList. Each of them either drops it to null or rebuilds it on demand.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using BaseCommonLibrary;
using ZENDALOR;
using Debug = System.Diagnostics.Debug;

namespace ControlsAndWindows
{
	public class NotamsListWindow : ToolWindow
	{
		#region Components
		/// <summary>
		/// Not created by the designer: the constructor takes it from _specialListView.ListView, so
		/// it stays null in design mode.
		/// </summary>
		protected System.Windows.Forms.ListView _notamsListView;
		#endregion

		#region Fields
		/// <summary>
		/// Built only outside design mode, so it can be null; UpdateHeaderText checks for that
		/// before reading counts.
		/// </summary>
		protected ListViewHandler _notamsHandler;

		protected Flight _flight;
		/// <summary>
		/// False by default, matching the unchecked image set in the constructor; while false the
		/// flight list is neither built nor shown.
		/// </summary>
		protected bool _showNotamsForFlight;

		/// <summary>
		/// Cached NOTAMs for _flight, reused across reloads and refilled in place; null means it
		/// must be rebuilt from the flight plan the next time it is needed.
		/// </summary>
		protected EventedList<Notam> _notamsForFlight;
		#endregion

		public NotamsListWindow()
		{
			InitializeComponent();

			// In the designer the rest is skipped, so the handler, columns, filter and event
			// subscriptions exist only at run time.
			if (DesignMode)
				return;
			
			_richTextBox.BackColor = System.Drawing.SystemColors.Window;
			
			// инициализация обработчика
			_notamsHandler = new ListViewHandler("Notams", true);
			_notamsHandler.SupportIconsInColumns = true;

			// Groups rows by the description text of each NOTAM's NotamType enum value.
			_notamsHandler.GetItemGroupMethod = (object t) => { return EnumHandler.GetEnumDescription(((Notam) t).NotamType); };
			// Tells the handler to fill rows for Notam objects through UpdateListViewItem below.
			_notamsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof (Notam), UpdateListViewItem));

			// Each column Name is also the subitem key that UpdateListViewItem looks up with
			// ContainsKey, so renaming a column here leaves that cell empty unless the lookup is
			// renamed too.
			_notamsHandler.Columns = new List<ColumnHeaderInfo>();
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "SelectionImage", Text = "", DisplayIndex = 0, Width = 25, FixedWidth = true, IsImageColumn = true });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Image", Text = "", DisplayIndex = 1, Width = 25, FixedWidth = true, IsImageColumn = true });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Id", Text = "ID", DisplayIndex = 2, Width = 65 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldB", Text = "Код", DisplayIndex = 3, Width = 55 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "BeginTime", Text = "Начало", DisplayIndex = 4, Width = 80 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "EndTime", Text = "Окончание", DisplayIndex = 5, Width = 80 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "NotamType", Text = "Тип", DisplayIndex = 6, Width = 35 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "AnotherId", Text = "ID2", DisplayIndex = 7, Width = 65 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldA", Text = "РПИ", DisplayIndex = 8, Width = 45 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldF", Text = "Ниж. гр.", DisplayIndex = 9, Width = 60 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldG", Text = "Вер. гр.", DisplayIndex = 10, Width = 60 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldC", Text = "Движение", DisplayIndex = 11, Width = 25 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldD", Text = "Цель", DisplayIndex = 12, Width = 40 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldE", Text = "Сфера действия", DisplayIndex = 13, Width = 25 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldF", Text = "Ниж. гр.", DisplayIndex = 14, Width = 60 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldG", Text = "Вер. гр.", DisplayIndex = 15, Width = 60 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FieldQSubfieldH", Text = "Координаты, радиус", DisplayIndex = 16, Width = 115 });
			_notamsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "SourceTelegram", Text = "Телеграмма", DisplayIndex = 17, Width = 105 });
			
			_specialListView.ToolStrip.Items.Add(_showNotamsForFlightTSB);

			_notamsHandler.SpecialListView = _specialListView;
			_notamsListView = _specialListView.ListView;
			_notamsListView.MultiSelect = true;
			
			_showNotamsForFlightTSB.Image = Resources.CBUnchecked;

			// The filter's Tag holds the search text. An empty or null Tag lets every row through.
			// Otherwise a row passes only if it holds a Notam whose FieldE contains the text,
			// ignoring case. For example "rwy" matches "RWY 07 CLOSED"; a row tagged with anything
			// other than a Notam is always rejected.
			Filter<ListViewItem> contentFilter = new Filter<ListViewItem>("Содержание",
				(System.Windows.Forms.ListViewItem item, Filter<ListViewItem> filter) =>
				{
					string str = (string) filter.Tag;
					if (String.IsNullOrEmpty(str))
						return true;

					if (item.Tag is Notam)
					{
						Notam notam = item.Tag as Notam;
						if (notam.FieldE.IndexOf(str, StringComparison.OrdinalIgnoreCase) >= 0)
							return true;
					}

					return false;
				});
			// Starting with an empty search string makes the filter pass every row until the user
			// types something.
			contentFilter.Tag = "";
			_specialListView.UserFilters.Add(contentFilter);
			_specialListView.UpdateFilters();

			Header = "НОТАМ-ы";
			ImageKey = "lock_edit.png";

			// Wired last because the handlers use _notamsListView and _notamsHandler, which are
			// only assigned above.
			InitializeEvents();
		}

		private void InitializeEvents()
		{
			// обработчики событий окна
			Load += (s, e) =>
				{
					VisualStyle.Apply(this);
					UpdateNotamsSourceList();
				};
			_showNotamsForFlightTSB.Click += (s, e) =>
                {
                    // The setter does the work: it reloads the source list and swaps the checkbox
                    // image.
                    ShowNotamsForFlight = !ShowNotamsForFlight;
                };
			
			// обработчики событий заполнителя
			_notamsListView.SelectedIndexChanged += OnNotamsListViewSelectedIndexChanged;
			// Keeps the selection checkbox image in step with selection; UpdateListViewItem sets
			// the same tag when a row is refreshed, so both paths agree.
			_notamsListView.ItemSelectionChanged += (s, e) =>
				{
					if (e.Item.SubItems.ContainsKey("SelectionImage"))
						e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
				};

			// общие обработчики
			ZENDALOR.RestrictionsManager.Notams.AfterChanged += OnNotamsAfterChanged;

			// Refreshes the counts in the header once the handler has finished loading items.
			_notamsHandler.UpdateWorkerCompleted += (ss, ee) =>
				{
					UpdateHeaderText();
				};
		}

		#region Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ListViewHandler NotamsHandler { get { return _notamsHandler; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Flight Flight
		{
			get { return _flight; }
			set
			{
				// Setting the same flight again does nothing. A different flight moves the
				// AfterChanged subscription, relabels the toggle button and reloads the source
				// list.
				if (_flight != value)
				{
					if (!ReferenceEquals(null, _flight))
						_flight.AfterChanged -= OnFlightAfterChanged;

					// Cleared before UpdateNotamsSourceList runs, so the previous flight's NOTAMs
					// are never reused for the new one.
					_notamsForFlight = null;
					_flight = value;

					if (!ReferenceEquals(null, _flight))
					{
						_flight.AfterChanged += OnFlightAfterChanged;

						_showNotamsForFlightTSB.Text = "НОТАМы для " + _flight.Number;
						_showNotamsForFlightTSB.ToolTipText = "Показывать НОТАМы для " + _flight.Number;
					}
					else
					{
                        _showNotamsForFlightTSB.Text = "НОТАМы для плана полета";
						_showNotamsForFlightTSB.ToolTipText = "Показывать НОТАМы для плана полета";
					}
					UpdateNotamsSourceList();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowNotamsForFlight
		{
			get { return _showNotamsForFlight; }
			set
			{
				// Only a real change triggers a reload, so repeated clicks each flip the state
				// once.
				if (_showNotamsForFlight != value)
				{
					_showNotamsForFlight = value;
					UpdateNotamsSourceList();

					_showNotamsForFlightTSB.Image = _showNotamsForFlight ? Resources.CBChecked : Resources.CBUnchecked;
				}
			}
		}
		#endregion

		#region Events

		#region Flight
		/// <summary>
		/// Runs when the current flight changes. If the flight list is active and no cache exists,
		/// it builds one and hands it to the handler. If a cache exists, it fetches the plan's
		/// NOTAMs again and compares them with the cache, first by count and then by reference
		/// membership of each cached item. For example, cache [A,B] against new [B,A] counts as
		/// equal and nothing changes; against [A,C], B is missing, so the cache is refilled. When
		/// the list is inactive the cache is dropped.
		/// </summary>
		private void OnFlightAfterChanged(object sender, EventArgs e)
		{
			// если _showNotamsForFlight == false, значит список не формируется
			if (!ReferenceEquals(null, _flight) && _showNotamsForFlight)
			{
				if (ReferenceEquals(null, _notamsForFlight))
				{
					_notamsForFlight = new EventedList<Notam>(_flight.FlightPlan.GetAffectNotams());
					_notamsHandler.SetItems(_notamsForFlight);
				}
				else
				{
					List<Notam> notams = _flight.FlightPlan.GetAffectNotams();
					bool notEqv = notams.Count != _notamsForFlight.Count;
					if (!notEqv)
					{
						for (int n = 0; n < _notamsForFlight.Count; n++)
						{
							if (!notams.ContainsByRE(_notamsForFlight[n]))
							{
								notEqv = true;
								break;
							}
						}
					}
					
					if (notEqv)
					{
						// The cache is refilled in place rather than replaced, because the handler
						// was given this same instance through SetItems and keeps showing it.
						_notamsForFlight.BeginUpdate();
						_notamsForFlight.Clear();
						_notamsForFlight.AddRange(notams);
						_notamsForFlight.EndUpdate();
					}
				}
			}
			else
			{
				_notamsForFlight = null;
			}
		}
		#endregion // Flight

		#region Notams
		private void OnNotamsAfterChanged(object sender, EventArgs e)
		{
			UpdateHeaderText();
		}
		#endregion // Notams

		#region NotamsListView
		/// <summary>
		/// Shows the first selected NOTAM. It prefers its Text, then the RTF of its source
		/// telegram, then FieldE. The pane is cleared when nothing is selected, and any exception
		/// is logged instead of propagating out of the UI event.
		/// </summary>
		private void OnNotamsListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Notam notam = (_notamsListView.SelectedItems.Count == 0) ? null : _notamsListView.SelectedItems [0].Tag as Notam;
				if (ReferenceEquals(null, notam))
				{
					_richTextBox.Clear();
				}
				else if (!String.IsNullOrEmpty(notam.Text))
				{ 
					_richTextBox.Text = notam.Text;
				}
				else if (!ReferenceEquals(null, notam.SourceTelegram))
				{
					_richTextBox.Rtf = notam.SourceTelegram.GetRTFText();
				}
				else
				{
					_richTextBox.Text = notam.FieldE;
				}
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
		}
		#endregion // NotamsListView
		#endregion Events

		#region Logic
		/// <summary>
		/// Shows the flight's NOTAMs only when both a flight is set and the toggle is on, creating
		/// the cache on first use. In every other case it shows the global NOTAM list.
		/// </summary>
		private void UpdateNotamsSourceList()
		{
			// если _showNotamsForFlight == false, значит список не формируется
			if (!ReferenceEquals(null, _flight) && _showNotamsForFlight)
			{
				if (ReferenceEquals(null, _notamsForFlight))
				{
					_notamsForFlight = new EventedList<Notam>(_flight.FlightPlan.GetAffectNotams());
				}
				_notamsHandler.SetItems(_notamsForFlight);
			}
			else
			{
				_notamsHandler.SetItems(ZENDALOR.RestrictionsManager.Notams);
			}
		}
		#endregion

		/// <summary>
		/// Produces e.g. "НОТАМ-ы - 12 / 40" when the list view holds 12 rows and the handler 40
		/// items. It falls back to the bare title when the handler was never built.
		/// </summary>
		public void UpdateHeaderText()
		{
			string header = "НОТАМ-ы";
			if (!ReferenceEquals(null, _notamsHandler))
			{
				header = String.Format("{0} - {1} / {2}",
				                       "НОТАМ-ы",
				                       ReferenceEquals(null, _notamsListView) ? 0 : _notamsListView.Items.Count,
				                       ReferenceEquals(null, _notamsHandler.Items) ? 0 : _notamsHandler.Items.Count);
			}
			Header = header;
		}

		/// <summary>
		/// Fills only the cells whose column key exists on this row. Times use the pattern yyMMdd
		/// HHmm: two-digit year, month and day, then hours and minutes. A missing source telegram
		/// gives an empty cell.
		/// </summary>
		private void UpdateListViewItem(ListViewItem listViewItem, object item)
		{
			Notam notam = (Notam)item;

			if (listViewItem.SubItems.ContainsKey("SelectionImage"))
				listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
			
			string imageKey = "";
			if (listViewItem.SubItems.ContainsKey("Image"))
				listViewItem.SubItems["Image"].Tag = imageKey;
			if (listViewItem.SubItems.ContainsKey("Id"))
				listViewItem.SubItems["Id"].Text = notam.Id;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldB"))
				listViewItem.SubItems["FieldQSubfieldB"].Text = notam.FieldQSubfieldB;
			if (listViewItem.SubItems.ContainsKey("BeginTime"))
				listViewItem.SubItems["BeginTime"].Text = notam.BeginTime.ToString("yyMMdd HHmm");
			if (listViewItem.SubItems.ContainsKey("EndTime"))
				listViewItem.SubItems["EndTime"].Text = notam.EndTime.ToString("yyMMdd HHmm");
			if (listViewItem.SubItems.ContainsKey("NotamType"))
				listViewItem.SubItems["NotamType"].Text = EnumHandler.GetEnumDescription(notam.NotamType);
			if (listViewItem.SubItems.ContainsKey("AnotherId"))
				listViewItem.SubItems["AnotherId"].Text = notam.AnotherId;
			if (listViewItem.SubItems.ContainsKey("FieldA"))
				listViewItem.SubItems["FieldA"].Text = notam.FieldA;
			if (listViewItem.SubItems.ContainsKey("FieldF"))
				listViewItem.SubItems["FieldF"].Text = notam.FieldF;
			if (listViewItem.SubItems.ContainsKey("FieldG"))
				listViewItem.SubItems["FieldG"].Text = notam.FieldG;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldC"))
				listViewItem.SubItems["FieldQSubfieldC"].Text = notam.FieldQSubfieldC;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldD"))
				listViewItem.SubItems["FieldQSubfieldD"].Text = notam.FieldQSubfieldD;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldE"))
				listViewItem.SubItems["FieldQSubfieldE"].Text = notam.FieldQSubfieldE;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldF"))
				listViewItem.SubItems["FieldQSubfieldF"].Text = notam.FieldQSubfieldF;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldG"))
				listViewItem.SubItems["FieldQSubfieldG"].Text = notam.FieldQSubfieldG;
			if (listViewItem.SubItems.ContainsKey("FieldQSubfieldH"))
				listViewItem.SubItems["FieldQSubfieldH"].Text = notam.FieldQSubfieldH;
			if (listViewItem.SubItems.ContainsKey("SourceTelegram"))
				listViewItem.SubItems["SourceTelegram"].Text = !ReferenceEquals(null, notam.SourceTelegram) ? notam.SourceTelegram.Identifier : "";
			
			// Redraws just this row, and only when it is already attached to a list view.
			if (!ReferenceEquals(null, listViewItem.ListView))
				listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
		}

		#region IDisposable
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Removes the global subscription only outside design mode, mirroring the constructor,
			// which subscribes only then.
			if (disposing && !DesignMode)
			{
				ZENDALOR.RestrictionsManager.Notams.AfterChanged -= OnNotamsAfterChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._showNotamsForFlightTSB = new System.Windows.Forms.ToolStripButton();
			this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this._specialListView = new ControlsAndWindows.SpecialListView();
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this._richTextBox = new ControlsAndWindows.SRichTextBox();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// _showNotamsForFlightTSB
			// 
			this._showNotamsForFlightTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._showNotamsForFlightTSB.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
			this._showNotamsForFlightTSB.Name = "_showNotamsForFlightTSB";
			this._showNotamsForFlightTSB.Size = new System.Drawing.Size(82, 22);
			this._showNotamsForFlightTSB.Text = "НОТАМы для плана полета";
			this._showNotamsForFlightTSB.ToolTipText = "Показывать НОТАМы для плана полета";
			// 
			// _openFileDialog
			// 
			this._openFileDialog.Filter = "All Files (*.*)|*.*";
			this._openFileDialog.FilterIndex = 0;
			this._openFileDialog.InitialDirectory = "C:\\Users\\operator\\Desktop";
			this._openFileDialog.Multiselect = true;
			// 
			// _saveFileDialog
			// 
			this._saveFileDialog.FileName = "Telegrams.txt";
			this._saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
			this._saveFileDialog.FilterIndex = 0;
			this._saveFileDialog.InitialDirectory = "C:\\Users\\operator\\Desktop";
			this._saveFileDialog.Title = "Выберите файл для сохранения телеграмм";
			// 
			// _specialListView
			// 
			this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._specialListView.Location = new System.Drawing.Point(0, 0);
			this._specialListView.Margin = new System.Windows.Forms.Padding(0);
			this._specialListView.Name = "_specialListView";
			this._specialListView.Size = new System.Drawing.Size(508, 428);
			this._specialListView.TabIndex = 1;
			// 
			// _splitContainer
			// 
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
			this._splitContainer.Name = "_splitContainer";
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.Controls.Add(this._specialListView);
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.Controls.Add(this._richTextBox);
			this._splitContainer.Size = new System.Drawing.Size(892, 428);
			this._splitContainer.SplitterDistance = 508;
			this._splitContainer.TabIndex = 2;
			// 
			// _richTextBox
			// 
			this._richTextBox.AcceptsTab = true;
			this._richTextBox.AutoWordSelection = true;
			this._richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._richTextBox.HideSelection = false;
			this._richTextBox.Location = new System.Drawing.Point(0, 0);
			this._richTextBox.Margin = new System.Windows.Forms.Padding(0);
			this._richTextBox.Name = "_richTextBox";
			this._richTextBox.ReadOnly = true;
			this._richTextBox.Size = new System.Drawing.Size(380, 428);
			this._richTextBox.TabIndex = 0;
			this._richTextBox.Text = "";
			// 
			// NotamsListWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._splitContainer);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "NotamsListWindow";
			this.Size = new System.Drawing.Size(892, 428);
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel2.ResumeLayout(false);
			this._splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private ToolStripButton _showNotamsForFlightTSB;
		private OpenFileDialog _openFileDialog;
		private SaveFileDialog _saveFileDialog;
		private SplitContainer _splitContainer;
		private SpecialListView _specialListView;
		private SRichTextBox _richTextBox;
	}
}
