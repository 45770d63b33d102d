/*
 * A workplace variant that sets its name, description and structure file. It keeps the Arm window
 * list as is, and Current yields null under another variant.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmOpvdPretactic : Arm
	{
		public ArmOpvdPretactic()
		{
			AppName = "КСА ПИВП ГЦ - Предтактик ОПВД";
			Description = "КСА ПИВП ГЦ - Предтактик ОПВД";
			DefaultStructFileName = "struct_OpvdPretactic.xml";
		}

		public static new ArmOpvdPretactic Current => App.Current as ArmOpvdPretactic;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
