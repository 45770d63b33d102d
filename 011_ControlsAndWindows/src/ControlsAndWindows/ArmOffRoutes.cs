/*
 * A workplace variant that sets its name, description and structure file. It passes the Arm window
 * list through, and Current yields null under another variant.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmOffRoutes : Arm
	{
		public ArmOffRoutes()
		{
			AppName = "КСА ПИВП ГЦ - Внетрассовый сектор";
			Description = "КСА ПИВП ГЦ - Внетрассовый сектор";
			DefaultStructFileName = "struct_OffRoutes.xml";
		}

		public static new ArmOffRoutes Current => App.Current as ArmOffRoutes;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
