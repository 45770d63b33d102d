/*
 * Lists the flights that cross one sector during one loads interval, and opens a sector sequence
 * window for a flight that is picked. SetItems stores the sector and rounds the given time down to
 * the start of its interval. It then passes that interval's flights from
 * AirspaceLoadsManager.SectorLoads to the list handler. The handler set up in InitializeView fills
 * each Flight row through UpdateListViewItem, which reads the stored _sector to show entry and
 * exit times and points, so SetItems supplies the sector those rows depend on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class FlightsListWindowBySector : FlightsListWindow
    {
        public FlightsListWindowBySector()
        {
            // The size is set before the DesignMode check, so the designer gets it too; grid lines
            // are only switched on at run time.
            Size = new Size(780, 300);
            if (DesignMode) return;
            _flightsListView.GridLines = true;
        }

        /// <summary>
        /// Instead of raising an event, this opens a new SectorSequenceWindow for the chosen flight
        /// and docks it out into its own form.
        /// </summary>
        protected override void RaiseSelectFlightRequestEvent(Flight flight)
        {
            SectorSequenceWindow inst_window = new SectorSequenceWindow();
            inst_window.Flight = flight;
            inst_window.DockOutToForm();
        }

        protected override void InitializeView()
        {
            // Every item goes into the single group "Полеты", and rows of type Flight are filled
            // by UpdateListViewItem below.
            _flightsHandler = new ListViewHandler("Flights", true) { SupportIconsInColumns = true };
            _flightsHandler.Columns = new System.Collections.Generic.List<ColumnHeaderInfo>();
            _flightsHandler.GetItemGroupMethod = (f) => { return "Полеты"; };
            _flightsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Flight), UpdateListViewItem));

            // UpdateListViewItem finds cells by these Name keys, so a column's Name must match the
            // key used there for its cell to be filled. This image column has a fixed width of 25
            // and shows the image file name placed in the cell's Tag.
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerAttachment", Text = "", DisplayIndex = 0, Width = 25, FixedWidth = true, IsImageColumn = true });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerFlightNumber", Text = "Рейс", DisplayIndex = 1, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerCraftType", Text = "ТВС", DisplayIndex = 2, Width = 60 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerDeparture", Text = "Авыл", DisplayIndex = 3, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerArrivial", Text = "Апос", DisplayIndex = 4, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerETD_ATD", Text = "ETD", DisplayIndex = 5, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerPointIn", Text = "Тчк. вх.", DisplayIndex = 6, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerTimeIn", Text = "ETO/ATO", DisplayIndex = 7, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerPointOut", Text = "Тчк.вых.", DisplayIndex = 8, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerTimeOut", Text = "ETO/ATO", DisplayIndex = 9, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerAltitude", Text = "Эшел", DisplayIndex = 10, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo() { Name = "FlightViewerPriority", Text = "Приор.", DisplayIndex = 11, Width = 70 });

            // Binds the handler to the special list view and works on its inner ListView from here
            // on.
            _flightsHandler.SpecialListView = _specialListView;
            _flightsListView = _specialListView.ListView;
            _flightsListView.MultiSelect = false;
        }

        protected override void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            var flight = item as Flight;

            listViewItem.UseItemStyleForSubItems = true;

            var color = Color.White;
            // Literal flights get red text and all others black, on a white background for every
            // cell.
            listViewItem.ForeColor = flight.IsLiteral ? Color.Red : Color.Black;

            foreach (ListViewItem.ListViewSubItem si in listViewItem.SubItems)
            {
                si.BackColor = color;
                si.ForeColor = listViewItem.ForeColor;
            }

            // The attachment icon shows when any of the flight's sources is a file or a note, and
            // the tag is empty otherwise.
            if (listViewItem.SubItems.ContainsKey("FlightViewerAttachment"))
                listViewItem.SubItems["FlightViewerAttachment"].Tag =
                    !ReferenceEquals(null, flight.Sources.Find(s => ((s is FlightSourceFile) || (s is FlightSourceNote)))) ? "attach.png" : "";

            // The checkbox image follows whether FlightManager has the flight selected.
            if (listViewItem.SubItems.ContainsKey("FlightVisibleOnChart"))
                listViewItem.SubItems["FlightVisibleOnChart"].Tag = FlightManager.IsFlightSelected(flight) ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightNumber")) listViewItem.SubItems["FlightViewerFlightNumber"].Text = flight.Number;
            if (listViewItem.SubItems.ContainsKey("FlightViewerArrivial")) listViewItem.SubItems["FlightViewerArrivial"].Text = flight.ArrivialAirport;
            if (listViewItem.SubItems.ContainsKey("FlightViewerCraftType")) listViewItem.SubItems["FlightViewerCraftType"].Text = ReferenceEquals(null, flight.AircraftType) ? string.Empty : flight.AircraftType.Code;
            if (listViewItem.SubItems.ContainsKey("FlightViewerDeparture")) listViewItem.SubItems["FlightViewerDeparture"].Text = flight.DepartureAirport;
            // These cells first get the time of the plan's first or last point as HHmm, so 14:05
            // becomes "1405", or stay empty when the plan has no points.
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeIn")) listViewItem.SubItems["FlightViewerTimeIn"].Text = flight.FlightPlan.Points.Count == 0 ? string.Empty : flight.FlightPlan.First.Time.ToString("HHmm");
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeOut")) listViewItem.SubItems["FlightViewerTimeOut"].Text = flight.FlightPlan.Points.Count == 0 ? string.Empty : flight.FlightPlan.Last.Time.ToString("HHmm");
            if (listViewItem.SubItems.ContainsKey("FlightViewerETD_ATD")) listViewItem.SubItems["FlightViewerETD_ATD"].Text = flight.DepartureTime.ToString("HHmm");
            // The TimeSpan format "hhmm" shows hours and minutes only, so 2 h 35 min becomes
            // "0235".
            if (listViewItem.SubItems.ContainsKey("FlightViewerFlyTime")) listViewItem.SubItems["FlightViewerFlyTime"].Text = (flight.ArrivialTime - flight.DepartureTime).ToString("hhmm");

            // Only the flight's first intersection with _sector is used; a flight that enters the
            // sector several times shows its first pass.
            ZoneIntersect inter = null;

            if (flight.ZoneIntersects.ContainsKey(_sector))
            {
                var inters = flight.ZoneIntersects[_sector];
                if (inters.Count > 0) inter = inters[0];
            }

            // These lines replace the plan-based times set above with the sector entry and exit
            // times. With no intersection the cells become empty.
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeIn")) listViewItem.SubItems["FlightViewerTimeIn"].Text = ReferenceEquals(null, inter) ? string.Empty : inter.Entrance.Time.ToShortTimeString();
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeOut")) listViewItem.SubItems["FlightViewerTimeOut"].Text = ReferenceEquals(null, inter) ? string.Empty : inter.Exit.Time.ToShortTimeString();
            
            MapPoint pointIn = null;
            MapPoint pointOut = null;

            if (!ReferenceEquals(null, inter))
            {
                // Entry and exit are labelled with the code of the nearest map point.
                pointIn = Manager.Map.FindNearestPoint(inter.Entrance);
                pointOut = Manager.Map.FindNearestPoint(inter.Exit);
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerPointIn")) listViewItem.SubItems["FlightViewerPointIn"].Text = ReferenceEquals(null, pointIn) ? string.Empty : pointIn.Code;
            if (listViewItem.SubItems.ContainsKey("FlightViewerPointOut")) listViewItem.SubItems["FlightViewerPointOut"].Text = ReferenceEquals(null, pointOut) ? string.Empty : pointOut.Code;
            if (listViewItem.SubItems.ContainsKey("FlightViewerAltitude")) listViewItem.SubItems["FlightViewerAltitude"].Text = flight.FlightPlan.Altitude.ToString();
            if (listViewItem.SubItems.ContainsKey("FlightViewerPriority")) listViewItem.SubItems["FlightViewerPriority"].Text = EnumHandler.GetEnumDescription(flight.Priority);
            // The warning text is written only when the plan has no points; otherwise the cell is
            // left unchanged.
            if (listViewItem.SubItems.ContainsKey("FlightViewerWarning") && flight.FlightPlan.Points.Count == 0) listViewItem.SubItems["FlightViewerWarning"].Text = "Нет маршрута!";

            // The row keeps its flight in Tag.
            listViewItem.Tag = flight;
        }

        /// <summary>
        /// Set by SetItems and read by UpdateListViewItem to pick the intersection it shows.
        /// </summary>
        protected Sector _sector;

        public void SetItems(Sector sector, DateTime time)
        {
            _sector = sector;

            var year = time.Year;
            var month = time.Month;
            var day = time.Day;
            var hour = time.Hour;
            var minute = time.Minute;

            // This is the minute's remainder within one loads step. With a 20-minute step and a
            // time of 14:47, 47 % 20 = 7, so the interval runs from 14:40 to 15:00.
            var minutes = minute % (int)AirspaceLoadsManager.LoadsStep.TotalMinutes;

            DateTime start;
            DateTime end;

            // Seconds are dropped so that start matches the interval start used as the key into
            // SectorLoads.
            start = new DateTime(year, month, day, hour, minute - minutes, 0);
            end = start + AirspaceLoadsManager.LoadsStep;

            Header = "Список рейсов сектора " + AirspaceLoadsManager.GetFullSectorName(sector) + " за период с " + start.ToString() + " по " + end.ToString();

            // The sector's loads are looked up by sector and interval start.
            _flightsHandler.SetItems(AirspaceLoadsManager.SectorLoads[sector, start], null);
        }
    }
}
