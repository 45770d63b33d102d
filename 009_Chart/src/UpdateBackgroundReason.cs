/*
 * Reasons for IChart.StartBackgroundUpdate, which defaults to Change.
 */
using System;

namespace Chart
	{
	[Serializable]
	public enum UpdateBackgroundReason
		{
		Shift,
		Change
		}
	}
