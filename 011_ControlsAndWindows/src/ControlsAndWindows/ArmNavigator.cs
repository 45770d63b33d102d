/*
 * A workplace variant that sets only its name, description and structure file. Its window list and
 * all other behaviour come unchanged from Arm.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmNavigator : Arm
	{
		public ArmNavigator()
		{
			AppName = "КСА ПИВП ГЦ - Штурман";
			Description = "КСА ПИВП ГЦ - Штурман";
			DefaultStructFileName = "struct_Navigator.xml";
		}

		public static new ArmNavigator Current => App.Current as ArmNavigator;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
