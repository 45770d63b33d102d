/*
 * Renders rows of key-value string dictionaries as a fixed-width text table. ColumnInfo describes
 * one column: the dictionary key it reads, its header text, width and alignment. FromRows derives
 * the columns from the data's keys in first-seen order. MakeTextReport writes a header row and
 * then one line per data row, fitting each cell to its column width by truncating or padding.
 * Columns are written side by side with no separator, so the spacing comes only from the widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BaseCommonLibrary;
using ZENDALOR.Common;

namespace ZENDALOR
{
    /// <summary>
    /// Name is the row key the column reads. Index records the column's creation position and is
    /// not read by the rendering here.
    /// </summary>
    public class ColumnInfo
    {
        private string _name;
        private string _headerText;
        private int _index;
        private int _width;
        private ZENDALOR.Common.ContentAlignment _alignment;

        public ColumnInfo()
        {

        }

        public ColumnInfo(string name, int index, int width, string headerText, ZENDALOR.Common.ContentAlignment alignment)
        {
            _name = name;
            _index = index;
            _width = width;
            _headerText = headerText;
            _alignment = alignment;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public ZENDALOR.Common.ContentAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }

    public class TableReportMaker : ReportMaker<List<Dictionary<string, string>>>
    {
        private readonly List<ColumnInfo> _columns = new List<ColumnInfo>();

        public TableReportMaker()
        {
            _dataRequired = false;
            _reportName = "Таблица";
        }

        /// <summary>
        /// Builds columns as the union of keys across all rows, in the order they are first met. A
        /// new column's width is its first value's length plus 2, and its header text is that same
        /// first value rather than the key; later values can only widen it. For example, values
        /// "ab" then "abcd" under one key give width 4, then 6. The rows are not stored and must be
        /// passed again when the report is made.
        /// </summary>
        public static TableReportMaker FromRows(List<Dictionary<string, string>> data)
        {
            TableReportMaker ret = new TableReportMaker();
            for (int i = 0; i < data.Count; i++)
            {
                Dictionary<string, string> row = data[i];
                foreach (var cell in row)
                {
                    ColumnInfo cInfo = ret._columns.Find(delegate(ColumnInfo c) { return c.Name == cell.Key; });
                    if (object.ReferenceEquals(null, cInfo))
                    {
                        cInfo = new ColumnInfo(cell.Key, ret._columns.Count, cell.Value.Length + 2, cell.Value, ZENDALOR.Common.ContentAlignment.MiddleLeft);
                        ret._columns.Add(cInfo);
                    }
                    else
                    {
                        if (cInfo.Width < cell.Value.Length + 2)
                        {
                            cInfo.Width = cell.Value.Length + 2;
                        }
                    }
                }
            }
            return ret;
        }

        public List<ColumnInfo> Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// The header row is keyed by each column's Name, so two columns with the same Name make
        /// Dictionary.Add throw.
        /// </summary>
        protected override string MakeTextReport(List<Dictionary<string, string>> data)
        {
            StringBuilder sb = new StringBuilder();

            Dictionary<string, string> headers = new Dictionary<string, string>();
            for (int i = 0; i < _columns.Count; i++)
            {
                headers.Add(_columns[i].Name, _columns[i].HeaderText);
            }
            // Index -1 is the header pass; indices from 0 upward are the data rows.
            for (int i = -1; i < data.Count; i++)
            {
                Dictionary<string, string> row = i == -1 ? headers : data[i];

                for (int j = 0; j < _columns.Count; j++)
                {
                    ColumnInfo column = _columns[j];
                    if (row.ContainsKey(column.Name))
                    {
                        string res = row[column.Name];
                        // Longer values are cut to the column width, and shorter ones are padded
                        // according to the alignment.
                        if (res.Length > column.Width)
                        {
                            res = res.Substring(0, column.Width);
                        }
                        else if (res.Length < column.Width)
                        {
                            switch (column.Alignment)
                            {
                                case ZENDALOR.Common.ContentAlignment.BottomLeft:
                                case ZENDALOR.Common.ContentAlignment.MiddleLeft:
                                case ZENDALOR.Common.ContentAlignment.TopLeft:
                                    res = res + new string(' ', column.Width - res.Length);
                                    break;
                                case ZENDALOR.Common.ContentAlignment.BottomCenter:
                                case ZENDALOR.Common.ContentAlignment.MiddleCenter:
                                case ZENDALOR.Common.ContentAlignment.TopCenter:
                                    // Centre alignment puts the odd space on the right: width 7
                                    // and "ab" give 2 spaces, then "ab", then 3 spaces.
                                    res = new string(' ', (column.Width - res.Length) / 2) + res;
                                    res = res + new string(' ', column.Width - res.Length);
                                    break;
                                case ZENDALOR.Common.ContentAlignment.BottomRight:
                                case ZENDALOR.Common.ContentAlignment.MiddleRight:
                                case ZENDALOR.Common.ContentAlignment.TopRight:
                                    res = new string(' ', column.Width - res.Length) + res;
                                    break;
                            }
                        }
                        sb.Append(res);
                    }
                    else
                    {
                        // A row without the column's key still gets a blank cell of full width,
                        // which keeps the later columns aligned.
                        sb.Append(new string(' ', column.Width));
                    }
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
