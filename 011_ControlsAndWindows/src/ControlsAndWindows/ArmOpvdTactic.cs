/*
 * A workplace variant that sets only its name, description and structure file. Its window list
 * comes unchanged from Arm.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmOpvdTactic : Arm
	{
		public ArmOpvdTactic()
		{
			AppName = "КСА ПИВП ГЦ - Тактик ОПВД";
			Description = "КСА ПИВП ГЦ - Тактик ОПВД";
			DefaultStructFileName = "struct_OpvdTactic.xml";
		}

		public static new ArmOpvdTactic Current => App.Current as ArmOpvdTactic;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
