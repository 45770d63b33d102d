/*
 * A workplace variant that sets its name, description and structure file and appends
 * StrategCalendarWindow to the window list from Arm. Current casts App.Current, or gives null.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmOpvdStrategic : Arm
	{
		public ArmOpvdStrategic()
		{
			AppName = "КСА ПИВП ГЦ - Стратег ОПВД";
			Description = "КСА ПИВП ГЦ - Стратег ОПВД";
			DefaultStructFileName = "struct_OpvdStrategic.xml";
		}

		public static new ArmOpvdStrategic Current => App.Current as ArmOpvdStrategic;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			var result = base.GetWindowsForWorkplaceType();
			result.Add("StrategCalendarWindow");
			return result;
		}
	}
}
