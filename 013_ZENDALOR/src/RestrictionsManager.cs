/*
 * Keeps the process-wide lists of airspace restrictions and NOTAMs, saves each list to its own
 * binary file in local data, and answers whether an airspace element is closed at a time or over a
 * period. Closure starts from the element's working hours and is then overridden by uncancelled
 * restrictions that reference that same element instance. Telegrams become restrictions through
 * CreateRestrictionFromTelegram, which tries a NOTAM reading first. GetRestrictionForCancel finds
 * the open restrictions that an APV, RVI or RTO telegram cancels. Loading appends to the shared
 * lists rather than replacing their contents.
 */
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR
{
    public static class RestrictionsManager
    {
        /// <summary>
        /// Each list gets its own change-tracking key. The same name, Restriction, is passed to
        /// Utils.SetCheck when a NOTAM telegram becomes a restriction.
        /// </summary>
        static RestrictionsManager()
        {
            _restrictions.KeyForCheckChangesInUtilsServiceDictionary = "Restriction";
            _notams.KeyForCheckChangesInUtilsServiceDictionary = "Notam";
        }

        /// <summary>
        /// Both lists are readonly and created once, so the objects handed out by Restrictions and
        /// Notams stay the same for the whole process; only their contents change.
        /// </summary>
        private static readonly EventedList<Restriction> _restrictions = new EventedList<Restriction>();
        private static readonly EventedList<Notam> _notams = new EventedList<Notam>();

        #region props

        public static EventedList<Restriction> Restrictions
        {
            get
            {
                return _restrictions;
            }
        }
        public static EventedList<Notam> Notams
        {
            get
            {
                return _notams;
            }
        }

        #endregion

        #region Restriction

        #region Load-save

        public static void SaveRestrictions()
        {
            string fileName = Utils.ExtendPathToLocalData("Restrictions.dat");
            // The string overload below is passed to Utils.SaveWithBackup as the writer, and its
            // true or false result tells that helper whether the write succeeded.
            Utils.SaveWithBackup(fileName, SaveRestrictions, 0);
        }

        public static bool SaveRestrictions(string fileName)
        {
            try
            {
                // The live list itself is serialized, not a copy.
                StaticSerializer.SerializeToBinary(fileName, _restrictions);
                return true;
            }
            catch (System.Exception e)
            {
                // A failure is logged and reported as false instead of being thrown.
                Utils.Log.Add(e);
                return false;
            }
        }

        public static void LoadRestrictions()
        {
            string fileName = Utils.ExtendPathToLocalData("Restrictions.dat");
            // The string overload is passed to Utils.LoadFromBackupAsNeed as the reader, and its
            // false result signals a failed load to that helper.
            Utils.LoadFromBackupAsNeed(fileName, LoadRestrictions);
        }

        public static bool LoadRestrictions(string fileName)
        {
            try
            {
                System.IO.Stream stream = FileDataLoader.LoadBinary(fileName, true);
                EventedList<Restriction> restrictions = StaticSerializer.DeserializeFromBinary<EventedList<Restriction>>(stream, true);
                // ExecuteOnDeserializedMethod is called on every loaded restriction before any of
                // them is added to the shared list.
                ParallelManager.For<Restriction>(r => r.ExecuteOnDeserializedMethod(), restrictions, "LoadRestrictions");

                // The items are appended through the underlying List rather than EventedList.Add,
                // and without the ContainsByRE check that AddRestriction makes, so loading the
                // same file twice holds every restriction twice.
                _restrictions.List.AddRange(restrictions);

                return true;
            }
            catch (System.Exception e)
            {
                Utils.Log.Add(e);
                return false;
            }
        }

        #endregion

        public static void AddRestriction(Restriction restriction)
        {
            // Unlike loading, this path skips an item that ContainsByRE already finds and adds
            // through the evented list's own Add.
            if (!_restrictions.ContainsByRE(restriction))
            {
                _restrictions.Add(restriction);
            }
        }

        #endregion

        #region NOTAM

        #region Load-save

        public static void SaveNotams()
        {
            string fileName = Utils.ExtendPathToLocalData("Notams.dat");
            // This follows the same save-with-backup pattern as restrictions, but writes to its
            // own file, Notams.dat.
            Utils.SaveWithBackup(fileName, SaveNotams, 0);
        }

        public static bool SaveNotams(string fileName)
        {
            try
            {
                StaticSerializer.SerializeToBinary(fileName, _notams);
                return true;
            }
            catch (System.Exception e)
            {
                Utils.Log.Add(e);
                return false;
            }
        }

        public static void LoadNotams()
        {
            string fileName = Utils.ExtendPathToLocalData("Notams.dat");
            Utils.LoadFromBackupAsNeed(fileName, LoadNotams);
        }

        public static bool LoadNotams(string fileName)
        {
            try
            {
                System.IO.Stream stream = FileDataLoader.LoadBinary(fileName, true);
                EventedList<Notam> notams = StaticSerializer.DeserializeFromBinary<EventedList<Notam>>(stream, true);

                // Unlike LoadRestrictions, loaded NOTAMs get no ExecuteOnDeserializedMethod call.
                // They are appended straight to the inner list, again with no duplicate check.
                _notams.List.AddRange(notams);

                return true;
            }
            catch (System.Exception e)
            {
                Utils.Log.Add(e);
                return false;
            }
        }

        #endregion

        public static void AddNotam(Notam notam)
        {
            // A NOTAM already found by ContainsByRE is ignored, so calling this twice with the
            // same object adds it only once.
            if (!_notams.ContainsByRE(notam))
            {
                _notams.Add(notam);
            }
        }

        #endregion

        #region other functions

        /// <summary>
        /// Only AirspaceVolume, AirwaySegment and Airport carry working hours. Any other element,
        /// or null, gives null, which IsClosed treats as having no hours of its own.
        /// </summary>
        public static TimeRange GetWorkingTimeRange(AirspaceElement element)
        {
            TimeRange workingTimeRange = null;
            if (element is AirspaceVolume)
            {
                workingTimeRange = (element as AirspaceVolume).WorkingTimeRange;
            }
            if (element is AirwaySegment)
            {
                workingTimeRange = (element as AirwaySegment).WorkingTimeRange;
            }
            if (element is Airport)
            {
                workingTimeRange = (element as Airport).WorkingTimeRange;
            }
            return workingTimeRange;
        }

        /// <summary>
        /// Starts from the element's own working hours, falling back to the volume type's default
        /// and then to open. Any restriction active at the time then overrides that; of its time
        /// ranges only those covering the time decide, and among those the last one wins.
        /// </summary>
        public static bool IsClosed(AirspaceElement element, System.DateTime time)
        {
            // Null means the working hours have not decided yet; it is replaced by false before
            // any restriction is applied.
            bool? result = null;

            TimeRange workingTimeRange = GetWorkingTimeRange(element);
            if (!object.ReferenceEquals(null, workingTimeRange))
            {
                result = workingTimeRange.IsClosed(time);

                if (!result.HasValue && element is AirspaceVolume)
                {
                    result = AirspaceVolume.IsDefaultClosed((element as AirspaceVolume).Type);
                }
            }

            if (!result.HasValue)
            {
                result = false;
            }

            // The restrictions come back in the order of the shared list, and that order is the
            // order in which later ranges overwrite earlier ones.
            Pair<bool, List<Restriction>> checkRestrictionsResult = CheckRestrictions(element, time);

            // When no restriction is active at the time, the working-hours answer is returned
            // unchanged. Example: restriction A has ranges r1 and r2 and restriction B has r3, all
            // covering the time; the answer is r3's, even if r1 said closed.
            if (checkRestrictionsResult.First)
            {
                foreach (Restriction restriction in checkRestrictionsResult.Second)
                {
                    foreach (RestrictionTimeRange timeRange in restriction.TimeRanges)
                    {
                        // A range that does not cover the time says nothing about it (a closing
                        // range outside its period would read as open); covering ranges overwrite
                        // the previous answer, so their order decides the outcome.
                        if (!timeRange.IsIntersect(time))
                            continue;
                        result = timeRange.IsClosed(time);
                        // A covering range that cannot decide still replaces the earlier answer. A
                        // volume falls back to its type default and any other element falls back
                        // to open.
                        if (!result.HasValue)
                        {
                            if (element is AirspaceVolume)
                            {
                                result = AirspaceVolume.IsDefaultClosed((element as AirspaceVolume).Type);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
            }

            return result.Value;
        }

        /// <summary>
        /// Period version of IsClosed with the same precedence and the same rule for the ranges
        /// (only ranges meeting the period decide; the last of them wins), applied over from to to.
        /// </summary>
        public static bool IsClosed(AirspaceElement element, System.DateTime from, System.DateTime to)
        {
            bool? result = null;

            TimeRange workingTimeRange = GetWorkingTimeRange(element);
            if (!object.ReferenceEquals(null, workingTimeRange))
            {
                result = workingTimeRange.IsClosed(from, to);

                if (!result.HasValue && element is AirspaceVolume)
                {
                    result = AirspaceVolume.IsDefaultClosed((element as AirspaceVolume).Type);
                }
            }

            if (!result.HasValue)
            {
                result = false;
            }

            // Restrictions are picked by IsIntersect over the whole period, so one that overlaps
            // any part of from..to takes part, and each of its ranges is then tested against that
            // same period.
            Pair<bool, List<Restriction>> checkRestrictionsResult = CheckRestrictions(element, from, to);

            if (checkRestrictionsResult.First)
            {
                foreach (Restriction restriction in checkRestrictionsResult.Second)
                {
                    foreach (RestrictionTimeRange timeRange in restriction.TimeRanges)
                    {
                        if (!timeRange.IsIntersect(from, to))
                            continue;
                        // How a range judges a period it only partly covers is decided by
                        // RestrictionTimeRange.IsClosed. A null answer falls back just as in the
                        // single-time overload.
                        result = timeRange.IsClosed(from, to);
                        if (!result.HasValue)
                        {
                            if (element is AirspaceVolume)
                            {
                                result = AirspaceVolume.IsDefaultClosed((element as AirspaceVolume).Type);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
            }

            return result.Value;
        }

        public static Pair<bool, List<Restriction>> CheckRestrictions(AirspaceElement element, System.DateTime time)
        {
            // A null element gives false and an empty list, so callers can read Second without
            // checking for null. The third Pair argument is null in every return.
            if (object.ReferenceEquals(null, element))
            {
                return new Pair<bool, List<Restriction>>(false, new List<Restriction>(), null);
            }

            bool restricted = false;
            List<Restriction> restrictions = new List<Restriction>();

            // Candidates are matched to the element by reference. The result keeps their order,
            // which IsClosed relies on for its last-wins rule.
            List<Restriction> associatedRestrictions = GetRestrictionsForAirspaceElement(element);

            for (int i = 0; i < associatedRestrictions.Count; i++)
            {
                Restriction restriction = associatedRestrictions[i];

                // A restriction counts only when it is not cancelled and IsIntersect reports that
                // it meets the time. First is true exactly when at least one restriction was
                // collected.
                if (!restriction.IsCancelled && restriction.IsIntersect(time))
                {
                    restricted = true;
                    restrictions.Add(restriction);
                }
            }

            return new Pair<bool, List<Restriction>>(restricted, restrictions, null);
        }

        /// <summary>
        /// Like the single-time overload, this one filters out cancelled restrictions, so IsClosed
        /// over a period does not see them.
        /// </summary>
        public static Pair<bool, List<Restriction>> CheckRestrictions(AirspaceElement element, System.DateTime begin, System.DateTime end)
        {
            if (object.ReferenceEquals(null, element))
            {
                return new Pair<bool, List<Restriction>>(false, new List<Restriction>(), null);
            }

            bool restricted = false;
            List<Restriction> restrictions = new List<Restriction>();

            // The same identity-based candidate list as the single-time overload is used; only the
            // interval test differs.
            List<Restriction> associatedRestrictions = GetRestrictionsForAirspaceElement(element);

            for (int i = 0; i < associatedRestrictions.Count; i++)
            {
                Restriction restriction = associatedRestrictions[i];

                if (!restriction.IsCancelled && restriction.IsIntersect(begin, end))
                {
                    restricted = true;
                    restrictions.Add(restriction);
                }
            }

            return new Pair<bool, List<Restriction>>(restricted, restrictions, null);

        }

        public static List<Restriction> GetRestrictionsForAirspaceElements(List<AirspaceElement> elements)
        {
            List<Restriction> result = new List<Restriction>();
            // Restrictions are merged per element in element order, keeping the first occurrence.
            // A restriction reached again through another element is dropped by ContainsByRE, and
            // an empty element list gives an empty result.
            for (int i = 0; i < elements.Count; i++)
            {
                List<Restriction> res = GetRestrictionsForAirspaceElement(elements[i]);
                for (int k = 0; k < res.Count; k++)
                {
                    if (!result.ContainsByRE(res[k]))
                    {
                        result.Add(res[k]);
                    }
                }
            }
            return result;
        }

        public static List<Restriction> GetRestrictionsForAirspaceElement(AirspaceElement element)
        {
            List<Restriction> result = new List<Restriction>();

            // The scan runs over a copy of Restrictions, so items added to the shared list during
            // the loop do not change the list being indexed.
            List<Restriction> rstrs = new List<Restriction>(Restrictions);
            for (int i = 0; i < rstrs.Count; i++)
            {
                Restriction r = rstrs[i];
                for (int k = 0; k < r.Elements.Count; k++)
                {
                    // Elements are compared by reference, so only the exact instance stored in the
                    // restriction matches. The break adds a restriction once even if it lists the
                    // element several times.
                    if (object.ReferenceEquals(r.Elements[k], element))
                    {
                        result.Add(r);
                        break;
                    }
                }
            }
            return result;
        }

        public static Restriction CreateRestrictionFromTelegram(Telegram telegram)
        {
            // This returns null only for a null telegram; any other telegram yields a restriction,
            // even one with no Id, elements or time ranges.
            if (object.ReferenceEquals(null, telegram))
            {
                return null;
            }

            Restriction result = new Restriction();

            bool notamParsed = false;

            if (telegram.Type == TelegramType.NOTAM)
            {
                Notam notam = Notam.CreateNotamFromTelegram(telegram);
                if (!object.ReferenceEquals(null, notam))
                {
                    notamParsed = true;
                    result = new Restriction();

                    // A NOTAM-based restriction takes the NOTAM's Id, its field E as source text,
                    // its district as the single element, and one closing range from the NOTAM's
                    // begin time to its end time.
                    result.Id = notam.Id;
                    {
                        result.Sources.List.Add(notam);
                        result.SourceText = notam.FieldE;

                        result.Elements.Add(notam.DistrictMembership);

                        RestrictionTimeRange timeRange = new RestrictionTimeRange() { Begin = notam.BeginTime, End = notam.EndTime };
                        timeRange.IntervalOfClosing = true;

                        result.TimeRanges.Add(timeRange);
                    }

                    Utils.SetCheck("Restriction");
                }
            }

            // This branch handles non-NOTAM telegrams and NOTAM telegrams that
            // CreateNotamFromTelegram could not read. It keeps the telegram itself as the source
            // and sets no elements or time ranges.
            if (!notamParsed)
            {
                Field field = object.ReferenceEquals(null, telegram.TelegramField) ? null : telegram.TelegramField[FieldType.RegimeId, false];
                if (!object.ReferenceEquals(null, field))
                {
                    // A missing RegimeId, or a missing field collection, leaves Id at the value
                    // the new Restriction starts with.
                    result.Id = field.Value;
                }
                result.Sources.List.Add(telegram);
                // The source text is the field collection's Value when there is one, otherwise the
                // raw telegram text.
                result.SourceText = object.ReferenceEquals(null, telegram.TelegramField) ? telegram.Text : telegram.TelegramField.Value;
            }

            return result;
        }

        public static List<Restriction> GetRestrictionForCancel(Telegram telegram)
        {
            List<Restriction> result = new List<Restriction>();
            List<Restriction> restrictions = new List<Restriction>();
            // The shared list is copied under a lock on _restrictions, and the copy is filtered
            // outside the lock.
            lock (_restrictions)
            {
                restrictions.AddRange(_restrictions);
            }

            // Only APV, RVI and RTO telegrams select anything; any other type returns an empty
            // list. Because Type is read directly, the telegram must not be null.
            if (telegram.Type == TelegramType.APV)
            {
                string id = GenerateIdFromApvApz(telegram);
                // The APV id is turned into its paired APZ form before comparison. For example,
                // АПВ-A-D becomes АПЗ-A-D, and the Latin APV form is mapped to APZ the same way.
                id = id.Replace("АПВ", "АПЗ").Replace("APV", "APZ");

                result.AddRange(restrictions.FindAll(r =>
                {
                    if (r.IsCancelled)
                    {
                        return false;
                    }
                    // Ids are compared without regard to case.
                    if (string.Compare(r.Id, id, true) == 0)
                    {
                        return true;
                    }
                    // Besides an id match, any uncancelled restriction with an APZ telegram among
                    // its sources is selected, even if its id differs from the rebuilt one.
                    if (!object.ReferenceEquals(null, r.Sources.Find(s => s is Telegram && (s as Telegram).Type == TelegramType.APZ)))
                    {
                        return true;
                    }
                    return false;
                }));
            }

            if (telegram.Type == TelegramType.RVI)
            {
                string id = GenerateIdFromRviRvm(telegram);
                // As with APV, the RVI id is rewritten to its RVM counterpart, in both Cyrillic
                // and Latin spelling, before the case-insensitive comparison.
                id = id.Replace("РЖИ", "РЖМ").Replace("RVI", "RVM");

                result.AddRange(restrictions.FindAll(r =>
                {
                    if (r.IsCancelled)
                    {
                        return false;
                    }
                    if (string.Compare(r.Id, id, true) == 0)
                    {
                        return true;
                    }
                    // Any uncancelled restriction with an RVM telegram among its sources is
                    // selected as well, whatever its id.
                    if (!object.ReferenceEquals(null, r.Sources.Find(s => s is Telegram && (s as Telegram).Type == TelegramType.RVM)))
                    {
                        return true;
                    }
                    return false;
                }));
            }

            if (telegram.Type == TelegramType.RTO)
            {
                // RTO uses no id: every uncancelled restriction with an RTS telegram among its
                // sources is returned.
                result.AddRange(restrictions.FindAll(r =>
                {
                    if (r.IsCancelled)
                    {
                        return false;
                    }
                    if (!object.ReferenceEquals(null, r.Sources.Find(s => s is Telegram && (s as Telegram).Type == TelegramType.RTS)))
                    {
                        return true;
                    }
                    return false;
                }));
            }

            return result;
        }

        /// <summary>
        /// The id is built as АПВ, then "-" and the departure aerodrome from field 13, then "-" and
        /// the DATA tag from field 18, each part only when present. For example, a departure A with
        /// no DATA tag gives АПВ-A. A null telegram or field collection gives an empty string.
        /// </summary>
        private static string GenerateIdFromApvApz(Telegram telegram)
        {
            if (object.ReferenceEquals(null, telegram) || object.ReferenceEquals(null, telegram.TelegramField))
            {
                return "";
            }

            Field13Field f13 = telegram.TelegramField[FieldType.Field13, false] as Field13Field;

            string aerodrome = object.ReferenceEquals(null, f13) ? "" : object.ReferenceEquals(null, f13.Departure) ? "" : f13.Departure.Value;

            Field18Field f18 = telegram.TelegramField[FieldType.Field18, false] as Field18Field;
            Field dataField = object.ReferenceEquals(null, f18) ? null : f18[TagFieldType.DATA];

            string data = object.ReferenceEquals(null, dataField) ? "" : dataField.Value;

            return "АПВ" + (string.IsNullOrEmpty(aerodrome) ? "" : "-" + aerodrome) +
                (string.IsNullOrEmpty(data) ? "" : "-" + data);
        }

        /// <summary>
        /// The RVI id is just the RegimeId field value, the same field
        /// CreateRestrictionFromTelegram uses for Id, so both sides of the comparison come from one
        /// field. A missing telegram, field collection or field gives an empty string.
        /// </summary>
        private static string GenerateIdFromRviRvm(Telegram telegram)
        {
            if (object.ReferenceEquals(null, telegram) || object.ReferenceEquals(null, telegram.TelegramField))
            {
                return "";
            }

            Field regimeField = telegram.TelegramField[FieldType.RegimeId, false];

            return object.ReferenceEquals(null, regimeField) ? "" : regimeField.Value;
        }
        #endregion


    }
}
