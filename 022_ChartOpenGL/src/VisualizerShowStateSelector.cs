/*
 * Maps each VisualizerShowState to a value of type T. The one-value constructor fills every state
 * that EnumHandler.GetEnumValues returns. The three-value constructor fills only Normal, Select
 * and Edit, so reading any other state through the indexer or Get throws KeyNotFoundException,
 * while setting one adds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(ExpandConverter))]
	public abstract class VisualizerShowStateSelector<T> : ISelector<T>
	{
		private readonly SortedList<VisualizerShowState, T> _objects = new SortedList<VisualizerShowState, T>();


		protected VisualizerShowStateSelector(T onNormalState)
		{
			foreach (VisualizerShowState state in EnumHandler.GetEnumValues(typeof(VisualizerShowState)))
			{
				_objects.Add(state, onNormalState);
			}
		}


		protected VisualizerShowStateSelector(T onNormalState, T onSelectState, T onEditState)
		{
			_objects.Add(VisualizerShowState.Normal, onNormalState);
			_objects.Add(VisualizerShowState.Select, onSelectState);
			_objects.Add(VisualizerShowState.Edit, onEditState);
		}


		public T this[VisualizerShowState state]
		{
			get
			{
				return _objects[state];
			}
			set
			{
				_objects[state] = value;
			}
		}


		public object Get(VisualizerShowState state)
		{
			return _objects[state];
		}


		public void Set(VisualizerShowState state, object value)
		{
			// Throws InvalidCastException when value is not a T.
			_objects[state] = (T)value;
		}
	}
}
