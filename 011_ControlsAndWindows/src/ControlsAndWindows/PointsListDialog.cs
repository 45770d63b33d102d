/*
 * Shows a list of map points, each with a check box, in a small dialog that stays on top of other
 * windows. Setting Points fills the rows with every box checked. The add button copies the checked
 * points into Manager.Map.Points while holding a lock on that list, then closes the dialog with
 * OK. The cancel button is the form's CancelButton, so it closes the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Новые точки, появившиеся при обработке телеграмм (FlightManager.MapModificatonRequest).
	/// Отмеченные точки по "Добавить на карту" заносятся в точки карты.
	/// </summary>
	public class PointsListDialog : Form
	{
		private ListView _listView;
		private FlowLayoutPanel _buttonsPanel;
		private Button _addButton;
		private Button _cancelButton;

		private List<MapPoint> _points = new List<MapPoint>();

		public PointsListDialog()
		{
			InitializeComponent();

			// In the designer only the layout is built, without the title or the handlers.
			if (DesignMode) return;

			Text = "Новые точки";
			_addButton.Click += OnAddButtonClick;
			Load += (s, e) => { VisualStyle.Apply(this); };
		}

		/// <summary>
		/// Точки, предлагаемые к добавлению
		/// </summary>
		public List<MapPoint> Points
		{
			get { return _points; }
			set
			{
				// Null is turned into an empty list, so the getter does not return null and the
				// list view is simply cleared.
				_points = value ?? new List<MapPoint>();

				_listView.BeginUpdate();
				_listView.Items.Clear();
				foreach (MapPoint point in _points)
				{
					ListViewItem item = new ListViewItem(new string[] { point.ToString(), point.Type.ToString() });
					// OnAddButtonClick reads the point back from Tag.
					item.Tag = point;
					item.Checked = true;
					_listView.Items.Add(item);
				}
				_listView.EndUpdate();
			}
		}

		private void OnAddButtonClick(object sender, EventArgs e)
		{
			List<MapPoint> accepted = new List<MapPoint>();
			foreach (ListViewItem item in _listView.Items)
				if (item.Checked)
					accepted.Add((MapPoint)item.Tag);

			// Nothing is added when no box is checked or there is no map, but the dialog still
			// closes with OK.
			if (accepted.Count > 0 && !ReferenceEquals(null, Manager.Map))
				lock (Manager.Map.Points)
					Manager.Map.Points.AddRange(accepted);

			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			_listView = new ListView();
			_buttonsPanel = new FlowLayoutPanel();
			_addButton = new Button();
			_cancelButton = new Button();
			_buttonsPanel.SuspendLayout();
			SuspendLayout();
			//
			// _listView
			//
			_listView.CheckBoxes = true;
			_listView.Columns.Add("Point", "Точка", 200);
			_listView.Columns.Add("Type", "Тип", 120);
			_listView.Dock = DockStyle.Fill;
			_listView.FullRowSelect = true;
			_listView.Name = "_listView";
			_listView.UseCompatibleStateImageBehavior = false;
			_listView.View = View.Details;
			//
			// _addButton
			//
			_addButton.AutoSize = true;
			_addButton.Name = "_addButton";
			_addButton.Text = "Добавить на карту";
			//
			// _cancelButton
			//
			_cancelButton.DialogResult = DialogResult.Cancel;
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new Size(75, 23);
			_cancelButton.Text = "Отмена";
			//
			// _buttonsPanel
			//
			_buttonsPanel.AutoSize = true;
			_buttonsPanel.Dock = DockStyle.Bottom;
			_buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
			_buttonsPanel.Name = "_buttonsPanel";
			_buttonsPanel.Controls.Add(_cancelButton);
			_buttonsPanel.Controls.Add(_addButton);
			//
			// PointsListDialog
			//
			CancelButton = _cancelButton;
			ClientSize = new Size(360, 300);
			Controls.Add(_listView);
			Controls.Add(_buttonsPanel);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			Name = "PointsListDialog";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			_buttonsPanel.ResumeLayout(false);
			_buttonsPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}//public class PointsListDialog
}
