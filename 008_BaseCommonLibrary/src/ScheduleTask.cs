/*
 * Pairs an action with the time it should run; ScheduleHandler keeps these tasks ordered by
 * ExecuteTime and calls Execute when one is due.
 */
using System;

namespace BaseCommonLibrary {
	public class ScheduleTask {

		#region Поля

		#region Protected

		#region ExecuteTime
		protected DateTime _executeTime;
		#endregion ExecuteTime

		#region Method
		protected System.Action _method;
		#endregion Method

		#endregion Protected
		#endregion Поля

		#region Методы

		#region Открытые

		#region Конструкторы
		public ScheduleTask(System.Action method, DateTime executeTime) {
			_method = method;
			// The time is stored as given; the handler converts it with ToLocalTime whenever it
			// compares.
			_executeTime = executeTime;
		} 
		#endregion Конструкторы

		#region Method
		public System.Action Method {
			get {
				return _method;
			}
		}
		#endregion Method

		#region ExecuteTime
		public DateTime ExecuteTime {
			get {
				return _executeTime;
			}
		}
		#endregion ExecuteTime

		#region Execute
		/// <summary>
		/// A null action is skipped. Any exception is logged through Utils.Log and does not
		/// propagate to the timer callback that runs the task.
		/// </summary>
		public void Execute() {
			try {
				if (null != _method)
					_method();
			} catch (Exception e) {
				Utils.Log.Add(e);
			}
		}
		#endregion Execute
		#endregion Открытые
		#endregion Методы
	}
}
