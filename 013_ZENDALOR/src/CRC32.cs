namespace ZENDALOR
{
	/// <summary>
	/// CRC-32 of a byte array (hands on to Crc32.NET, Force.Crc32.Crc32Algorithm).
	/// </summary>
	public static class CRC32
	{
		public static int Compute(byte[] data)
		{
			return unchecked((int)Force.Crc32.Crc32Algorithm.Compute(data));
		}
	}
}
