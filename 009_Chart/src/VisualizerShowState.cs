/*
 * Visualizer display states, read and set through IVisualizer.ShowState and used by ISelector to
 * pick a value per state.
 */
using System;
using System.ComponentModel;

namespace Chart
	{
	[Serializable]
	[TypeConverter(typeof(BaseCommonLibrary.EnumTypeConverter))]
	public enum VisualizerShowState
		{
		[Description("")]
		[BaseCommonLibrary.Attachment("")]
		Normal,
		[Description("")]
		[BaseCommonLibrary.Attachment("")]
		Select,
		[Description("")]
		[BaseCommonLibrary.Attachment("")]
		Edit
		}
	}
