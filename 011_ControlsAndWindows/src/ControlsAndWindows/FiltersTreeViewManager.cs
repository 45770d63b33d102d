using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	/// <summary>
	/// Основа менеджеров дерева фильтров: каждый узел дерева хранит свой фильтр (IFilter) в Tag,
	/// а в тексте узла - имя фильтра и, при подсчёте, число подходящих элементов.
	/// </summary>
	public abstract class FiltersTreeViewManager
	{
		/// <summary>
		/// Фильтр узла (узел хранит его в Tag); null, если узла нет или в нём не фильтр
		/// </summary>
		public static IFilter GetFilterForNode(TreeNode node)
		{
			if (ReferenceEquals(null, node))
				return null;

			return node.Tag as IFilter;
		}

		/// <summary>
		/// Узел дерева для фильтра: фильтр в Tag, в тексте - заданный текст или имя фильтра
		/// </summary>
		public static TreeNode CreateNode(IFilter filter, string text = null)
		{
			return new TreeNode(text ?? filter.Name) { Tag = filter };
		}

		/// <summary>
		/// Возвращает узлу и всем его дочерним узлам имена их фильтров (без счётчиков)
		/// </summary>
		public static void ClearNodesNames(TreeNode node)
		{
			if (ReferenceEquals(null, node))
				return;

			IFilter filter = GetFilterForNode(node);
			if (!ReferenceEquals(null, filter) && node.Text != filter.Name)
				node.Text = filter.Name;

			foreach (TreeNode subNode in node.Nodes)
				ClearNodesNames(subNode);
		}
	}//public abstract class FiltersTreeViewManager
}
