using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BaseCommonLibrary {
	/// <summary>
	/// Используется для решения повторяющихся во времени задач и организации отложенного использования.
	/// </summary>
	public class ScheduleHandler {
		
		#region Поля

		#region Protected
		protected DateTime _nextExecuteTime;

		protected Timer _timer; 
		#endregion Protected

		#region Tasks
		/// <summary>
		/// Список заданий, ожидающих выполнения
		/// </summary>
		protected List<ScheduleTask> _tasks = new List<ScheduleTask>(); 
		#endregion Tasks
		#endregion Поля

		#region Методы

		#region Открытые

		#region Конструкторы
		public ScheduleHandler() {
			// Created disarmed. It is first armed by AddTask.
			_timer = new Timer(OnTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
		} 
		#endregion Конструкторы

		#region Tasks
		/// <summary>
		/// Список заданий, ожидающих выполнения.
		/// </summary>
		public ReadOnlyCollection<ScheduleTask> Tasks {
			get {
				return _tasks.AsReadOnly();
			}
		} 
		#endregion Tasks

		#region NextExecuteTime
		public DateTime NextExecuteTime {
			get {
				return _nextExecuteTime;
			}
		}
		#endregion NextExecuteTime

		#region Манипулирование задачами.
		#region AddTask
		public void AddTask(System.Action method, DateTime executeTime) {
			AddTask(new ScheduleTask(method, executeTime));
		}
		#endregion AddTask

		#region AddTask
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddTask(ScheduleTask task) {
			// Null tasks and tasks already in the list are ignored.
			if (null == task || _tasks.ContainsByRE(task))
				return;
			// Times are compared in local time, so UTC and local ExecuteTime values sort together.
			DateTime time = task.ExecuteTime.ToLocalTime();
			int i = 0;
			// Inserts after tasks with an equal time, so tasks due at the same time run in the
			// order they were added.
			while (i < _tasks.Count && time > _tasks[i].ExecuteTime.ToLocalTime()) {
				i++;
			}
			_tasks.Insert(i, task);
			// A task that is already due fires the timer at once. A new earliest task re-aims the
			// timer. Otherwise the current schedule already covers the task.
			if (time <= DateTime.Now)
				_timer.Change(0, Timeout.Infinite);
			else if (i == 0)
				Restart();
		}
		#endregion AddTask

		#region RemoveTask
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveTask(ScheduleTask task) {
			int index = _tasks.IndexOf(task);
			if (index >= 0) {
				_tasks.RemoveAt(index);
				if (index == 0)
					Restart();
			}
		}
		#endregion RemoveTask

		#region ClearTasks
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void ClearTasks() {
			_timer.Change(Timeout.Infinite, Timeout.Infinite);
			_tasks.Clear();
		} 
		#endregion ClearTasks
		#endregion Манипулирование задачами.
		#endregion Открытые

		#region Закрытые

		#region Restart
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void Restart() {
			if (_tasks.Count == 0) {
				// With no tasks, NextExecuteTime becomes MaxValue and the timer is disarmed.
				_nextExecuteTime = DateTime.MaxValue;
				_timer.Change(Timeout.Infinite, Timeout.Infinite);
				return;
			}
			_nextExecuteTime = _tasks[0].ExecuteTime.ToLocalTime();
			TimeSpan timeSpan = _nextExecuteTime - DateTime.Now;
			// An overdue time is clamped to zero so it fires immediately, and one beyond the timer's
			// limit of 4294967294 ms (about 49.7 days) to that limit; OnTimerCallback then re-aims it.
			// A period of -1 ms makes this a single shot.
			if (timeSpan > TimeSpan.FromMilliseconds(4294967294))
				timeSpan = TimeSpan.FromMilliseconds(4294967294);
			_timer.Change(timeSpan < TimeSpan.Zero ? TimeSpan.Zero : timeSpan, TimeSpan.FromMilliseconds(-1));
		}
		#endregion Restart

		#region OnTimerCallback
		/// <summary>
		/// The task is taken out and the timer re-aimed before execution. A slow or re-scheduling
		/// action therefore does not block or corrupt the next due task.
		/// </summary>
		protected void OnTimerCallback(object state) {
			ScheduleTask task;
			// The list is changed by callers' threads too; a callback left over from a cleared list finds it empty.
			lock (this) {
				if (_tasks.Count == 0)
					return;
				task = _tasks[0];
				// The timer ran out before a task more than about 49.7 days ahead is due.
				if (task.ExecuteTime.ToLocalTime() > DateTime.Now) {
					Restart();
					return;
				}
				_tasks.Remove(task);
				Restart();
			}
			task.Execute();
		}
		#endregion OnTimerCallback

		#endregion Закрытые
		#endregion Методы
	}
}
