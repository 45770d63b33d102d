/*
 * A tool window shows map points in a checkable, grouped list and keeps the checked points in a
 * list that callers read through SelectedPoints. The constructor sets up a ListViewHandler: it
 * groups items by the description of each point's Type, defines five columns and registers
 * UpdateListViewItem to fill a row from a MapPoint. The window adds no points itself; items arrive
 * through the handler exposed as MapPointsListViewHandler. Checking or unchecking a row adds or
 * removes its point. When a row is redrawn, its check mark is restored from the same list.
 */
using BaseCommonLibrary;
using ZENDALOR;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	public class AddPointsFromTextWindow : ToolWindow
	{
        /// <summary>
        /// Checked points, in the order they were checked; the ItemChecked handler appends and
        /// removes, and UpdateListViewItem reads it to restore check marks. Callers get this same
        /// instance through SelectedPoints.
        /// </summary>
        protected List<MapPoint> _selectedPoints = new List<MapPoint>();

        protected System.Windows.Forms.ListView _mapPointsListView;
        protected ListViewHandler _mapPointsHandler;

        #region Components
        
        private System.ComponentModel.IContainer components;
        private SpecialListView _specialListView;
        #endregion

		public AddPointsFromTextWindow()
		{
			InitializeComponent();
			// In the designer only the layout from InitializeComponent is built; the handler,
			// columns and events are skipped.
			if (DesignMode)
				return;

            _mapPointsHandler = new ListViewHandler("AddPointsFromText", true);

            // The cast assumes every item given to the handler is a MapPoint; with any other item,
            // as yields null and reading Type throws.
            _mapPointsHandler.GetItemGroupMethod =
                (mp) => { return EnumHandler.GetEnumDescription((mp as MapPoint).Type); };

            _mapPointsHandler.UpdateListViewItemMethods.Add(
                new System.Tuple<Type, UpdateListViewItem>(typeof(MapPoint), UpdateListViewItem));

            _mapPointsHandler.Columns = new List<ColumnHeaderInfo>();

            // The first argument of each column is the key that UpdateListViewItem looks up in
            // SubItems; if a key is renamed here but not there, that sub-item is simply skipped.
            _mapPointsHandler.AddColumn("Name", "Название", 150, false, false, true);
            _mapPointsHandler.AddColumn("Code", "Код", 150, false, false, true);
            _mapPointsHandler.AddColumn("Coordinate", "Координаты", 150, false, false, true);
            _mapPointsHandler.AddColumn("MagneticDeclination", "Магнитное склонение", 150, false, false, true);
            _mapPointsHandler.AddColumn("LastUpdate", "Дата изменения", 150, false, false, true);
            _mapPointsHandler.SetColumnsDisplayIndexes();

			_mapPointsHandler.SpecialListView = _specialListView;

			_mapPointsListView = _specialListView.ListView;
            _mapPointsListView.CheckBoxes = true;

            Header = "Добавление точек";

			// Must run after _mapPointsListView is assigned, because InitializeEvents subscribes
			// to its ItemChecked event.
			InitializeEvents();
		}

	    private void InitializeEvents()
		{
            Load += (s, e) => { VisualStyle.Apply(this); };

            _mapPointsListView.ItemChecked += new ItemCheckedEventHandler(OnMapPointsListViewItemChecked);
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewHandler MapPointsListViewHandler
        {
            get
            {
                return _mapPointsHandler;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MapPoint> SelectedPoints
        {
            get 
            {
                return _selectedPoints;
            }
        }

        private void UpdateListViewItem(System.Windows.Forms.ListViewItem listViewItem, object item)
        {
            var mapPoint = (MapPoint)item;

            // The handler is detached while Checked is set from the selection; otherwise the
            // assignment raises ItemChecked, which would Add an already selected point a second
            // time or Remove it.
            _mapPointsListView.ItemChecked -= OnMapPointsListViewItemChecked;
            listViewItem.Checked = _selectedPoints.ContainsByRE(mapPoint);
            _mapPointsListView.ItemChecked += new ItemCheckedEventHandler(OnMapPointsListViewItemChecked);

            if (listViewItem.SubItems.ContainsKey("Name"))
            {
                listViewItem.SubItems["Name"].Text =
                    Utils.RPNLT(mapPoint.Name);
            }

            if (listViewItem.SubItems.ContainsKey("Code"))
            {
                listViewItem.SubItems["Code"].Text =
                    Utils.RPNLT(mapPoint.Code);
            }

            if (listViewItem.SubItems.ContainsKey("Coordinate"))
            {
                listViewItem.SubItems["Coordinate"].Text =
                    CoordinateFormat.Telegram11a.ToString(mapPoint);
            }

            if (listViewItem.SubItems.ContainsKey("MagneticDeclination"))
            {
                listViewItem.SubItems["MagneticDeclination"].Text =
                    !mapPoint.MagneticDeclination.HasValue ? "" : mapPoint.MagneticDeclination.Value.ToString("0.00");
            }

            if (listViewItem.SubItems.ContainsKey("LastUpdate"))
            {
                listViewItem.SubItems["LastUpdate"].Text =
                    mapPoint.LastUpdate.ToString();
            }

            // An item not yet placed in a list view has no ListView, so only attached rows are
            // redrawn, and only that single row.
            if (!ReferenceEquals(null, listViewItem.ListView))
            {
                listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
            }
        }

        private void OnMapPointsListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Relies on Tag holding the MapPoint; Remove deletes the first entry equal by List
            // equality, while restoring checks uses ContainsByRE.
            var mapPoint = e.Item.Tag as MapPoint;
            if (e.Item.Checked)
            {
                _selectedPoints.Add(mapPoint);
            }
            else
            {
                _selectedPoints.Remove(mapPoint);
            }
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._specialListView = new SpecialListView();
            this.SuspendLayout();
            // 
            // _specialListView
            // 
            this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._specialListView.Location = new System.Drawing.Point(0, 0);
            this._specialListView.Margin = new System.Windows.Forms.Padding(0);
            this._specialListView.Name = "_specialListView";
            this._specialListView.Size = new System.Drawing.Size(269, 390);
            this._specialListView.TabIndex = 1;
            // 
            // AddPointsFromTextWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._specialListView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AddPointsFromTextWindow";
            this.Size = new System.Drawing.Size(269, 390);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
