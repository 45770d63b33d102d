using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// ZC/URC workstation; it uses its own layout file and the base window set unchanged (DetermineOptions clears ControlAreaLargerThenZone for it).
	/// </summary>
	public class ArmARMZCUC : Arm
	{
		public ArmARMZCUC()
		{
			AppName = "АРМ ПИВ ЗЦ/УРЦ";
			Description = "АРМ ПИВ ЗЦ/УРЦ";
			DefaultStructFileName = "struct_ARMZCUC.xml";
		}

		public static new ArmARMZCUC Current => App.Current as ArmARMZCUC;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
