/*
 * Event arguments that carry the UserCommand being performed, set through the constructor.
 */
using System;

namespace BaseCommonLibrary
{
	public class CommandPerformArgs : System.EventArgs
	{
		#region UserCommand
		public UserCommand CommandPerforming;
		#endregion UserCommand

		#region Конструкторы
		public CommandPerformArgs(UserCommand CommandPerforming)
		{
			this.CommandPerforming = CommandPerforming;
		}
		#endregion Конструкторы
	}
}
