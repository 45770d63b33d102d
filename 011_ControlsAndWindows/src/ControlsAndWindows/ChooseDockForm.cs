/*
 * Shows a small borderless picker whose six buttons each carry a DockStyle in Tag. Clicking a
 * button copies that value into Style and sets DialogResult to OK, which closes the form when it
 * is shown with ShowDialog. The constructor first places the buttons by grid cell (column, row),
 * then one loop turns those cells into pixel bounds and hooks up the click handler. AllowFill and
 * AllowAnother only hide or show buttons, and the visual style is applied when the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Форма для выбора de-docking
    /// </summary>
    public class ChooseDockForm : Form, ZENDALOR.IVisualStyle
    {
        /// <summary>
        /// Кнопка расположения -- сверху
        /// </summary>
        protected Button _topDockButton;

        /// <summary>
        /// Кнопка расположения -- снизу
        /// </summary>
        protected Button _bottomDockButton;

        /// <summary>
        /// Кнопка расположения -- слева
        /// </summary>
        protected Button _leftDockButton;

        /// <summary>
        /// Кнопка расположения -- справа
        /// </summary>
        protected Button _rightDockButton;

        /// <summary>
        /// Кнопка расположения -- заполнение
        /// </summary>
        protected Button _fillDockButton;

        /// <summary>
        /// Кнопка расположения -- плавающее окно
        /// </summary>
        protected Button _noneDockButton;

        /// <summary>
        /// Создает новый экземпляр класса
        /// </summary>
        public ChooseDockForm()
            : base()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;

            // Side length in pixels of one grid cell; the buttons are laid out on a 3-column grid
            // of these cells.
            int ss = 30;
            // At this point Location holds a grid cell, not pixels; the loop below rescales it.
            // Fill sits in the centre cell, the four sides around it, and None alone in row 3.
            Controls.Add(_topDockButton = new Button { Location = new Point(1, 0), Tag = DockStyle.Top });
            Controls.Add(_bottomDockButton = new Button { Location = new Point(1, 2), Tag = DockStyle.Bottom });
            Controls.Add(_leftDockButton = new Button { Location = new Point(0, 1), Tag = DockStyle.Left });
            Controls.Add(_rightDockButton = new Button { Location = new Point(2, 1), Tag = DockStyle.Right });
            Controls.Add(_fillDockButton = new Button { Location = new Point(1, 1), Tag = DockStyle.Fill });
            Controls.Add(_noneDockButton = new Button { Location = new Point(0, 3), Tag = DockStyle.None });

            // Casting every control to Button relies on the form holding only these six buttons.
            // Adding any other control would make this loop throw InvalidCastException.
            foreach (Button btn in Controls)
            {
                // Each cell button is 26x26, leaving a 4-pixel gap. The None button spans three
                // cells and is 86x26.
                btn.Size = btn != _noneDockButton? new Size(ss - 4, ss - 4): new Size(ss * 3 - 4, ss - 4);
                // Example: Bottom at cell (1,2) moves to (32,62), and None at (0,3) moves to
                // (2,92). None then ends at 88x118, inside the fixed 90x120 client size.
                btn.Location = new Point(ss * btn.Location.X + 2, ss * btn.Location.Y + 2);
                btn.BackColor = Color.White;
                btn.AutoSize = false;
                btn.Click += OnButtonClick;
            }

            _topDockButton.Image = ZENDALOR.Resources.AllImages["FillUpHS.png"];
            _bottomDockButton.Image = ZENDALOR.Resources.AllImages["FillDownHS.png"];
            _leftDockButton.Image = ZENDALOR.Resources.AllImages["FillLeftHS.png"];
            _rightDockButton.Image = ZENDALOR.Resources.AllImages["FillRightHS.png"];
			_fillDockButton.Image = ZENDALOR.Resources.AllImages["InsertTabControlHS.png"];

            _topDockButton.ImageAlign = ContentAlignment.MiddleRight;
            _bottomDockButton.ImageAlign = ContentAlignment.MiddleRight;

            _leftDockButton.ImageAlign = ContentAlignment.BottomCenter;
            _rightDockButton.ImageAlign = ContentAlignment.BottomCenter;

			_fillDockButton.ImageAlign = ContentAlignment.MiddleCenter;

            // The style is deferred to Load, so it runs after construction and after any Allow*
            // settings.
            Load += (s, e) => ZENDALOR.VisualStyle.Apply(this);
        }

        /// <summary>
        /// Стиль docking
        /// </summary>
        public DockStyle Style { get; set; }

        /// <summary>
        /// Разрешить заполнение
        /// </summary>
        public bool AllowFill { set { _fillDockButton.Visible = value; } }

        /// <summary>
        /// Разрешить разные расположения
        /// </summary>
        public bool AllowAnother
        {
            set
            {
                // The four side buttons are shown or hidden together, so false leaves only Fill
                // and None.
                _leftDockButton.Visible = _rightDockButton.Visible = _topDockButton.Visible = _bottomDockButton.Visible = value;
            }
        }

        /// <summary>
        /// Обработка нажатия кнопки
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">параметры</param>
        private void OnButtonClick(object sender, EventArgs e)
        {
            // Every button got a DockStyle Tag in the constructor, so this unboxing cast succeeds.
            // Setting DialogResult ends a modal ShowDialog loop.
            Style = (DockStyle)((Button)sender).Tag;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Определяет ли наследуемый класс визуальный стиль
        /// </summary>
        public virtual bool ItselfDefinesTheVisualStyle { get { return true; } }

        /// <summary>
        /// Применение визуального стиля
        /// </summary>
        public virtual void ApplyVisualStyle()
        {
        }

    	#region System Generator Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null unless something else
            // creates it.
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
            this.SuspendLayout();
            // 
            // ChooseDockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(90, 120);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(90, 120);
            this.MinimumSize = new System.Drawing.Size(90, 120);
            this.Name = "ChooseDockForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ChooseDockForm";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
