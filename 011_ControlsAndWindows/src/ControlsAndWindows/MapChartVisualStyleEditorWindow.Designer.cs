using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    partial class MapChartVisualStyleEditorWindow
    {
        private IContainer components = null;
        private TableLayoutPanel _tableLayoutPanel;
        private Button _acceptButton;
        private PropertyGridCover _propertyGridCover;
        private ToolStrip _toolStrip;
        private ToolStripComboBox _toolStripComboBox;
        private ToolStripButton _addTSB;
        private ToolStripButton _deleteTSB;
        private ToolStripButton _saveTSB;
        private ToolStripButton _resetTSB;
        private SplitContainer _splitContainer;
        private TableLayoutPanel _frligthRouteColorsTLP;
        private ListView _fligthRouteColorsListView;
        private Label _label;
        private ColorDialog _colorDialog;
        private Button _deleteFlightRouteColorButton;
        private Button _addFlightRouteColorButton;
        private ColumnHeader Color;
        private ColumnHeader ColorValue;
        private ToolStripButton _showFlightRouteColorsEditorTSB;
        private ToolTip _toolTip;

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
            components = new System.ComponentModel.Container();
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _acceptButton = new System.Windows.Forms.Button();
            _toolStrip = new System.Windows.Forms.ToolStrip();
            _toolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            _addTSB = new System.Windows.Forms.ToolStripButton();
            _deleteTSB = new System.Windows.Forms.ToolStripButton();
            _saveTSB = new System.Windows.Forms.ToolStripButton();
            _resetTSB = new System.Windows.Forms.ToolStripButton();
            _showFlightRouteColorsEditorTSB = new System.Windows.Forms.ToolStripButton();
            _splitContainer = new System.Windows.Forms.SplitContainer();
            _propertyGridCover = new ControlsAndWindows.PropertyGridCover();
            _frligthRouteColorsTLP = new System.Windows.Forms.TableLayoutPanel();
            _fligthRouteColorsListView = new System.Windows.Forms.ListView();
            Color = new System.Windows.Forms.ColumnHeader();
            ColorValue = new System.Windows.Forms.ColumnHeader();
            _label = new System.Windows.Forms.Label();
            _deleteFlightRouteColorButton = new System.Windows.Forms.Button();
            _addFlightRouteColorButton = new System.Windows.Forms.Button();
            _colorDialog = new System.Windows.Forms.ColorDialog();
            _toolTip = new System.Windows.Forms.ToolTip(components);
            _tableLayoutPanel.SuspendLayout();
            _toolStrip.SuspendLayout();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            _frligthRouteColorsTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.ColumnCount = 1;
            _tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanel.Controls.Add(_acceptButton, 0, 2);
            _tableLayoutPanel.Controls.Add(_toolStrip, 0, 0);
            _tableLayoutPanel.Controls.Add(_splitContainer, 0, 1);
            _tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.RowCount = 3;
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanel.Size = new System.Drawing.Size(400, 500);
            _tableLayoutPanel.TabIndex = 0;
            // 
            // _acceptButton
            // 
            _acceptButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _acceptButton.AutoSize = true;
            _acceptButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _acceptButton.Location = new System.Drawing.Point(297, 474);
            _acceptButton.MinimumSize = new System.Drawing.Size(100, 0);
            _acceptButton.Name = "_acceptButton";
            _acceptButton.Size = new System.Drawing.Size(100, 23);
            _acceptButton.TabIndex = 0;
            _acceptButton.Text = "Применить";
            _acceptButton.UseVisualStyleBackColor = true;
            // 
            // _toolStrip
            // 
            _toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            _toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            _toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            _toolStripComboBox,
            _addTSB,
            _deleteTSB,
            _saveTSB,
            _resetTSB,
            _showFlightRouteColorsEditorTSB});
            _toolStrip.Location = new System.Drawing.Point(0, 0);
            _toolStrip.Name = "_toolStrip";
            _toolStrip.Size = new System.Drawing.Size(400, 25);
            _toolStrip.TabIndex = 2;
            _toolStrip.Text = "_toolStrip";
            // 
            // _toolStripComboBox
            // 
            _toolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _toolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            _toolStripComboBox.Name = "_toolStripComboBox";
            _toolStripComboBox.Size = new System.Drawing.Size(220, 25);
            // 
            // _addTSB
            // 
            _addTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _addTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            _addTSB.Name = "_addTSB";
            _addTSB.Size = new System.Drawing.Size(23, 22);
            _addTSB.Text = "Создать";
            _addTSB.ToolTipText = "Создать новый стиль на основе текущего";
            // 
            // _deleteTSB
            // 
            _deleteTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _deleteTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            _deleteTSB.Name = "_deleteTSB";
            _deleteTSB.Size = new System.Drawing.Size(23, 22);
            _deleteTSB.Text = "Удалить";
            _deleteTSB.ToolTipText = "Удалить текущий стиль";
            // 
            // _saveTSB
            // 
            _saveTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _saveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            _saveTSB.Name = "_saveTSB";
            _saveTSB.Size = new System.Drawing.Size(23, 22);
            _saveTSB.Text = "Сохранить";
            _saveTSB.ToolTipText = "Сохранить текущий стиль";
            // 
            // _resetTSB
            // 
            _resetTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            _resetTSB.Name = "_resetTSB";
            _resetTSB.Size = new System.Drawing.Size(64, 22);
            _resetTSB.Text = "Сбросить";
            _resetTSB.ToolTipText = "Сбросить изменения";
            // 
            // _showFlightRouteColorsEditorTSB
            // 
            _showFlightRouteColorsEditorTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            _showFlightRouteColorsEditorTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _showFlightRouteColorsEditorTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            _showFlightRouteColorsEditorTSB.Name = "_showFlightRouteColorsEditorTSB";
            _showFlightRouteColorsEditorTSB.Size = new System.Drawing.Size(23, 22);
            _showFlightRouteColorsEditorTSB.Text = "Дополнительные цвета маршрута";
            // 
            // _splitContainer
            // 
            _splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            _splitContainer.Location = new System.Drawing.Point(0, 25);
            _splitContainer.Margin = new System.Windows.Forms.Padding(0);
            _splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            _splitContainer.Panel1.Controls.Add(_propertyGridCover);
            // 
            // _splitContainer.Panel2
            // 
            _splitContainer.Panel2.Controls.Add(_frligthRouteColorsTLP);
            _splitContainer.Size = new System.Drawing.Size(400, 446);
            _splitContainer.SplitterDistance = 191;
            _splitContainer.TabIndex = 3;
            // 
            // _propertyGridCover
            // 
            _propertyGridCover.Dock = System.Windows.Forms.DockStyle.Fill;
            _propertyGridCover.Location = new System.Drawing.Point(0, 0);
            _propertyGridCover.Margin = new System.Windows.Forms.Padding(0);
            _propertyGridCover.Name = "_propertyGridCover";
            _propertyGridCover.ShowOkCancelButtons = false;
            _propertyGridCover.Size = new System.Drawing.Size(191, 446);
            _propertyGridCover.TabIndex = 1;
            // 
            // _frligthRouteColorsTLP
            // 
            _frligthRouteColorsTLP.ColumnCount = 3;
            _frligthRouteColorsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _frligthRouteColorsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _frligthRouteColorsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _frligthRouteColorsTLP.Controls.Add(_fligthRouteColorsListView, 0, 1);
            _frligthRouteColorsTLP.Controls.Add(_label, 0, 0);
            _frligthRouteColorsTLP.Controls.Add(_deleteFlightRouteColorButton, 2, 0);
            _frligthRouteColorsTLP.Controls.Add(_addFlightRouteColorButton, 1, 0);
            _frligthRouteColorsTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            _frligthRouteColorsTLP.Location = new System.Drawing.Point(0, 0);
            _frligthRouteColorsTLP.Margin = new System.Windows.Forms.Padding(0);
            _frligthRouteColorsTLP.Name = "_frligthRouteColorsTLP";
            _frligthRouteColorsTLP.RowCount = 2;
            _frligthRouteColorsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _frligthRouteColorsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _frligthRouteColorsTLP.Size = new System.Drawing.Size(205, 446);
            _frligthRouteColorsTLP.TabIndex = 0;
            // 
            // _fligthRouteColorsListView
            // 
            _fligthRouteColorsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            Color,
            ColorValue});
            _frligthRouteColorsTLP.SetColumnSpan(_fligthRouteColorsListView, 3);
            _fligthRouteColorsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            _fligthRouteColorsListView.FullRowSelect = true;
            _fligthRouteColorsListView.HideSelection = false;
            _fligthRouteColorsListView.Location = new System.Drawing.Point(0, 32);
            _fligthRouteColorsListView.Margin = new System.Windows.Forms.Padding(0);
            _fligthRouteColorsListView.Name = "_fligthRouteColorsListView";
            _fligthRouteColorsListView.Size = new System.Drawing.Size(205, 414);
            _fligthRouteColorsListView.TabIndex = 0;
            _fligthRouteColorsListView.UseCompatibleStateImageBehavior = false;
            _fligthRouteColorsListView.View = System.Windows.Forms.View.Details;
            // 
            // Color
            // 
            Color.Name = "Color";
            Color.Text = "Цвет";
            Color.Width = 100;
            // 
            // ColorValue
            // 
            ColorValue.Name = "ColorValue";
            ColorValue.Text = "Значение";
            ColorValue.Width = 220;
            // 
            // _label
            // 
            _label.AutoSize = true;
            _label.Dock = System.Windows.Forms.DockStyle.Fill;
            _label.Location = new System.Drawing.Point(3, 3);
            _label.Margin = new System.Windows.Forms.Padding(3);
            _label.Name = "_label";
            _label.Size = new System.Drawing.Size(141, 26);
            _label.TabIndex = 1;
            _label.Text = "Дополнительные цвета маршрута:";
            _label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _deleteFlightRouteColorButton
            // 
            _deleteFlightRouteColorButton.FlatAppearance.BorderSize = 0;
            _deleteFlightRouteColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _deleteFlightRouteColorButton.Location = new System.Drawing.Point(179, 3);
            _deleteFlightRouteColorButton.Name = "_deleteFlightRouteColorButton";
            _deleteFlightRouteColorButton.Size = new System.Drawing.Size(23, 23);
            _deleteFlightRouteColorButton.TabIndex = 2;
            _deleteFlightRouteColorButton.UseVisualStyleBackColor = true;
            _toolTip.SetToolTip(_deleteFlightRouteColorButton, "Удалить текущий цвет маршрута");
            // 
            // _addFlightRouteColorButton
            // 
            _addFlightRouteColorButton.FlatAppearance.BorderSize = 0;
            _addFlightRouteColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _addFlightRouteColorButton.Location = new System.Drawing.Point(150, 3);
            _addFlightRouteColorButton.Name = "_addFlightRouteColorButton";
            _addFlightRouteColorButton.Size = new System.Drawing.Size(23, 23);
            _addFlightRouteColorButton.TabIndex = 2;
            _addFlightRouteColorButton.UseVisualStyleBackColor = true;
            _toolTip.SetToolTip(_addFlightRouteColorButton, "Добавить цвет маршрута");
            // 
            // _colorDialog
            // 
            _colorDialog.AnyColor = true;
            _colorDialog.FullOpen = true;
            // 
            // MapChartVisualStyleEditorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_tableLayoutPanel);
            this.Name = "MapChartVisualStyleEditorWindow";
            this.Size = new System.Drawing.Size(400, 500);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            _splitContainer.Panel1.ResumeLayout(false);
            _splitContainer.Panel2.ResumeLayout(false);
            _splitContainer.ResumeLayout(false);
            _frligthRouteColorsTLP.ResumeLayout(false);
            _frligthRouteColorsTLP.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
