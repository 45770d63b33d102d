using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// ADP workstation; it uses its own layout file and the base window set unchanged (DetermineOptions clears ControlAreaLargerThenZone for it).
	/// </summary>
	public class ArmARMADP : Arm
	{
		public ArmARMADP()
		{
			AppName = "АРМ ПИВ АДП";
			Description = "АРМ ПИВ АДП";
			DefaultStructFileName = "struct_ARMADP.xml";
		}

		public static new ArmARMADP Current => App.Current as ArmARMADP;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
