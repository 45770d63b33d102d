/*
 * Converts a sample ADEXP message file to XML, prints it, then frees native state.
 */
using System;
using System.IO;

namespace Adexp
{
	public class AdexpTest
	{
		public static void Main(string[] args)
		{
			string text = File.ReadAllText("adexp/in/irpl.in");
			AdexpConverter.Init();

			Console.WriteLine(AdexpConverter.TextToXML(text));
			AdexpConverter.Cleanup();
		}
	}
}
