/*
 * Dialog that sets _toChange.Kind from the radio buttons when OK is pressed. The caller preselects
 * the buttons and checks the sole-administrator rule before showing it.
 */
using System;
using System.Windows.Forms;

namespace Authentication
{
	public partial class RankModificationForm : Form
	{
		#region Fields

		internal System.Collections.Generic.List<User> _users;
		internal User _toChange;
		internal bool _continue;

		#endregion


		#region Methods

		public RankModificationForm()
		{
			InitializeComponent();
		}

		#endregion


		private void ModifyRank(object sender, EventArgs e)
		{
			_toChange.Kind = (_adminBox.Checked ? UserKind.Administrator : UserKind.User);
			_continue = true;
			Close();
		}

		private void LeaveWindow(object sender, EventArgs e)
		{
			Close();
		}
	}
}
