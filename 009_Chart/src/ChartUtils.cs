/*
 * Applies group visibility, refreshes visualizer regions and builds a hover hint for a chart.
 * Group state lives in chart.Groups, and a group with no entry counts as visible. SetGroupVisible
 * changes one group and reports which layers need redrawing. ApplyAllGroupsVisibility reapplies
 * the stored map to background visualizers and recomputes their regions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ChartMouseEventArgs = Chart.OpenGL.ChartMouseEventArgs;

namespace Chart
{
	/// <summary>
	/// Вспомогательные методы для графика.
	/// </summary>
	public static class ChartUtils
	{
		/// <summary>
		/// Обновление регионов всех объектов списка.
		/// </summary>
		/// <param name="visualizers">Список объектов графика.</param>
		public static void UpdateVisualizersRegions(IList visualizers)
		{
			if (ReferenceEquals(null, visualizers))
				return;
			// Each item has its own try block, so an error in one visualizer is logged rather than
			// thrown out of the delegate.
			ParallelManager.For(delegate(object obj)
			{
				try
				{
					var v = obj as Visualizer;
					// Skips items that are not a Visualizer or that do not need region updates on
					// zoom changes.
					if (ReferenceEquals(null, v) || !v.NeedUpdateRegionOnZoomChanged)
						return;
					v.GetRegions(true);
				}
				catch (Exception e)
				{
					Log.Add(e);
				}
			},
				visualizers,
				@"UpdateVisualizersRegions");
		}
		public static bool GetGroupVisible(IChart chart, string groupName)
		{
			return !chart.Groups.ContainsKey(groupName) || chart.Groups[groupName];
		}
		public static void SetGroupVisible(IChart chart, string groupName, bool visible, out bool redrawBackground, out bool redrawActive)
		{
			// The state is stored even when no visualizer belongs to the group, so later
			// visibility lookups see it.
			chart.Groups[groupName] = visible;
			redrawBackground = false;
			redrawActive = false;
			try
			{
				var visualizers = chart.Visualizers;
				lock (visualizers)
				{
					for (var i = 0; i < visualizers.Count; i++)
					{
						var vis = (Visualizer)visualizers[i];
						// Only visualizers whose visibility actually changes raise a redraw flag:
						// background ones flag the background layer, the others flag the active
						// layer.
						if (vis.GroupName != groupName || vis.Visible == visible)
							continue;
						vis.Visible = visible;
						if (vis.IsBackground)
							redrawBackground = true;
						else
							redrawActive = true;
					}
				}
			}
			catch (Exception e)
			{
				Log.Add(e);
			}
		}
		public static void ApplyAllGroupsVisibility(IChart chart)
		{
			try
			{
				var visualizers = chart.Visualizers;
				lock (visualizers)
					ParallelManager.For(delegate(object obj)
					{
						var v = (Visualizer)obj;
						// Non-background visualizers are left untouched here.
						if (!v.IsBackground)
							return;
						bool visible = true, groupExists;
						lock (chart.Groups)
							groupExists = chart.Groups.ContainsKey(v.GroupName);
						if (groupExists)
							visible = chart.Groups[v.GroupName];
						v.SetVisible(visible, false);
						v.GetRegions(true);
					},
						visualizers,
						@"ApplyAllGroupsVisibility");
			}
			catch (Exception e)
			{
				Log.Add(e);
			}
		}
		public static void OnChartMouseHover(IChart chart, ChartMouseEventArgs e)
		{
			var visualizers = e.Visualizers.FindAll(delegate(OpenGL.Visualizer v)
			{
				return v.ShowHint && !string.IsNullOrEmpty(v.Hint);
			});
			if (visualizers.Count == 0)
				return;
			// Hints are joined with CRLF in list order, so hints A and B become "A\r\nB".
			var hint = "";
			for (var i = 0; i < visualizers.Count; i++)
				hint += (i > 0 ? "\r\n" : "") + visualizers[i].Hint;
			// If the chart has no popup visualizer, nothing is shown.
			if (!ReferenceEquals(null, chart.PopupVisualizer))
				chart.PopupVisualizer.Show(
					chart,
					hint,
					new ChartPoint(ChartUnit.Source, e.XOnSource, e.YOnSource, 1, 0, 0));
		}
	}
}
