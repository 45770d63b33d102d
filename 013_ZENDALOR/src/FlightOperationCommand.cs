/*
 * Applies a flight report to a flight as a user command, with the base built from the flight's
 * history. PerformCore branches on the report type: delay, departure, arrival, crew position
 * report, cancellation or prohibition. Each branch moves times on the flight or its plan and sets
 * the telegram and execute states. It then records the actual altitude and adds a diagnostic,
 * rechecks flight zones and report states, and writes the flight to the database when a connection
 * exists and syncing is enabled. ToString formats the report type with the old and new times and
 * supplies the diagnostic text.
 */
using System;

namespace ZENDALOR {

	[Serializable()]
	public class FlightOperationCommand : BaseCommonLibrary.UserCommand {
		/// <summary>
		/// The report point's time before the change, captured in the delay, departure, arrival and
		/// crew-report branches; it only feeds ToString and keeps its default for other types.
		/// </summary>
		protected DateTime				_oldTime;
		protected Flight				_flight;
		protected FlightReport			_report;
		
		/// <summary>
		/// The flight is dereferenced to reach its History, so a null flight fails here.
		/// </summary>
		public FlightOperationCommand(Flight flight, FlightReport report) : base(flight.History){
			this._flight = flight;
			this._report = report;
		}
		
		public FlightReport Report{get{return _report;} set{_report = value;}}
		public Flight		Flight{get{return _flight;} set{_flight = value;}}

		protected override void PerformCore() {
			// A report without a point gets a fresh FlightPoint, so the writes below, including
			// AltitudeActual after the switch, have a target.
			if(ReferenceEquals(null, _report.Point)){
				_report.Point		= new FlightPoint();
			}
			// An endpoint report changes the flight's own departure or arrival time; an
			// intermediate point is changed through the plan's methods.
			bool			isFirtstOrLast	= (_report.Point == _flight.FlightPlan.First ||_report.Point == _flight.FlightPlan.Last);
            switch(_report.Type){
			case FlightChangedItem.DLA:
			case FlightChangedItem.ManualDLA:{
				_oldTime						= _report.Point.OffTime;
				if(isFirtstOrLast){
					_flight.DepartureTime					= _report.ATO;
					if(_flight.FlightPlan.IsOutgoing()){
						_report.Point.OffTime = _report.ATO;
					}
				} else {
					_flight.FlightPlan.ChangeOffPointTime(_report.Point, _report.ATO);
				}
				_flight.TelegramState			= FlightTelegramState.Delayed;
                break;
            }
			case FlightChangedItem.DEP:
			case FlightChangedItem.ManualDEP:{
				_oldTime						= _report.Point.OffTime;
				if(isFirtstOrLast){
					_flight.DepartureTime					= _report.ATO;
					if(_flight.FlightPlan.IsOutgoing()){
						_report.Point.TimeActual = _report.ATO;
					}
				} else if(!_report.Point.Reported){
					_flight.FlightPlan.ChangeOffFactTime(_report.Point, _report.ATO);
				}
				_flight.ExecuteState			= FlightExecuteState.Departured;
				_flight.TelegramState			= FlightTelegramState.Departured;
				break;
			}
			case FlightChangedItem.ARR:
			case FlightChangedItem.ManualARR:{
				_oldTime						= _report.Point.Time;
				if(isFirtstOrLast){
					_flight.ArrivialTime					= _report.ATO;
					if(_flight.FlightPlan.IsIncoming()){
						_flight.FlightPlan.Last.TimeActual	= _report.ATO;
					}
				} else {
					_flight.FlightPlan.ChangeFactTime(_report.Point, _report.ATO);
					// After landing at an intermediate point, the off time is arrival plus
					// LandTime, e.g. ATO 10:00 with LandTime 0:45 gives 10:45.
					_flight.FlightPlan.ChangeOffPointTime(_report.Point, _report.ATO+_report.LandTime);
				}
				_flight.ExecuteState						= FlightExecuteState.Landed;
				_flight.TelegramState						= FlightTelegramState.Arrived;
				// Arrival at the plan's last point, matched by reference, overrides Landed with
				// Executed.
				if(ReferenceEquals(_flight.FlightPlan.Last, _report.Point)){
					_flight.ExecuteState					= FlightExecuteState.Executed;
				}
				break;
			}
			case FlightChangedItem.CrewReport:{
				_oldTime						= _report.Point.Time;
				_flight.FlightPlan.ChangeFactTime(_report.Point, _report.ATO);
				// A crew report sets the arrival time and clears both off times to MinValue, then
				// moves the next point's estimate when one is given.
				_flight.FlightPlan.ChangeOffPointTime(_report.Point, DateTime.MinValue);
				_flight.FlightPlan.ChangeOffFactTime(_report.Point, DateTime.MinValue);
				if(!ReferenceEquals(null, _report.NextPoint)){
					_flight.FlightPlan.ChangePointTime(_report.NextPoint, _report.NextETO);
				}
				_flight.TelegramState			= FlightTelegramState.Departured;
                _flight.ExecuteState = FlightExecuteState.Departured;
				break;
			}
            case FlightChangedItem.CNL: {
                _flight.TelegramState = FlightTelegramState.Canceled;
                _flight.ExecuteState = FlightExecuteState.Executed;
                break;
            }
            case FlightChangedItem.PPN: {
                _flight.TelegramState = FlightTelegramState.Denied;
                _flight.ExecuteState = FlightExecuteState.Ok;
                break;
            }
			default:
			break;
			}

            // This runs for every report type, including those the switch ignores.
            _report.Point.AltitudeActual = _report.Altitude;
            _flight.Diagnostics.Add(DiagnosticType.Ok, DiagnosticRecordContent.FlightReporting, this, ToString(), null);

			// Zones are checked before the report states are refreshed against the current UTC
			// time, and the database write comes last.
			FlightManager.CheckFlightZones(_flight);
			FlightManager.UpdateReportStates(Manager.CurrentUTCTime, _flight);
		    if (ReferenceEquals(null, Manager.DataConnection) == false &&
		        BaseCommonLibrary.RunSettings.Settings.DBFlightsSync == true) {
		        Manager.DataConnection.AddOrUpdateFlight(_flight, true);
		    }
		}

		protected override void UndoCore() {
			switch(_report.Type){
				case FlightChangedItem.None:
				break;

				case FlightChangedItem.Route:

				break;

				case FlightChangedItem.Parameters:

				break;

				case FlightChangedItem.DLA:

				break;

				case FlightChangedItem.ManualDLA:

				break;

				case FlightChangedItem.DEP:

				break;

				case FlightChangedItem.ManualDEP:

				break;

				case FlightChangedItem.ARR:

				break;

				case FlightChangedItem.ManualARR:

				break;

				case FlightChangedItem.CrewReport:

				break;
			}
		}

		public override string ToString() {
			if(_report.Type == FlightChangedItem.CNL){
				return "Отмена рейса";
			}
            if (_report.Type == FlightChangedItem.PPN){
			    return "Запрет рейса";
            }
            // Example output: the type's enum description, then "10:00 -> 10:15", using short time
            // strings of the old time and ATO.
            return string.Format("{0}: {1} -> {2}", BaseCommonLibrary.EnumHandler.GetEnumDescription(_report.Type), _oldTime.ToShortTimeString(), _report.ATO.ToShortTimeString());
		}
	}
}
