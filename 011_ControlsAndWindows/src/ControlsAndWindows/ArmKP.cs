using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// KP workstation; WorkplaceType has no KP member, so it takes the Default caption and layout file and the base window set.
	/// </summary>
	public class ArmKP : Arm
	{
		public ArmKP()
		{
			AppName = "АРМ";
			Description = "АРМ";
			DefaultStructFileName = "struct.xml";
		}

		public static new ArmKP Current => App.Current as ArmKP;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
