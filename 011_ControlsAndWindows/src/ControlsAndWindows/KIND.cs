/*
 * Enum of special semantic codes given as fixed large integers; it holds no logic, so the values
 * must stay exactly as listed.
 */
namespace ControlsAndWindows
{
	#region KIND

	/// <summary>
	/// Специальные коды семантик
	/// </summary>
	public enum KIND
	{
		IDSHORT2 = 2147450879,
		IDLONG2 = 2147385342,
		IDFLOAT2 = 2147319805,
		IDDOUBLE2 = 2147254268,
		IDSHORT3 = 2147188731,
		IDLONG3 = 2147123194,
		IDFLOAT3 = 2147057657,
		IDDOUBLE3 = 2146992120,
		IDBAD = 2146992119,
	}

	#endregion KIND
}
