/*
 * A workplace variant that sets its name, description and structure file. It returns the Arm
 * window list unchanged, and its Current yields null when App.Current is another variant.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmInteraction : Arm
	{
		public ArmInteraction()
		{
			AppName = "КСА ПИВП ГЦ - АРМ Взаимодействия";
			Description = "КСА ПИВП ГЦ - АРМ Взаимодействия";
			DefaultStructFileName = "struct_Interaction.xml";
		}

		public static new ArmInteraction Current => App.Current as ArmInteraction;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			return base.GetWindowsForWorkplaceType();
		}
	}
}
