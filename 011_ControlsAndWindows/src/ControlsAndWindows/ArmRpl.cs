using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// RPL workstation (RunSettings.IsRPL, so the GC timetable is used); it adds the RPL files list to the base window set.
	/// </summary>
	public class ArmRpl : Arm
	{
		public ArmRpl()
		{
			AppName = "КСА ПИВП ГЦ - АРМ РПЛ";
			Description = "КСА ПИВП ГЦ - АРМ РПЛ";
			DefaultStructFileName = "struct_RPL.xml";
		}

		public static new ArmRpl Current => App.Current as ArmRpl;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			var result = base.GetWindowsForWorkplaceType();
			result.Add("RplFilesListWindow");
			return result;
		}
	}
}
