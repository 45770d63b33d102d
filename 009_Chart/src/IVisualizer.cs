/*
 * Declares the base contract shared by all chart visualizers. It covers chart membership, axes,
 * owner and child hierarchy, regions used for hit testing and redraw, dragging, and zoom-range
 * visibility. It also covers show state, grouping and hints. Most properties pair with a Set
 * method whose raisePropertyChangedEvent flag defaults to false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BaseCommonLibrary;

namespace Chart
	{
	/// <summary>
	/// Batched updates, property notifications and general change notifications come from the three
	/// inherited interfaces.
	/// </summary>
	public interface IVisualizer : IBeginEndUpdate, INotifyPropertyChanged, INotifyChanged
		{
		/// <summary>
		/// Additions pairs with NeedApplyAdditions, which has its own Set method.
		/// </summary>
		Dictionary<string, object> Additions { get; }
		object Tag { get; set; }
		bool AllowDrag { get; set; }
		IAxis AxisX { get; set; }
		IAxis AxisY { get; set; }
		RectangleF Bounds { get; }
		bool CanSelect { get; set; }
		IChart Chart { get; }
		/// <summary>
		/// Childs and Owner hold concrete Visualizer instances, not IVisualizer.
		/// VisibleWithoutOwner reports visibility apart from the owner.
		/// </summary>
		List<Visualizer> Childs { get; }
		List<IRegion> ClearRegions();
		string Code { get; set; }
		int CorrectedZIndex { get; }
		bool DragMode { get; }
		/// <summary>
		/// EndDrag takes a notification flag but StartDrag takes none; the two events mark the
		/// drag's start and end.
		/// </summary>
		void EndDrag(bool raisePropertyChangedEvent = false);
		event System.EventHandler EndDragAndDrop;
		void ExecuteResetTargetObject();
		/// <summary>
		/// setRegions defaults to true. The region getters and setters return List&lt;IRegion&gt;,
		/// and the two SetRegions overloads accept either one region or a list.
		/// </summary>
		List<IRegion> GetRegions(bool setRegions = true);
		List<IRegion> GetRegionsCopy();
		List<IRegion> GetUpdateRequiredRegionsCopy();
		string GroupName { get; set; }
		bool HasRegion { get; }
		string Hint { get; set; }
		bool IsBackground { get; set; }
		bool IsIntersects(IRegion region);
		bool IsVisible(RectangleF rectangle);
		/// <summary>
		/// IsVisible is overloaded: one version takes a rectangle, the other a single x, y point in
		/// chart coordinates.
		/// </summary>
		bool IsVisible(float xOnChart100, float yOnChart100);
		/// <summary>
		/// MinimumZoom and MaximumZoom bound the zoom range that IsVisibleOnZoom checks.
		/// </summary>
		double MaximumZoom { get; set; }
		double MinimumZoom { get; set; }
		void Move(double dxOnChart, double dyOnChart);
		bool NeedApplyAdditions { get; set; }
		bool NeedUpdateRegionOnZoomChanged { get; }
		Visualizer Owner { get; set; }
		void ReappendToChart(bool update = true);
		/// <summary>
		/// All four flags default to true, so a bare Refresh updates the chart, paint data,
		/// children and regions.
		/// </summary>
		void Refresh(bool updateChart = true, bool updatePaintData = true, bool updateChilds = true, bool updateRegions = true);
		object RegionSynchronizationObject { get; }
		bool RequiredReappend { get; set; }
		void ResetTargetObject();
		void SetAdditions(Dictionary<string, object> additions, bool raisePropertyChangedEvent = false);
		void SetAllowDrag(bool allowDrag, bool raisePropertyChangedEvent = false);
		void SetCanSelect(bool canSelect, bool raisePropertyChangedEvent = false);
		/// <summary>
		/// The two-argument overload omits the addToChart and refresh choices of the four-argument
		/// one.
		/// </summary>
		void SetChart(IChart chart, bool update);
		void SetChart(IChart chart, bool update, bool addToChart, bool refresh);
		void SetGroupName(string groupName, bool raisePropertyChangedEvent = false);
		void SetHint(string hint, bool raisePropertyChangedEvent = false);
		void SetIsBackground(bool isBackground, bool raisePropertyChangedEvent = false);
		void SetMaximumZoom(double maximumZoom, bool raisePropertyChangedEvent = false);
		void SetMinimumZoom(double minimumZoom, bool raisePropertyChangedEvent = false);
		void SetNeedApplyAdditions(bool needApplyAdditions, bool raisePropertyChangedEvent = false);
		List<IRegion> SetRegions(IRegion newRegion);
		List<IRegion> SetRegions(List<IRegion> newRegions);
		void SetRequiredReappend(bool requiredReappend, bool raisePropertyChangedEvent = false);
		void SetShowHint(bool showHint, bool raisePropertyChangedEvent = false);
		void SetShowState(VisualizerShowState showState, bool raisePropertyChangedEvent = false);
		List<IRegion> SetUpdateRequiredRegions(List<IRegion> newRegions);
		/// <summary>
		/// Unlike the other setters, SetStyle raises the notification by default.
		/// </summary>
		void SetStyle(bool raisePropertyChangedEvent = true);
		void SetVisible(bool visible, bool raisePropertyChangedEvent = false);
		void SetZIndex(int zIndex, bool raisePropertyChangedEvent = false);
		void SetZoomIndependent(bool zoomIndependent, bool raisePropertyChangedEvent = false);
		bool ShowHint { get; set; }
		VisualizerShowState ShowState { get; set; }
		void StartDrag();
		event System.EventHandler StartDragAndDrop;
		object TargetObject { get; }
		string ToString();
		void Update();
		void UpdateOnChanged();
		void UpdateOnInnerObjectChanged(object innerObject);
		void UpdateOnInnerObjectPropertyChanged(object innerObject, IList<string> changedProperties);
		void UpdateOnPropertyChanged(IList<string> changedProperties);
		object UpdateRequiredRegionSynchronizationObject { get; }
		bool Visible { get; set; }
		bool VisibleWithoutOwner { get; }
		int ZIndex { get; set; }
		bool ZoomIndependent { get; set; }
		bool IsVisibleOnZoom(double zoom);
		}
	}
