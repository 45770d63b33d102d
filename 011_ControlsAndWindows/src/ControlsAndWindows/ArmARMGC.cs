/*
 * A workplace variant derived from ArmMessageProcessing. Its constructor overwrites the name,
 * description and structure file set by the base constructor, and it removes LogWindow from the
 * inherited window list.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmARMGC : ArmMessageProcessing
	{
		public ArmARMGC()
		{
			AppName = "АРМ ПИВ ГЦ";
			Description = "АРМ ПИВ ГЦ";
			DefaultStructFileName = "struct_ARMGC.xml";
		}

		/// <summary>
		/// Hides the base Current and yields null when App.Current is another variant.
		/// </summary>
		public static new ArmARMGC Current => App.Current as ArmARMGC;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			var result = base.GetWindowsForWorkplaceType();
			result.Remove("LogWindow");
			return result;
		}
	}
}
