/*
 * Produces reports for a SpecialListView. The abstract base keeps the list and a PrintVariant
 * choice, and builds a plain-text report straight from the list view's rows. The default subclass
 * adds the HTML report: ReportService builds a table from the list and PrintVariant, and
 * ReportMaker.GetHtmlDocument wraps that table.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;


namespace ControlsAndWindows
{

    #region --- ========== ---


    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public abstract class SpecialListViewReportMaker : ReportMaker<SpecialListView>
    {

        /// <summary>
        /// Print variant chosen for the report; the default maker passes it to the HTML table
        /// builder.
        /// </summary>
        PrintVariants _printVariant;

        public PrintVariants PrintVariant
        {
            get
            {
                return _printVariant;
            }
            set
            {
                _printVariant = value;
            }
        }


        public SpecialListViewReportMaker()
        {
        }

        public SpecialListViewReportMaker(SpecialListView data)
        {
            // Keeps the list in the base class's data field.
            _data = data;
        }

        /// <summary>
        /// Text report: the list's rows, one per line, cells separated by tabs.
        /// </summary>
        protected override string MakeTextReport(SpecialListView data)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (System.Windows.Forms.ListViewItem item in data.ListView.Items)
            {
                // Tabs go only between cells, so a row with cells "a" and "b" gives "a\tb"
                // followed by a line break; an item with no cells adds an empty line.
                for (int i = 0; i < item.SubItems.Count; i++)
                    sb.Append(i == 0 ? "" : "\t").Append(item.SubItems[i].Text);
                sb.AppendLine();
            }
            return sb.ToString();
        }


    }


    #region --- ========== ---

    /// <summary>
    /// По умолчанию.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class SpecialListViewDefaultReportMaker : SpecialListViewReportMaker
    {

        public SpecialListViewDefaultReportMaker()
        {
        }

        public SpecialListViewDefaultReportMaker(SpecialListView data)
            : base(data)
        {
        }


        protected override string MakeHtmlReport(SpecialListView data)
        {
            // The first argument is an empty string; the body is the HTML table built from the
            // list.
            return ReportMaker.GetHtmlDocument(
                "",
                ReportService.SpecialListViewToHtmlTable(data, PrintVariant)
                );
        }

    }


    #endregion


    #endregion


}
