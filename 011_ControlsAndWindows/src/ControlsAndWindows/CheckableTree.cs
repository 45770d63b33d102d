/*
 * Hosts a tool window that shows a tree of CheckableTreeNode items with icon checkboxes and lets
 * the user pick, copy, delete, save and apply MapLayersScheme layer sets from a combo box.
 * Choosing a scheme copies its layer flags onto nodes whose Tag holds a matching group name. Add,
 * Save and Apply first copy the tree's current states back into the selected scheme. Each
 * CheckableTreeNode is linked to its TreeNode through Tag and TreeNode, and the static
 * UpdateTreeNode uses that link so model changes can redraw their icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	public partial class CheckableTree : ToolWindow
	{
		#region События

		#region NodeCheckedChanged

		/// <summary>
		/// Backing delegate for NodeCheckedChanged, kept out of serialization; the accessors below
		/// update it directly.
		/// </summary>
		[NonSerialized]
		private EventHandler<CheckedChangedEventArgs> _nodeCheckedChanged;

		/// <summary>
		/// Each accessor reads the current delegate, builds the combined or reduced list and stores
		/// it with CompareExchange only if the field still holds what was read, retrying otherwise
		/// so concurrent add and remove calls do not overwrite one another.
		/// </summary>
		public event EventHandler<CheckedChangedEventArgs> NodeCheckedChanged
		{
			add
			{
				EventHandler<CheckedChangedEventArgs> wasHandler, handlers;
				do
				{
					wasHandler = _nodeCheckedChanged;
					handlers = (EventHandler<CheckedChangedEventArgs>) Delegate.Combine(wasHandler, value);
				} while (Interlocked.CompareExchange(ref _nodeCheckedChanged, handlers, wasHandler) != wasHandler);
			}
			remove
			{
				EventHandler<CheckedChangedEventArgs> wasHandler, handlers;
				do
				{
					wasHandler = _nodeCheckedChanged;
					handlers = (EventHandler<CheckedChangedEventArgs>) Delegate.Remove(wasHandler, value);
				} while (Interlocked.CompareExchange(ref _nodeCheckedChanged, handlers, wasHandler) != wasHandler);
			}
		}

		/// <summary>
		/// Invokes NodeCheckedChanged handlers with this tree as sender; does nothing when none are
		/// attached.
		/// </summary>
		protected void RaiseNodeCheckedChangedEvent(CheckedChangedEventArgs args)
		{
			if (_nodeCheckedChanged != null)
			{
				_nodeCheckedChanged(this, args);
			}
		}

		#endregion

		#region Apply

		[NonSerialized]
		private EventHandler _apply;

		/// <summary>
		/// Same compare-and-swap accessor pattern as NodeCheckedChanged; raised by ApplyCurrent
		/// after a scheme becomes current.
		/// </summary>
		public event EventHandler Apply
		{
			add
			{
				EventHandler wasHandler, handlers;
				do
				{
					wasHandler = _apply;
					handlers = (EventHandler) Delegate.Combine(wasHandler, value);
				} while (Interlocked.CompareExchange(ref _apply, handlers, wasHandler) != wasHandler);
			}
			remove
			{
				EventHandler wasHandler, handlers;
				do
				{
					wasHandler = _apply;
					handlers = (EventHandler) Delegate.Remove(wasHandler, value);
				} while (Interlocked.CompareExchange(ref _apply, handlers, wasHandler) != wasHandler);
			}
		}

		protected void RaiseApplyEvent()
		{
			if (_apply != null)
			{
				_apply(this, EventArgs.Empty);
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Root nodes of the model; UpdateTree builds the TreeView from this list and the scheme
		/// code walks it recursively.
		/// </summary>
		private List<CheckableTreeNode> _nodes = new List<CheckableTreeNode>();

		public CheckableTree()
			: base()
		{
			InitializeComponent();
			if (this.DesignMode)
			{
				return;
			}
			// The built-in checkboxes are off and check state is drawn through the image list
			// instead, so a third, mixed state can be shown.
			_treeView.CheckBoxes = false;
			_treeView.FullRowSelect = false;
			ImageList imageList = new ImageList();
			// Keys must match the strings returned by CheckedToImageKey; "notenabled" reuses the
			// unchecked picture.
			imageList.Images.Add("unchecked", Resources.CBUnchecked);
			imageList.Images.Add("checked", Resources.CBChecked);
			imageList.Images.Add("middle", Resources.CBMiddle);
			imageList.Images.Add("notenabled", Resources.CBUnchecked);
			_treeView.ImageList = imageList;
			_addButton.Image = Resources.AllImages[@"add.png"];
			_deleteButton.Image = Resources.AllImages[@"cross.png"];
			_saveButton.Image = Resources.AllImages[@"disk.png"];
			_addButton.FlatAppearance.BorderSize = _deleteButton.FlatAppearance.BorderSize = 
				_saveButton.FlatAppearance.BorderSize = 0;

			_propertyGridCover.MinimumSize = new Size(0, 80);
			_propertyGridCover.PropertyGrid.HelpVisible = false;
			_propertyGridCover.PropertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;

			Header = "Дерево выбора";
			ImageKey = "CheckBoxChecked.png";
			InitializeEvents();
		}

		private void InitializeEvents()
		{
			// The combo box is filled on Load rather than in the constructor, and selecting the
			// current scheme there loads it into the grid and tree.
			this.Load += (s, e) =>
			{
				VisualStyle.Apply(this);
				CompleteComboBox();
			};

			// Shrinks the tree font by one point each time FormShown fires and reapplies the
			// visual style.
			FormShown += (s, e) =>
			{
				// Делаем по-меньше
				_treeView.Font = new Font(_treeView.Font.FontFamily, _treeView.Font.Size - 1f);
				VisualStyle.Apply(this);
			};
			_applyButton.Click += (s, e) => { ApplyCurrent(); };

			// Toggles a node only when the click lands on its state icon, which sits just left of
			// the node's text bounds. Example: bounds at (40, 20) with 16×16 images give a hit box
			// from x 24 to 40 and y 20 to 36; clicks on the text only select the node.
			this._treeView.NodeMouseClick += (s, e) =>
			{
				TreeNode TN = e.Node;
				if (ReferenceEquals(null, TN))
				{
					return;
				}
				Point mouseLocation = e.Location;
				Rectangle rect = new Rectangle(TN.Bounds.Location, TN.TreeView.ImageList.ImageSize);
				rect.Offset(-rect.Width, 0);
				if (rect.Left <= mouseLocation.X && mouseLocation.X <= rect.Right && rect.Top <= mouseLocation.Y && mouseLocation.Y <= rect.Bottom)
				{
					CheckableTreeNode cblChildNode = TN.Tag as CheckableTreeNode;
					cblChildNode.ChangeChecked();
				}
			};
			_comboBox.SelectedIndexChanged += OnComboBoxSelectedIndexChanged;
			_propertyGridCover.PropertyGrid.PropertyValueChanged += (s, e) =>
			{
				MapLayersScheme scheme = GetCurrentScheme();
				if (ReferenceEquals(null, scheme))
				{
					return;
				}
				// Only a rename needs the combo box item refreshed; other property edits change
				// the scheme object directly.
				if (e.ChangedItem.PropertyDescriptor.Name == "Name")
				{
					// Нужно поменять имя в ComboBox
					_comboBox.SelectedIndexChanged -= OnComboBoxSelectedIndexChanged;
					// The handler is detached above so this remove-and-reinsert does not reload
					// the scheme into the grid and tree.
					int selectedIndex = _comboBox.SelectedIndex;
					_comboBox.BeginUpdate();
					_comboBox.Items.Remove(scheme);
					// Reinserting at the old index makes the list show the new name. Example: with
					// three items and index 2 selected, removal leaves two items, so 2 >= 2 and
					// the scheme is appended back at the end.
					if (selectedIndex >= _comboBox.Items.Count)
					{
						_comboBox.Items.Add(scheme);
					}
					else
					{
						_comboBox.Items.Insert(selectedIndex, scheme);
					}
					_comboBox.EndUpdate();
					_comboBox.SelectedItem = scheme;
					_comboBox.SelectedIndexChanged += OnComboBoxSelectedIndexChanged;
				}
			};
			_addButton.Click += (s, e) => AddNew();
			_deleteButton.Click += (s, e) => DeleteCurrent();
			_saveButton.Click += (s, e) => SaveCurrent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<CheckableTreeNode> Nodes
		{
			get
			{
				return _nodes;
			}
			set
			{
				// Replacing the list always rebuilds every TreeNode and relinks it to the new
				// model.
				_nodes = value;
				UpdateTree(true);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TreeView TreeView
		{
			get
			{
				return this._treeView;
			}
		}

		/// <summary>
		/// A null list empties the view. A full rebuild happens when asked or when the view is
		/// still empty but the model has nodes; otherwise existing TreeNodes are refreshed in
		/// place, so structural changes to the model need recreateNodes set to true.
		/// </summary>
		public void UpdateTree(bool recreateNodes = false)
		{
			if (ReferenceEquals(null, _nodes))
			{
				_treeView.Nodes.Clear();
				return;
			}
			if (recreateNodes || (_treeView.Nodes.Count == 0 && _nodes.Count > 0))
			{
				// Нужно создать заново
				List<TreeNode> treeNodes = new List<TreeNode>();
				for (int i = 0; i < _nodes.Count; i++)
				{
					treeNodes.Add(CreateNode(_nodes[i]));
				}
				_treeView.BeginUpdate();
				_treeView.Nodes.Clear();
				_treeView.Nodes.AddRange(treeNodes.ToArray());
				_treeView.EndUpdate();
			}
			else
			{
				for (int i = 0; i < _treeView.Nodes.Count; i++)
				{
					UpdateTreeNode(_treeView.Nodes[i]);
				}
			}
		}

		/// <summary>
		/// Builds a TreeNode subtree recursively and links both ways: Tag points at the model node
		/// and node.TreeNode at the view node, which the click handler and UpdateTreeNode rely on.
		/// Fore color is left to UpdateTreeNode.
		/// </summary>
		private TreeNode CreateNode(CheckableTreeNode node)
		{
			TreeNode result = new TreeNode(node.Text);
			result.Tag = node;
			result.ImageKey = result.SelectedImageKey = CheckedToImageKey(node);
			node.TreeNode = result;
			for (int i = 0; i < node.Childs.Count; i++)
			{
				result.Nodes.Add(CreateNode(node.Childs[i]));
			}
			return result;
		}

		/// <summary>
		/// Static so CheckableTreeNode can call it on state changes; a null TreeNode, as for a
		/// model not yet shown, is ignored. Copies text, state icon and enabled color from the Tag
		/// node, and with rec set also refreshes all descendants.
		/// </summary>
		public static void UpdateTreeNode(TreeNode treeNode, bool rec = true)
		{
			if (ReferenceEquals(null, treeNode))
			{
				return;
			}
			CheckableTreeNode node = treeNode.Tag as CheckableTreeNode;
			if (treeNode.Text != node.Text)
			{
				treeNode.Text = node.Text;
			}
			treeNode.ImageKey = treeNode.SelectedImageKey = CheckedToImageKey(node);
			treeNode.ForeColor = node.Enabled ? Color.Black : Color.DarkGray;
			if (rec)
			{
				for (int i = 0; i < treeNode.Nodes.Count; i++)
				{
					UpdateTreeNode(treeNode.Nodes[i], rec);
				}
			}
		}

		/// <summary>
		/// Null means mixed children and maps to "middle", false to "unchecked", true to "checked".
		/// </summary>
		public static string CheckedToImageKey(CheckableTreeNode node)
		{
			if (!node.Checked.HasValue)
			{
				return "middle";
			}
			else if (!node.Checked.Value)
			{
				return "unchecked";
			}
			else
			{
				return "checked";
			}
		}

		#region ComboBox

		/// <summary>
		/// Shows the newly selected scheme in the property grid and pushes its layer states onto
		/// the tree.
		/// </summary>
		private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			_propertyGridCover.SetSelectedObject(scheme);
			UpdateTreeViewByScheme();
		}

		/// <summary>
		/// Lists all known schemes and appends the current one when ContainsByRE does not find it
		/// in Schemes; selecting it fires OnComboBoxSelectedIndexChanged.
		/// </summary>
		private void CompleteComboBox()
		{
			_comboBox.Items.Clear();
			_comboBox.Items.AddRange(MapLayersScheme.Schemes.ToArray());
			if (!MapLayersScheme.Schemes.ContainsByRE(MapLayersScheme.Current))
			{
				_comboBox.Items.Add(MapLayersScheme.Current);
			}
			_comboBox.SelectedItem = MapLayersScheme.Current;
		}

		private MapLayersScheme GetCurrentScheme()
		{
			return _comboBox.SelectedItem as MapLayersScheme;
		}

		#endregion

		#region Схемы

		#region Обновление

		/// <summary>
		/// Replaces the selected scheme's Layers entirely, so groups absent from the tree or left
		/// in a mixed state drop out.
		/// </summary>
		private void UpdateCurrentSchemeByTreeView()
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			List<Pair<string, bool>> layers = new List<Pair<string,bool>>();
			for (int i = 0; i < Nodes.Count; i++)
			{
				CompleteLayers(layers, Nodes[i]);
			}
			scheme.Layers = layers;
		}

		/// <summary>
		/// Each group name is added once: the first node with that name and a definite state wins,
		/// and mixed (null) nodes are skipped. Example: two nodes tagged "roads", checked true then
		/// false, yield only ("roads", true). Children are visited whether or not the node itself
		/// contributed.
		/// </summary>
		private void CompleteLayers(List<Pair<string, bool>> layers, CheckableTreeNode node)
		{
			// Добавляем слои относящиеся к данной группе.
			if (!ReferenceEquals(null, node.Tag))
			{
				// A non-string Tag gives a null name here.
				string groupName = node.Tag as string;
				if (ReferenceEquals(null, layers.Find(p => p.First == groupName)))
				{
					// Добавляем только уникальные.
					if (node.Checked != null)
					{
						layers.Add(new Pair<string, bool>(groupName, node.Checked.Value));
					}
				}
			}
			for (int i = 0; i < node.Childs.Count; i++)
			{
				CompleteLayers(layers, node.Childs[i]);
			}
		}

		/// <summary>
		/// Applies the selected scheme to each root's model subtree and then redraws that subtree.
		/// </summary>
		private void UpdateTreeViewByScheme()
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			for (int i = 0; i < Nodes.Count; i++)
			{
				UpdateNodeByScheme(scheme, Nodes[i]);
				UpdateTreeNode(Nodes[i].TreeNode);
			}
		}

		/// <summary>
		/// A node is visited before its children, and setting Checked cascades, so a child's own
		/// entry overrides what its parent pushed down and the parent is then recomputed. Example:
		/// group A true sets its children true, then child b with false sets b false and A becomes
		/// null if other children stay true. Nodes whose name has no entry keep their state.
		/// </summary>
		private void UpdateNodeByScheme(MapLayersScheme scheme, CheckableTreeNode node)
		{
			if (!ReferenceEquals(null, node.Tag))
			{
				string groupName = node.Tag as string;
				if (!string.IsNullOrEmpty(groupName))
				{
					Pair<string, bool> pair = scheme.Layers.Find(p => p.First == groupName);
					if (!ReferenceEquals(null, pair))
					{
						node.Checked = pair.Second;
					}
				}
			}
			for (int i = 0; i < node.Childs.Count; i++)
			{
				UpdateNodeByScheme(scheme, node.Childs[i]);
			}
		}

		#endregion

		#region Кнопки

		/// <summary>
		/// Stores the tree state into the selected scheme first so the clone carries it, then
		/// registers the copy and selects it, which loads it into the grid and tree.
		/// </summary>
		private void AddNew()
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			UpdateCurrentSchemeByTreeView();
			MapLayersScheme newscheme = scheme.Clone() as MapLayersScheme;
			newscheme.Name = "Копия " + scheme.Name;
			MapLayersScheme.Schemes.Add(newscheme);
			_comboBox.Items.Add(newscheme);
			_comboBox.SelectedItem = newscheme;
		}

		/// <summary>
		/// The default scheme is refused with a message, and nothing happens while fewer than two
		/// schemes exist, so the last one stays. When the scheme has an existing file, the file is
		/// deleted first and the scheme leaves the list and combo box only if that succeeds;
		/// otherwise a warning is shown and it stays.
		/// </summary>
		private void DeleteCurrent()
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			if (scheme.IsDefault)
			{
				MessageBoxWindow.Show("Удаление схемы слоев действующей по умолчанию запрещено", "Удаление схемы слоев", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}
			if (MapLayersScheme.Schemes.Count < 2)
			{
				return;
			}
			if (!string.IsNullOrEmpty(scheme.PathToFile) && System.IO.File.Exists(scheme.PathToFile))
			{
				try
				{
					System.IO.File.Delete(scheme.PathToFile);
					MapLayersScheme.Schemes.Remove(scheme);
					_comboBox.Items.Remove(scheme);
				}
				catch(Exception)
				{
					MessageBoxWindow.Show("Ошибка при удалении стиля.", "Удаление стиля", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				// A scheme with no file on disk is removed from memory only.
				MapLayersScheme.Schemes.Remove(scheme);
				_comboBox.Items.Remove(scheme);
			}
		}

		/// <summary>
		/// Writes the tree state into the selected scheme before Save so the stored scheme matches
		/// what is shown.
		/// </summary>
		private void SaveCurrent()
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			UpdateCurrentSchemeByTreeView();
			scheme.Save();
		}

		/// <summary>
		/// Writes the tree state into the selected scheme, makes it MapLayersScheme.Current and
		/// only then notifies Apply handlers, so they see the updated scheme.
		/// </summary>
		private void ApplyCurrent()
		{
			MapLayersScheme scheme = GetCurrentScheme();
			if (ReferenceEquals(null, scheme))
			{
				return;
			}
			UpdateCurrentSchemeByTreeView();
			MapLayersScheme.Current = scheme;
			RaiseApplyEvent();
		}

		#endregion

		#endregion
	}
}
