using System.Windows.Forms;

namespace ControlsAndWindows
{
	/// <summary>
	/// Дерево фильтров, в котором есть узел черновиков (исходящие) и узел необработанных (входящие)
	/// </summary>
	public interface IFilterTreeViewManager
	{
		TreeNode GetDraftsTreeNode(bool incoming);
	}//public interface IFilterTreeViewManager
}
