/*
 * Lists flight errors in a details ListView when the form is shown. Each flight in refRplErrors
 * gets a numbered header row tagged with the flight. One row per error message follows it, with
 * the message in the second column.
 */
using System;
using System.Collections.Generic;
using ZENDALOR;

using System.Windows.Forms;

namespace ControlsAndWindows.ARM_RPL
{    
    public partial class RPLfrm_ShowRPLErrors : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because ShowRPLErrors iterates it without a
        /// null check.
        /// </summary>
        public List<Tuple<RPLFlight, List<String>>> refRplErrors = null;

        public RPLfrm_ShowRPLErrors()
        {
            InitializeComponent();
        }       

        private void RPLfrm_ShowRPLErrors_Shown(object sender, EventArgs e)
        {
            ShowRPLErrors();
        }

        protected void ShowRPLErrors()
        {
            // Clearing first means that showing the form again rebuilds the list instead of
            // appending to it.
            lsvRPLErrors.Items.Clear();

            // Numbering starts at 1 and counts flights only. For example, two flights with three
            // errors each give rows labelled 1 and 2 plus six error rows whose first column is
            // empty.
            int order = 0;
            foreach (Tuple<RPLFlight, List<String>> rpl in refRplErrors)
            {
                order++;
                string kv_Label = BuildRPLLabel(order, rpl.Item1);

                ListViewItem kv_item = new ListViewItem(kv_Label);
                kv_item.Tag = rpl.Item1;

                lsvRPLErrors.Items.Add(kv_item);

                foreach (String error in rpl.Item2)
                {
                    ListViewItem newItem = new ListViewItem(String.Empty);
                    newItem.SubItems.Add(error);
                    
                    lsvRPLErrors.Items.Add(newItem);
                }
            }
        }

        protected string BuildRPLLabel(int OrderNumber, RPLFlight rpl)
        {
            return String.Format("{0}. Рейс: {1:s}, вылет {2:s}, в полете {3:s} (id={4})",
                OrderNumber, rpl.DB_RPLData.FlightCode, rpl.DB_RPLData.DepTimePlan, rpl.DB_RPLData.FlyTime,
                rpl.Id
                );
        }
    }
}
