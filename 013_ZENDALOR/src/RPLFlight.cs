/*
 * Models a repeating planned flight on top of Flight, keeping most of its state in a SchedRpl
 * record that the properties read and write through. The airport properties keep the record's id
 * fields in step with the attached Aprthist objects, and IsInternational picks between the lat and
 * rus codes and names. A day string becomes a DayOfWeek list, which, with the base date window,
 * lets FliesThisDay decide whether GetFlight turns the plan into a concrete Flight for a date.
 * Routes sit in one list with the main route at index 0. CopyFrom fills an existing record field
 * by field and rebuilds the routes, and serialization adds the day string and list to the base
 * data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;


namespace ZENDALOR
{
    /// <summary>
    /// –ü–ª–∞–Ω–æ–≤—ã–π —Ä–µ–π—Å
    /// </summary>
    [Serializable]
    public class RPLFlight : Flight
    {
        /// <summary>
        /// Record behind nearly every property; Init creates it, and most accessors use it without
        /// a null check, while WeekDays, Id and FliesThisDay accept a null record.
        /// </summary>
        private NHibernateModel.SchedRpl _DB_RPLData; //–¥–∞–Ω–Ω—ã–µ –ø–æ–ª—É—á–µ–Ω—ã –∏–∑ –ë–î
        /// <summary>
        /// Set through BackFlight, which also links the back flight's record into RplBack.
        /// </summary>
        protected RPLFlight _BackFlight; //–æ–±—Ä–∞—Ç–Ω—ã–π —Ä–µ–π—Å
        protected Litera _FlightLitera; // –ª–∏—Ç–µ—Ä–∞ –ø–æ–ª–Ω–æ–≥–æ —Ä–µ–π—Å–∞
        /// <summary>
        /// Holds the last string given to WeekDays; WeekDays reads the record's DepDays instead
        /// whenever a record is attached.
        /// </summary>
        protected string _days = "1234567";
        protected string _RPLSource;
        /// <summary>
        /// Operating days, rebuilt from the day string only in the WeekDays setter and tested by
        /// FliesThisDay and FliesThisDayOfWeek; initialised here because Init's WeekDays call
        /// clears it.
        /// </summary>
        private List<System.DayOfWeek> _daysList = new List<System.DayOfWeek>();
        private List<AircraftType> _AlternativeCraftTypes;
        protected List<RPLRoute> _RPLRoutes; //–º–∞—Ä—à—Ä—É—Ç
        /// <summary>
        /// When set, this same instance is the first entry of _RPLRoutes; the MainRoute setter
        /// keeps that in step.
        /// </summary>
        private RPLRoute _MainRoute;
        /// <summary>
        /// Set through PrevRPL, which links its record into RplPrev.
        /// </summary>
        private RPLFlight _PrevRPL; // –ø—Ä–µ–¥—ã–¥—É—â–∏–π –±—ç–∫–ª–∞–π–Ω
        public string Days //–¥–Ω–∏ –ø–æ–ª–µ—Ç–æ–≤
        {
            // Returns _days, not the record's DepDays, so it can differ from WeekDays after
            // DB_RPLData is replaced.
            get { return _days; }
        }

        /// <summary>
        /// –°–æ–∑–¥–∞–µ—Ç —ç–∫–∑–µ–º–ø–ª—è—Ä –∫–ª–∞—Å—Å–∞ <see cref="RPLFlight"/>.
        /// </summary>
        public RPLFlight() : base()
        {
            Init();
        }

        /// <summary>
        /// –ö–æ–ø–∏—Ä—É–µ—Ç –ø–æ–ª—è –∏–∑ Flight –≤ –Ω—É–∂–Ω—ã–µ –ø–æ–ª—è RPLFlight
        /// </summary>
        /// <param name="flight"></param>
        public RPLFlight(Flight flight)
            : base(flight)
        {
            // Runs after the base copy, so this instance gets its own fresh record and lists.
            Init();
            // Only reached with a Flight-typed argument, because a statically typed RPLFlight
            // selects the copy constructor below.
            if (flight is RPLFlight)
            {
                // Setting WeekDays already rebuilds _daysList; the next line then replaces it with
                // a copy of the source's list, which can differ if that list was set through
                // DaysList.
                WeekDays = (flight as RPLFlight).WeekDays;
                // Copies the source's list into a new instance.
                _daysList = new List<System.DayOfWeek>((flight as RPLFlight)._daysList);
            }
            else
            {
                // A plain Flight gets all seven days and a one-month window starting at midnight
                // on the first of its departure month: departing on the 17th at 14:30 subtracts 16
                // days, giving the 1st at 14:30, Date keeps midnight, and the end is midnight on
                // the 1st of the next month.
                WeekDays = "1234567";
                _beginDate = (flight.DepartureTime - TimeSpan.FromDays(flight.DepartureTime.Day - 1)).Date;
                _endDate = _beginDate.AddMonths(1);
            }
        }

        /// <summary>
        /// this() builds a fresh record and lists, and CopyFrom fills them, so the copy does not
        /// share the source's record.
        /// </summary>
        public RPLFlight(RPLFlight SrcFlight) : this()
        {
            CopyFrom(SrcFlight);
        }

        /// <summary>
        /// Restores the day string and list under the keys "x" and "y" written by GetObjectData;
        /// the record is the fresh one from Init.
        /// </summary>
        protected RPLFlight(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Init();
            WeekDays = (string)info.GetValue("x", typeof(string));
            _daysList = (List<System.DayOfWeek>)info.GetValue("y", typeof(List<DayOfWeek>));
        }

        /// <summary>
        /// The argument is statically RPLFlight, so this goes through the copy constructor: the
        /// clone gets its own record and copied routes but the same BackFlight instance.
        /// </summary>
        public RPLFlight Clone()
        {
            return new RPLFlight(this);
        }

        /// <summary>
        /// The record must exist before WeekDays is set so its DepDays receives the day string too.
        /// </summary>
        private void Init()
        {
            _DB_RPLData = new NHibernateModel.SchedRpl();
            _DB_RPLData.Isdelete = false;
            _DB_RPLData.Istemporal = false;
            WeekDays = "1234567";
            _RPLRoutes = new List<RPLRoute>();
            _AlternativeCraftTypes = new List<AircraftType>();
        }

        public void CopyFrom(RPLFlight SrcFlight)
        {
            // A null source leaves this instance unchanged.
            if(object.ReferenceEquals(SrcFlight, null)) return;
            DB_RPLData.RplId = SrcFlight.DB_RPLData.RplId;
            DB_RPLData.BeginAprthistId = SrcFlight.DB_RPLData.BeginAprthistId;
            DB_RPLData.RplRplId = SrcFlight.DB_RPLData.RplRplId;
            DB_RPLData.RplHistId = SrcFlight.DB_RPLData.RplHistId;
            // The litera is looked up from the copied Planstatus; further down, _FlightLitera is
            // overwritten with the source's object directly.
            DB_RPLData.Planstatus = SrcFlight.DB_RPLData.Planstatus; FlightLitera = ZENDALOR.Litera.FindLiter(DB_RPLData.Planstatus);
            DB_RPLData.DepAprthistId = SrcFlight.DB_RPLData.DepAprthistId;
            DB_RPLData.DestAprthistId = SrcFlight.DB_RPLData.DestAprthistId;
            DB_RPLData.AirlhistId = SrcFlight.DB_RPLData.AirlhistId;
            DB_RPLData.AcfthistId = SrcFlight.DB_RPLData.AcfthistId;
            DB_RPLData.StatesId = SrcFlight.DB_RPLData.StatesId;
            DB_RPLData.FlightCode = SrcFlight.DB_RPLData.FlightCode;
            DB_RPLData.FlightCodeBack = SrcFlight.DB_RPLData.FlightCodeBack;
            DB_RPLData.Isinterflight = SrcFlight.DB_RPLData.Isinterflight;
            DB_RPLData.Istransit = SrcFlight.DB_RPLData.Istransit;
            DB_RPLData.Iszonein = SrcFlight.DB_RPLData.Iszonein;
            DB_RPLData.PrdRplID = SrcFlight.DB_RPLData.PrdRplID;
            DB_RPLData.DepDays = SrcFlight.DB_RPLData.DepDays;
            DB_RPLData.FromDate = SrcFlight.DB_RPLData.FromDate;
            DB_RPLData.UntilDate = SrcFlight.DB_RPLData.UntilDate;
            DB_RPLData.FlyTime = SrcFlight.DB_RPLData.FlyTime;
            DB_RPLData.DepTimePlan = SrcFlight.DB_RPLData.DepTimePlan;
            DB_RPLData.Remarks = SrcFlight.DB_RPLData.Remarks;
            DB_RPLData.Rplsource = SrcFlight.DB_RPLData.Rplsource;
            DB_RPLData.Planprocess = SrcFlight.DB_RPLData.Planprocess;
            DB_RPLData.Codebreak = SrcFlight.DB_RPLData.Codebreak;
            DB_RPLData.Commentplan = SrcFlight.DB_RPLData.Commentplan;
            DB_RPLData.Istemporal = SrcFlight.DB_RPLData.Istemporal;
            DB_RPLData.Equipment = SrcFlight.DB_RPLData.Equipment;
            DB_RPLData.Rplcat = SrcFlight.DB_RPLData.Rplcat;
            DB_RPLData.Flyorder = SrcFlight.DB_RPLData.Flyorder;
            DB_RPLData.Begindate = SrcFlight.DB_RPLData.Begindate;
            DB_RPLData.Enddate = SrcFlight.DB_RPLData.Enddate;
            DB_RPLData.RplUpdatedate = SrcFlight.DB_RPLData.RplUpdatedate;
            DB_RPLData.IsRestricted = SrcFlight.DB_RPLData.IsRestricted;
            DB_RPLData.Isdelete = SrcFlight.DB_RPLData.Isdelete;
            DB_RPLData.Username = SrcFlight.DB_RPLData.Username;
            DB_RPLData.Updatedate = SrcFlight.DB_RPLData.Updatedate;
            // Written to the field, bypassing the FlightLitera setter, so _liter and Planstatus
            // keep what the lookup above produced.
            _FlightLitera = SrcFlight._FlightLitera;
            WeekDays = SrcFlight.WeekDays;
            // These go through setters that keep the record ids in step; reading the source's
            // airport properties attaches an empty Aprthist to the source when it had none.
            AirportDeparture = SrcFlight.AirportDeparture;
            AirportDestination = SrcFlight.AirportDestination;
            AirCompany = SrcFlight.AirCompany;
            AircraftType = SrcFlight.AircraftType;
            // The back flight object is shared with the source, not copied.
            BackFlight = SrcFlight.BackFlight;
            // The main route is copied first so the MainRoute setter places it at index 0; the
            // other routes are then appended as copies, skipping null entries.
            ClearRoutes();
            if(SrcFlight.HasMainRoute)
            {
                RPLRoute Route = new RPLRoute(SrcFlight.MainRoute); MainRoute = Route;
            }
            foreach(RPLRoute Src in SrcFlight.SecondaryRoutes())
            {
                if(!object.ReferenceEquals(Src, null))
                {
                    RPLRoute Route = new RPLRoute(Src); RPLRoutes.Add(Route);
                }
            }
        }

        /// <summary>
        /// Get or sets —è–≤–ª—è–µ—Ç—Å—è –ª–∏ —Ä–µ–π—Å –ú–í–õ
        /// </summary>
        public bool IsInternational
        {
            get
            {
                // A missing flag counts as domestic.
                if (_DB_RPLData.Isinterflight == null)
                    return false;
                return _DB_RPLData.Isinterflight.Value;
            }
            set
            {
                _DB_RPLData.Isinterflight = value;
            }
        }

        /// <summary>
        /// –¶–µ–ª–æ–µ –ø–æ–ª–µ ID –∞—ç—Ä–æ–ø–æ—Ä—Ç–∞
        /// </summary>
        public decimal? ID_BeginAirport
        {
            get
            {
                return _DB_RPLData.BeginAprthistId;
            }
            set
            {
                _DB_RPLData.BeginAprthistId = value;
            }
        }

        public NHibernateModel.Aprthist AirportFirst
        {
            get
            {
                return _DB_RPLData.Airport_First;
            }
            set
            {
                _DB_RPLData.Airport_First = value;
                // An AprthistId of 0 is stored as a null BeginAprthistId.
                ID_BeginAirport = ((value.AprthistId == 0) ? (decimal?)null : value.AprthistId);
            }
        }

        /// <summary>
        /// –ê—ç—Ä–æ–ø–æ—Ä—Ç –≤—ã–ª–µ—Ç–∞
        /// </summary>
        public decimal? ID_AirportDeparture
        {
            get
            {
                return _DB_RPLData.DepAprthistId;
            }
            set
            {
                // Null is stored as 0, so reading back gives 0 rather than null.
                _DB_RPLData.DepAprthistId = (value == null) ? 0 : value.Value;
                // The getter attaches an empty Aprthist when none exists, so the id is always
                // mirrored into the attached object.
                if (!object.ReferenceEquals(AirportDeparture, null))
                    AirportDeparture.AprthistId = _DB_RPLData.DepAprthistId;
            }
        }

        /// <summary>
        /// –ê—ç—Ä–æ–ø–æ—Ä—Ç –≤—ã–ª–µ—Ç–∞
        /// </summary>
        public NHibernateModel.Aprthist AirportDeparture
        {
            get
            {
                // Never returns null: a missing airport is replaced by an empty Aprthist attached
                // to the record.
                if (_DB_RPLData.Airport_Departure == null)
                    _DB_RPLData.Airport_Departure = new NHibernateModel.Aprthist();
                return _DB_RPLData.Airport_Departure;
            }
            set
            {
                if (value == null)
                {
                    // The id setter runs first and, through the getter, attaches a placeholder
                    // Aprthist; the next two lines drop it again and leave the id at 0.
                    ID_AirportDeparture = null;
                    _DB_RPLData.Airport_Departure = null;
                    _DB_RPLData.DepAprthistId = 0;
                    return;
                }
                _DB_RPLData.Airport_Departure = value;
                // An id of 0 is passed as null, which the id setter stores as 0; that setter also
                // writes the id back into the object just attached.
                ID_AirportDeparture = (value.AprthistId == 0) ? (decimal?)null : value.AprthistId;
                _DB_RPLData.Airport_Departure = value;
            }
        }

        /// <summary>
        /// –ê—ç—Ä–ø–æ—Ä—Ç –≤—ã–ª–µ—Ç–∞
        /// </summary>
        public string AirportDeparture_ICAOCode
        {
            get
            {
                if (AirportDeparture == null)
                    return string.Empty;
                // International flights use Icaolat4, the others Icaorus4.
                if (!IsInternational)
                    return AirportDeparture.Icaorus4;
                return AirportDeparture.Icaolat4;
            }
        }

        /// <summary>
        /// –ù–∞–∑–≤–∞–Ω–∏–µ –∞—ç—Ä–æ–ø–æ—Ä—Ç–∞ –≤—ã–ª–µ—Ç–∞
        /// </summary>
        public string AirportDepartureCaption
        {
            get
            {
                // Empty when no Airport record is attached.
                if (AirportDeparture == null || AirportDeparture.Airports == null)
                    return string.Empty;
                if (IsInternational)
                    return AirportDeparture.Airports.Fullnamelat;
                return AirportDeparture.Airports.Fullnamerus;
            }
            set
            {
                // Creates the Airport record when missing; which name is written depends on
                // IsInternational at that moment, so set IsInternational first.
                if (object.ReferenceEquals(AirportDeparture, null))
                    AirportDeparture = new NHibernateModel.Aprthist();
                if (object.ReferenceEquals(AirportDeparture.Airports, null))
                    AirportDeparture.Airports = new NHibernateModel.Airport();
                if (IsInternational)
                    AirportDeparture.Airports.Fullnamelat = value;
                else
                    AirportDeparture.Airports.Fullnamerus = value;
            }
        }

        /// <summary>
        /// –ê—ç—Ä–ø–æ—Ä—Ç –ø—Ä–∏–ª—ë—Ç–∞
        /// </summary>
        public string AirportDestination_ICAOCode
        {
            get
            {
                if (AirportDestination == null)
                    return string.Empty;
                if (!IsInternational)
                    return AirportDestination.Icaorus4;
                return AirportDestination.Icaolat4;
            }
        }

        /// <summary>
        /// –¶–µ–ª–æ–µ –ø–æ–ª–µ –∞—ç—Ä–æ–ø–æ—Ä—Ç–∞ –ø—Ä–∏–ª—ë—Ç–∞
        /// </summary>
        public decimal? ID_AirportDestination
        {
            get
            {
                return _DB_RPLData.DestAprthistId;
            }
            set
            {
                _DB_RPLData.DestAprthistId = (value == null) ? 0 : value.Value;
                if (!object.ReferenceEquals(AirportDestination, null))
                    AirportDestination.AprthistId = _DB_RPLData.DestAprthistId;
                // Also refreshes the base _arrivialAirport with the Fullnamerus value, whatever
                // IsInternational is.
                if (!object.ReferenceEquals(_DB_RPLData.Airport_Destination, null) && !object.ReferenceEquals(_DB_RPLData.Airport_Destination.Airports, null))
                    _arrivialAirport = _DB_RPLData.Airport_Destination.Airports.Fullnamerus;
            }
        }
        /// <summary>
        /// –ê—ç—Ä–æ–ø–æ—Ä—Ç –ø—Ä–∏–ª—ë—Ç–∞
        /// </summary>
        public NHibernateModel.Aprthist AirportDestination
        {
            get
            {
                // Same placeholder rule as AirportDeparture.
                if (_DB_RPLData.Airport_Destination == null)
                    _DB_RPLData.Airport_Destination = new NHibernateModel.Aprthist();
                return _DB_RPLData.Airport_Destination;
            }
            set
            {
                if (value == null)
                {
                    // Same order as the departure setter: the placeholder attached by the id
                    // setter is dropped again and the id is left at 0.
                    ID_AirportDestination = null;
                    _DB_RPLData.Airport_Destination = null;
                    _DB_RPLData.DestAprthistId = 0;
                    return;
                }
                _DB_RPLData.Airport_Destination = value;
                ID_AirportDestination = (value.AprthistId == 0) ? (decimal?)null : value.AprthistId;
                _DB_RPLData.Airport_Destination = value;
            }
        }

        /// <summary>
        /// –ù–∞–∑–≤–∞–Ω–∏–µ –∞—ç—Ä–æ–ø–æ—Ä—Ç–∞ –ø—Ä–∏–ª—ë—Ç–∞
        /// </summary>
        public string AirportDestinationCaption
        {
            get
            {
                if (AirportDestination == null || AirportDestination.Airports == null)
                    return string.Empty;
                if (IsInternational)
                    return AirportDestination.Airports.Fullnamelat;
                return AirportDestination.Airports.Fullnamerus;
            }
            set
            {
                if (object.ReferenceEquals(AirportDestination, null))
                    AirportDestination = new NHibernateModel.Aprthist();
                if (object.ReferenceEquals(AirportDestination.Airports, null))
                    AirportDestination.Airports = new NHibernateModel.Airport();
                if (IsInternational)
                    AirportDestination.Airports.Fullnamelat = value;
                else
                    AirportDestination.Airports.Fullnamerus = value;
            }
        }

        /// <summary>
        /// –î–∞–Ω–Ω—ã–µ –ø–æ–ª—ë—Ç–∞
        /// </summary>
        public NHibernateModel.SchedRpl DB_RPLData
        {
            get { return _DB_RPLData; }
            set
            {
                // Replacing the record resets the base airport names and refills them from its
                // Fullnamerus values; a null record leaves both empty, and _daysList is not
                // rebuilt from the new DepDays.
                _DB_RPLData = value; DepartureAirport = ""; ArrivialAirport = "";
                if (_DB_RPLData == null)
                    return;

                if (((null != _DB_RPLData.Airport_Departure) &&
                    (null != _DB_RPLData.Airport_Departure.Airports)))
                    DepartureAirport = _DB_RPLData.Airport_Departure.Airports.Fullnamerus;
                if (((null != _DB_RPLData.Airport_Destination) &&
                    (null != _DB_RPLData.Airport_Destination.Airports)))
                    ArrivialAirport = _DB_RPLData.Airport_Destination.Airports.Fullnamerus;
            }
        }

        /// <summary>
        /// –ö–æ–¥ –∫–æ–º–ø–∞–Ω–∏–∏
        /// </summary>
        public string CompanyCode
        {
            get
            {
                if (_company != null)
                {
                    // A null or false Isinterflight gives Code, true gives CodeLat; with no
                    // company the result is "".
                    if (_DB_RPLData.Isinterflight == null || !_DB_RPLData.Isinterflight.Value)
                        return _company.Code;
                    return _company.CodeLat;
                }
                return "";
            }
        }

        /// <summary>
        /// –ö–æ–¥ —Ä–µ–π—Å–∞
        /// </summary>
        public string FlightCode
        {
            get { return _DB_RPLData.FlightCode; }
            set
            {
                // Number and the record always take the code, but only one of Code and CodeLat is
                // updated, chosen by IsInternational, so changing IsInternational later does not
                // move it.
                Number = value;
                _DB_RPLData.FlightCode = value;

                if (IsInternational)
                    CodeLat = value;
                else
                    Code = value;
            }
        }

        /// <summary>
        /// –û–±—Ä–∞—Ç–Ω—ã–π —Ä–µ–π—Å
        /// </summary>
        public RPLFlight BackFlight
        {
            get { return _BackFlight; }
            set
            {
                _BackFlight = value;
                // Links the records as well; null clears RplBack.
                DB_RPLData.RplBack = object.ReferenceEquals(value, null) ? null : value.DB_RPLData;
            }
        }

        /// <summary>
        /// –ö–æ–¥ –æ–±—Ä–∞—Ç–Ω–æ–≥–æ —Ä–µ–π—Å–∞
        /// </summary>
        public string FlightCode_BackFlight
        {
            get { return DB_RPLData.FlightCodeBack; }
            set { DB_RPLData.FlightCodeBack = value; }
        }

        /// <summary>
        /// –õ–∏—Ç–µ—Ä–∞ –ø–æ–ª–Ω–æ–≥–æ —Ä–µ–π—Å–∞
        /// </summary>
        public Litera FlightLitera
        {
            get
            {
                return _FlightLitera;
            }
            set
            {
                _FlightLitera = value;
                // Null clears the object but leaves _liter and Planstatus as they were.
                if (!object.ReferenceEquals(null, value))
                {
                    _liter = value.Value;
                    DB_RPLData.Planstatus = value.Value;
                }
            }
        }

        /// <summary>
        /// –õ–∏—Ç–µ—Ä–∞ –ø–æ–ª–Ω–æ–≥–æ —Ä–µ–π—Å–∞ —Å—Ç—Ä–æ–∫–æ–π
        /// </summary>
        public string Liter
        {
            get
            {
                // Every read raises a change notification for Liter.
                RaisePropertyChangedEvent("Liter");
                return _FlightLitera != null ? _FlightLitera.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// –£—Å—Ç–∞–Ω–æ–≤–∏—Ç—å –ª–∏—Ç–µ—Ä—É
        /// </summary>
        /// <param name="LiteraLabel"></param>
        /// <returns></returns>
        public bool TrySetLitera(string LiteraLabel)
        {
            // An unknown label keeps the current litera; reassigning it rewrites Planstatus from
            // it when it is not null. The result tells whether the label was found.
            Litera lit = Litera.FindLiter(LiteraLabel);
            bool isLiteraFounded = !object.ReferenceEquals(lit, null);
            FlightLitera = isLiteraFounded ? lit : _FlightLitera;
            return isLiteraFounded;
        }

        /// <summary>
        /// –î–∞—Ç–∞ –Ω–∞—á–∞–ª–∞ –ø–æ–ª–µ—Ç–∞ 
        /// </summary>
        public DateTime BeginFlights
        {
            get
            {
                // A missing FromDate reads as a far-past sentinel, so an open start sorts before
                // any real date.
                if (_DB_RPLData.FromDate == null)
                    return new DateTime(1000, 1, 1);
                return _DB_RPLData.FromDate.Value;
            }
            set
            {
                // Writes both the record and the base BeginDate.
                _DB_RPLData.FromDate = value;
                BeginDate = value;
            }
        }
        /// <summary>
        /// –î–∞—Ç–∞ –æ–∫–æ–Ω—á–∞–Ω–∏—è –ø–æ–ª–µ—Ç–∞
        /// </summary>
        public DateTime EndFlights
        {
            get
            {
                // A missing UntilDate reads as a far-future sentinel.
                if (_DB_RPLData.UntilDate == null)
                    return new DateTime(3000, 1, 1);

                return _DB_RPLData.UntilDate.Value;
            }
            set
            {
                _DB_RPLData.UntilDate = value;
                EndDate = value;
            }
        }
        public List<System.DayOfWeek> DaysList
        {
            get { return _daysList; }
            // Replaces the list without touching the day string, so WeekDays and DaysList can
            // disagree afterwards.
            set { _daysList = value; }
        }
        /// <summary>
        /// –î–Ω–∏ –Ω–µ–¥–µ–ª–∏.
        /// </summary>
        public string WeekDays
        {
            get
            {
                // With a record attached, reads come from its DepDays, so a record set through
                // DB_RPLData supplies its own string.
                if (!object.ReferenceEquals(null, _DB_RPLData))
                    return _DB_RPLData.DepDays;
                return _days;
            }
            set
            {
                _days = value;
                _daysList.Clear();
                System.DayOfWeek dow;
                // Position i maps to DayOfWeek (i + 1) % 7, so position 0 is Monday and position 6
                // is Sunday, and positions past seven wrap round to Monday. Any character other
                // than '0' marks a flying day, e.g. "1030050" gives Monday, Wednesday and
                // Saturday.
                for (int i = 0; i < _days.Length; i++)
                {
                    if (_days[i] != '0')
                    {
                        dow = (DayOfWeek)((i + 1) % 7);
                        _daysList.Add(dow);
                    }
                }

                if (!object.ReferenceEquals(null, _DB_RPLData))
                    _DB_RPLData.DepDays = value;
            }
        }

        /// <summary>
        /// –ò—Å—Ç–æ—á–Ω–∏–∫ –ø–ª–∞–Ω
        /// </summary>
        public string RPLSource
        {
            get { return _DB_RPLData.Rplsource; }
            set { _DB_RPLData.Rplsource = value; }
        }

        /// <summary>
        /// –ê–ª—å—Ç–µ—Ä–Ω–∞—Ç–∏–≤–Ω—ã–µ —Ç–∏–ø—ã –í–° 
        /// </summary>
        public List<AircraftType> AlternativeCraftTypes
        {
            get { return _AlternativeCraftTypes; }
            set { _AlternativeCraftTypes = value; }
        }

        /// <summary>
        /// –ò–¥–µ–Ω—Ç–∏—Ñ–∏–∫–∞—Ç–æ—Ä 
        /// </summary>
        /// <remarks>
        /// –°–µ–π—á–∞—Å –≤–æ–∑–≤—Ä–∞—â–∞–µ—Ç –ø–æ–ª–µ RplId –∏–∑ –ë–î, –µ—Å–ª–∏ —Ç–∞–∫–æ–≤–æ–µ –∏–º–µ–µ—Ç—Å—è
        /// </remarks>
        public override decimal Id
        {
            get
            {
                if (object.ReferenceEquals(null, DB_RPLData)) return base.Id;
                // The value passes through an int: any fraction is dropped (12.7 gives 12), and
                // ids outside the int range throw OverflowException.
                return (int)DB_RPLData.RplId;
            }
            set
            {
                // Both the base and the record get the new id.
                base.Id = value;
                if (!object.ReferenceEquals(null, DB_RPLData))
                    DB_RPLData.RplId = value;
            }
        }

        /// <summary>
        /// –í–æ–∑–≤—Ä–∞—â–∞–µ—Ç –∏–ª–∏ —É—Å—Ç–∞–Ω–∞–≤–ª–∏–≤–∞–µ—Ç –ø—Ä–∏–º–µ—á–∞–Ω–∏–µ.
        /// </summary>
        public override string Remark
        {
            get
            {
                // Reads only the record; the setter also updates base.Remark, which is not read
                // here.
                return DB_RPLData.Remarks;
            }
            set
            {
                DB_RPLData.Remarks = value;
                base.Remark = value;
            }
        }

        /// <summary>
        /// –ú–∞—Ä—à—Ä—É—Ç
        /// </summary>
        public List<RPLRoute> RPLRoutes
        {
            get { return _RPLRoutes; }
        }

        /// <summary>
        /// –°–µ–∫–æ–Ω–¥–∞—Ä–Ω—ã–π –º–∞—Ä—à—Ä—É—Ç
        /// </summary>
        public RPLRoute MainRoute
        {
            get { return _MainRoute; }
            set
            {
                // Keeps the main route first in _RPLRoutes. With [M, A, B] and main M, setting B
                // finds it at 2, removes it giving [M, A], then replaces index 0 giving [B, A], so
                // M leaves the list. With no main and [A, B], setting A removes and reinserts it,
                // giving [A, B].
                bool _hasMainRoute = HasMainRoute;
                _MainRoute = value;
                _MainRoute.IsMainRoute = true;
                // An empty list just takes the route.
                if (0 == _RPLRoutes.Count) { _RPLRoutes.Add(value); return; }
                int i = _RPLRoutes.FindIndex(0, delegate(RPLRoute R) { return object.ReferenceEquals(value, R); });
                // Already the main route and already first: nothing to change.
                if (0 == i && _hasMainRoute) return;
                if (0 <= i) _RPLRoutes.RemoveAt(i);
                if (!_hasMainRoute) _RPLRoutes.Insert(0, value);
                else _RPLRoutes[0] = value;
            }
        }

        public bool HasMainRoute { get { return !object.ReferenceEquals(_MainRoute, null); } }

        public RPLFlight PrevRPL //–ø—Ä–µ–¥—ã–¥—É—â–∏–π(–Ω–µ –ø–æ–ª–µ–ø–µ—Ä–∞–±–æ—Ç–µ–Ω–Ω)
        {
            get { return _PrevRPL; }
            set
            {
                // Null clears RplPrev only when a previous flight was set; otherwise the record's
                // RplPrev is left as it is.
                if (object.ReferenceEquals(value, null))
                {
                    if (_PrevRPL != null)
                        DB_RPLData.RplPrev = null;
                }
                else
                    DB_RPLData.RplPrev = value.DB_RPLData;
                _PrevRPL = value;
            }
        }

        /// <summary>
        /// Lazy: the count is read on first iteration, and index 0 is skipped when a main route
        /// exists.
        /// </summary>
        public IEnumerable<RPLRoute> SecondaryRoutes()
        {
            int Len = _RPLRoutes.Count;
            int BeginIndex = HasMainRoute ? 1 : 0;
            for (int i = BeginIndex; i < Len; i++)
                yield return _RPLRoutes[i];
        }

        public void ClearRoutes()
        {
            // Cleared together so HasMainRoute and the list stay consistent.
            _RPLRoutes.Clear(); _MainRoute = null;
        }

        /// <summary>
        /// –ü—Ä–æ–≤–µ—Ä—è–µ—Ç, –ª–µ—Ç–∞–µ—Ç –ª–∏ —Å—Ä–µ–π—Å –≤ —É–∫–∞–∑–∞–Ω–Ω—É—é –¥–∞—Ç—É
        /// </summary>
        /// <param name="Date"></param>
        /// <returns>True - –ª–µ—Ç–∞–µ—Ç, –∏–Ω–∞—á–µ - False</returns>
        public bool FliesThisDay(DateTime Date)
        {
            // Every check resets the record's Istransit to false.
            if (!object.ReferenceEquals(null, _DB_RPLData))
                _DB_RPLData.Istransit = false;
            // The bounds are the base _beginDate and _endDate, both inclusive and compared with
            // time of day, so with a midnight end date only the first instant of that day passes.
            return (Date >= _beginDate) && (Date <= _endDate) && _daysList.Contains(Date.DayOfWeek);
        }

        /// <summary>
        /// –ü—Ä–æ–≤–µ—Ä—è–µ—Ç, –ª–µ—Ç–∞–µ—Ç –ª–∏ —Å—Ä–µ–π—Å –≤ —É–∫–∞–∑–∞–Ω–Ω—É—é –¥–∞—Ç—É –Ω–µ–¥–µ–ª–∏
        /// </summary>
        /// <param name="Date"></param>
        /// <returns>True - –ª–µ—Ç–∞–µ—Ç, –∏–Ω–∞—á–µ - False</returns>
        public bool FliesThisDayOfWeek(DateTime Date)
        {
            return _daysList.Contains(Date.DayOfWeek);
        }

        /// <summary>
        /// Returns null when the flight does not fly that day, otherwise a base clone moved onto
        /// the date; TimeIn must have a value.
        /// </summary>
        public Flight GetFlight(DateTime Date)
        {
            if (!FliesThisDay(Date)) return null;
            Flight Result = base.Clone() as Flight;
            // Offsets of TimeIn and arrival from the template departure, reapplied after the move.
            TimeSpan _inTime = Result.TimeIn.Value - Result.DepartureTime;
            TimeSpan _arrTime = Result.ArrivialTime - Result.DepartureTime;
            // Keeps hour and minute, drops seconds and marks the time UTC.
            Result.DepartureTime =
                new DateTime(Date.Year, Date.Month, Date.Day,
                    Result.DepartureTime.Hour, Result.DepartureTime.Minute, 0, System.DateTimeKind.Utc);

            // Compared with TimeIn still carried over from the template. With departure 10:00 and
            // TimeIn 09:00 (offset -1 h), a shift puts departure at 10:00 the day before the
            // requested date and makes the offset 23 h, so TimeIn lands at 09:00 on the requested
            // date while arrival follows the shifted departure.
            if ((Result.DepartureTime - Result.TimeIn.Value).TotalHours > 12)
            {
                Result.DepartureTime -= TimeSpan.FromDays(1);
                _inTime = _inTime + TimeSpan.FromDays(1);
            }
            Result.TimeIn = Result.DepartureTime + _inTime;
            Result.ArrivialTime = Result.DepartureTime + _arrTime;
            // Links the concrete flight to this plan's Id and copies Info and RouteString.
            Result.RplId = Id;
            Result.Info = Info;
            Result.RouteString = RouteString;
            return Result;
        }

        /// <summary>
        /// Clones without moving any times; TimeIn.Value is read, so TimeIn must have a value.
        /// </summary>
        public Flight GetFlight()
        {
            Flight Result = base.Clone() as Flight;
            TimeSpan _inTime = Result.TimeIn.Value - Result.DepartureTime;
            TimeSpan _arrTime = Result.ArrivialTime - Result.DepartureTime;
            Result.RplId = Id;
            Result.Info = Info;
            Result.RouteString = RouteString;
            return Result;
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Keys "x" and "y" must match those read by the serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("x", WeekDays);
            info.AddValue("y", _daysList);
        }

        [OnDeserialized()]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            // Base errors are logged and swallowed so deserialization still completes.
            try { base.OnDeserializedMethod(context); }
            catch (Exception Ex) { BaseCommonLibrary.Utils.Log.Add(Ex); }
        }
    }
}
