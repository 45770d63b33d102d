/*
 * Represents one entry in a tree of guide lists, holding that entry's item list, filter, list-view
 * handlers, item type, header text and child entries. GetTreeNode turns the entry and,
 * recursively, its children into a Windows Forms tree node, built once and then cached.
 * CreateNewInstance hands the entry to a supplied factory delegate.
 */
namespace ControlsAndWindows {
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using BaseCommonLibrary;

	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class GuidesNode {
		private ListViewHandler _handler;
		private IList _itemsList;
		private IFilter _filter;
		private Type _itemsType;
		private String _header;
		private ListViewHandler _mergeHandler;
		private Object _attachment;
		private Boolean _mergeSupported;
		private TreeNode _treeNode;
		private Boolean _notDisplay;
		private Boolean _readOnly;
		private CreateNewDelegate _createNewMethod;
		/// <summary>
		/// Readonly and exposed only through ChildNodes, so callers add or remove children in
		/// place. Children must be added before the first GetTreeNode call, or they will not appear
		/// in the tree.
		/// </summary>
		private readonly List<GuidesNode> _childNodes = new List<GuidesNode>();
		public GuidesNode(IList itemsList, IFilter filter, ListViewHandler handler, Type itemsType, Object attachment, String header, ListViewHandler mergeHandler, Boolean mergeSupported, CreateNewDelegate createNewMethod) {
			_itemsList = itemsList;
			_filter = filter;
			_handler = handler;
			_itemsType = itemsType;
			_attachment = attachment;
			_header = header;
			_mergeHandler = mergeHandler;
			_mergeSupported = mergeSupported;
			_createNewMethod = createNewMethod;
		}
		public Object CreateNewInstance() {
			// With no factory delegate the result is null, so callers must check for it.
			if (ReferenceEquals(null, _createNewMethod)) return null;
			return _createNewMethod(this);
		}
		public ListViewHandler Handler { get { return _handler; } set { _handler = value; } }
		public IList ItemsList { get { return _itemsList; } set { _itemsList = value; } }
		public IFilter Filter { get { return _filter; } set { _filter = value; } }
		public Type ItemsType { get { return _itemsType; } set { _itemsType = value; } }
		public String Header { get { return _header; } set { _header = value; } }
		public ListViewHandler MergeHandler { get { return _mergeHandler; } set { _mergeHandler = value; } }
		public Object Attachment { get { return _attachment; } set { _attachment = value; } }
		public List<GuidesNode> ChildNodes { get { return _childNodes; } }
		public Boolean MergeSupported { get { return _mergeSupported; } set { _mergeSupported = value; } }
		public TreeNode TreeNode { get { return _treeNode; } set { _treeNode = value; } }
		public Boolean NotDisplay { get { return _notDisplay; } set { _notDisplay = value; } }
		public Boolean ReadOnly { get { return _readOnly; } set { _readOnly = value; } }
		/// <summary>
		/// The header doubles as the display text and may be null.
		/// </summary>
		public override string ToString() {
			return _header;
		}
		public System.Windows.Forms.TreeNode GetTreeNode() {
			// The node is built only while the cache is empty. Assigning null to TreeNode forces a
			// rebuild that includes later children.
			if (ReferenceEquals(null, _treeNode)) {
				// The Tag points back to this entry, so the tree's selection handling can recover
				// the entry from the selected node.
				_treeNode = new System.Windows.Forms.TreeNode() { Text = _header, ImageKey = "unselected", SelectedImageKey = "selected", Tag = this };
				for (Int32 i = 0; i < _childNodes.Count; i++) {
					_treeNode.Nodes.Add(_childNodes[i].GetTreeNode());
				}
			}
			return _treeNode;
		}
	}
}
