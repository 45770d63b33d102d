/*
 * Subclass of Arm whose static Current returns App.Current cast with "as", so it is null while the
 * running application is some other Arm type.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using Coordinates;
using NHibernate.Cfg;
using ZENDALOR;

namespace ControlsAndWindows
{
	public class ArmPosttactic: Arm
	{
	    public ArmPosttactic()
		{
		}

		#region Properties

		public new static ArmPosttactic Current { get { return App.Current as ArmPosttactic; } }

		#endregion
		
		protected override void OnArmStartWorking(object sender, EventArgs e)
		{
			base.OnArmStartWorking(sender, e);
		}
	}
}
