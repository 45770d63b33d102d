/*
 * Hosts an OpenGL chart in a tool window and pairs it with an abstract manager that drives it.
 * Setting the window's ChartManager sets the manager's ToolWindow, which takes the window's chart.
 * The manager then unsubscribes from any previous chart, subscribes to the new one and initializes
 * it. When the window loads, it applies the visual style, marks itself loaded, initializes the
 * chart and asks the manager for a first update.
 */
using System;
using System.ComponentModel;

namespace ControlsAndWindows
{
	public class ChartDiagramWindow : ToolWindow
	{
		#region Constructor

		public ChartDiagramWindow() 
		{
			InitializeComponent();

			// In design mode the chart is never created, so Chart returns null and no Load handler
			// is attached.
			if (DesignMode)
				return;

			Controls.Add(_chart = new Chart.OpenGL.OpenGLChart { Dock = System.Windows.Forms.DockStyle.Fill });

			Load += OnChartDiagramWindowLoad;
		}

		#endregion Constructor

		#region Variables

		private readonly Chart.OpenGL.OpenGLChart _chart;

		private ChartDiagramManager _chartManager;

		private bool _isLoaded;

		#endregion Variables

		#region Properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart.OpenGL.OpenGLChart Chart { get { return _chart; } }

		public ChartDiagramManager ChartManager
		{
			get { return _chartManager; }
			set
			{
				// Reassigning the same manager does nothing. Otherwise the old manager is detached
				// first, which also drops its chart, so only the current manager stays bound to
				// this window's chart.
				if (!ReferenceEquals(_chartManager, value))
				{
					if (!ReferenceEquals(null, _chartManager))
						_chartManager.ToolWindow = null;

					_chartManager = value;

					if (!ReferenceEquals(null, _chartManager))
						_chartManager.ToolWindow = this;
				}
			}
		}

		public bool IsLoaded
		{
			get { return _isLoaded; }
			set { _isLoaded = value; }
		}

		#endregion Properties

		#region Public methods

		protected void OnChartDiagramWindowLoad(object sender, EventArgs e)
		{
			ZENDALOR.VisualStyle.Apply(this);

			_isLoaded = true;

			_chart.Initialize();

			// A manager assigned before Load already has its chart subscribed and initialized;
			// this first refresh runs synchronously and updates bounds.
			if (!ReferenceEquals(null, ChartManager))
				ChartManager.UpdateChart(false, true);
		}

		#endregion

		#region System.Windows.Forms.Form implementation

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Designer

		private System.ComponentModel.IContainer components;

		// Required method for Designer support - do not modify the contents of this method with the code editor.

		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// ChartDiagramWindow
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Margin = new System.Windows.Forms.Padding(0);
			Name = "AltitudeDiagram";
			Size = new System.Drawing.Size(269, 390);
			ResumeLayout(false);
		}

		#endregion Designer

		#endregion
	}

    public abstract class ChartDiagramManager
    {
    	#region Constructor
		public ChartDiagramManager()
        {

        }

		#endregion Constructor

		#region Variables
		protected ChartDiagramWindow _toolWindow;
		protected Chart.OpenGL.OpenGLChart _chart;

		#endregion Variables

		#region Properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract object Data { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartDiagramWindow ToolWindow
		{
			get { return _toolWindow; }
			set
			{
				_toolWindow = value;

				UpdateToolWindowHeader();

				// The header hook runs before the chart switches; a null window clears the chart.
				Chart = ReferenceEquals(null, _toolWindow) ? null : _toolWindow.Chart;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart.OpenGL.OpenGLChart Chart
		{
			get { return _chart; }
			protected set
			{
				// Setting null only unsubscribes from the old chart, leaving the manager with no
				// chart.
				if (!ReferenceEquals(null, _chart))
					UnsubscribeOnChartEvents();

				_chart = value;

				// Subscription comes before InitializeChart, so handlers are in place while the
				// chart is set up.
				if (!ReferenceEquals(null, _chart))
				{
					SubscribeOnChartEvents();
					InitializeChart();
				}
			}
		}

        #endregion

    	#region Protected

    	/// <summary>
    	/// Overridable hooks; the base versions do nothing.
    	/// </summary>
    	protected virtual void SubscribeOnChartEvents	()			{ }
		protected virtual void UnsubscribeOnChartEvents	()			{ }
		protected virtual void UpdateToolWindowHeader	()			{ }
		protected virtual void InitializeChart			()			{ }
		protected virtual void InitializeStyles			()			{ }
		
		#endregion Protected

		#region Public methods

		/// <summary>
		/// The base does nothing; the window calls this on Load with async false and updateBounds
		/// true.
		/// </summary>
		public virtual void UpdateChart(bool async = false, bool updateBounds = true) {}

		#endregion Public methods
	}
}
