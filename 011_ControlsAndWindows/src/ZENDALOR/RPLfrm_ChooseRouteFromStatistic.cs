/*
 * Lets the user pick a route for a template flight from routes returned by a statistics query.
 * Callers set refTemplateFlight, and optionally the two gate references, before showing the form.
 * On Shown it queries Manager.DAL_RPL, wraps each returned route text in an RPLRoute and loads the
 * routes through a ListViewHandler. The choose button, when a row is selected, stores that route
 * in SelectedRoute, sets IsRouteSelected and closes the form, so callers read both after it
 * closes.
 */
using System;
using ZENDALOR;
using ZENDALOR.NHibernateModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENDALOR
{
    public partial class RPLfrm_ChooseRouteFromStatistic : Form
    {
        /// <summary>
        /// Must be set before showing: it is passed to the query, and its FlightCode fills the
        /// first column of every row.
        /// </summary>
        public RPLFlight refTemplateFlight = null;

        /// <summary>
        /// Either gate may stay null; its id is then passed to the query as null.
        /// </summary>
        public ZENDALOR.NHibernateModel.Pnthist refGate_IN = null;
        public ZENDALOR.NHibernateModel.Pnthist refGate_OUT = null;

        public Tuple<decimal, string> SelectedRoute = null;
        /// <summary>
        /// Reset to false on every Shown, so closing without choosing leaves it false even on a
        /// reused form; SelectedRoute itself is not reset.
        /// </summary>
        public bool IsRouteSelected = false;

        protected ControlsAndWindows.ListViewHandler _lstHandler_RoutesToChoose;
        protected ControlsAndWindows.SpecialListView _specialListView;
        protected List<RPLRoute> RoutesFromStatistic = null;

        public RPLfrm_ChooseRouteFromStatistic()
        {
            InitializeComponent();

            _lstHandler_RoutesToChoose = new ControlsAndWindows.ListViewHandler("RoutesToChooseFromStatistic", true);
            _lstHandler_RoutesToChoose.GetItemGroupMethod = delegate(Object p) { return "RoutesFromStatistic"; };
            _lstHandler_RoutesToChoose.UpdateListViewItemMethods.Add(new Tuple<Type, ControlsAndWindows.UpdateListViewItem>(typeof(RPLRoute), OnUpdateRoutesListViewItem));

            // Bound to the plain ListView, not to a SpecialListView.
            _lstHandler_RoutesToChoose.ListView = _lsvRoutesToChoose;

            _lstHandler_RoutesToChoose.Columns = new List<ControlsAndWindows.ColumnHeaderInfo>();
            _lstHandler_RoutesToChoose.Columns.Add(new ControlsAndWindows.ColumnHeaderInfo() { Name = "FlightCode", Text = "Рейс", DisplayIndex = 0, Width = 80 });
            _lstHandler_RoutesToChoose.Columns.Add(new ControlsAndWindows.ColumnHeaderInfo() { Name = "RouteMsg", Text = "Маршрут", DisplayIndex = 1, Width = 300 });

            _lstHandler_RoutesToChoose.AutoUpdateOnItemChanges = true;

            // Called after the column list is filled, so both columns are available to the view.
            _lstHandler_RoutesToChoose.UpdateListViewColumns();
        }

        private void RPLfrm_ChooseRouteFromStatistic_Shown(object sender, EventArgs e)
        {
            IsRouteSelected = false;

            decimal? id_Gate_IN = null;
            decimal? id_Gate_OUT = null;

            if (!ReferenceEquals(refGate_IN, null))
                id_Gate_IN = refGate_IN.PnthistId;

            if (!ReferenceEquals(refGate_OUT, null))
                id_Gate_OUT = refGate_OUT.PnthistId;

            List<Tuple<decimal, string>> routesFromStatistic = Manager.DAL_RPL.GetRPLRoute_RoutesFromStatistic(refTemplateFlight, id_Gate_IN, id_Gate_OUT, 100);

            RoutesFromStatistic = new List<RPLRoute>();
            RPLRoute rpl; 

            foreach (Tuple<decimal, string> route in routesFromStatistic)
            {
                rpl = new RPLRoute();

                // Each wrapped route gets RplId 0 and only the route text from Item2.
                rpl.DB_RPLRouteSource.RplId = 0;

                rpl.DB_RPLRouteSource.RouteMsg = route.Item2;

                RoutesFromStatistic.Add(rpl);
            }

            SetRoutes(RoutesFromStatistic);
        }

        public void SetRoutes(List<RPLRoute> Routes)
        {
            _lstHandler_RoutesToChoose.SetItems(Routes, null);
        }

        protected void OnUpdateRoutesListViewItem(System.Windows.Forms.ListViewItem listViewItem, Object item)
        {
            ZENDALOR.NHibernateModel.SchedRplRoute rplRouteData = (item as RPLRoute).DB_RPLRouteSource;

            if (listViewItem.SubItems.ContainsKey("FlightCode"))
            {
                // Every row shows the same code, taken from the template flight.
                listViewItem.SubItems["FlightCode"].Text = this.refTemplateFlight.FlightCode;
            }

            if (listViewItem.SubItems.ContainsKey("RouteMsg"))
            {
                listViewItem.SubItems["RouteMsg"].Text = rplRouteData.RouteMsg;
            }
        }

        private void _btnChoose_Click(object sender, EventArgs e)
        {
            // Without a selection the click does nothing and the form stays open.
            if (_lsvRoutesToChoose.SelectedItems.Count == 0) return;

            IsRouteSelected = true;

            ListViewItem item = _lsvRoutesToChoose.SelectedItems[0];

            // The row's Tag is taken as the RPLRoute it was built from; the result pairs its
            // RplRouteId with its route text.
            ZENDALOR.NHibernateModel.SchedRplRoute rplRouteData = (item.Tag as RPLRoute).DB_RPLRouteSource;

            SelectedRoute = new Tuple<decimal, string>(rplRouteData.RplRouteId, rplRouteData.RouteMsg);

            this.Close();
        }
    }
}
