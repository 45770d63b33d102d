/*
 * Shows a tool window with two read-only rich text boxes side by side, holding the first and
 * second full texts of a CRDiff. Assigning the CRDiff property refreshes both boxes and the header
 * at once. A null value clears both boxes and resets the header to its base text. The window's
 * visual style is applied when it loads, not in the constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ZENDALOR;
using BaseCommonLibrary;
using Path=System.IO.Path;
using File=System.IO.File;
using Directory=System.IO.Directory;

using NHibernate;

namespace ControlsAndWindows
{
    public class ShowCRDiffWindow : ToolWindow
    {
        CRDiff _crDiff;

        private System.ComponentModel.IContainer components;
        private SplitContainer _splitContainer;
        private SRichTextBox _firstRTB;
        private SRichTextBox _secondRTB;

        #region Конструкторы и инициализация

        /// <summary>
        /// Создаёт экземпляр класса <see cref="ShowCRDiffWindow"/>.
        /// </summary>
        public ShowCRDiffWindow()
        {
            InitializeComponent();
            // In the designer the constructor stops once the controls are built, so the runtime
            // background, header and Load handler are not set up.
            if (DesignMode)
            {
                return;
            }

            // Both boxes are read-only, so they are given the ordinary window background
            // explicitly.
            _firstRTB.BackColor = _secondRTB.BackColor = SystemColors.Window;
            Header = "Различия свойств";
            
            InitializeEvents();
        }
        private void InitializeEvents()
        {
            Load += (s, e) =>
            {
                VisualStyle.Apply(this);
            };
        }
        #endregion

        #region Свойства

        public CRDiff CRDiff
        {
            get { return _crDiff; }
            set
            {
                _crDiff = value;
                // Every assignment refreshes the boxes and header, even when the same object is
                // set again.
                UpdateData();
            }
        }

        #endregion

        #region Обновление данных
        private void UpdateData()
        {
            string s = "Различия свойств";
            if (object.ReferenceEquals(null, _crDiff))
            {
                _firstRTB.Clear();
                _secondRTB.Clear();
            }
            else
            {
                _firstRTB.Text = _crDiff.FirstFullText;
                _secondRTB.Text = _crDiff.SecondFullText;
                // Example: for a property whose display name is Width, the header becomes the base
                // text followed by "Width" in quotes.
                s += " \""+_crDiff.PropertyDisplayName+"\"";
            }
            Header = s;
        }
        #endregion

        /// <summary>
        /// Очищает используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Значение true если управляемый ресурс должен быть удален; иначе - false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализирует компонент.
        /// </summary>
        private void InitializeComponent()
        {
            _splitContainer = new SplitContainer();
            _firstRTB = new SRichTextBox();
            _secondRTB = new SRichTextBox();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            _splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            _splitContainer.Location = new System.Drawing.Point(0, 0);
            _splitContainer.Margin = new System.Windows.Forms.Padding(0);
            _splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            _splitContainer.Panel1.Controls.Add(this._firstRTB);
            // 
            // _splitContainer.Panel2
            // 
            _splitContainer.Panel2.Controls.Add(this._secondRTB);
            _splitContainer.Size = new System.Drawing.Size(804, 400);
            _splitContainer.SplitterDistance = 400;
            _splitContainer.TabIndex = 0;
            // 
            // _firstRTB
            // 
            _firstRTB.AcceptsTab = true;
            _firstRTB.AutoWordSelection = true;
            _firstRTB.Dock = System.Windows.Forms.DockStyle.Fill;
            _firstRTB.HideSelection = false;
            _firstRTB.Location = new System.Drawing.Point(0, 0);
            _firstRTB.Name = "_firstRTB";
            _firstRTB.ReadOnly = true;
            _firstRTB.Size = new System.Drawing.Size(400, 400);
            _firstRTB.TabIndex = 0;
            _firstRTB.Text = "";
            // 
            // _secondRTB
            // 
            _secondRTB.AcceptsTab = true;
            _secondRTB.AutoWordSelection = true;
            _secondRTB.Dock = System.Windows.Forms.DockStyle.Fill;
            _secondRTB.HideSelection = false;
            _secondRTB.Location = new System.Drawing.Point(0, 0);
            _secondRTB.Name = "_secondRTB";
            _secondRTB.ReadOnly = true;
            _secondRTB.Size = new System.Drawing.Size(400, 400);
            _secondRTB.TabIndex = 0;
            _secondRTB.Text = "";
            // 
            // ShowCRDiffWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_splitContainer);
            this.MinimumSize = new System.Drawing.Size(300, 150);
            this.Name = "ShowCRDiffWindow";
            this.Size = new System.Drawing.Size(804, 400);
            _splitContainer.Panel1.ResumeLayout(false);
            _splitContainer.Panel2.ResumeLayout(false);
            _splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
