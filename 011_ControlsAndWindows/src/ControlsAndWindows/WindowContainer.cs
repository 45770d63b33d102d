using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Представляет контейнер, развернутый на всю форму, в котором можно разместить другие окна или окна с вкладками
    /// </summary>
    public class WindowContainer : ToolWindow
    {
        public WindowContainer()
            : base()
        {
            InitializeComponent();
            // Set after InitializeComponent so that the root flag holds once construction is
            // complete.
            _isRoot = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !ReferenceEquals(null, components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // WindowContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "WindowContainer";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
    }
}
