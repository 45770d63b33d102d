using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// MDP workstation; it uses its own layout file and the base window set unchanged (DetermineOptions clears ControlAreaLargerThenZone for it).
	/// </summary>
	public class ArmARMMDP : Arm
	{
		public ArmARMMDP()
		{
			AppName = "АРМ ПИВ МДП";
			Description = "АРМ ПИВ МДП";
			DefaultStructFileName = "struct_ARMMDP.xml";
		}

		public static new ArmARMMDP Current => App.Current as ArmARMMDP;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
