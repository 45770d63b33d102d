using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraviTia
{
    /// <summary>
    /// Browser window that hides on user close, so it can be shown again with its page still
    /// loaded.
    /// </summary>
    public class WebBrowserForm : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.WebBrowser WebBrowser;

        public WebBrowserForm()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            this.FormClosing += OnFormFormClosing;
        }

        private void OnFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into a hide; closes for other reasons, such as
            // application exit, still go through.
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
