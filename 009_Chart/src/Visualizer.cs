namespace Chart
{
  #region Using

  using BaseCommonLibrary;
  using System;
  using System.Collections.Generic;
  using System.Drawing;

  #endregion

  /// <summary>
  /// Elements that are visualized.
  /// </summary>
  public abstract class Visualizer :
    BaseBeginEndUpdateClass,
    IVisualizer
  {
    #region Events

    public event EventHandler Moved;
    protected void RaiseMovedEvent ( )
    {
      Moved?.Invoke ( this, EventArgs.Empty );
    }

    public event EventHandler StartDragAndDrop;
    protected void RaiseStartDragEvent ( )
    {
      StartDragAndDrop?.Invoke ( this, EventArgs.Empty );
    }

    public event EventHandler EndDragAndDrop;
    protected void RaiseEndDragAndDropEvent ( )
    {
      EndDragAndDrop?.Invoke ( this, EventArgs.Empty );
    }

    #endregion

    #region Fiels

    protected bool _visible = true;
    private bool _canSelect = true;
    private string _hint = string.Empty;
    private string _groupName = "Default";
    private readonly List<Visualizer> _childs = new List<Visualizer> ( );
    private bool _needApplyAdditions = true;
    private double _minimumZoom = 0;
    private double _maximumZoom = double.MaxValue;
    private bool _zoomIndependent = false;
    private RectangleF _bounds = RectangleF.Empty;
    private Visualizer _owner = null;
    private readonly object _regionSynchronizationObject = new object ( );
    private readonly object _updateRequiredRegionSynchronizationObject = new object ( );
    private readonly List<IRegion> _regions = new List<IRegion> ( );
    private readonly List<IRegion> _updateRequiredRegions = new List<IRegion> ( );
    private Dictionary<string, object> _additions = null;
    private IChart _chart = null;
    private IAxis _axisX = null;
    private IAxis _axisY = null;
    private int _zIndex = 0;
    private int _correctedByShowStateZIndex = 0;
    private VisualizerShowState _showState = VisualizerShowState.Normal;
    private bool _isBackground = false;
    private bool _allowDrag = false;
    private string _code = null;
    private bool _showHint = false;
    private bool _dragMode = false;
    private bool _requiredReappend = false;

    #endregion

    #region .ctor1

    /// <summary>
    /// Constructor.
    /// </summary>
    protected Visualizer ( )
    {
      SetAllowRaiseEvents ( true );
      SetAllowProcessInnerChangedEvents ( true );
      SetRaisePropertyChangedEventsInEndUpdate ( false );
    }

    #endregion

    #region IVisualizer

    #region TargetObject

    /// <summary>
    /// Target object.
    /// </summary>
    public virtual object TargetObject
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Resets the target object to its original values.
    /// </summary>
    public virtual void ResetTargetObject ( )
    {
      ExecuteResetTargetObject ( );
      for ( int i = 0; i < _childs.Count; i++ )
        _childs [ i ].ResetTargetObject ( );
    }

    /// <summary>
    /// Resets the target object to its original values.
    /// </summary>
    public virtual void ExecuteResetTargetObject ( )
    {
    }

    #endregion

    /// <summary>
    /// Parent chart.
    /// </summary>
    public IChart Chart
    {
      get { return _chart; }
    }

    /// <summary>
    /// Horizontal axis.
    /// </summary>
    public IAxis AxisX
    {
      get
      {
        // When no axis is set on this element, the chart's axis is used. With no chart either, the
        // result is null.
        if ( object.ReferenceEquals ( null, _axisX ) )
        {
          if ( object.ReferenceEquals ( null, _chart ) )
            return null;
          else
            return _chart.AxisX;
        }

        return _axisX;
      }
      set
      {
        _axisX = value;
        RaisePropertyChangedEvent ( "AxisX" );
      }
    }

    /// <summary>
    /// Vertical axis.
    /// </summary>
    public IAxis AxisY
    {
      get
      {
        if ( object.ReferenceEquals ( null, _axisY ) )
        {
          if ( object.ReferenceEquals ( null, _chart ) )
            return null;
          else
            return _chart.AxisY;
        }

        return _axisY;
      }
      set
      {
        _axisY = value;
        RaisePropertyChangedEvent ( "AxisY" );
      }
    }

    /// <summary>
    /// Order.
    /// </summary>
    public int ZIndex
    {
      get
      {
        return _zIndex;
      }
      set
      {
        // Zero and negative values are silently ignored here; SetZIndex has no such check and no
        // equality test.
        if ( ZIndex != value && value > 0 )
        {
          _zIndex = value;
          // The corrected order puts any element not in the Normal show state one step above others
          // with the same ZIndex. For example, ZIndex 5 in the Normal state gives 5, and in any
          // other state gives 6.
          _correctedByShowStateZIndex = _zIndex + ( ShowState == VisualizerShowState.Normal ? 0 : 1 );
          RaisePropertyChangedEvent ( "ZIndex" );
        }
      }
    }

    /// <summary>
    /// Corrected order on showstate.
    /// </summary>
    public int CorrectedZIndex
    {
      get { return _correctedByShowStateZIndex; }
    }

    /// <summary>
    /// Visible.
    /// </summary>
    public virtual bool Visible
    {
      get
      {
        // An element counts as visible only if it and every owner up the chain are visible, so
        // hiding an owner hides all of its descendants.
        return _visible && ( object.ReferenceEquals ( null, _owner ) ? true : _owner.Visible );
      }
      set
      {
        if ( _visible != value )
        {
          _visible = value;
          RaisePropertyChangedEvent ( "Visible" );
        }
      }
    }

    /// <summary>
    /// Visible without owner.
    /// </summary>
    public bool VisibleWithoutOwner
    {
      get
      {
        return _visible;
      }
    }

    /// <summary>
    /// Visualization state.
    /// </summary>
    public VisualizerShowState ShowState
    {
      get
      {
        return _showState;
      }
      set
      {
        if ( _showState != value )
        {
          _showState = value;
          _correctedByShowStateZIndex = _zIndex + ( ShowState == VisualizerShowState.Normal ? 0 : 1 );
          RaisePropertyChangedEvent ( "ShowState" );
        }
      }
    }

    /// <summary>
    /// Visualized in the background of other objects.
    /// </summary>
    public bool IsBackground
    {
      get
      {
        // IsBackground reads false whenever the show state is not Normal, even if the flag is set;
        // the stored flag keeps its value.
        return _showState == VisualizerShowState.Normal && _isBackground;
      }
      set
      {
        if ( _isBackground != value )
        {
          _isBackground = value;
          RaisePropertyChangedEvent ( "IsBackground" );
        }
      }
    }

    /// <summary>
    /// Can be selected.
    /// </summary>
    public bool CanSelect
    {
      get
      {
        return _canSelect;
      }
      set
      {
        if ( _canSelect != value )
        {
          _canSelect = value;
          RaisePropertyChangedEvent ( "CanSelect" );
        }
      }
    }

    /// <summary>
    /// Can be drag enabled.
    /// </summary>
    public bool AllowDrag
    {
      get
      {
        return _allowDrag;
      }
      set
      {
        if ( _allowDrag != value )
        {
          _allowDrag = value;
          RaisePropertyChangedEvent ( "AllowDrag" );
        }
      }
    }

    /// <summary>
    /// Unique code.
    /// </summary>
    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        if ( _code != value )
        {
          _code = value;
          RaisePropertyChangedEvent ( "Code" );
        }
      }
    }

    /// <summary>
    /// Pop-up window text.
    /// </summary>
    public string Hint
    {
      get
      {
        return _hint;
      }
      set
      {
        if ( _hint != value )
        {
          _hint = value;
          RaisePropertyChangedEvent ( "Hint" );
        }
      }
    }

    /// <summary>
    /// action show HintBox
    /// </summary>
    public bool ShowHint
    {
      get
      {
        return _showHint;
      }
      set
      {
        if ( _showHint != value )
        {
          _showHint = value;
          RaisePropertyChangedEvent ( "ShowHint" );
        }
      }
    }

    /// <summary>
    /// Name of group.
    /// </summary>
    public string GroupName
    {
      get
      {
        return _groupName;
      }
      set
      {
        if ( _groupName != value )
        {
          _groupName = value;
          RaisePropertyChangedEvent ( "GroupName" );
        }
      }
    }

    /// <summary>
    /// Child objects.
    /// </summary>
    public List<Visualizer> Childs
    {
      get
      {
        return _childs;
      }
    }

    /// <summary>
    /// Object owner.
    /// </summary>
    public Visualizer Owner
    {
      get { return _owner; }
      set
      {
        if ( !object.ReferenceEquals ( _owner, value ) )
        {
          _owner = value;
          RaisePropertyChangedEvent ( "Owner" );
        }
      }
    }

    /// <summary>
    /// Minimal zoom.
    /// </summary>
    public double MinimumZoom
    {
      get
      {
        return _minimumZoom;
      }
      set
      {
        if ( !_minimumZoom.Equals ( value ) )
        {
          _minimumZoom = value;
          RaisePropertyChangedEvent ( "MinimumZoom" );
        }
      }
    }

    /// <summary>
    /// Maximal zoom.
    /// </summary>
    public double MaximumZoom
    {
      get
      {
        return _maximumZoom;
      }
      set
      {
        if ( !_maximumZoom.Equals ( value ) )
        {
          _maximumZoom = value;
          RaisePropertyChangedEvent ( "MaximumZoom" );
        }
      }
    }

    /// <summary>
    /// Independent on chart zoom.
    /// </summary>
    public virtual bool ZoomIndependent
    {
      get
      {
        return _zoomIndependent;
      }
      set
      {
        if ( _zoomIndependent != value )
        {
          _zoomIndependent = value;
          RaisePropertyChangedEvent ( "ZoomIndependent" );
        }
      }
    }

    /// <summary>
    /// Apply additions
    /// </summary>
    public bool NeedApplyAdditions
    {
      get
      {
        return _needApplyAdditions;
      }
      set
      {
        _needApplyAdditions = value;
      }
    }

    /// <summary>
    /// Additions.
    /// </summary>
    public Dictionary<string, object> Additions
    {
      get
      {
        return _additions;
      }
    }

    /// <summary>
    /// Drag mode.
    /// </summary>
    public bool DragMode
    {
      get
      {
        return _dragMode;
      }
    }

    /// <summary>
    /// Required reappend.
    /// </summary>
    public bool RequiredReappend
    {
      get
      {
        return _requiredReappend;
      }
      set
      {
        if ( _requiredReappend != value )
        {
          _requiredReappend = value;
          RaisePropertyChangedEvent ( "RequiredReappend" );
        }
      }
    }

    /// <summary>
    /// Need update region on chart zoom changed.
    /// </summary>
    public virtual bool NeedUpdateRegionOnZoomChanged
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Bounds this element of Visualizer.
    /// </summary>
    public RectangleF Bounds
    {
      get
      {
        return _bounds;
      }
      protected set
      {
        _bounds = value;
      }
    }
    /// <summary>
    /// Object for the synchronization of work with Regions.
    /// </summary>
    public object RegionSynchronizationObject
    {
      get
      {
        return _regionSynchronizationObject;
      }
    }
    /// <summary>
    /// Object for update regions.
    /// </summary>
    public object UpdateRequiredRegionSynchronizationObject
    {
      get
      {
        return _updateRequiredRegionSynchronizationObject;
      }
    }

    /// <summary>
    /// The Visualizer has regions.
    /// </summary>
    public bool HasRegion
    {
      get { return _regions.Count > 0; }
    }

    #endregion

    #region Changed

    /// <summary>
    /// Call on Changed event
    /// </summary>
    public override void UpdateOnChanged ( )
    {
      Refresh ( true, true, true, true );
    }

    /// <summary>
    /// Call on RaisePropertyChanged event
    /// </summary>
    public override void UpdateOnPropertyChanged ( IList<string> changedProperties )
    {
      Refresh ( true, true, true, true );
    }

    /// <summary>
    /// Call on inner object changed
    /// </summary>
    /// <param name="innerObject">object</param>
    public override void UpdateOnInnerObjectChanged ( object innerObject )
    {
      // A change in an inner object marks the element for re-adding, which Refresh carries out
      // only for background elements.
      SetRequiredReappend ( true );
      Refresh ( true, true, true, true );
    }

    /// <summary>
    /// Call on inner object property changed
    /// </summary>
    /// <param name="innerObject">object</param>
    /// <param name="changedProperties">properties</param>
    public override void UpdateOnInnerObjectPropertyChanged ( object innerObject, IList<string> changedProperties )
    {
      SetRequiredReappend ( true );
      Refresh ( true, true, true, true );
    }

    #endregion

    #region SetProperties 

    /// <summary>
    /// Set RequiredReappend.
    /// </summary>
    /// <param name="requiredReappend">new value</param>
    public void SetRequiredReappend ( bool requiredReappend, bool raisePropertyChangedEvent = false )
    {
      // The Set methods below assign the field without the change check used by the properties,
      // and raise a property change only when asked. Without that event they trigger no refresh.
      _requiredReappend = requiredReappend;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "RequiredReappend" );
    }

    /// <summary>
    /// Set Visible.
    /// </summary>
    /// <param name="visible">new value</param>
    public void SetVisible ( bool visible, bool raisePropertyChangedEvent = false )
    {
      _visible = visible;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "Visible" );
    }

    /// <summary>
    /// Set ZoomIndependent.
    /// </summary>
    /// <param name="zoomIndependent">new value</param>
    public void SetZoomIndependent ( bool zoomIndependent, bool raisePropertyChangedEvent = false )
    {
      _zoomIndependent = zoomIndependent;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "ZoomIndependent" );
    }

    /// <summary>
    /// Set ZIndex property.
    /// </summary>
    /// <param name="zIndex">new value</param>
    public void SetZIndex ( int zIndex, bool raisePropertyChangedEvent = false )
    {
      _zIndex = zIndex;
      _correctedByShowStateZIndex = _zIndex + ( ShowState == VisualizerShowState.Normal ? 0 : 1 );
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "ZIndex" );
    }

    /// <summary>
    /// Set NeedApplyAdditions property.
    /// </summary>
    /// <param name="needApplyAdditions">new value</param>
    public void SetNeedApplyAdditions ( bool needApplyAdditions, bool raisePropertyChangedEvent = false )
    {
      _needApplyAdditions = needApplyAdditions;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "NeedApplyAdditions" );
    }

    /// <summary>
    /// Set Additions property.
    /// </summary>
    /// <param name="additions">new value</param>
    public void SetAdditions ( Dictionary<string, object> additions, bool raisePropertyChangedEvent = false )
    {
      _additions = additions;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "Additions" );
    }

    /// <summary>
    /// Set MinimumZoom property.
    /// </summary>
    /// <param name="minimumZoom">new value</param>
    public void SetMinimumZoom ( double minimumZoom, bool raisePropertyChangedEvent = false )
    {
      _minimumZoom = minimumZoom;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "MinimumZoom" );
    }

    /// <summary>
    /// Set MaximumZoom property.
    /// </summary>
    /// <param name="maximumZoom">new value</param>
    public void SetMaximumZoom ( double maximumZoom, bool raisePropertyChangedEvent = false )
    {
      _maximumZoom = maximumZoom;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "MaximumZoom" );
    }

    /// <summary>
    /// Set GroupName property.
    /// </summary>
    /// <param name="groupName">new value</param>
    public void SetGroupName ( string groupName, bool raisePropertyChangedEvent = false )
    {
      _groupName = groupName;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "GroupName" );
    }

    /// <summary>
    /// Set Hint property.
    /// </summary>
    /// <param name="hint">new value</param>
    public void SetHint ( string hint, bool raisePropertyChangedEvent = false )
    {
      _hint = hint;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "Hint" );
    }

    /// <summary>
    /// Set ShowHint property.
    /// </summary>
    /// <param name="showHint">new value</param>
    public void SetShowHint ( bool showHint, bool raisePropertyChangedEvent = false )
    {
      _showHint = showHint;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "ShowHint" );
    }

    /// <summary>
    /// Set ShowState property.
    /// </summary>
    /// <param name="showState">new value</param>
    public void SetShowState ( VisualizerShowState showState, bool raisePropertyChangedEvent = false )
    {
      _showState = showState;
      _correctedByShowStateZIndex = _zIndex + ( ShowState == VisualizerShowState.Normal ? 0 : 1 );
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "ShowState" );
    }

    /// <summary>
    /// Set IsBackground property.
    /// </summary>
    /// <param name="isBackground">new value</param>
    public void SetIsBackground ( bool isBackground, bool raisePropertyChangedEvent = false )
    {
      _isBackground = isBackground;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "IsBackground" );
    }

    /// <summary>
    /// Set CanSelect property.
    /// </summary>
    /// <param name="canSelect">new value</param>
    public void SetCanSelect ( bool canSelect, bool raisePropertyChangedEvent = false )
    {
      _canSelect = canSelect;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "CanSelect" );
    }

    /// <summary>
    /// Set AllowDrag property.
    /// </summary>
    /// <param name="allowDrag">new value</param>
    public void SetAllowDrag ( bool allowDrag, bool raisePropertyChangedEvent = false )
    {
      _allowDrag = allowDrag;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "AllowDrag" );
    }

    #endregion

    #region Methods

    /// <summary>
    /// Set Chart property.
    /// </summary>
    /// <param name="chart">new value</param>
    /// <param name="update">update charts</param>
    public virtual void SetChart ( IChart chart, bool update )
    {
      // Without an immediate chart update, regions are refreshed before returning instead, so
      // hit-testing stays current.
      SetChart ( chart, update, true, !update );
    }

    /// <summary>
    /// Set Chart property.
    /// </summary>
    /// <param name="chart">new value</param>
    /// <param name="update">update chart</param>
    /// <param name="addToChart">add visualizer to chart</param>
    /// <param name="refreshBeforExit">update regions before exit</param>
    public void SetChart ( IChart chart, bool update, bool addToChart, bool refreshBeforExit )
    {
      // Detaching from the old chart, attaching to the new one and passing the chart down to
      // children happen only when the chart really changes. The refresh at the end runs whenever
      // refreshBeforExit is set, even if the chart is unchanged.
      if ( !object.ReferenceEquals ( _chart, chart ) )
      {
        if ( !object.ReferenceEquals ( null, _chart ) )
          _chart.RemoveVisualizer ( this, update );
        _chart = chart;
        bool showable = !object.ReferenceEquals ( null, _chart );
        if ( addToChart )
          if ( showable )
            _chart.AddVisualizer ( this, update );
        // Children never trigger their own chart update. They are added to the chart only if this
        // element was added, and they refresh their regions only when a chart is present.
        for ( int i = 0; i < _childs.Count; i++ )
          _childs[ i ].SetChart ( _chart, false, 
            addToChart ? showable : false, showable );
        if ( update )
          RaisePropertyChangedEvent ( "Chart" );
      }
      if ( refreshBeforExit )
        Refresh ( false, true, true, true );
    }

    /// <summary>
    /// Move visual element of this Visualiser on point.
    /// </summary>
    /// <param name="dxOnChart"></param>
    /// <param name="dyOnChart"></param>
    public virtual void Move ( double dxOnChart, double dyOnChart ) 
    {
    }

    /// <summary>
    /// Returns a string representation of an object.
    /// </summary>
    /// <returns>A string representation of an object.</returns>
    public override string ToString ( )
    {
      if ( object.ReferenceEquals ( null, TargetObject ) )
        return base.ToString ( );
      else
        return TargetObject.ToString ( );
    }

    /// <summary>
    /// Set style.
    /// </summary>
    /// <param name="raisePropertyChangedEvent">raise property changed event</param>
    public virtual void SetStyle ( bool raisePropertyChangedEvent = true )
    {
    }

    /// <summary>
    /// Drag and drop started
    /// </summary>
    public virtual void StartDrag ( )
    {
      _dragMode = true;
      RaiseStartDragEvent ( );
    }

    /// <summary>
    /// Drag and drop finished
    /// </summary>
    public virtual void EndDrag ( bool raisePropertyChangedEvent = false )
    {
      _dragMode = false;
      if ( raisePropertyChangedEvent )
        RaisePropertyChangedEvent ( "DragMode" );
      RaiseEndDragAndDropEvent ( );
    }

    /// <summary>
    /// Apply chart shift to point in local chart coordinates
    /// </summary>
    /// <param name="shift">chart shift</param>
    /// <param name="p">point in local coordinates</param>
    /// <param name="chart">parent chart</param>
    public static PointF ApplyShiftToPoint ( ChartPoint shift, PointF p, IChart chart )
    {
      if ( !object.ReferenceEquals ( null, shift ) )
      {
        PointF shift_in_point = new PointF ( 0, 0 );
        // A shift in screen pixels (Independent) is converted as a ZoomedChart offset at the current
        // chart zoom.
        if ( shift.Unit == ChartUnit.Independent )
          shift_in_point = chart.Convert ( ChartUnit.Chart100, new ChartPoint ( ChartUnit.ZoomedChart, shift.X, shift.Y, chart.Zoom ), chart.AxisX, chart.AxisY ).GetPointF ( );
        else
          shift_in_point = chart.Convert ( ChartUnit.Chart100, shift, chart.AxisX, chart.AxisY ).GetPointF ( );
        p.X += shift_in_point.X;
        p.Y += shift_in_point.Y;
      }
      return p;
    }

    /// <summary>
    /// Apply content alignement
    /// </summary>
    /// <param name="alignment">align enum</param>
    /// <param name="size">size for align</param>
    /// <param name="p">point</param>
    public static PointF ApplyContentAlignmentToPoint ( ContentAlignment alignment, SizeF size, PointF p )
    {
      // The point is moved from the named anchor to the top-left corner. For example, MiddleCenter
      // with size 10 by 4 moves the point by (-5, -2). Unknown values leave it unchanged.
      switch ( alignment )
      {
        case ContentAlignment.TopLeft:
          break;
        case ContentAlignment.TopCenter:
          p.X -= size.Width / 2;
          break;
        case ContentAlignment.TopRight:
          p.X -= size.Width;
          break;
        case ContentAlignment.MiddleLeft:
          p.Y -= size.Height / 2;
          break;
        case ContentAlignment.MiddleCenter:
          p.X -= size.Width / 2;
          p.Y -= size.Height / 2;
          break;
        case ContentAlignment.MiddleRight:
          p.X -= size.Width;
          p.Y -= size.Height / 2;
          break;
        case ContentAlignment.BottomLeft:
          p.Y -= size.Height;
          break;
        case ContentAlignment.BottomCenter:
          p.X -= size.Width / 2;
          p.Y -= size.Height;
          break;
        case ContentAlignment.BottomRight:
          p.X -= size.Width;
          p.Y -= size.Height;
          break;
      }
      return p;
    }

    /// <summary>
    /// Calculate the angle of rotation.
    /// </summary>
    /// <param name="x1OnChart">first point X</param>
    /// <param name="y1OnChart">first point Y</param>
    /// <param name="x2OnChart">second point X</param>
    /// <param name="y2OnChart">second point Y</param>
    public static double GetTurn ( double x1OnChart, double y1OnChart, double x2OnChart, double y2OnChart )
    {
      double xOnChart = x2OnChart - x1OnChart;
      // Y is negated so that a positive value points up on screen, where Y grows downward.
      double yOnChart = -( y2OnChart - y1OnChart );
      double turn = 0;
      if ( xOnChart.Equals ( 0 ) || yOnChart.Equals ( 0 ) )
      {
        if ( xOnChart.Equals ( 0 ) && yOnChart.Equals ( 0 ) )
          turn = 0;
        else if ( xOnChart.Equals ( 0 ) )
          turn = ( yOnChart > 0 ? 0 : 180 );
        else if ( yOnChart.Equals ( 0 ) )
          turn = ( xOnChart > 0 ? 90 : 270 );
      }
      else
      {
        // The result is a bearing in degrees, clockwise from straight up: 0 up, 90 right, 180
        // down, 270 left. For example, a step of (1, 1) upward gives atan(1) = 45, and 90 - 45 =
        // 45.
        turn = Math.Atan ( yOnChart / xOnChart ) * 180 / Math.PI;
        if ( xOnChart > 0 && yOnChart > 0 )
          turn = 90 - turn;
        else if ( xOnChart < 0 && yOnChart > 0 )
          turn = 270 - turn;
        else if ( xOnChart < 0 && yOnChart < 0 )
          turn = 270 - turn;
        else if ( xOnChart > 0 && yOnChart < 0 )
          turn = 90 - turn;
      }
      return turn;
    }

    /// <summary>
    /// Get the regions of the line segment.
    /// </summary>
    /// <param name="penWidth">Thickness of lines</param>
    /// <param name="chartZoom">Chart zoom</param>
    /// <param name="zoomIndependent">Independent of zoom region</param>
    /// <param name="start">start point</param>
    /// <param name="end">end point</param>
    /// <param name="addEllipse">Add circles of points</param>
    /// <param name="lenght">The length of each region.</param>
    public static Tuple<List<IRegion>, RectangleF> GetRegionForLineSegment ( float penWidth, double chartZoom, bool zoomIndependent, PointD start, PointD end, bool addEllipse, double lenght = 0 )
    {
      return GetRegionForLineSegment ( penWidth, chartZoom, zoomIndependent, start.GetPointF ( ), end.GetPointF ( ), addEllipse, lenght );
    }

    /// <summary>
    /// Get the regions of the line segment.
    /// </summary>
    /// <param name="penWidth">Thickness of lines</param>
    /// <param name="chartZoom">Chart zoom</param>
    /// <param name="zoomIndependent">Independent of zoom region</param>
    /// <param name="start">start point</param>
    /// <param name="end">end point</param>
    /// <param name="addEllipse">Add circles of points</param>
    /// <param name="lenght">The length of each region.</param>
    public static Tuple<List<IRegion>, RectangleF> GetRegionForLineSegment ( float penWidth, double chartZoom, bool zoomIndependent, PointF start, PointF end, bool addEllipse, double lenght = 0 )
    {
      // The pad is the pen width plus one. For example, a pen width of 3 gives a pad of 4, and the
      // starting bounds are an 8 by 8 square centred on the start point.
      float width = penWidth + 1;
      RectangleF bounds = new RectangleF ( start.X - width, start.Y - width, 2 * width, 2 * width );
      // For a zoom-independent element the half-width is divided by the chart zoom, so the hit
      // area keeps a constant size on screen. For example, a pad of 4 at zoom 2 gives 4 / 4 = 1,
      // while without zoom independence it gives 2. The result is rounded up.
      if ( zoomIndependent )
        width = width / ( float )( chartZoom * 2 );
      else
        width = width / 2;
      width = ( float )Math.Ceiling ( width );
      List<IRegion> regions = new List<IRegion> ( );
      List<PointF> points = new List<PointF> ( );
      if ( start != end )
      {
        // A length of zero means one rectangle for the whole segment; otherwise the segment is
        // split into pieces of about that length, one region each.
        if ( lenght == 0 )
          points.AddRange ( new PointF[] { start, end } );
        else
          points.AddRange ( RegionService.SplitLineToParts ( new PointD ( start ), new PointD ( end ), lenght ).ConvertAll<PointF> ( ( p ) => p.GetPointF ( ) ) );
        for ( int i = 0; i < points.Count - 1; i++ )
        {
          // A piece that throws, for example when its end points are equal after splitting, is
          // skipped without a region.
          try
          {
            PointF a = points[ i ];
            PointF b = points[ i + 1 ];
            Line line = Line.LineFromTwoPoints ( new PointD ( a ), new PointD ( b ) );
            Line line_r = Line.GetPerpendicularLine ( line, a.X, a.Y );
            PointD[ ] pts_s = Line.GetPointsByDistance ( line_r, a.X, a.Y, width );
            line_r = Line.GetPerpendicularLine ( line, b.X, b.Y );
            PointD[ ] pts_e = Line.GetPointsByDistance ( line_r, b.X, b.Y, width );
            // The four corners are offset by the half-width along perpendiculars at both ends,
            // listed in order around the rectangle, with the first corner repeated to close the
            // polygon.
            List<PointD> pts = new List<PointD> ( ) { pts_s[ 0 ], pts_e[ 0 ], pts_e[ 1 ], pts_s[ 1 ], pts_s[ 0 ] };
            PointF[ ] pointfs = pts.ConvertAll<PointF> ( ( p ) => p.GetPointF ( ) ).ToArray ( );
            // The bounds of each piece are joined into the returned rectangle, which starts as the
            // start square.
            RectangleF total = bounds;
            bounds = Utils.GetBounds ( pointfs );
            // For split lines, each piece becomes its axis-aligned bounding box rather than the
            // slanted rectangle.
            if ( lenght > 0 )
            {
              pointfs = new PointF[ ]
                {
                  new PointF(bounds.Left, bounds.Top),
                  new PointF(bounds.Right, bounds.Top),
                  new PointF(bounds.Right, bounds.Bottom),
                  new PointF(bounds.Left, bounds.Bottom),
                  new PointF(bounds.Left, bounds.Top)
                };
            }
            bounds = RectangleF.Union ( total, bounds );

            regions.Add ( new PolylineRegion ( pointfs, true ) );
          }
          catch ( Exception )
          {
          }
        }
      }
      if ( addEllipse )
      {
        // Round end caps with the half-width as radius; for a segment of zero length only one
        // circle is added.
        regions.Add ( new CircleRegion ( start.X, start.Y, width, 0, true ) );
        if ( start != end )
          regions.Add ( new CircleRegion ( end.X, end.Y, width, 0, true ) );
      }

      return new Tuple<List<IRegion>, RectangleF> ( regions, bounds );
    }

    /// <summary>
    /// Get object in visualizer list.
    /// </summary>
    /// <param name="list">Visualizer list</param>
    public static List<object> GetTargetObjects ( List<Visualizer> list )
    {
      List<object> targetObjects_list = new List<object> ( );
      for ( int i = 0; i < list.Count; i++ )
      {
        if ( !object.ReferenceEquals ( null, list[ i ].TargetObject ) )
        {
          // Target objects are deduplicated by reference, keeping first-seen order; elements with
          // no target object are skipped.
          bool exists = false;
          for ( int j = 0; j < targetObjects_list.Count; j++ )
            if ( object.ReferenceEquals ( targetObjects_list[ j ], list[ i ].TargetObject ) )
            {
              exists = true;
              break;
            }
          if ( !exists )
            targetObjects_list.Add ( list[ i ].TargetObject );
        }
      }
      return targetObjects_list;
    }

    /// <summary>
    /// Populates a list of visualizer under the point.
    /// </summary>
    /// <param name="visualizers">[out] visualizer list</param>
    /// <param name="xOnChart100">point X</param>
    /// <param name="yOnChart100">point Y</param>
    /// <param name="vs">Visualizer list</param>
    public static void GetVisualizers ( List<IVisualizer> visualizers, float xOnChart100, float yOnChart100, List<IVisualizer> vs )
    {
      if ( vs.Count > 0 )
      {
        // The list is scanned from last to first, so the result lists the elements last in the
        // list first.
        for ( int i = vs.Count - 1 ; i >= 0 ; i-- )
          try
          {
            IVisualizer v = vs[ i ];
            // An empty Bounds never excludes an element; the precise region test under the region
            // lock decides. Exceptions from one element are swallowed so the others are still
            // tested.
            if ( v.CanSelect && v.Visible && v.HasRegion && 
                 ( v.Bounds.IsEmpty || v.Bounds.Contains ( xOnChart100, yOnChart100 ) ) )
              lock ( v.RegionSynchronizationObject )
              {
                if ( v.IsVisible ( xOnChart100, yOnChart100 ) )
                  visualizers.Add ( v );
              }
          }
          catch
          {
          }
      }
    }

    /// <summary>
    /// Clear regions.
    /// </summary>
    public virtual List<IRegion> ClearRegions ( )
    {
      lock ( _regionSynchronizationObject )
        _regions.Clear ( );
      return _regions;
    }

    /// <summary>
    /// Set new regions.
    /// </summary>
    /// <param name="newRegions">New regions.</param>
    public virtual List<IRegion> SetRegions ( List<IRegion> newRegions )
    {
      lock ( _regionSynchronizationObject )
      {
        _regions.Clear ( );
        if ( !object.ReferenceEquals ( null, newRegions ) )
          _regions.AddRange ( newRegions );
      }
      return _regions;
    }

    /// <summary>
    /// Set new regions.
    /// </summary>
    /// <param name="newRegion">New regions.</param>
    public virtual List<IRegion> SetRegions ( IRegion newRegion )
    {
      lock ( _regionSynchronizationObject )
      {
        _regions.Clear ( );
        if ( !object.ReferenceEquals ( null, newRegion ) )
          _regions.Add ( newRegion );
      }
      return _regions;
    }

    /// <summary>
    /// Set regions for update.
    /// </summary>
    /// <param name="newRegions">new regions</param>
    public virtual List<IRegion> SetUpdateRequiredRegions ( List<IRegion> newRegions )
    {
      lock ( _updateRequiredRegionSynchronizationObject )
      {
        _updateRequiredRegions.Clear ( );
        _updateRequiredRegions.AddRange ( newRegions );
      }
      return _updateRequiredRegions;
    }

    /// <summary>
    /// Return regions associated with this object.
    /// </summary>
    /// <param name="setRegions">automatically apply</param>
    public virtual List<IRegion> GetRegions ( bool setRegions = true )
    {
      // This locks on the instance, while other members use the region lock objects; SetRegions
      // inside takes the region lock as well.
      lock ( this )
      {
        // A hidden element, or one under a hidden owner, gets an empty region list, which removes
        // it from hit-testing.
        if ( !Visible )
          return setRegions ? SetRegions ( new List<IRegion> ( ) ) : new List<IRegion> ( );
        return ExecuteGetRegions ( setRegions );
      }
    }

    /// <summary>
    /// Return regions associated with this object.
    /// </summary>
    /// <param name="setRegions">automatically apply</param>
    protected virtual List<IRegion> ExecuteGetRegions ( bool setRegions = true )
    {
      return new List<IRegion> ( );
    }

    /// <summary>
    /// Return copy of regions.
    /// </summary>
    public List<IRegion> GetRegionsCopy ( )
    {
      if ( object.ReferenceEquals ( null, _regions ) )
        return null;
      List<IRegion> result;
      lock ( _regionSynchronizationObject )
      {
        result = new List<IRegion> ( _regions.Count );
        for ( int i = 0; i < _regions.Count; i++ )
          if ( object.ReferenceEquals ( null, _regions[ i ] ) )
            result.Add ( null );
          else
          {
            try
            {
              // A region whose Clone throws is left out, so the copy can be shorter than the
              // source; null entries are kept as nulls.
              result.Add ( ( IRegion )_regions[ i ].Clone ( ) );
            }
            catch
            {
            }
          }
      }
      return result;
    }

    /// <summary>
    /// Return copy regions for update.
    /// </summary>
    public List<IRegion> GetUpdateRequiredRegionsCopy ( )
    {
      if ( object.ReferenceEquals ( null, _updateRequiredRegions ) )
        return null;
      List<IRegion> result;
      lock ( _updateRequiredRegionSynchronizationObject )
      {
        result = new List<IRegion> ( _updateRequiredRegions.Count );
        for ( int i = 0; i < _updateRequiredRegions.Count; i++ )
          if ( object.ReferenceEquals ( null, _updateRequiredRegions[ i ] ) )
            result.Add ( null );
          else
          {
            try
            {
              result.Add ( ( IRegion )_updateRequiredRegions[ i ].Clone ( ) );
            }
            catch
            {
            }
          }
      }
      return result;
    }

    /// <summary>
    /// Update.
    /// </summary>
    public virtual void Update ( )
    {
      if ( object.ReferenceEquals ( null, _chart ) )
        return;
      // The chart receives a copy, so the pending list can be cleared here without changing what
      // the chart holds.
      _chart.UpdateRegions ( GetUpdateRequiredRegionsCopy ( ) );

      lock ( _updateRequiredRegionSynchronizationObject )
        _updateRequiredRegions.Clear ( );
    }

    /// <summary>
    /// Update paint data.
    /// </summary>
    protected virtual void UpdatePaintData ( )
    {
    }

    /// <summary>
    /// Update childs
    /// </summary>
    protected virtual void UpdateChilds ( )
    {
    }

    /// <summary>
    /// Update all.
    /// </summary>
    /// <param name="updateChart">update chart</param>
    /// <param name="updatePaintData">update paint data</param>
    /// <param name="updateChilds">update childs</param>
    /// <param name="updateRegions">update regions</param>
    public virtual void Refresh ( bool updateChart = true, bool updatePaintData = true, bool updateChilds = true, bool updateRegions = true )
    {
      // While the base class reports update mode, Refresh does nothing at all, so a batch of
      // changes is flushed only by a later Refresh call.
      if ( InUpdateMode )
        return;
      // Old regions are collected before regeneration and new ones after it, so the list handed to
      // the chart covers both where the element was and where it now is; dropping either half
      // leaves stale or missing areas on screen.
      List<IRegion> ownerRegions = new List<IRegion> ( );
      List<IRegion> chartRegions;
      if ( updateRegions )
      {
        if ( _regions.Count > 0 )
          ownerRegions.AddRange ( _regions );
        for ( int i = 0; i < _childs.Count; i++ )
        {
          try
          {
            // This reads the child's current region list directly instead of calling GetRegions,
            // so it captures the regions from before this refresh.
            chartRegions = _childs[ i ]._regions;
            if ( !object.ReferenceEquals ( null, chartRegions ) )
              ownerRegions.AddRange ( chartRegions );
          }
          catch ( Exception exc )
          {
            Utils.Log.Add ( exc );
          }
        }
      }
      if ( updatePaintData )
      {
        try
        {
          UpdatePaintData ( );
        }
        catch ( Exception exc )
        {
          Utils.Log.Add ( exc );
        }
      }
      if ( updateChilds )
      {
        try
        {
          UpdateChilds ( );
        }
        catch ( Exception exc )
        {
          Utils.Log.Add ( exc );
        }
      }
      if ( updateRegions )
      {
        try
        {
          // GetRegions replaces _regions under the region lock, so the read of _regions on the
          // next lines sees the freshly computed set.
          GetRegions ( );
        }
        catch ( Exception exc )
        {
          Utils.Log.Add ( exc );
        }
        if ( _regions.Count > 0 )
          ownerRegions.AddRange ( _regions );
        for ( int i = 0; i < _childs.Count; i++ )
        {
          try
          {
            // Each child's GetRegions also stores its new regions, so child hit-testing is updated
            // here as well as the chart's update area.
            chartRegions = _childs[ i ].GetRegions ( );
            if ( !object.ReferenceEquals ( null, chartRegions ) )
              ownerRegions.AddRange ( chartRegions );
          }
          catch ( Exception exc )
          {
            Utils.Log.Add ( exc );
          }
        }
        // The combined old and new regions are stored for Update, which passes a copy to the chart
        // and then clears this list.
        SetUpdateRequiredRegions ( ownerRegions );
      }
      // Re-adding to the chart happens only for background elements flagged by an inner-object
      // change. The flag is cleared first because ReappendToChart calls SetChart, which refreshes
      // again and would otherwise re-enter this branch.
      if ( updateRegions && IsBackground && RequiredReappend )
      {
        SetRequiredReappend ( false );
        ReappendToChart ( updateChart );
        // ReappendToChart already refreshed the chart, or started a background update, so a second
        // Update call is skipped.
        updateChart = false;
      }
      if ( updateChart )
        Update ( );
    }

    /// <summary>
    /// Re-add to chart.
    /// </summary>
    /// <param name="update">update chart</param>
    public virtual void ReappendToChart ( bool update = true )
    {
      if ( object.ReferenceEquals ( null, Chart ) || InUpdateMode )
        return;
      IChart chart = Chart;
      // Removing and then adding again puts the element back in the chart's collection, which
      // refreshes its place in the drawing order. Background elements are added without an
      // immediate update; when update is requested they ask the chart for a background redraw
      // instead.
      SetChart ( null, false );
      SetChart ( chart, !IsBackground );
      if ( IsBackground )
        if ( update )
          Chart.StartBackgroundUpdate ( UpdateBackgroundReason.Change );
    }

    /// <summary>
    /// Is the region in view of visualizer.
    /// </summary>
    /// <param name="rectangle">Region</param>
    public bool IsVisible ( RectangleF rectangle )
    {
      // A rectangle matches on any region that crosses it, any corner inside a region, or a region
      // bounding box that overlaps it.
      PointF[] ps = Utils.GetPointsFromRectangle ( rectangle );
      lock ( _regionSynchronizationObject )
        for ( int i = 0; i < _regions.Count; i++ )
          if ( !object.ReferenceEquals ( null, _regions[ i ] ) )
          {
            if ( _regions[ i ].IsRectangleIntersect ( rectangle ) )
              return true;
            for ( int n = 0; n < ps.Length; n++ )
              if ( _regions[ i ].IsPointInside ( ps[ n ] ) )
                return true;
            if ( !RectangleF.Intersect ( _regions[ i ].GetBounds ( null ), rectangle ).IsEmpty )
              return true;
          }
      return false;
    }

    /// <summary>
    /// Is the point in the field of view.
    /// </summary>
    /// <param name="xOnChart100">x</param>
    /// <param name="yOnChart100">y</param>
    public bool IsVisible ( float xOnChart100, float yOnChart100 )
    {
      lock ( _regionSynchronizationObject )
        for ( int i = 0; i < _regions.Count; i++ )
          if ( !object.ReferenceEquals ( null, _regions[ i ] ) )
            if ( _regions[ i ].IsPointInside ( xOnChart100, yOnChart100, _chart.Zoom ) )
              return true;
      return false;
    }

    /// <summary>
    /// check intersects with region
    /// </summary>
    /// <param name="region">region</param>
    /// <returns></returns>
    public bool IsIntersects ( IRegion region )
    {
      // Regions are copied under the lock and tested outside it, so a long intersection test does
      // not block region updates.
      List<IRegion> list = new List<IRegion> ( );
      IRegion ownRegion;
      lock ( _regionSynchronizationObject )
        list.AddRange ( _regions );
      for ( int i = 0; i < list.Count; i++ )
      {
        ownRegion = list[ i ];
        if ( ownRegion.IsIntersects ( region ) )
          return true;
      }
      return false;
    }

    /// <summary>
    /// Sees whether this zoom.
    /// </summary>
    /// <param name="zoom">Значение зуметра</param>
    public bool IsVisibleOnZoom ( double zoom )
    {
      // Both limits are inclusive; by default the range runs from 0 to double.MaxValue.
      return _minimumZoom <= zoom && zoom <= _maximumZoom;
    }

    /// <summary>
    /// Делит многоугольник на участки.
    /// </summary>
    /// <param name="points">Рамка многоугольника</param>
    public static List<List<PointF>> Tess ( List<PointF> points )
    {
      List<List<PointF>> result = new List<List<PointF>> ( );
      try
      {
        var polygon = new LibTessDotNet.Polygon ( points.ConvertAll<LibTessDotNet.PolygonPoint> ( ( p ) => new LibTessDotNet.PolygonPoint ( ) { X = p.X, Y = p.Y } ) );
        var pts = new LibTessDotNet.ContourVertex [ polygon.Count ];
        for ( int i=0; i < polygon.Count; i++ )
          pts [ i ].Position = new LibTessDotNet.Vec3 ( ) { X = polygon [ i ].X, Y = polygon [ i ].Y };

        var tess = new LibTessDotNet.Tess ( );
        tess.AddContour ( pts, polygon.Orientation );

        // Each output polygon is given at most this many vertex slots, and never more than 2000.
        // Slots a polygon does not use hold -1 and are skipped below.
        var cont_cnt = Math.Min ( 2000, polygon.Count );
        // With the even-odd rule, areas enclosed an even number of times, such as the inner part
        // of a self-crossing outline, are left out of the result.
        tess.Tessellate ( LibTessDotNet.WindingRule.EvenOdd, LibTessDotNet.ElementType.Polygons, cont_cnt );

        int index;
        List<PointF> contour;
        for ( int i = 0; i < tess.ElementCount; ++i )
        {
          result.Add ( contour = new List<PointF> ( ) );
          for ( int j=0; j<cont_cnt; j++)
            if( ( index = tess.Elements [ i * cont_cnt + j ] ) != -1 )
              contour.Add ( new PointF ( tess.Vertices [ index ].Position.X, tess.Vertices [ index ].Position.Y ) );
        }
      }
      catch ( Exception exc )
      {
        // On failure the polygons finished so far are returned, which may be an empty list.
        Utils.Log.Add ( exc );
      }
      return result;
    }

    #endregion

    #region IVisualizer.Tag

    object IVisualizer.Tag { get { return Tag; } set { Tag = value; } }

    #endregion
  }
}
