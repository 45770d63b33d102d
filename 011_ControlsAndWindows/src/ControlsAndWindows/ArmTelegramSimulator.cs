using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Telegram reception simulator; it shares struct.xml with the default workstation and uses the base window set unchanged.
	/// </summary>
	public class ArmTelegramSimulator : Arm
	{
		public ArmTelegramSimulator()
		{
			AppName = "Имитатор приема телеграмм";
			Description = "Имитатор приема телеграмм";
			DefaultStructFileName = "struct.xml";
		}

		public static new ArmTelegramSimulator Current => App.Current as ArmTelegramSimulator;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
