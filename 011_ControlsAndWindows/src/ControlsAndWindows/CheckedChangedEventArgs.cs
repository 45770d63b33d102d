/*
 * Carries event data about one CheckableTreeNode: its checked value before and after a change. All
 * three values are set once in the constructor and exposed only through read-only properties.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ControlsAndWindows {
	[TypeConverter(typeof(ExpandConverter))]
	[Serializable]
	public class CheckedChangedEventArgs : EventArgs {

		private readonly CheckableTreeNode _node;
		/// <summary>
		/// Both values are bool?, so either may be null as well as true or false.
		/// </summary>
		private readonly bool? _oldCheckedValue;
		private readonly bool? _newCheckedValue;
		public CheckedChangedEventArgs(CheckableTreeNode node, bool? oldCheckedValue, bool? newCheckedValue) {
			_node = node;
			_oldCheckedValue = oldCheckedValue;
			_newCheckedValue = newCheckedValue;
		}

		public CheckableTreeNode Node {
			get {
				return _node;
			}
		}
		public bool? OldCheckedValue {
			get {
				return _oldCheckedValue;
			}
		}
		public bool? NewCheckedValue {
			get {
				return _newCheckedValue;
			}
		}
	}
}
