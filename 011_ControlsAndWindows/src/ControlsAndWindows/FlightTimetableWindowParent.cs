/*
 * Serves as a base for flight timetable tool windows that pair a table with an OpenGL chart: it
 * holds the flight, the chart and an edit flag, and hides them from the designer's property grid
 * and serialization. Assigning Flight only calls the virtual SetFlight, which does nothing here,
 * so derived classes override it to store the flight and fill their table.
 */
using System.Drawing;
using System.Windows.Forms;
using Chart.OpenGL;
using ZENDALOR;

namespace ControlsAndWindows
{
  /// <summary>
  /// Базовый класс ToolWindow окна график-таблица полета
  /// </summary>
  public class FlightTimetableWindowParent : ToolWindow
  {
    // Данные полета
    protected Flight _flight = null;
    protected OpenGLChart _chart = null;
    /// <summary>
    /// Edits are allowed unless a caller clears AllowEdit; this class only stores the flag.
    /// </summary>
    protected bool _allowEdit = true;

    private System.ComponentModel.IContainer components = null;

    public FlightTimetableWindowParent()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Кнопка закрытия
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility
      (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public virtual Button CloseButton
    {
      // The base window has no close button; derived windows may override this to expose theirs.
      get { return null; }
    }

    /// <summary>
    /// График
    /// </summary>
    [System.ComponentModel.DesignerSerializationVisibility
      (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.Browsable(false)]
    public virtual OpenGLChart Chart
    {
      get { return _chart; }
      set { _chart = value; }
    }

    /// <summary>
    /// Полет, который отображается в таблице
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility
    (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Flight Flight
    {
      get { return _flight; }
      // The setter does not assign _flight itself, so Flight reads back null until an override of
      // SetFlight stores the value.
      set { SetFlight(value); }
    }

    // Разрешение на изменение данных полета
    [System.ComponentModel.DesignerSerializationVisibility
    (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.Browsable(false)]
    public bool AllowEdit
    {
      get { return _allowEdit; }
      set { _allowEdit = value; }
    }

    // Устанавливаем данные полета и заполняем таблицу
    protected virtual void SetFlight(Flight value)
    {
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
      SuspendLayout();
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Margin = new Padding(0);
      Name = "FlightTimetableWindowParent";
      Size = new Size(269, 390);
      ResumeLayout(false);
    }
  }
}
