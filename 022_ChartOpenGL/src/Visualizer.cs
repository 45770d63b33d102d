/*
 * Base class for objects drawn on an OpenGL chart. It holds display state such as visibility,
 * z-order, show state, zoom range, hint and group, keeps a list of hit-test regions under its own
 * lock, and joins itself and its children to an owning chart. A refresh runs UpdatePaintData, then
 * UpdateChilds, then GetRegions for itself and each child. It then either reappends a background
 * item to the chart or asks the chart to update regions. Painting and region building both lock
 * the instance itself. Static helpers give point offsets, alignment, turn angles, line hit
 * regions, tessellation, hit queries and sort order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BaseCommonLibrary;
using LibTessDotNet;

namespace Chart.OpenGL
{
	/// <summary>
	/// Derives from BaseBeginEndUpdateClass, whose InUpdateMode makes Refresh and ReappendToChart
	/// return at once. Region changes made between begin and end update are therefore not rebuilt
	/// here.
	/// </summary>
	public abstract class Visualizer : BaseBeginEndUpdateClass
	{
		#region Static Methods

		/// <summary>
		/// Shifts p (Chart100) by an offset converted to Chart100. An Independent shift is in screen
		/// pixels and is turned into chart units at the current zoom. A null shift returns p unchanged.
		/// </summary>
		public static PointF ApplyShiftToPoint(ChartPoint shift, PointF p, OpenGLChart chart)
		{
			if (!ReferenceEquals(null, shift))
			{
				var shiftPointF = new PointF();
				if (shift.Unit == ChartUnit.Independent)
				{
					// A pixel offset is wrapped as a ZoomedChart point carrying the current zoom,
					// so the conversion to Chart100 scales it by that zoom.
					var shiftPoint = chart.Convert(ChartUnit.Chart100, new ChartPoint(ChartUnit.ZoomedChart, shift.X, shift.Y, chart.Zoom, 0, 0), chart.AxisX, chart.AxisY);
					shiftPointF = shiftPoint.GetPointF();
				}
				else
				{
					var shiftPoint = chart.Convert(ChartUnit.Chart100, shift, chart.AxisX, chart.AxisY);
					shiftPointF = shiftPoint.GetPointF();
				}
				// PointF is a struct, so p is the caller's value copied; only the returned point
				// carries the shift.
				p.X += shiftPointF.X;
				p.Y += shiftPointF.Y;
			}
			return p;
		}

		/// <summary>
		/// Treats p as an anchor and returns the top-left corner of a box of the given size placed
		/// around it. For example, MiddleCenter with size 10x4 at (50,20) gives (45,18). TopLeft
		/// and any value not listed return p unchanged.
		/// </summary>
		public static PointF ApplyContentAlignmentToPoint(ContentAlignment alignment, SizeF size, PointF p)
		{
			switch (alignment)
			{
                case ContentAlignment.TopLeft:
                    break;
                case ContentAlignment.TopCenter:
                    {
                        p.X -= size.Width / 2;
                        break;
                    }

                case ContentAlignment.TopRight:
                    {
                        p.X -= size.Width;
                        break;
                    }

                case ContentAlignment.MiddleLeft:
                    {
                        p.Y -= size.Height / 2;
                        break;
                    }

                case ContentAlignment.MiddleCenter:
                    {
                        p.X -= size.Width / 2;
                        p.Y -= size.Height / 2;
                        break;
                    }

                case ContentAlignment.MiddleRight:
                    {
                        p.X -= size.Width;
                        p.Y -= size.Height / 2;
                        break;
                    }

                case ContentAlignment.BottomLeft:
                    {
                        p.Y -= size.Height;
                        break;
                    }

                case ContentAlignment.BottomCenter:
                    {
                        p.X -= size.Width / 2;
                        p.Y -= size.Height;
                        break;
                    }

                case ContentAlignment.BottomRight:
                    {
                        p.X -= size.Width;
                        p.Y -= size.Height;
                        break;
                    }
            }
			return p;
		}

		/// <summary>
		/// Returns a bearing in degrees in [0,360), measured clockwise from "up", with y negated so
		/// that a smaller y counts as up. Moving to a smaller y gives 0, a larger x gives 90, a
		/// larger y gives 180 and a smaller x gives 270.
		/// </summary>
		public static double GetTurn(double x1OnChart, double y1OnChart, double x2OnChart, double y2OnChart)
		{
			var dx = x2OnChart - x1OnChart;
			var dy = -(y2OnChart - y1OnChart);
			var angle = 0D;
			// Axis-aligned moves are settled here so Atan never divides by a zero dx. Two equal
			// points give 0.
			if (dx.Equals(0) || dy.Equals(0))
			{
				if (dx.Equals(0) && dy.Equals(0)) angle = 0;
				else if (dx.Equals(0)) angle = dy > 0 ? 0 : 180;
				else if (dy.Equals(0)) angle = dx > 0 ? 90 : 270;
			}
			else
			{
				// Atan gives the angle from the x axis in (-90,90), and each quadrant turns it
				// into the clockwise bearing. Worked cases: dx=1,dy=1 gives 90-45=45. dx=-1,dy=1
				// gives 270-(-45)=315. dx=-1,dy=-1 gives 270-45=225. dx=1,dy=-1 gives
				// 90-(-45)=135.
				angle = Math.Atan(dy/dx)*180/Math.PI;
				if (dx > 0 && dy > 0) angle = 90 - angle;
				else if (dx < 0 && dy > 0) angle = 270 - angle;
				else if (dx < 0 && dy < 0) angle = 270 - angle;
				else if (dx > 0 && dy < 0) angle = 90 - angle;
			}
			return angle;
		}

		public static Tuple<List<BaseCommonLibrary.IRegion>, RectangleF> GetRegionForLineSegment(float penWidth, double chartZoom, bool zoomIndependent, PointD start, PointD end, bool addEllipse, double lenght = 0)
		{
			// Converts both ends to PointF, so the double coordinates are narrowed to float before
			// the regions are built.
			return GetRegionForLineSegment(penWidth, chartZoom, zoomIndependent, start.GetPointF(), end.GetPointF(), addEllipse, lenght);
		}

		/// <summary>
		/// Builds hit-test regions around a line: one quad per piece, offset by half the pen width
		/// plus one to each side, with optional end circles. When zoomIndependent is set, the
		/// margin is divided by zoom so it keeps a constant screen size. The returned bounds cover
		/// a square around start joined with every piece built.
		/// </summary>
		public static Tuple<List<BaseCommonLibrary.IRegion>, RectangleF> GetRegionForLineSegment(float penWidth, double chartZoom, bool zoomIndependent, PointF start, PointF end, bool addEllipse, double lenght = 0)
		{
			// The starting bounds use the full penWidth+1 before it is halved. For equal start and
			// end points, these bounds are all that is returned.
			float distance = penWidth + 1;
			var bounds = new RectangleF(start.X - distance, start.Y - distance, 2*distance, 2*distance);
			// For example, penWidth 3 gives 4. That is 4/(2*2)=1 at zoom 2 when zoom-independent,
			// or 4/2=2 otherwise. The Ceiling step then keeps any positive margin at 1 or more,
			// even at a very high zoom.
			if (zoomIndependent) distance /= (float) (chartZoom*2);
			else distance /= 2;
			distance = (float) Math.Ceiling(distance);
			var regions = new List<BaseCommonLibrary.IRegion>();
			var pointfs = new List<PointF>();
			if (start != end)
			{
				// A zero length gives one piece from start to end. Any other value lets
				// RegionService.SplitLineToParts produce the chain of points, and each
				// neighbouring pair becomes a piece.
				if (lenght == 0)
				{
					pointfs.AddRange(new[] {start, end});
				}
				else
				{
					pointfs.AddRange(RegionService.SplitLineToParts(new PointD(start), new PointD(end), lenght).ConvertAll(p => p.GetPointF()));
				}

				for (int i = 0; i < pointfs.Count-1; i++)
				{
					// A piece whose line maths throws is skipped. It adds no region and does not
					// widen the bounds.
					try
					{
						var p = pointfs[i];
						var nextP = pointfs[i + 1];
						var segment1 = BaseCommonLibrary.Line.LineFromTwoPoints(new PointD(p), new PointD(nextP));
						var segment1perpendicular = BaseCommonLibrary.Line.GetPerpendicularLine(segment1, p.X, p.Y);
						var segment1Points = BaseCommonLibrary.Line.GetPointsByDistance(segment1perpendicular, p.X, p.Y, distance);
						segment1perpendicular = BaseCommonLibrary.Line.GetPerpendicularLine(segment1, nextP.X, nextP.Y);
						var segment1nextPoints = BaseCommonLibrary.Line.GetPointsByDistance(segment1perpendicular, nextP.X, nextP.Y, distance);
						// Walks side 0 at p, side 0 at nextP, side 1 at nextP and side 1 at p,
						// then repeats the first corner. This traces the quad around the piece as
						// a closed ring without crossing itself.
						var polyline = new List<PointD>
						{
							segment1Points[0],
							segment1nextPoints[0],
							segment1nextPoints[1],
							segment1Points[1],
							segment1Points[0]
						};
						var pointfArray = polyline.ConvertAll(_ => _.GetPointF()).ToArray();
						// The running union is kept in total because bounds is reused for this
						// piece's own box before the two are joined.
						var total = bounds;
						bounds = BaseCommonLibrary.Utils.GetBounds(pointfArray);
						// Split lines store each piece as its axis-aligned bounding box rather
						// than the tilted quad. For diagonal pieces this box is larger.
						if (lenght > 0)
						{
							pointfArray = new[]
							{
								new PointF(bounds.Left, bounds.Top),
								new PointF(bounds.Right, bounds.Top),
								new PointF(bounds.Right, bounds.Bottom),
								new PointF(bounds.Left, bounds.Bottom),
								new PointF(bounds.Left, bounds.Top)
							};
						}
						bounds = RectangleF.Union(total, bounds);
						regions.Add(new PolylineRegion(pointfArray, true));
					}
					catch (Exception)
					{
					}
				}
			}
			// The end circles use the final margin as their radius, but they do not widen the
			// returned bounds. The end circle is left out when both points coincide, so the same
			// circle is not added twice.
			if (addEllipse)
			{
				regions.Add(new CircleRegion(start.X, start.Y, distance, 0, true));
				if (start != end) regions.Add(new CircleRegion(end.X, end.Y, distance, 0, true));
			}
			return new Tuple<List<BaseCommonLibrary.IRegion>, RectangleF>(regions, bounds);
		}

		/// <summary>
		/// Collects the distinct non-null TargetObject values, compared by reference, in first-seen
		/// order. The lookup is a linear scan, so the cost grows with the square of the list size.
		/// </summary>
		public static List<object> GetTargetObjects(List<Visualizer> list)
		{
			var res = new List<object>();
			for (int i = 0; i < list.Count; i++)
			{
				if (!ReferenceEquals(null, list[i].TargetObject))
				{
					var exists = false;
					for (int j = 0; j < res.Count; j++)
					{
						if (ReferenceEquals(res[j], list[i].TargetObject))
						{
							exists = true;
							break;
						}
					}
					if (!exists) res.Add(list[i].TargetObject);
				}
			}
			return res;
		}

		/// <summary>
		/// Walks vs from last to first and appends every hit to visualizers. When vs is sorted
		/// ascending by SortVisualizers, the topmost items therefore come first. Empty Bounds skips
		/// the cheap box test, and any exception for one item only drops that item.
		/// </summary>
		public static void GetVisualizers(List<Visualizer> visualizers, float xOnChart100, float yOnChart100, List<Visualizer> vs)
		{
			if (vs.Count == 0) return;
			for (int i = vs.Count - 1; i >= 0; i--)
			{
				try
				{
					var v = vs[i];
					if (v.CanSelect && v.Visible && v.HasRegion)
					{
						if (!v.Bounds.IsEmpty && !v.Bounds.Contains(xOnChart100, yOnChart100)) continue;
						// IsVisible takes the same region lock again. Monitor locks are
						// re-entrant, so the nested lock on the same thread does not block.
						lock (v.RegionSynchronizationObject)
						{
							if (v.IsVisible(xOnChart100, yOnChart100)) visualizers.Add(v);
						}
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Splits a polygon into convex pieces with LibTessDotNet, using the even-odd winding rule.
		/// Each piece has at most min(2000, point count) vertices. If an exception occurs, it is
		/// logged and the pieces built so far are returned.
		/// </summary>
		public static List<List<PointF>> Tess(List<PointF> points)
		{
			var res = new List<List<PointF>>();
			try
			{
				var polygon = new LibTessDotNet.Polygon(points.ConvertAll(p => new PolygonPoint { X = p.X, Y = p.Y }));
				// ContourVertex is a struct, and setting Position through the array element
				// changes the stored element in place.
				var contour = new ContourVertex[polygon.Count];
				for (int i = 0; i < polygon.Count; i++)
				{
					contour[i].Position = new Vec3 { X = polygon[i].X, Y = polygon[i].Y };
				}
				var tess = new LibTessDotNet.Tess();
				tess.AddContour(contour, polygon.Orientation);
				var index = 0;
				var polygonSize = Math.Min(2000, polygon.Count);
				// In Polygons mode each element takes polygonSize slots in Elements, and unused
				// slots hold -1. That layout is why the index below is i*polygonSize+j and why -1
				// entries are skipped.
				tess.Tessellate(WindingRule.EvenOdd, ElementType.Polygons, polygonSize);
				for (var i = 0; i < tess.ElementCount; i++)
				{
					res.Add(new List<PointF>());
					for (var j = 0; j < polygonSize; j++)
					{
						index = tess.Elements[(i * polygonSize) + j];
						if (index != -1)
						{
							res[i].Add(new PointF(tess.Vertices[index].Position.X, tess.Vertices[index].Position.Y));
						}
					}
				}
			}
			catch (Exception exc)
			{
				BaseCommonLibrary.Utils.Log.Add(exc);
			}
			return res;
		}

		#endregion

		#region Ctor

		protected Visualizer()
		{
			// Each new instance takes the next value of a shared counter, starting at 1. The
			// increment is atomic, so instances created on different threads get different Ids.
			Id = System.Threading.Interlocked.Increment(ref _currentId);
			// Configures the base change handling: events and inner-object change processing are
			// enabled, and property-changed raising in EndUpdate is disabled.
			base.SetAllowRaiseEvents(true, false);
			base.SetAllowProcessInnerChangedEvents(true, false);
			SetRaisePropertyChangedEventsInEndUpdate(false, false);
		}

		/// <summary>
		/// The override ignores every request and returns 0, so the inherited object id can only be
		/// set through OriginalSetObjectId.
		/// </summary>
		public override long SetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
		{
			//do nothing. Id управляется только интерлоком
			return 0;
		}

		#endregion

		/// <summary>
		/// Calls the base implementation directly and so bypasses the no-op override above.
		/// </summary>
		public long OriginalSetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
		{
			return base.SetObjectId(value, returnIfAlreadyHasValue);
		}

		#region Fields, Events

		public int Id { get; set; }
		protected bool _visible = true;
		private bool _canSelect = true;
		private string _hint = string.Empty;
		private string _groupName = "Default";
		private readonly List<Visualizer> _childs = new List<Visualizer>();
		private bool _needApplyAdditions = true;
		/// <summary>
		/// With _minimumZoom at 0, a new visualizer counts as visible at any zoom from 0 up.
		/// </summary>
		private double _maximumZoom = double.MaxValue;

		/// <summary>
		/// Marks the compiler-made backing field NonSerialized, so subscribers are not serialized
		/// with the visualizer.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler Moved;

		[field: NonSerialized]
		public event EventHandler StartDragAndDrop;

		[field: NonSerialized]
		public event EventHandler EndDragAndDrop;

		#endregion

		#region Services

		protected void RaiseMovedEvent()
		{
			if (Moved != null)
			{
				Moved(this, EventArgs.Empty);
			}
		}

		protected void RaiseStartDragEvent()
		{
			if (StartDragAndDrop != null)
			{
				StartDragAndDrop(this, EventArgs.Empty);
			}
		}

		protected void RaiseEndDragAndDropEvent()
		{
			if (EndDragAndDrop != null)
			{
				EndDragAndDrop(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The base class has no target object. ToString and GetTargetObjects fall back or skip
		/// when this is null.
		/// </summary>
		public virtual object TargetObject
		{
			get { return null; }
		}

		/// <summary>
		/// Resets this object first, then recurses depth-first through every child.
		/// </summary>
		public virtual void ResetTargetObject()
		{
			ExecuteResetTargetObject();
			for (int i = 0; i < _childs.Count; i++)
			{
				_childs[i].ResetTargetObject();
			}
		}

		public virtual void ExecuteResetTargetObject()
		{
		}

		public OpenGLChart Chart
		{
			get { return _chart; }
		}

		public OpenGLChart OpenGLChart
		{
			get { return Chart; }
		}

		public BaseStyle Style
		{
			get { return _style; }
			set { SetStyle(value); }
		}

		/// <summary>
		/// The style must not be null, because its ZIndex is read at once. ZIndex, MinZoom and
		/// MaxZoom are copied from it without raising their own property events.
		/// </summary>
		public void SetStyle(BaseStyle style, bool raisePropertyChangedEvent = false)
		{
			_style = style;
			SetZIndex(_style.ZIndex, false);
			SetMinimumZoom(_style.MinZoom, false);
			SetMaximumZoom(_style.MaxZoom, false);
			if (raisePropertyChangedEvent)
			{
				RaisePropertyChangedEvent("Style");
			}
		}

		public IAxis AxisX
		{
			// An axis set on this visualizer wins. Otherwise the chart's axis is used, and with no
			// chart the result is null. Setting null restores the fallback.
			get { if (ReferenceEquals(null, _axisX)) { if (ReferenceEquals(null, _chart)) return null; return _chart.AxisX; } return _axisX; }
			set { _axisX = value; RaisePropertyChangedEvent("AxisX"); }
		}

		public IAxis AxisY
		{
			get { if (ReferenceEquals(null, _axisY)) { if (ReferenceEquals(null, _chart)) return null; return _chart.AxisY; } return _axisY; }
			set { _axisY = value; RaisePropertyChangedEvent("AxisY"); }
		}

		public int ZIndex
		{
			get { return _zIndex; }
			set
			{
				// The property setter only accepts positive values. SetZIndex stores any value,
				// including 0 or a negative one.
				if (_zIndex != value && value > 0)
				{
					_zIndex = value;
					// CorrectedZIndex lifts items not in the Normal state by one, so they draw above
					// normal items of the same ZIndex. Every setter of ZIndex or ShowState must
					// recompute it.
					_correctedByShowStateZIndex = _zIndex + (ShowState == VisualizerShowState.Normal ? 0 : 1);
					RaisePropertyChangedEvent("ZIndex");
				}
			}
		}

		public int CorrectedZIndex
		{
			get { return _correctedByShowStateZIndex; }
		}

		public virtual bool Visible
		{
			// Effective visibility needs this flag and every owner up the Owner chain to be
			// visible. The setter compares and stores only the local flag.
			get { return _visible && (ReferenceEquals(null, _owner) || _owner.Visible); }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					RaisePropertyChangedEvent("Visible");
				}
			}
		}

		public bool VisibleWithoutOwner
		{
			get { return _visible; }
		}

		public VisualizerShowState ShowState
		{
			get { return _showState; }
			set
			{
				if (_showState != value)
				{
					_showState = value;
					// Keeps CorrectedZIndex one above ZIndex whenever the state is not Normal.
					_correctedByShowStateZIndex = _zIndex + (ShowState == VisualizerShowState.Normal ? 0 : 1);
					RaisePropertyChangedEvent("ShowState");
				}
			}
		}

		public bool IsBackground
		{
			// Reports background only while in the Normal state, whatever the stored flag is.
			get { return ShowState == VisualizerShowState.Normal && _isBackground; }
			set
			{
				if (_isBackground != value)
				{
					_isBackground = value;
					RaisePropertyChangedEvent("IsBackground");
				}
			}
		}

		public bool CanSelect
		{
			get { return _canSelect; }
			set
			{
				if (_canSelect != value)
				{
					_canSelect = value;
					RaisePropertyChangedEvent("CanSelect");
				}
			}
		}

		public bool AllowDrag
		{
			get { return _allowDrag; }
			set
			{
				if (_allowDrag != value)
				{
					_allowDrag = value;
					RaisePropertyChangedEvent("AllowDrag");
				}
			}
		}

		public string Code
		{
			get { return _code; }
			set
			{
				if (_code != value)
				{
					_code = value;
					RaisePropertyChangedEvent("Code");
				}
			}
		}

		public string Hint
		{
			get { return _hint; }
			set
			{
				if (_hint != value)
				{
					_hint = value;
					RaisePropertyChangedEvent("Hint");
				}
			}
		}

		public bool ShowHint
		{
			get { return _showHint; }
			set
			{
				if (_showHint != value)
				{
					_showHint = value;
					RaisePropertyChangedEvent("ShowHint");
				}
			}
		}

		public string GroupName
		{
			get { return _groupName; }
			set
			{
				if (_groupName != value)
				{
					_groupName = value;
					RaisePropertyChangedEvent("GroupName");
				}
			}
		}

		public List<Visualizer> Childs
		{
			get { return _childs; }
		}

		/// <summary>
		/// Setting an owner does not add this visualizer to that owner's Childs list. Visibility
		/// follows Owner, while refresh, chart joining and target reset follow Childs.
		/// </summary>
		public Visualizer Owner
		{
			get { return _owner; }
			set
			{
				if (!ReferenceEquals(_owner, value))
				{
					_owner = value;
					RaisePropertyChangedEvent("Owner");
				}
			}
		}

		public double MinimumZoom
		{
			get { return _minimumZoom; }
			set { if (!_minimumZoom.Equals(value)) { _minimumZoom = value; RaisePropertyChangedEvent("MinimumZoom"); } }
		}

		public double MaximumZoom
		{
			get { return _maximumZoom; }
			set { if (!_maximumZoom.Equals(value)) { _maximumZoom = value; RaisePropertyChangedEvent("MaximumZoom"); } }
		}

		public virtual bool ZoomIndependent
		{
			get { return _zoomIndependent; }
			set
			{
				if (_zoomIndependent != value)
				{
					_zoomIndependent = value;
					RaisePropertyChangedEvent("ZoomIndependent");
				}
			}
		}

		public bool NeedApplyAdditions
		{
			get { return _needApplyAdditions; }
			set { _needApplyAdditions = value; }
		}

		/// <summary>
		/// Stays null until SetAdditions is called, because the field has no initializer.
		/// </summary>
		public Dictionary<string, object> Additions
		{
			get { return _additions; }
		}

		/// <summary>
		/// Set only by StartDrag and EndDrag.
		/// </summary>
		public bool DragMode
		{
			get { return _dragMode; }
		}

		/// <summary>
		/// Set by inner-object changes and cleared by Refresh just before a background item is
		/// reappended.
		/// </summary>
		public bool RequiredReappend
		{
			get { return _requiredReappend; }
			set
			{
				if (_requiredReappend != value)
				{
					_requiredReappend = value;
					RaisePropertyChangedEvent("RequiredReappend");
				}
			}
		}

		public virtual bool NeedUpdateRegionOnZoomChanged
		{
			get { return false; }
		}

		#endregion

		#region Fields

		protected BaseStyle _style;
		private IAxis _axisX = null;
		private IAxis _axisY = null;
		private VisualizerShowState _showState;
		private int _zIndex;
		private int _correctedByShowStateZIndex;
		private bool _isBackground = false;
		private bool _allowDrag = false;
		private string _code;
		private bool _showHint = false;
		private Visualizer _owner = null;
		private Dictionary<string, object> _additions;
		private double _minimumZoom = 0;
		private bool _zoomIndependent = false;
		private bool _dragMode = false;
		private static int _currentId = 0;
		private OpenGLChart _chart;
		private bool _requiredReappend;

		#endregion

		#region implementation

		/// <summary>
		/// Empty means "no box", and GetVisualizers then skips its box test and asks the regions
		/// directly.
		/// </summary>
		public RectangleF Bounds
		{
			get { return _bounds; }
			protected set { _bounds = value; }
		}

		private RectangleF _bounds = RectangleF.Empty;
		private readonly object _regionSynchronizationObject = new object();
		/// <summary>
		/// Guarded by _regionSynchronizationObject. HasRegion reads its Count without taking that
		/// lock.
		/// </summary>
		private readonly List<BaseCommonLibrary.IRegion> _regions = new List<BaseCommonLibrary.IRegion>();

		public object RegionSynchronizationObject
		{
			get { return _regionSynchronizationObject; }
		}

		public bool HasRegion
		{
			get { return _regions.Count > 0; }
		}

		#endregion

		#region implementation

		/// <summary>
		/// Locks the instance itself, the same lock OpenGLPaint uses, so a region rebuild and a
		/// paint of one visualizer never overlap. The list itself is guarded by the separate region
		/// lock inside SetRegions.
		/// </summary>
		public virtual List<BaseCommonLibrary.IRegion> GetRegions(bool setRegions = true)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (!Visible)
				{
					// A hidden visualizer stores an empty region list when setRegions is true,
					// which makes HasRegion false and removes it from hit tests.
					if (setRegions) return SetRegions(new List<BaseCommonLibrary.IRegion>());
					else return new List<BaseCommonLibrary.IRegion>();
				}
				else
				{
					return ExecuteGetRegions(setRegions);
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The base version builds nothing and leaves the stored regions unchanged.
		/// </summary>
		protected virtual List<BaseCommonLibrary.IRegion> ExecuteGetRegions(bool setRegions = true)
		{
			return new List<BaseCommonLibrary.IRegion>();
		}

		public virtual void OpenGLPaint(Visualizer prev = null, Visualizer next = null)
		{
			var lockTaken = false;
			try
			{
				// Exit runs only when the lock was taken, so an interrupted Enter does not release
				// a lock this thread never held.
				System.Threading.Monitor.Enter(this, ref lockTaken);
				try
				{
					// Any exception from the paint is dropped, so one failing visualizer does not
					// stop the caller's drawing loop.
					ExecuteOpenGLPaint(prev, next);
				}
				catch
				{
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		protected abstract void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null);

		public override void UpdateOnChanged()
		{
			Refresh();
		}

		public override void UpdateOnPropertyChanged(IList<string> changedProperties)
		{
			Refresh();
		}

		public override void UpdateOnInnerObjectChanged(object innerObject)
		{
			// Marks the visualizer for reappending before the refresh, so a background item gets
			// re-registered with its chart.
			SetRequiredReappend(true);
			Refresh();
		}

		public override void UpdateOnInnerObjectPropertyChanged(object innerObject, IList<string> changedProperties)
		{
			SetRequiredReappend(true);
			Refresh();
		}

		/// <summary>
		/// Like the other Set methods below, this stores the value without comparing it first and
		/// raises PropertyChanged only when asked. It also skips any range check the matching
		/// property has.
		/// </summary>
		public void SetRequiredReappend(bool requiredReappend, bool raisePropertyChangedEvent = false)
		{
			_requiredReappend = requiredReappend;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("RequiredReappend");
		}

		public void SetVisible(bool visible, bool raisePropertyChangedEvent = false)
		{
			_visible = visible;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Visible");
		}

		public void SetZoomIndependent(bool zoomIndependent, bool raisePropertyChangedEvent = false)
		{
			_zoomIndependent = zoomIndependent;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("ZoomIndependent");
		}

		public void SetZIndex(int zIndex, bool raisePropertyChangedEvent = false)
		{
			_zIndex = zIndex;
			_correctedByShowStateZIndex = _zIndex + (ShowState == VisualizerShowState.Normal ? 0 : 1);
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("ZIndex");
		}

		public void SetNeedApplyAdditions(bool needApplyAdditions, bool raisePropertyChangedEvent = false)
		{
			_needApplyAdditions = needApplyAdditions;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("NeedApplyAdditions");
		}

		public void SetAdditions(Dictionary<string, object> additions, bool raisePropertyChangedEvent = false)
		{
			_additions = additions;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Additions");
		}

		public void SetMinimumZoom(double minimumZoom, bool raisePropertyChangedEvent = false)
		{
			_minimumZoom = minimumZoom;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("MinimumZoom");
		}

		public void SetMaximumZoom(double maximumZoom, bool raisePropertyChangedEvent = false)
		{
			_maximumZoom = maximumZoom;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("MaximumZoom");
		}

		public void SetGroupName(string groupName, bool raisePropertyChangedEvent = false)
		{
			_groupName = groupName;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("GroupName");
		}
		
		public void SetHint(string hint, bool raisePropertyChangedEvent = false)
		{
			_hint = hint;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Hint");
		}

		public void SetShowHint(bool showHint, bool raisePropertyChangedEvent = false)
		{
			_showHint = showHint;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("ShowHint");
		}

		public void SetShowState(VisualizerShowState showState, bool raisePropertyChangedEvent = false)
		{
			_showState = showState;
			_correctedByShowStateZIndex = _zIndex + (ShowState == VisualizerShowState.Normal ? 0 : 1);
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("ShowState");
		}

		public void SetIsBackground(bool isBackground, bool raisePropertyChangedEvent = false)
		{
			_isBackground = isBackground;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("IsBackground");
		}

		public void SetCanSelect(bool canSelect, bool raisePropertyChangedEvent = false)
		{
			_canSelect = canSelect;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("CanSelect");
		}
		
		public void SetAllowDrag(bool allowDrag, bool raisePropertyChangedEvent = false)
		{
			_allowDrag = allowDrag;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("AllowDrag");
		}

		public virtual void SetChart(OpenGLChart chart, bool update)
		{
			// The virtual form always adds to the new chart, and it refreshes before exit only
			// when update is false.
			SetChart(chart, update, true, !update, true);
		}

		public void SetChart(OpenGLChart chart, bool update, bool addToChart, bool refreshBeforExit, bool refreshBeforAdd = true)
		{
			// Assigning the chart it already has does nothing except the optional final refresh.
			if (!ReferenceEquals(_chart, chart))
			{
				if (!ReferenceEquals(null, _chart))
				{
					_chart.RemoveVisualizer(this, update);
				}
				_chart = chart;
				var hasNewChart = !ReferenceEquals(null, _chart);
				if (addToChart)
				{
					if (hasNewChart)
					{
						// The refresh runs after _chart is switched, so it updates the new chart.
						if (refreshBeforAdd) Refresh();
						_chart.AddVisualizer(this, update);
					}
				}

				for (int i = 0; i < _childs.Count; i++)
				{
					// Children get the chart reference but are not added to it themselves. With no
					// new chart, they also skip their final refresh.
					_childs[i].SetChart(_chart, false, false, hasNewChart ? refreshBeforExit : false, false);
				}

				if (update)
				{
					RaisePropertyChangedEvent("Chart");
				}
			}
			// Refreshes without calling Update on the chart.
			if (refreshBeforExit) Refresh(false);
		}

		#endregion

		#region virtual

		public virtual void Move(double dxOnChart, double dyOnChart)
		{
		}

		#endregion

		public override string ToString()
		{
			if (ReferenceEquals(null, TargetObject)) return base.ToString();
			return TargetObject.ToString();
		}

		public virtual void SetStyle(bool raisePropertyChangedEvent = true)
		{
		}

		/// <summary>
		/// Начало перетаскивания
		/// </summary>
		public virtual void StartDrag()
		{
			_dragMode = true;
			RaiseStartDragEvent();
		}

		/// <summary>
		/// Окончание перетаскивания
		/// </summary>
		public virtual void EndDrag(bool raisePropertyChangedEvent = false)
		{
			_dragMode = false;
			if (raisePropertyChangedEvent) RaisePropertyChangedEvent("DragMode");
			RaiseEndDragAndDropEvent();
		}

		public virtual void Update()
		{
			if (ReferenceEquals(null, _chart)) return;
			_chart.UpdateRegions();
		}

		protected virtual void UpdatePaintData()
		{
		}

		protected virtual void UpdateChilds()
		{
		}

		public virtual void Refresh(bool updateChart = true, bool updatePaintData = true, bool updateChilds = true, bool updateRegions = true)
		{
			// Nothing is refreshed while in update mode, and each step below logs its own
			// exception and goes on.
			if (InUpdateMode) { return; }
			if (updatePaintData)
			{
				try
				{
					UpdatePaintData();
				}
				catch (Exception exc)
				{
					BaseCommonLibrary.Utils.Log.Add(exc);
				}
			}
			if (updateChilds)
			{
				try
				{
					UpdateChilds();
				}
				catch (Exception exc)
				{
					BaseCommonLibrary.Utils.Log.Add(exc);
				}
			}
			if (updateRegions)
			{
				try
				{
					GetRegions();
				}
				catch (Exception exc)
				{
					BaseCommonLibrary.Utils.Log.Add(exc);
				}

				for (int i = 0; i < _childs.Count; i++)
				{
					try
					{
						_childs[i].GetRegions();
					}
					catch (Exception exc)
					{
						BaseCommonLibrary.Utils.Log.Add(exc);
					}
				}
			}
			// The flag is cleared before reappending. ReappendToChart calls SetChart, and SetChart
			// refreshes again; without clearing, that refresh would reappend again. Update is
			// skipped afterwards because the reappend already registered the item.
			if (updateRegions && IsBackground && RequiredReappend)
			{
				SetRequiredReappend(false);
				ReappendToChart(updateChart);
				updateChart = false;
			}
			if (updateChart) Update();
		}

		/// <summary>
		/// Removes the visualizer from its chart and adds it back to the same chart. A background
		/// item is re-added with update false, and the chart is then asked for a background update
		/// when update is true.
		/// </summary>
		public virtual void ReappendToChart(bool update = true)
		{
			if (ReferenceEquals(null, Chart) || InUpdateMode) return;

			var chart = Chart;
			SetChart(null, false);
			SetChart(chart, !IsBackground);
			if (IsBackground)
			{
				if (update)
				{
					Chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
				}
			}
		}

		public bool IsVisible(RectangleF rectangle)
		{
			// The rectangle's points are computed outside the lock. Each region is then tried in
			// turn: edge intersection first, then whether any of these points lies inside, then
			// whether the region's bounds overlap the rectangle.
			var points = BaseCommonLibrary.Utils.GetPointsFromRectangle(rectangle);
			lock (_regionSynchronizationObject)
			{
				for (int ri = 0; ri < _regions.Count; ri++)
				{
					if (!ReferenceEquals(null, _regions[ri]))
					{
						if (_regions[ri].IsRectangleIntersect(rectangle))
						{
							return true;
						}
						//если клиентскую область уже чем зарегионенный регион графика, то выбор никогда не получится
						else
						{
							for (int pi = 0; pi < points.Length; pi++)
							{
								if (_regions[ri].IsPointInside(points[pi], 1))
								{
									return true;
								}
							}
							if (!RectangleF.Intersect(_regions[ri].GetBounds(null), rectangle).IsEmpty) return true;
						}
					}
				}
			}
			return false;
		}

		public bool IsVisible(float xOnChart100, float yOnChart100)
		{
			lock (_regionSynchronizationObject)
			{
				for (int ri = 0; ri < _regions.Count; ri++)
				{
					// Reads _chart.Zoom, so a visualizer that has regions but no chart throws
					// here. GetVisualizers catches that exception.
					if (!ReferenceEquals(null, _regions[ri]) && _regions[ri].IsPointInside(xOnChart100, yOnChart100, _chart.Zoom))
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool IsIntersects(IRegion region)
		{
			// Copies the regions under the lock and tests the copy after the lock is released, so
			// slow intersection tests do not hold the lock.
			var regions = new List<IRegion>();
			lock (_regionSynchronizationObject)
			{
				regions.AddRange(_regions);
			}
			for (int ri = 0; ri < regions.Count; ri++)
			{
				var r = regions[ri];
				if (r.IsIntersects(region)) return true;
			}
			return false;
		}

		#region New implementation (from release 3.0)

		public virtual List<BaseCommonLibrary.IRegion> ClearRegions()
		{
			lock (_regionSynchronizationObject)
			{
				_regions.Clear();
			}
			// Returns the internal list itself, not a copy, so later changes to the regions show
			// through it.
			return _regions;
		}

		public virtual List<BaseCommonLibrary.IRegion> SetRegions(List<BaseCommonLibrary.IRegion> newRegions)
		{
			lock (_regionSynchronizationObject)
			{
				_regions.Clear();
				// A null argument leaves the region list empty.
				if (!ReferenceEquals(null, newRegions))
				{
					_regions.AddRange(newRegions);
				}
			}
			return _regions;
		}

		public virtual List<BaseCommonLibrary.IRegion> SetRegions(BaseCommonLibrary.IRegion newRegion)
		{
			lock (_regionSynchronizationObject)
			{
				_regions.Clear();
				if (!ReferenceEquals(null, newRegion))
				{
					_regions.Add(newRegion);
				}
			}

			return _regions;
		}

		public bool IsVisibleOnZoom(double zoom)
		{
			// Both limits are inclusive. With the defaults of 0 and double.MaxValue, every
			// non-negative zoom passes.
			return MinimumZoom <= zoom && zoom <= MaximumZoom;
		}

		#endregion

		#region New implementation (from release 3.0)

		/// <summary>
		/// Sorts ascending by ZIndex and then by Id, so creation order breaks ties. With invert
		/// set, both keys sort descending. For example, ZIndex 2/Id 5, ZIndex 1/Id 9 and ZIndex
		/// 2/Id 3 sort to 9, 3, 5. The sort uses ZIndex, not CorrectedZIndex.
		/// </summary>
		public static void SortVisualizers(List<Visualizer> visualizers, bool invert = false)
		{
			if (invert)
			{
				visualizers.Sort((Visualizer v1, Visualizer v2) =>
				{
					var res = v2.ZIndex.CompareTo(v1.ZIndex);
					// Ids come from the shared counter and differ between instances, so the order
					// is fixed even though List.Sort is not stable.
					if (res == 0) res = v2.Id.CompareTo(v1.Id);
					return res;
				});
			}
			else
			{
				visualizers.Sort((Visualizer v1, Visualizer v2) =>
				{
					var res = v1.ZIndex.CompareTo(v2.ZIndex);
					if (res == 0) res = v1.Id.CompareTo(v2.Id);
					return res;
				});
			}
		}

		#endregion
	}
}
