/*
 * Shows a CoordinateFormatException in a modal dialog. ShowException creates the form, assigns
 * Exception and shows it, then disposes the form when it closes. The Exception setter fills the
 * reason label, the location label and a name/value grid from MakeStrings, and the copy button
 * puts the MakeXml text on the clipboard.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ZENDALOR
{
    public partial class FormatExceptionForm : Form
    {
        protected CoordinateFormatException _exception;

        /// <summary>
        /// показывает окно с ошибкой
        /// </summary>
        /// <param name="E">ошибка</param>
        public static void ShowException(CoordinateFormatException E)
        {
            using (FormatExceptionForm F = new FormatExceptionForm())
            {
                F.Exception = E;
                F.ShowDialog();
            }
        }

        public FormatExceptionForm()
        {
            InitializeComponent();
        }

        public CoordinateFormatException Exception
        {
            get { return _exception; }
            set
            {
                _exception = value;
                _errorTextLabel.Text = _exception.Reason;
                _methodBox.Text = _exception.ErrorLocation;
                // Rows are appended, not replaced, so the grid holds one exception's pairs only
                // when the property is set once, as ShowException does on a new form.
                foreach (var P in _exception.MakeStrings())
                {
                    _detailsView.Rows.Add(new object[] { P.Key, P.Value });
                }
            }
        }


        private void _copyButton_Click(object sender, EventArgs e)
        {
            using (var S = new System.IO.StringWriter())
            {
                Exception.MakeXml().Save(S);
                S.Close();
                // Clipboard errors are only logged, so a failed copy shows the user no message.
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetText(S.ToString());
                }
                catch (System.Exception E)
                {
                    BaseCommonLibrary.Utils.Log.Add(E);
                }
            }
        }
    }
}
