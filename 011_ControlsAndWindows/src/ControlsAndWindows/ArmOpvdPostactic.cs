/*
 * A workplace variant that sets its name, description and structure file and appends
 * StatisticsMainForm to the window list from Arm. Current casts App.Current, or gives null.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmOpvdPostactic : Arm
	{
		public ArmOpvdPostactic()
		{
			AppName = "КСА ПИВП ГЦ - Посттактик ОПВД";
			Description = "КСА ПИВП ГЦ - Посттактик ОПВД";
			DefaultStructFileName = "struct_OpvdPostactic.xml";
		}

		public static new ArmOpvdPostactic Current => App.Current as ArmOpvdPostactic;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			var result = base.GetWindowsForWorkplaceType();
			result.Add("StatisticsMainForm");
			return result;
		}
	}
}
