/*
 * A form that is hidden rather than closed by the user, hosting either the designer's WebBrowser
 * or, when the setting is off, a read-only text box laid over it. ShowPage writes text only in the
 * second mode, so callers of the browser mode must drive WebBrowser directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace DraviTia
{
    /// <summary>
    /// Browser window that hides on user close, so it can be shown again with its page still
    /// loaded. Without the WinForms browser (RunSettings.UseWinFormsWebBrowser off) the page is
    /// shown as plain text, as WebBrowserWindow does.
    /// </summary>
    public class WebBrowserForm : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.WebBrowser WebBrowser;
        public TextBox TextBox;

        public WebBrowserForm()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            this.FormClosing += OnFormFormClosing;
            if (!RunSettings.Settings.UseWinFormsWebBrowser)
            {
                // The designer's WebBrowser stays docked underneath, and BringToFront places the
                // text box on top of it.
                TextBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
                Controls.Add(TextBox);
                TextBox.BringToFront();
            }
        }

        /// <summary>
        /// Страница как текст (без встроенного браузера): ячейки через табуляцию, строки таблицы и
        /// абзацы с новой строки.
        /// </summary>
        public void ShowPage(string html)
        {
            // A null TextBox means the built-in browser is in use, so the call is ignored.
            if (TextBox == null)
                return;
            // Traced example: "<TR><TD>a</TD><TD>b</TD></TR><TR><TD>c</TD></TR>" becomes
            // "a\tb\t\nc\t\n" after the cell, row and tag passes. Trim then gives "a\tb\t\nc", and
            // the last pass turns each run of trailing spaces, tabs and line breaks into a single
            // "\r\n", giving "a\tb\r\nc".
            string text = Regex.Replace(html, @"</T[DH]>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<BR\s*/?>|</(TR|P|H\d|PRE|DIV)>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            TextBox.Text = Regex.Replace(text.Trim(), @"[ \t]*(\r?\n\s*)+", "\r\n");
        }

        private void OnFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled. Closes for other reasons, such as application exit,
            // go through normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.WebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // WebBrowser
            // 
            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser.Name = "webBrowser1";
            this.WebBrowser.ScrollBarsEnabled = false;
            this.WebBrowser.Size = new System.Drawing.Size(1094, 606);
            this.WebBrowser.TabIndex = 0;
            // 
            // WebBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 606);
            this.Controls.Add(this.WebBrowser);
            this.Name = "GraphForm";
            this.ResumeLayout(false);
        }
    }
}
