using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	/// <summary>
	/// Задача запуска, отображаемая строкой списка StartupForm:
	/// картинка состояния, описание, состояние, время исполнения.
	/// </summary>
	public class StartupTaskLVI : StartupTask
	{
		private readonly ListViewItem _listViewItem;

		public StartupTaskLVI(StartupTaskMethod executeMethod, string description, string state)
			: base(executeMethod, description, state)
		{
			_listViewItem = new ListViewItem(new string[] { "", "", "", "" });
			_listViewItem.Tag = this;
			UpdateListViewItem();
		}

		/// <summary>
		/// Строка списка, показывающая задачу
		/// </summary>
		public ListViewItem ListViewItem
		{
			get { return _listViewItem; }
		}

		/// <summary>
		/// Обновляет строку списка; задачи исполняются в своих потоках, поэтому строка
		/// обновляется в потоке списка
		/// </summary>
		public override void UpdateView()
		{
			ListView listView = _listViewItem.ListView;
			if (!ReferenceEquals(null, listView) && listView.IsHandleCreated && listView.InvokeRequired)
			{
				try
				{
					listView.BeginInvoke(new MethodInvoker(UpdateListViewItem));
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
				}
			}
			else
			{
				UpdateListViewItem();
			}
		}

		private void UpdateListViewItem()
		{
			_listViewItem.ImageKey = Convert.ToString(EnumHandler.GetEnumAttachment(TaskState));
			_listViewItem.SubItems[1].Text = Description;
			_listViewItem.SubItems[2].Text = State;
			_listViewItem.SubItems[3].Text = TaskState == TaskState.Completed ? Utils.TimeSpanToString(ExecuteTime, "HH:mm:ss.fff") : "";
		}
	}//public class StartupTaskLVI
}
