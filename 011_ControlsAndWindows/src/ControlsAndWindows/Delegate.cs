using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
    /// <summary>
    /// Создание нового объекта для узла справочника
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
	public delegate object CreateNewDelegate(GuidesNode node);

    /// <summary>
    /// Supplies a BackgroundWorker for the caller to run.
    /// </summary>
    public delegate System.ComponentModel.BackgroundWorker BackgroundWorkerMethod();

	/// <summary>
	/// Receives the list of dropped file names. CanDragFileListEventHandler decides beforehand
	/// whether such a drop is accepted.
	/// </summary>
	public delegate void DragFileListEventHandler(List<string> files);

	public delegate bool CanDragFileListEventHandler(List<string> files);

	/// <summary>
	/// Перемещение ListViewItem
	/// </summary>
	/// <param name="dragListViewItems"></param>
	/// <param name="insertToListView"></param>
	/// <param name="index"></param>
	/// <param name="effects"></param>
	public delegate void MoveListViewItem(List<ListViewItem> dragListViewItems, ListView insertToListView, int index, DragDropEffects effects);

	/// <summary>
	/// Проверка возможности перемещения ListViewItem
	/// </summary>
	/// <param name="dragListViewItems"></param>
	/// <param name="insertToListView"></param>
	/// <param name="index"></param>
	/// <param name="effects"></param>
	/// <returns></returns>
	public delegate bool CanMoveListViewItem(List<ListViewItem> dragListViewItems, ListView insertToListView, int index, DragDropEffects effects);
	
	/// <summary>
	/// Decides whether a single item may start a drag.
	/// </summary>
	public delegate bool CanDragListViewItem(ListViewItem dragListViewItem);

	/// <summary>
	/// Проверка возможности перемещения TreeNode
	/// </summary>
	/// <param name="dragNode"></param>
	/// <param name="pasteInfo"></param>
	/// <param name="effects"></param>
	/// <returns></returns>
	public delegate bool CanMoveTreeNode(TreeNode dragNode, PasteInfo pasteInfo, DragDropEffects effects);

	/// <summary>
	/// Same contract as CanMoveListViewItem, for a tab page: the target control, the insert index
	/// and the requested effects.
	/// </summary>
	public delegate bool CanMoveTabPage(TabPage dragPage, TabControl insertToTabControl, int index, DragDropEffects effects);

	/// <summary>
	/// Returns the display text for an item.
	/// </summary>
	public delegate string GetItemInfo(object item);

	/// <summary>
	/// Returns the child items of an item.
	/// </summary>
	public delegate List<object> GetSubItems(object item);

	/// <summary>
	/// Chooses the drop effect for a drag over sender.
	/// </summary>
	public delegate DragDropEffects GetDragEffects(object sender, DragEventArgs e);

	/// <summary>
	/// Создание нового объекта, не инициализированного
	/// </summary>
	/// <returns></returns>
	public delegate object CreateNewObjectDelegate(ListViewHandler handler);
}
