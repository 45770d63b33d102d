/*
 * Declares the chart contract that visualizers, managers and input handlers work against. It
 * covers keyboard, mouse, scroll and view-area events, axes, zoom and bounds, named group
 * visibility, and the list of visualizers. It also covers view positioning, dragging, batched
 * updates and background redraws.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using BrushInfo = Chart.OpenGL.BrushInfo;
using ChartMouseEventArgs = Chart.OpenGL.ChartMouseEventArgs;

namespace Chart
	{
	public interface IChart
		{
		#region Events

		/// <summary>
		/// The event is declared here directly, since IChart does not inherit
		/// INotifyPropertyChanged.
		/// </summary>
		event PropertyChangedEventHandler PropertyChanged;

		event System.EventHandler<KeyEventArgs> ChartKeyUp;

		event System.EventHandler<KeyEventArgs> ChartKeyDown;

		event System.EventHandler<PreviewKeyDownEventArgs> ChartPreviewKeyDown;

		event System.EventHandler<KeyPressEventArgs> ChartKeyPress;

		/// <summary>
		/// Mouse events carry the Chart.OpenGL ChartMouseEventArgs from the alias above, not the
		/// WinForms MouseEventArgs.
		/// </summary>
		event System.EventHandler<ChartMouseEventArgs> ChartMouseDoubleClick;

		event System.EventHandler<ChartMouseEventArgs> ChartMouseClick;

		event System.EventHandler<ChartMouseEventArgs> ChartMouseMove;

		event System.EventHandler<ChartMouseEventArgs> ChartMouseDown;

		event System.EventHandler<ChartMouseEventArgs> ChartMouseUp;

		event System.EventHandler<ChartMouseEventArgs> ChartMouseHover;

		event System.EventHandler ChartScrollBegin;

		event System.EventHandler ChartScrollEnd;

		event System.EventHandler ViewAreaChanged;

		#endregion

		#region Properties

		IAxis AxisX { get; set; }

		IAxis AxisY { get; set; }

		bool AllowScroll { get; set; }

		BaseCommonLibrary.Bounds SourceBounds { get; }

		Bounds ChartBounds { get; }

		double Zoom { get; set; }

		EventedList<double> ZoomValues { get; }

		bool ShowHints { get; set; }

		int MouseHoverTime { get; set; }

		SortedList<string, bool> Groups { get; }

		bool InInputMode { get; }

		string InputAction { get; set; }

		ChartPoint DefaultPoint { get; set; }

		string StatusText { get; set; }

		object StatusToolStrip { get; }

		bool IsDrawBackground { get; }

		bool DontAddVisualizers { get; set; }

		IList Visualizers { get; }

		IList ActiveVisualizers { get; }

		IPopupVisualizer PopupVisualizer { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Both single add and remove default update to true; AddRange below has no default for it.
		/// </summary>
		void AddVisualizer(Visualizer visualizer, bool update = true);
		void RemoveVisualizer(Visualizer visualizer, bool update = true);
		/// <summary>
		/// Both flags default to true, so a bare call removes everything, updates and resets the
		/// chart.
		/// </summary>
		void RemoveAllVisualizers(bool update = true, bool resetChart = true);
		void AddRange(List<Visualizer> vs, bool update);
		List<Visualizer> GetVisualizers(double x, double y);
		List<IVisualizer> GetVisualizersByTargetObject(object targetObject);
		void ApplyAllGroupsVisibility();
		bool GetGroupVisible(string groupName);
		void SetGroupVisible(string groupName, bool visible);
		void ToggleGroupVisible(string groupName);
		/// <summary>
		/// defaultPoint is optional and defaults to null.
		/// </summary>
		void SetSourceAndChartBounds(Bounds sourceBounds, Bounds chartBounds, ChartPoint defaultPoint = null);
		/// <summary>
		/// The reason is required; isCenterPoint and forceUpdateBufferArea both default to false.
		/// </summary>
		void SetViewArea(ChartPoint point, ChangeShowBoundsReason Reason, bool isCenterPoint = false, bool forceUpdateBufferArea = false);
		ChartRectangle GetBufferArea();
		ChartRectangle GetViewArea();
		void Fit();
		void SaveImage();
		/// <summary>
		/// onEndDrag is an optional callback that receives a Visualizer.
		/// </summary>
		void StartDrag(Visualizer dragVisualizer, System.Action<Visualizer> onEndDrag = null);
		void EndDrag();
		bool InScrollMode { get; }
		void ChangeScrollOnDxDy(int dx, int dy);
		void ScrollToDefault();
		/// <summary>
		/// EndUpdate's update flag defaults to true; InUpdate exposes the update state as
		/// read-only.
		/// </summary>
		void BeginUpdate();
		void EndUpdate(bool update = true);
		/// <summary>
		/// A call without arguments uses UpdateBackgroundReason.Change.
		/// </summary>
		void StartBackgroundUpdate(UpdateBackgroundReason reason = UpdateBackgroundReason.Change);
		bool InUpdate { get; }
		void UpdateRegions(IList<IRegion> regions);
		/// <summary>
		/// BrushInfo resolves to the Chart.OpenGL type through the alias above.
		/// </summary>
		BrushInfo Background { get; set; }

		#endregion
		}
	}
