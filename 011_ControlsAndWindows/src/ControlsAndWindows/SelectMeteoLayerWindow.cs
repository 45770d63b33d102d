/*
 * A tool window where the user picks a meteo height and a forecast from two drop-down lists and
 * asks the map to show that layer. On Load both lists are filled from MeteoDataStorage, with each
 * value shown as its decimal text, and any height or forecast set earlier is reselected. The
 * chosen values are kept in _selectedHeight and _selectedForecast, which the public setters and
 * the combo boxes' selection events both update. Apply passes these values to the MapChartManager
 * element taken from Arm.Current.
 */
namespace ControlsAndWindows
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Collections.Generic;

  using BaseCommonLibrary;
  using static BaseCommonLibrary.Utils;
  using Visualization.OpenGL;
  using static Meteo.MeteoStorage;

  [Serializable]
  [TypeConverter(typeof(ExpandConverter))]
  public class SelectMeteoLayerWindow : ToolWindow
  {
    private int _selectedHeight;
    private int _selectedForecast;
    /// <summary>
    /// Each Pair holds the value in First and its display text. The combo boxes hold these same
    /// objects, so selecting the result of Find picks the matching entry.
    /// </summary>
    private List<Pair<int, string>> _heights = new List<Pair<int, string>>();
    private List<Pair<int, string>> _forecasts = new List<Pair<int, string>>();

    private IContainer components;
    private Label _heightLabel;
    private Label _forecastLabel;
    private ComboBox _heightCB;
    private ComboBox _forecastCB;
    private TableLayoutPanel _tableLayoutPanel;
    private Button _applyButton;

    public SelectMeteoLayerWindow()
    {
      InitializeComponent();

      if (DesignMode)
        return;

      _heightCB.DropDownStyle = ComboBoxStyle.DropDownList;
      _forecastCB.DropDownStyle = ComboBoxStyle.DropDownList;

      InitializeEvents();
    }

    public int SelectedHeight
    {
      get
      {
        return _selectedHeight;
      }
      set
      {
        _selectedHeight = value;
        // Before Load the list is empty, so nothing is selected here. The stored value is applied
        // when CompleteHeightsForecastsComboBox fills the lists.
        _heightCB.SelectedItem = _heights.Find(p => p.First == _selectedHeight);
      }
    }

    public int SelectedForecast
    {
      get
      {
        return _selectedForecast;
      }
      set
      {
        _selectedForecast = value;
        _forecastCB.SelectedItem = _forecasts.Find(p => p.First == _selectedForecast);
      }
    }

    private void InitializeEvents()
    {
      Load += (s, e) =>
      {
        ZENDALOR.VisualStyle.Apply(this);
        CompleteHeightsForecastsComboBox();
      };

      _applyButton.Click += (s, e) =>
      {
        // Apply does nothing when no element named MapChartManager is found.
        MapChartManager manager = Arm.Current.GetElement<MapChartManager>("MapChartManager");

        if (!ReferenceEquals(null, manager))
          manager.ShowMeteoLayer(_selectedHeight, _selectedForecast);
      };

      _heightCB.SelectedIndexChanged += OnHightCBSelectedIndexChanged;
      _forecastCB.SelectedIndexChanged += OnFrecastCBSelectedIndexChanged;
    }

    private void OnHightCBSelectedIndexChanged(object sender, EventArgs e)
    {
      Pair<int, string> pair = _heightCB.SelectedItem as Pair<int, string>;
      // An empty selection is stored as 0.
      _selectedHeight = ReferenceEquals(null, pair) ? 0 : pair.First;
    }

    private void OnFrecastCBSelectedIndexChanged(object sender, EventArgs e)
    {
      Pair<int, string> pair = _forecastCB.SelectedItem as Pair<int, string>;
      _selectedForecast = ReferenceEquals(null, pair) ? 0 : pair.First;
    }

    private void CompleteHeightsForecastsComboBox()
    {
      try
      {
        // If either storage call throws, the error is logged and the combo boxes keep their
        // previous items.
        _heights = MeteoDataStorage.GetHights().ConvertAll(h =>
          new Pair<int, string>(h, string.Format("{0}", h), false));

        _forecasts = MeteoDataStorage.GetForecasts().ConvertAll(f =>
          new Pair<int, string>(f, string.Format("{0}", f), false));
      }
      catch (Exception exception)
      {
        Log.Add(exception);

        return;
      }

      _heightCB.Items.Clear();
      _forecastCB.Items.Clear();

      _heightCB.Items.AddRange(_heights.ToArray());
      _forecastCB.Items.AddRange(_forecasts.ToArray());

      // This restores values set before the lists existed. A value that is not in the list gives a
      // null match.
      _heightCB.SelectedItem = _heights.Find(p => p.First == _selectedHeight);
      _forecastCB.SelectedItem = _forecasts.Find(p => p.First == _selectedForecast);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      _heightLabel = new Label();
      _forecastLabel = new Label();
      _heightCB = new ComboBox();
      _forecastCB = new ComboBox();
      _tableLayoutPanel = new TableLayoutPanel();
      _applyButton = new Button();
      _tableLayoutPanel.SuspendLayout();
      SuspendLayout();

      _heightLabel.AutoSize = true;
      _heightLabel.Location = new Point(3, 7);
      _heightLabel.Margin = new Padding(3, 7, 3, 0);
      _heightLabel.Name = "_heightLabel";
      _heightLabel.Size = new Size(45, 13);
      _heightLabel.TabIndex = 0;
      _heightLabel.Text = "Высота";

      _forecastLabel.AutoSize = true;
      _forecastLabel.Location = new Point(3, 34);
      _forecastLabel.Margin = new Padding(3, 7, 3, 0);
      _forecastLabel.Name = "_forecastLabel";
      _forecastLabel.Size = new Size(50, 13);
      _forecastLabel.TabIndex = 1;
      _forecastLabel.Text = "Прогноз";

      _heightCB.Dock = DockStyle.Fill;
      _heightCB.FormattingEnabled = true;
      _heightCB.Location = new Point(59, 3);
      _heightCB.Name = "_heightCB";
      _heightCB.Size = new Size(121, 21);
      _heightCB.TabIndex = 2;

      _forecastCB.Dock = DockStyle.Fill;
      _forecastCB.FormattingEnabled = true;
      _forecastCB.Location = new Point(59, 30);
      _forecastCB.Name = "_forecastCB";
      _forecastCB.Size = new Size(121, 21);
      _forecastCB.TabIndex = 2;

      _tableLayoutPanel.AutoSize = true;
      _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _tableLayoutPanel.ColumnCount = 2;
      _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      _tableLayoutPanel.Controls.Add(_heightLabel, 0, 0);
      _tableLayoutPanel.Controls.Add(_forecastCB, 1, 1);
      _tableLayoutPanel.Controls.Add(_forecastLabel, 0, 1);
      _tableLayoutPanel.Controls.Add(_heightCB, 1, 0);
      _tableLayoutPanel.Controls.Add(_applyButton, 1, 2);
      _tableLayoutPanel.Location = new Point(0, 0);
      _tableLayoutPanel.Name = "_tableLayoutPanel";
      _tableLayoutPanel.RowCount = 3;
      _tableLayoutPanel.RowStyles.Add(new RowStyle());
      _tableLayoutPanel.RowStyles.Add(new RowStyle());
      _tableLayoutPanel.RowStyles.Add(new RowStyle());
      _tableLayoutPanel.Size = new Size(183, 83);
      _tableLayoutPanel.TabIndex = 3;

      _applyButton.Anchor = AnchorStyles.Right;
      _applyButton.AutoSize = true;
      _applyButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _applyButton.Location = new Point(106, 57);
      _applyButton.Name = "_applyButton";
      _applyButton.Size = new Size(74, 23);
      _applyButton.TabIndex = 3;
      _applyButton.Text = "Применить";
      _applyButton.UseVisualStyleBackColor = true;

      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Controls.Add(_tableLayoutPanel);
      Name = "SelectMeteoLayerWindow";
      Size = new Size(186, 86);
      _tableLayoutPanel.ResumeLayout(false);
      _tableLayoutPanel.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
