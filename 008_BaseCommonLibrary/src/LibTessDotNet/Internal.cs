namespace LibTessDotNet {
	/// <summary>
	/// Callback that is called for each new generated vertex.
	/// </summary>
	/// <param name="position">Position of generated vertex</param>
	/// <param name="data">Generated combined data</param>
	/// <param name="weights">Weights used to generate combine data</param>
	/// <returns>Combined data</returns>
	public delegate object CombineCallback(Vec3 position, object[] data, float[] weights);
}
namespace LibTessDotNet {
	/// <summary>
	/// Contour orientation.
	/// </summary>
	public enum ContourOrientation
	{
		/// <summary>
		/// Original orientation.
		/// </summary>
		Original = 0,
		/// <summary>
		/// Clockwise contour.
		/// </summary>
		Clockwise = 1,
		/// <summary>
		/// Counter-clockwise contour.
		/// </summary>
		CounterClockwise = 2
	}
}
