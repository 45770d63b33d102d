/*
 * A workplace variant that adds DistributionWindow to the Arm window list. After the workplace is
 * created, it turns on the tool strip of the telegram filter tree window.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmMessageProcessing : Arm
	{
		public ArmMessageProcessing()
		{
			AppName = "КСА ПИВП ГЦ - АРМ ЦСОПП";
			Description = "КСА ПИВП ГЦ - АРМ ЦСОПП";
			DefaultStructFileName = "struct_MessageProcessing.xml";
		}

		public static new ArmMessageProcessing Current => App.Current as ArmMessageProcessing;

		protected override List<string> GetWindowsForWorkplaceType()
		{
			var result = base.GetWindowsForWorkplaceType();
			result.Add("DistributionWindow");
			return result;
		}

		protected override void PostARMCreatedInitialize()
		{
			// Base initialization runs first, before the window lookup.
			base.PostARMCreatedInitialize();
			var control = App.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
			// The lookup can come back empty, so the flag is set only on a window that was found.
			if (!ReferenceEquals(null, control))
				control.ShowToolStrip = true;
		}
	}
}
