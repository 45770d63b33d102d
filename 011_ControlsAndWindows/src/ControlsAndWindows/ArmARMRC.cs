using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// RC workstation; it uses its own layout file and the base window set unchanged (DetermineOptions clears ControlAreaLargerThenZone for it).
	/// </summary>
	public class ArmARMRC : Arm
	{
		public ArmARMRC()
		{
			AppName = "АРМ ПИВ РЦ";
			Description = "АРМ ПИВ РЦ";
			DefaultStructFileName = "struct_ARMRC.xml";
		}

		public static new ArmARMRC Current => App.Current as ArmARMRC;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
