using System;

namespace Chart
	{
	/// <summary>
	/// Mouse buttons used on Chart.
	/// </summary>
	[Serializable]
	[Flags]
	public enum ChartMouseButtons
		{
		/// <summary> 
		///  No button was pressed.
		/// </summary>
		None = 0,
		/// <summary>
		///  The left mouse button was pressed.
		/// </summary>
		Left = 1,
		/// <summary>
		///  The right mouse button was pressed.
		/// </summary>
		Right = 2,
		/// <summary>
		///  The middle mouse button was pressed.
		/// </summary>
		Middle = 4,
		/// <summary>
		///  XButton1 on a five-button mouse was pressed.
		/// </summary>
		XButton1 = 8,
		/// <summary>
		///  The XButton2 mouse button was pressed.
		/// </summary>
		XButton2 = 16
		};
	}
