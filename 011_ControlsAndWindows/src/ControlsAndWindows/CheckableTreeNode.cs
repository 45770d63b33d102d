/*
 * Models one node of a three-state check tree, where Checked is true, false or null for a mix of
 * children. Setting a definite state pushes it down through enabled descendants and then
 * recomputes each ancestor from its children, nearest first, refreshing any linked TreeNode
 * through CheckableTree.UpdateTreeNode. Disabled nodes ignore state changes and are not counted
 * when a parent derives its state. Parent links set by AddChild drive the upward pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class CheckableTreeNode
	{
		private string _text;
		private CheckableTreeNode _parent;
		private TreeNode _treeNode;
		private object _tag;

		#region События

		#region CheckedChanged

		[NonSerialized]
		private EventHandler<CheckedChangedEventArgs> _checkedChanged; // Пишем на случай добавления обработчика в дизайнере

		public event EventHandler<CheckedChangedEventArgs> CheckedChanged
		{
			add
			{
				EventHandler<CheckedChangedEventArgs> wasHandler, handlers;
				do 
				{
					wasHandler = _checkedChanged;
					handlers = (EventHandler<CheckedChangedEventArgs>) Delegate.Combine(wasHandler, value);
				} while (Interlocked.CompareExchange(ref _checkedChanged, handlers, wasHandler) != wasHandler);
			}
			remove
			{
				EventHandler<CheckedChangedEventArgs> wasHandler, handlers;
				do 
				{
					wasHandler = _checkedChanged;
					handlers = (EventHandler<CheckedChangedEventArgs>) Delegate.Remove(wasHandler, value);
				} while (Interlocked.CompareExchange(ref _checkedChanged, handlers, wasHandler) != wasHandler);
			}
		}

		protected void RaiseCheckedChangedEvent(CheckedChangedEventArgs args)
		{
			if (_checkedChanged != null)
			{
				_checkedChanged(this, args);
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Nodes start unchecked.
		/// </summary>
		private bool? _checked = false;
		private List<CheckableTreeNode> _childs = new List<CheckableTreeNode>();
		private bool _enabled = true;

		public CheckableTreeNode()
		{
		}

		/// <summary> Текст,</summary>
		public string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		/// <summary>
		/// Assigning Checked cascades like SetChecked and also raises CheckedChanged.
		/// </summary>
		public bool? Checked
		{
			get
			{
				return _checked;
			}
			set
			{
				SetChecked(value, true);
			}
		}

		public CheckableTreeNode Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		public List<CheckableTreeNode> Childs
		{
			get
			{
				return _childs;
			}
		}

		public TreeNode TreeNode
		{
			get
			{
				return _treeNode;
			}
			set
			{
				_treeNode = value;
			}
		}

		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

		/// <summary>
		/// A change refreshes only this node's TreeNode, which is drawn gray while disabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					CheckableTree.UpdateTreeNode(TreeNode, false);
				}
			}
		}

		/// <summary>
		/// A null or already present node is returned unchanged; otherwise it is appended and its
		/// Parent set to this node.
		/// </summary>
		public CheckableTreeNode AddChild(CheckableTreeNode node)
		{
			if (ReferenceEquals(null, node) || _childs.ContainsByRE(node))
			{
				return node;
			}
			_childs.Add(node);
			node.Parent = this;
			return node;
		}

		/// <summary>
		/// Cycles null to true, true to false and false to true; the event is off by default, so
		/// the tree's icon click does not raise it.
		/// </summary>
		public void ChangeChecked(bool raiseCheckedChangedEvent = false)
		{
			bool? newValue;
			if (!_checked.HasValue)
			{
				newValue = true;
			}
			else if (_checked.Value)
			{
				newValue = false;
			}
			else
			{
				newValue = true;
			}
			SetChecked(newValue, raiseCheckedChangedEvent);
		}

		/// <summary>
		/// Does nothing for a disabled node or an unchanged value, and a null value changes only
		/// this node. A definite value is passed to each child with the same event flag, then
		/// ancestors are recomputed without events; a definite result already matches its enabled
		/// children, so that recomputation pushes nothing back down.
		/// </summary>
		public void SetChecked(bool? newValue, bool raiseCheckedChangedEvent = false)
		{
			if (!_enabled || _checked == newValue)
			{
				return;
			}
			bool? was = this._checked;
			this._checked = newValue;
			if (newValue != null)
			{
				for (int i = 0; i < _childs.Count; i++)
				{
					_childs[i].SetChecked(newValue, raiseCheckedChangedEvent);
					CheckableTree.UpdateTreeNode(_childs[i].TreeNode, false);
				}
				List<CheckableTreeNode> parents = GetParents(false);
				// GetParents lists root first, so reversing starts at the direct parent.
				parents.Reverse();
				for (int i = 0; i < parents.Count; i++)
				{
					parents[i].SetChecked(parents[i].GetCheckedByChilds(), false);
					CheckableTree.UpdateTreeNode(parents[i].TreeNode, false);
				}
			}
			CheckableTree.UpdateTreeNode(TreeNode, false);
			if (raiseCheckedChangedEvent)
			{
				RaiseCheckedChangedEvent(new CheckedChangedEventArgs(this, was, newValue));
			}
		}

		/// <summary>
		/// No children gives true and all disabled gives null. Otherwise returns the shared state
		/// of the enabled children, or null when any enabled child is null or differs. Example:
		/// [disabled false, true, true] gives true; [true, false] gives null.
		/// </summary>
		public bool? GetCheckedByChilds()
		{
			if (_childs.Count == 0)
			{
				return true;
			}
			int i = 0;
			while (i < _childs.Count && !_childs[i].Enabled)
			{
				i++;
			}
			if (i == _childs.Count)
			{
				return null;
			}
			bool? result = _childs[i].Checked;
			if (result == null)
			{
				return result;
			}
			i++;
			for (; i < _childs.Count; i++)
			{
				if (_childs[i].Enabled && result != _childs[i].Checked)
				{
					return null;
				}
			}
			return result;
		}

		/// <summary>
		/// Получает список степени вложенности (от корневого к текущему).
		/// </summary>
		public List<CheckableTreeNode> GetParents(bool includeItself = true)
		{
			// Example: for root, A, B linked by Parent, B.GetParents() returns [root, A, B], and
			// [root, A] when includeItself is false.
			List<CheckableTreeNode> result = new List<CheckableTreeNode>();
			CheckableTreeNode node = this;
			if (includeItself)
			{
				result.Add(node);
			}
			while (!ReferenceEquals(null, node = node.Parent))
			{
				result.Add(node);
			}
			result.Reverse();
			return result;
		}

		public override string ToString()
		{
			// Falls back to the type name when Text is empty.
			if (string.IsNullOrEmpty(_text))
			{
				return base.ToString();
			}
			return _text;
		}
	}
}
