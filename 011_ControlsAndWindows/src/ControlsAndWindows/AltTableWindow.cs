/*
 * Read-only list of flight levels. FillTable runs once from the constructor and adds one row per
 * level from 10 to 600 in steps of 10, giving the height in feet and in rounded metres.
 */
using System;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Таблица эшелонирования: эшелоны FL от 10 до 600 через 10, их высота в футах и в метрах
	/// (1 фут = 0,3048 м).
	/// </summary>
	public class AltTableWindow : ToolWindow
	{
		private const double MetersInFoot = 0.3048;

		private SListView _listView;

		public AltTableWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Таблица эшелонирования";
			ImageKey = "table.png";

			FillTable();
		}

		private void FillTable()
		{
			_listView.BeginUpdate();
			_listView.Items.Clear();
			for (int level = 10; level <= 600; level += 10)
			{
				int feet = level * 100;
				// Example: FL010 is 1000 ft, and 1000 × 0.3048 = 304.8 rounds to 305 m.
				int meters = (int)Math.Round(feet * MetersInFoot);
				_listView.Items.Add(new ListViewItem(new string[] {
					string.Format("FL{0:000}", level), feet.ToString(), meters.ToString() }));
			}
			_listView.EndUpdate();
		}

		private void InitializeComponent()
		{
			_listView = new SListView();
			SuspendLayout();
			//
			// _listView
			//
			_listView.Columns.Add("Level", "Эшелон", 80);
			_listView.Columns.Add("Feet", "Футы", 80);
			_listView.Columns.Add("Meters", "Метры", 80);
			_listView.Dock = DockStyle.Fill;
			_listView.FullRowSelect = true;
			_listView.GridLines = true;
			_listView.Name = "_listView";
			_listView.UseCompatibleStateImageBehavior = false;
			_listView.View = View.Details;
			//
			// AltTableWindow
			//
			Controls.Add(_listView);
			Name = "AltTableWindow";
			Size = new System.Drawing.Size(260, 400);
			ResumeLayout(false);
		}
	}//public class AltTableWindow
}
