/*
 * Holds one selected object with an optional appender and lists of background, active and appended
 * visualizers, and can hide and restore the background ones. Hiding makes each background
 * visualizer invisible and calls BeginUpdate. Showing undoes that with SetVisible, EndUpdate and
 * Refresh, but only after a hide has set the flag.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace Chart.OpenGL
{
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
	public class SelectObjectinfo
	{
		/// <summary>
		/// A null argument leaves the matching list empty. Non-null lists are copied element by
		/// element, so later changes to the caller's lists do not reach this object.
		/// </summary>
		public SelectObjectinfo(object obj, object appender = null, List<Visualizer> backgroundVisualizers = null, List<Visualizer> activeVisualizers = null)
		{
			_object = obj;
			if (!ReferenceEquals(null, appender))
				_appenders.Add(appender);
			if (!ReferenceEquals(null, backgroundVisualizers))
				_backgroundVisualizers.AddRange(backgroundVisualizers);
			if (!ReferenceEquals(null, activeVisualizers))
				_activeVisualizers.AddRange(activeVisualizers);
		}


		public object Object
		{
			get { return _object; }
		}


		public List<object> Appenders
		{
			get { return _appenders; }
		}


		public List<Visualizer> BackgroundObjectVisualizers
		{
			get { return _backgroundVisualizers; }
		}


		public List<Visualizer> ActiveVisualizers
		{
			get { return _activeVisualizers; }
		}


		public List<Visualizer> AppendedVisualizers
		{
			get { return _appendedVisualizers; }
		}


		public bool IsHideBackgroundObjectVisualizers
		{
			get { return _isHideBackgroundObjectVisualizers; }
		}


		public void HideBackgroundObjectVisualizers()
		{
			if (_backgroundVisualizers.Count == 0)
				return;

			for (int i = 0; i < _backgroundVisualizers.Count; i++)
			{
				// A failure on one visualizer is logged and the loop moves on; the hidden flag is
				// set even if some calls failed.
				try
				{
					_backgroundVisualizers[i].SetVisible(false, false);
					_backgroundVisualizers[i].BeginUpdate();
				}
				catch (Exception ex)
				{
					Log.Add(ex);
				}
			}
			_isHideBackgroundObjectVisualizers = true;
		}


		public bool ShowBackgroundObjectVisualizers()
		{
			// Does nothing and returns false when the list is empty or no hide came first, so a
			// second call right after the first has no effect.
			if (_backgroundVisualizers.Count == 0 || !_isHideBackgroundObjectVisualizers)
				return false;

			for (int i = 0; i < _backgroundVisualizers.Count; i++)
			{
				try
				{
					_backgroundVisualizers[i].SetVisible(true, false);
					_backgroundVisualizers[i].EndUpdate(false);
					_backgroundVisualizers[i].Refresh(false, true, true, true);
				}
				catch (Exception ex)
				{
					Log.Add(ex);
				}
			}
			_isHideBackgroundObjectVisualizers = false;
			return true;
		}


		private readonly object _object;
		private readonly List<object> _appenders = new List<object>();
		private readonly List<Visualizer> _backgroundVisualizers = new List<Visualizer>();
		private readonly List<Visualizer> _appendedVisualizers = new List<Visualizer>();
		private readonly List<Visualizer> _activeVisualizers = new List<Visualizer>();
		private bool _isHideBackgroundObjectVisualizers;
	}
}
