using System;
using System.Windows.Forms;
using BaseCommonLibrary;
using BaseCommonLibrary.Utils;
using BCLUI;
using Coordinates;
using DataConnection;
using MessageProcessingServer;
using NHibernate.Cfg;
using PhisycalDataModel;
using PhisycalDataModel.Concrete;
using PhisycalDataModel.Сoncrete;
using ZENDALOR;
using ZENDALOR.ATS;
using ZENDALOR.Messages;
using ZENDALOR.Models;
using ZENDALOR.PPO;
using Message = ZENDALOR.Messages.TMI.Message;

namespace ControlsAndWindows
{
	/// <summary>
	/// Workstation for post-flight analysis; it adds nothing to the base start-up behaviour.
	/// </summary>
	public class ArmPosttactic: Arm
	{
	    public ArmPosttactic()
		{
		}

		#region Properties

		/// <summary>
		/// Hides the base Current and returns null when the running application is a different Arm
		/// type.
		/// </summary>
		public new static ArmPosttactic Current { get { return App.Current as ArmPosttactic; } }

		#endregion
		
		protected override void OnArmStartWorking(object sender, EventArgs e)
		{
			base.OnArmStartWorking(sender, e);
		}
	}
}
