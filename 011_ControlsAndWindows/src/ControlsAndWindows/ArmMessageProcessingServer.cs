/*
 * A server variant that uses the same structure file as ArmMessageProcessing but derives from Arm
 * directly. It adds DistributionWindow itself and has no post-creation tool strip setup.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmMessageProcessingServer : Arm
	{
		public ArmMessageProcessingServer()
		{
			AppName = "КСА ПИВП ГЦ - АРМ ЦСОПП Сервер";
			Description = "КСА ПИВП ГЦ - АРМ ЦСОПП Сервер";
			DefaultStructFileName = "struct_MessageProcessing.xml";
		}

		public static new ArmMessageProcessingServer Current => App.Current as ArmMessageProcessingServer;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			var result = base.GetWindowsForWorkplaceType();
			result.Add("DistributionWindow");
			return result;
		}
	}
}
