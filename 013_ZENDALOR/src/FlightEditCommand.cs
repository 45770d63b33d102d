/*
 * Swaps a flight plan's route points and entry time between a stored old plan and a new plan, so
 * the edit can be performed and undone through a command history. Target, EditItem, OldPlan and
 * NewPlan must be set before the command runs, since the perform and undo paths dereference them.
 * Edit kinds other than Route, DLA and ManualDLA change nothing.
 */
using System;


using BaseCommonLibrary;

namespace ZENDALOR
{
	[Serializable()]
	public class FlightEditCommand : UserCommand
	{
		#region Fields

		protected FlightPlan _target;
		protected FlightChangedItem _editItem;

		protected FlightPlan _oldPlan;
		protected FlightPlan _newPlan;

		#endregion //Fields
		public FlightEditCommand() { }

		public FlightEditCommand(CommandHistory history)
			: base(history) { }

		#region Properties

		public FlightPlan Target
		{
			get { return _target; }
			set { _target = value; }
		}

		public FlightChangedItem EditItem
		{
			get { return _editItem; }
			set { _editItem = value; }
		}

		public FlightPlan OldPlan
		{
			get { return _oldPlan; }
			set { _oldPlan = value; }
		}

		public FlightPlan NewPlan
		{
			get { return _newPlan; }
			set { _newPlan = value; }
		}

		#endregion //Properties

		#region Public Members
		#endregion //Public Members

		#region Protected Members

		/// <summary>
		/// Copies the points and then the entry time from the new plan onto the target. The new
		/// plan object itself is not attached to the target.
		/// </summary>
		protected override void PerformCore()
		{
			switch (_editItem)
			{
				case FlightChangedItem.Route:
				case FlightChangedItem.DLA:
				case FlightChangedItem.ManualDLA:
					_target.Points = _newPlan.Points;
					_target.TimeIn = _newPlan.TimeIn;
					break;
			}
		}

		protected override void UndoCore()
		{
			switch (_editItem)
			{
				case FlightChangedItem.Route:
				case FlightChangedItem.DLA:
				case FlightChangedItem.ManualDLA:
					_target.Points = _oldPlan.Points;
					_target.TimeIn = _oldPlan.TimeIn;
					break;
			}
		}

		#endregion //Protected Members

		#region Localization

		public override string ToString()
		{
			// A non-empty description takes priority over the edit kind's enum description.
			if (!string.IsNullOrEmpty(_description))
				return _description;
			switch (_editItem)
			{
				case FlightChangedItem.Route:
				case FlightChangedItem.DLA:
				case FlightChangedItem.ManualDLA:
					return EnumHandler.GetEnumDescription(_editItem);
				default:
					return base.ToString();
			}
		}
		#endregion //Localization
	}
}
