/*
 * Shows where a flight enters sectors: one row for each point of the assigned flight's plan that
 * has SectorIn, with the sector, the point and the entry time. Setting Flight puts the flight
 * number into the header and rebuilds the list. A null flight or a null plan leaves the list
 * empty.
 */
using System;
using System.Windows.Forms;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Последовательность секторов, которые проходит полёт: для каждой точки плана с входом в
	/// сектор - сектор, точка, время входа.
	/// </summary>
	public class SectorSequenceWindow : ToolWindow
	{
		private SListView _listView;
		private Flight _flight;

		public SectorSequenceWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Последовательность секторов";
			ImageKey = "table.png";
		}

		public Flight Flight
		{
			get { return _flight; }
			set
			{
				_flight = value;
				Header = ReferenceEquals(null, _flight) ? "Последовательность секторов" : "Последовательность секторов " + _flight.Number;
				FillList();
			}
		}

		private void FillList()
		{
			_listView.BeginUpdate();
			_listView.Items.Clear();

			if (!ReferenceEquals(null, _flight) && !ReferenceEquals(null, _flight.FlightPlan))
			{
				foreach (FlightPoint point in _flight.FlightPlan.Points)
				{
					// Points with no sector entry are skipped, so there can be fewer rows than
					// plan points.
					if (ReferenceEquals(null, point.SectorIn))
						continue;

					// DateTime.MinValue is taken as an unknown time and leaves the entry cell
					// empty.
					DateTime time = point.AccurateTime;
					ListViewItem item = new ListViewItem(new string[] {
						point.SectorIn.ToString(),
						ReferenceEquals(null, point.Point) ? "" : point.Point.ToString(),
						time == DateTime.MinValue ? "" : time.ToString("dd.MM HH:mm") });
					item.Tag = point;
					_listView.Items.Add(item);
				}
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
			_listView.Columns.Add("Sector", "Сектор", 150);
			_listView.Columns.Add("Point", "Точка", 120);
			_listView.Columns.Add("Time", "Вход", 90);
			_listView.Dock = DockStyle.Fill;
			_listView.FullRowSelect = true;
			_listView.GridLines = true;
			_listView.Name = "_listView";
			_listView.UseCompatibleStateImageBehavior = false;
			_listView.View = View.Details;
			//
			// SectorSequenceWindow
			//
			Controls.Add(_listView);
			Name = "SectorSequenceWindow";
			Size = new System.Drawing.Size(380, 250);
			ResumeLayout(false);
		}
	}//public class SectorSequenceWindow
}
