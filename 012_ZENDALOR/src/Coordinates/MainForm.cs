/*
 * Form for trying out ZENDALOR coordinates. It keeps a working point and a zero point, mirrors
 * their planar and geographic values into text boxes, and applies values typed into those boxes
 * when Enter is pressed. A second panel builds a CoordinateFormat from three expression boxes, or
 * from a predefined format, on every button click, and uses it to turn text into latitude and
 * longitude or back again. The static Coordinate.ZeroPoint is shared with the library and is
 * switched on or off by the zero checkbox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENDALOR;
using BaseCommonLibrary;

namespace Coordinates
{
  using Coordinate = ZENDALOR.Coordinate;

  partial class MainForm : Form
  {
    /// <summary>
    /// Working point edited through the X/Y and latitude/longitude boxes.
    /// </summary>
    Coordinate _point;
    /// <summary>
    /// Second point that can be installed as the static Coordinate.ZeroPoint; it is also the other
    /// end of the shown distance.
    /// </summary>
    Coordinate _zero;

    /// <summary>
    /// Rebuilt by UpdateFormat before each use, so it is only current straight after that call.
    /// </summary>
    protected CoordinateFormat _format;

    public MainForm()
    {
      // Settings are loaded before any Coordinate is created.
      Utils.LoadSettings((string[])null);

      // The two start points are half a degree apart in both latitude (48.50 vs 48.00) and
      // longitude (135.50 vs 135.00).
      _point = Coordinate.FromGeographical(48.50, 135.50);
      _zero = Coordinate.FromGeographical(48.00, 135.00);

      // Controls must exist before PointChanged writes to them, so this call precedes the first
      // refresh.
      InitializeComponent();

      var h = new EventHandler(PointChanged);
      _point.Changed += h;
      _zero.Changed += h;
      // Fills every box once, since no Changed event has been raised yet.
      PointChanged(null, null);
    }

    /// <summary>
    /// Redraws both points, the zero checkbox state and the distance between the points from the
    /// current model values.
    /// </summary>
    private void PointChanged(object sender, EventArgs e)
    {
      _xBox.Text = _point.X.ToString();
      _yBox.Text = _point.Y.ToString();
      _latitudeBox.Text = _point.Latitude.ToString();
      _longitudeBox.Text = _point.Longitude.ToString();
      _outputLabel.Text = _point.ToString();

      _zeroEnabledBox.Checked = Coordinate.ZeroPoint != null;
      _zeroXBox.Text = _zero.X.ToString();
      _zeroYBox.Text = _zero.Y.ToString();
      _zeroLatitudeBox.Text = _zero.Latitude.ToString();
      _zeroLongitudeBox.Text = _zero.Longitude.ToString();

      _zeroOutputBox.Text = _zero.ToString();

      _distanceBox.Text = Coordinate.DistanceBetween(_point, _zero).ToString();
    }

    private void BoxKeyPress(object sender, KeyPressEventArgs e)
    {
      // Only Enter commits input; other keys just edit the box text.
      if (e.KeyChar == '\r')
        try
        {
          if (sender == _xBox || sender == _yBox)
          {
            // Both boxes are parsed before either property is set, so a bad value in one box
            // leaves the point unchanged.
            double x = Convert.ToDouble(_xBox.Text), y = Convert.ToDouble(_yBox.Text);
            _point.X = x;
            _point.Y = y;
          }
          else if (sender == _latitudeBox || sender == _longitudeBox || sender == _zoneBox)
          {
            double lat = Convert.ToDouble(_latitudeBox.Text), lon = Convert.ToDouble(_longitudeBox.Text);
            int zone = Convert.ToInt32(_zoneBox.Text);

            _point.Latitude = lat;
            _point.Longitude = lon;
          }
          else if (sender == _zeroXBox || sender == _zeroYBox)
          {
            double x = Convert.ToDouble(_zeroXBox.Text), y = Convert.ToDouble(_zeroYBox.Text);
            _zero.X = x;
            _zero.Y = y;
          }
          else if (sender == _zeroLatitudeBox || sender == _zeroLongitudeBox)
          {
            double lat = Convert.ToDouble(_zeroLatitudeBox.Text), lon = Convert.ToDouble(_zeroLongitudeBox.Text);

            _zero.Latitude = lat;
            _zero.Longitude = lon;
          }
          else if (sender == _zeroEnabledBox)
          {
            // Installing _zero as ZeroPoint changes how other values are shown, so the form
            // refreshes by hand afterwards.
            if (_zeroEnabledBox.Checked)
              Coordinate.ZeroPoint = _zero;
            else Coordinate.ZeroPoint = null;
            PointChanged(null, null);
          }
        }
        catch
        {
          // Any failure, whether parsing or a setter, shows one generic message box.
          MessageBox.Show("Неправильный ввод.");
        }
    }

    private void OutputSystemChanged(object sender, EventArgs e)
    {
    }

    private void ZeroEnabledChanged(object sender, EventArgs e)
    {
      if (_zeroEnabledBox.Checked)
        Coordinate.ZeroPoint = _zero;
      else Coordinate.ZeroPoint = null;
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
      // Each key/value pair becomes a list item: the key is the visible text and the format object
      // is kept in Tag for the selection handler.
      foreach (var item in CoordinateFormat.GetStaticFormatsNamed())
        _predefinedFormatsBox.Items.Add(new ListViewItem { Tag = item.Value, Text = item.Key });
    }

    private void _parseButton_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateFormat();
        var point = _format.Parse(_stringBox.Text);
        _formattingLatitudeValueBox.Text = point.Latitude.ToString();
        _formattingLongitudeValueBox.Text = point.Longitude.ToString();
      }
      catch (CoordinateFormatException ex)
      {
        FormatExceptionForm.ShowException(ex);
      }
    }

    void UpdateFormat()
    {
      _format = new CoordinateFormat(_formatBox.Text, _latitudeFormatBox.Text, _longitudeFormatBox.Text);
    }

    private void _predefinedFormatsButton_CheckedChanged(object sender, EventArgs e)
    {
      // Checked locks the three expression boxes and enables the preset list; unchecked does the
      // reverse.
      _formatBox.ReadOnly = _latitudeFormatBox.ReadOnly = _longitudeFormatBox.ReadOnly = _predefinedFormatsBox.Enabled = _predefinedFormatsButton.Checked;
    }

    private void _predefinedFormatsBox_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      // The event also fires when an item is deselected; only selection copies the expressions.
      if (e.IsSelected)
      {
        var format = (CoordinateFormat)e.Item.Tag;
        _formatBox.Text = format.Expression;
        _latitudeFormatBox.Text = format.LatitudeExpression;
        _longitudeFormatBox.Text = format.LongitudeExpression;
      }
    }

    private void _toStringButton_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateFormat();
        // double.Parse raises FormatException on bad value text, which is caught apart from format
        // errors.
        _stringBox.Text = _format.ToString(Coordinate.FromGeographical(double.Parse(_formattingLatitudeValueBox.Text), double.Parse(_formattingLongitudeValueBox.Text)));
      }
      catch (CoordinateFormatException ex)
      {
        FormatExceptionForm.ShowException(ex);
      }
      catch (FormatException)
      {
        MessageBox.Show("Неправильный ввод.");
      }
    }

    private void _latitudeParseButton_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateFormat();
        _formattingLatitudeValueBox.Text = _format.ParseLatitude(_latitudeStringBox.Text).ToString();
      }
      catch (CoordinateFormatException ex)
      {
        FormatExceptionForm.ShowException(ex);
      }
    }

    private void _latitudeToStringButton_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateFormat();
        // LatitudeToString takes a whole coordinate, so the longitude box must also parse even
        // though only latitude is printed.
        _latitudeStringBox.Text = _format.LatitudeToString(Coordinate.FromGeographical(double.Parse(_formattingLatitudeValueBox.Text), double.Parse(_formattingLongitudeValueBox.Text)));
      }
      catch (CoordinateFormatException ex)
      {
        FormatExceptionForm.ShowException(ex);
      }
      catch (FormatException)
      {
        MessageBox.Show("Неправильный ввод.");
      }
    }

    private void _longitudeParseButton_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateFormat();
        _formattingLongitudeValueBox.Text = _format.ParseLongitude(_longitudeStringBox.Text).ToString();
      }
      catch (CoordinateFormatException ex)
      {
        FormatExceptionForm.ShowException(ex);
      }
    }

    private void _longitudeToStringButton_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateFormat();
        // The whole coordinate is built here too, so the latitude box must also parse for
        // longitude output.
        _longitudeStringBox.Text = _format.LongitudeToString(Coordinate.FromGeographical(double.Parse(_formattingLatitudeValueBox.Text), double.Parse(_formattingLongitudeValueBox.Text)));
      }
      catch (CoordinateFormatException ex)
      {
        FormatExceptionForm.ShowException(ex);
      }
      catch (FormatException)
      {
        MessageBox.Show("Неправильный ввод.");
      }
    }
  }
}
