/*
 * Turns a parsed telegram field tree into a FlightInfo and a DiagnosticRecord. GetFlightData reads
 * the fixed fields 7, 8, 9, 10, 13, 15 and 16 first, then the field-18 tags. It derives the date
 * of flight from tags, the header or the sending time, then applies per-telegram-type rules and
 * finally replaces the letter Ч with the digit 4. GetTimeInFromF18EET picks the entry point and
 * entry time from EET data. The two static mapping methods turn a telegram type or a status letter
 * into a FlightTelegramState. Manager's current UTC time and map and the control-area settings are
 * read as shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;

namespace ZENDALOR
{
    public class IcaoFlightDataProvider :IFlightDataProvider
    {
        #region IFlightDataProvider Members

        /// <summary>
        /// Returns null when source is not a Field. Returns an Error DiagnosticRecord pointing at
        /// the offending field when a DEP or DLA lacks a four-character departure time or an ARR
        /// lacks an arrival time, and an empty DiagnosticRecord otherwise. info is assigned on
        /// every path, but after an error it holds only what was read before the check.
        /// </summary>
        public DiagnosticRecord GetFlightData(object source, out FlightInfo info)
        {
            info = new FlightInfo();
            Field field;
            Field fld;

            #region приведение исходного текста телеграммы к форматеру

            // Any source that is not a Field ends with a null result and an empty FlightInfo, so a
            // null return means the input was not a field at all.
            if (source is Field)
            {
                fld = source as Field;
            }
            else
            {
                fld = null;
            }

            #endregion

            if (ReferenceEquals(null, fld))
            {
                return null;
            }

            info.Field = fld;
            // The field must also be a SubTelegramField and must contain a TelegramType subfield,
            // because both casts are dereferenced without checks.
            info.Telegram = (fld as SubTelegramField).Telegram;
            info.Text = fld.Value;
            info.TelegramType = ((info.Field[FieldType.TelegramType, false]) as TelegramTypeField).TelegramType;
            #region

            // CRP is counted both as a repetitive plan and as a change message.
            info.IsRPL = (info.TelegramType == TelegramType.RPL || info.TelegramType == TelegramType.PLR || info.TelegramType == TelegramType.CRP);
            info.IsChange = (info.TelegramType == TelegramType.ARR || info.TelegramType == TelegramType.DLA || info.TelegramType == TelegramType.DEP || info.TelegramType == TelegramType.FLI ||
            info.TelegramType == TelegramType.CRP || info.TelegramType == TelegramType.CNL || info.TelegramType == TelegramType.PCN || info.TelegramType == TelegramType.CHG || info.TelegramType == TelegramType.PCH);

            #endregion

            info.Sender = info.Telegram.Sender;
            // The state enum is stored as a char. PLN, CHG and unlisted types yield Planned here,
            // and for PLN the state is replaced later from the STN tag when field 18 exists.
            info.PlanState = (char)TelegramTypeToFlightState(info.TelegramType);

            #region если это шаблон (прямые ссылки), ищем заголовок в шаблоне
            field = info.Field[FieldType.Field07, false];
            // Field 7 and its flight-number subfield are read without a null check, so every
            // accepted telegram has to carry them. The mode subfield is optional and becomes an
            // empty string.
            info.FlightNumber = Utils.TransliterateToRus(field[FieldType.FlightNumber, false].Value, false);
            field = field[FieldType.VrlMode, false];
            info.VRLCode = !ReferenceEquals(null, field) ? field.Value : string.Empty;

            field = info.Field[FieldType.Field08, false];
            if (!ReferenceEquals(null, field))
            {
                // Only the first character of each subfield is kept, so when field 8 is present
                // both subfields must exist and be non-empty.
                info.FlightRule = field[FieldType.FlightRules, false].Value[0];
                info.FlightType = field[FieldType.FlightType, false].Value[0];
            }

            field = info.Field[FieldType.Field09, false];
            if (!ReferenceEquals(null, field))
            {
                info.AircraftTypeCode = field[FieldType.AircraftType, false].Value;
                field = field[FieldType.TurbulenceCategory, false];
                if (!ReferenceEquals(null, field))
                {
                    info.AircraftCategory = field.Value;
                }
            }

            field = info.Field[FieldType.Field10, false];
            if (!ReferenceEquals(field, null))
            {
                field = field[FieldType.Equipment, false];
                info.Equipment = !ReferenceEquals(null, field) ? field.Value : string.Empty;

                // Reads VRLEquipment as a subfield of field 10, independent of the Equipment
                // field.
                field = info.Field[FieldType.Field10, false][FieldType.VRLEquipment, false];
                info.VRLEquipment = !ReferenceEquals(null, field) ? field.Value : string.Empty;
            }

            field = info.Field[FieldType.Field13, false];
            if (!ReferenceEquals(null, field))
            {
                // Airport codes are transliterated with Utils.TransliterateToRus before they are
                // stored. The CHG branch below stores the codes from fields 13 and 16 as received.
                info.DepartureAirport = Utils.TransliterateToRus(field[FieldType.Departure, false].Value, false);
                if (!ReferenceEquals(null, field[FieldType.Time, false]))
                {
                    info.DepartureTime = field[FieldType.Time, false].Value;
                }
            }

            field = info.Field[FieldType.Field15, false];
            if (!ReferenceEquals(null, field))
            {
                info.Route = field.Value;
                info.Field15 = field as Field15Field;   
            }

            field = info.Field[FieldType.Field16, false];
            if (!ReferenceEquals(null, field))
            {
                info.ArrivialAirport = Utils.TransliterateToRus(field[FieldType.Destination, false].Value, false);
                if (!ReferenceEquals(null, field[FieldType.Time, false]))
                {
                    info.FlyTime = field[FieldType.Time, false].Value.Replace('Ч', '4');//временно обходим проблему с телеграммами, содержащими ошибки
                }

                // Clearing first keeps only the alternates from this telegram's field 16, in their
                // order of appearance.
                info.AlternateAirports.Clear();
                foreach (Field ff in field.Subfields)
                {
                    if (ff.FieldType == FieldType.AlternateAirfield)
                    {
                        info.AlternateAirports.Add(ff.Value);
                    }
                }
            }

            // A telegram without field 18 leaves Field18 null. That skips the whole tag block
            // below and leaves DOF at its default.
            info.Field18 = (Field18Field)(info.Field[FieldType.Field18, false]);
            #endregion

            #region если это шаблон, получаем данные из f18
            if (!ReferenceEquals(null, info.Field18))
            {
                // GetFieldText turns each missing tag into an empty string and trims the present
                // ones, so none of these properties is left null.
                info.REG = GetFieldText(info.Field18[TagFieldType.REG]);
                info.STS = GetFieldText(info.Field18[TagFieldType.STS]);
                info.OPR = GetFieldText(info.Field18[TagFieldType.OPR]);
                info.EET = GetFieldText(info.Field18[TagFieldType.EET]);
                info.RMK = GetFieldText(info.Field18[TagFieldType.RMK]);

                info.MIN = GetFieldText(info.Field18[TagFieldType.MIN]);
                info.FIO = GetFieldText(info.Field18[TagFieldType.FIO]);
                info.RAZR = GetFieldText(info.Field18[TagFieldType.RAZR]);
                info.RALT = GetFieldText(info.Field18[TagFieldType.RALT]);
                info.RTF = GetFieldText(info.Field18[TagFieldType.RTF]);
                info.RTG = GetFieldText(info.Field18[TagFieldType.RTG]);
                info.LCE = GetFieldText(info.Field18[TagFieldType.LCE]);

                // When the field-9 type is a reference accepted by FlightPlan.IsPointReference,
                // the real type comes from the TYP tag. The code takes the tag's first subfield
                // when it has any, otherwise its FlightCountTypeCategory subfield, and reads
                // AircraftType from that. If any step is missing, the field-9 value stays.
                if (FlightPlan.IsPointReference(info.AircraftTypeCode))
                {
                    field = info.Field18[TagFieldType.TYP];
                    if (!ReferenceEquals(null, field))
                    {
                        info.TYP = field.Value;
                        if (field.Subfields.Count > 0)
                        {
                            field = field[0];
                        }
                        else
                        {
                            field = field[FieldType.FlightCountTypeCategory, false];
                        }
                        if (!ReferenceEquals(null, field))
                        {
                            field = field[FieldType.AircraftType, false];
                            if (!ReferenceEquals(null, field))
                            {
                                info.AircraftTypeCode = field.Value;
                            }
                        }
                    }
                }

                // For PLN the state comes from the STN tag; a missing tag gives an empty string
                // and therefore FlightProduced.
                if (info.TelegramType == TelegramType.PLN)
                {
                    info.PlanState = (char)STNToFlightState(GetFieldText(info.Field18[TagFieldType.STN]));
                }

                // Repetitive plans get today's UTC date. Other types take the DATA tag first and
                // fall back to the DOF tag only when DATA is absent, reading the date of the first
                // subfield in both cases.
                if (info.IsRPL)
                {
                    info.DOF = Manager.CurrentUTCTime.Date;
                }

                else
                {
                    field = info.Field18[TagFieldType.DATA];
                    if (!ReferenceEquals(null, field))
                    {
                        if (field.Subfields.Count > 0)
                        {
                            info.DOF = (field[0] as DateField).Date;
                        }
                    }
                    else
                    {
                        field = info.Field18[TagFieldType.DOF];
                        if (!ReferenceEquals(null, field) && (field.Subfields.Count > 0))
                        {
                            info.DOF = (field[0] as DateField).Date;
                        }
                    }
                }

                // EET entry times are used only when the departure airport is a concrete code for
                // which the map has no point.
                if (!FlightPlan.IsPointReference(info.DepartureAirport) && ReferenceEquals(null, Manager.Map.FindPoint(info.DepartureAirport)))
                {
                    GetTimeInFromF18EET(info, info.Field18);
                }
                // A DOF still at DateTime.MinValue means no tag supplied it. The header fallback
                // runs only when both the day and the time subfields of the sender info are
                // present.
                if (info.DOF == DateTime.MinValue)
                {
                    field = info.Telegram.TelegramHeaderField;
                    if (!ReferenceEquals(null, field))
                    {
                        field = field[FieldType.SenderInfo, false];
                        if (!ReferenceEquals(null, field))
                        {
                            var day = field[FieldType.SendingDateDay, false];
                            field = field[FieldType.Time, false];
                            if (!ReferenceEquals(null, day) && !ReferenceEquals(null, field))
                            {
                                var time = FlightPlan.ParseTime(info.DepartureTime);
                                if (info.Telegram.TelegramSendingDateTime != DateTime.MinValue)
                                {
                                    // The departure goes on the sending date, or on the next day
                                    // when its time of day is earlier than the sending time.
                                    // Example: sent at 22:10 with departure 01:15, so DOF becomes
                                    // the next day at 01:15.
                                    if (time.TimeOfDay < info.Telegram.TelegramSendingDateTime.TimeOfDay)
                                    {
                                        info.DOF = info.Telegram.TelegramSendingDateTime.Date.AddDays(1) +
                                                   time.TimeOfDay;
                                    }
                                    else
                                    {
                                        info.DOF = info.Telegram.TelegramSendingDateTime.Date + time.TimeOfDay;
                                    }
                                }
                                else
                                {
                                    // Without a parsed sending time the day number from the header
                                    // is used, plus one when the departure time string does not
                                    // sort after the header time; the month is the current UTC
                                    // one, or the previous one when the day lies after today.
                                    var dofDay = int.Parse(day.Value);
                                    var dofMonth = new DateTime(Manager.CurrentUTCTime.Year, Manager.CurrentUTCTime.Month, 1);
                                    if (dofDay > Manager.CurrentUTCTime.Day)
                                    {
                                        dofMonth = dofMonth.AddMonths(-1);
                                    }
                                    // Example: header day 15, departure 0900, header time 1030.
                                    // The compare is not 1, so AddDays(15) from the 1st gives the
                                    // 16th. A non-numeric day makes int.Parse throw, and nothing
                                    // here catches it.
                                    info.DOF = dofMonth.AddDays(
                                        string.Compare(info.DepartureTime, field.Value) == 1
                                            ? dofDay - 1
                                            : dofDay);
                                }
                            }
                        }
                    }
                }
                // A date without a time part, such as one from RPL, a DATA or DOF tag or the
                // header-day path, gets the span that FlightPlan.ParseSpan returns for the
                // departure time added to it.
                if (info.DOF.TimeOfDay == TimeSpan.Zero)
                {
                    info.DOF += FlightPlan.ParseSpan(info.DepartureTime);
                }

            }
            #endregion

            // When no EET entry set TimeIn, the entry time and date default to the departure time
            // and DOF. This has to follow the DOF derivation above to pick up its result.
            if (info.TimeIn == string.Empty)
            {
                info.TimeIn = info.DepartureTime;
                info.DateIn = info.DOF;
            }
            if (info.PlanState == '\x0')
            {
                info.PlanState = 'П';//if PlanState is undefined let it be Planned
            }

            // UpdateDate must be set before the switch, because DEP, DLA, ARR, CNL, PCN, PCH and
            // CHG take DOF from its date.
            if (!ReferenceEquals(null, info.Telegram))
            {
                info.UpdateDate = info.Telegram.TelegramSendingDateTime;
            }
            else
            {
                info.UpdateDate = Manager.CurrentUTCTime;
            }

            #region индивидуальные настройки для некоторых типов сообщений
            switch (info.TelegramType)
            {
                case TelegramType.DEP:
                case TelegramType.DLA:
                case TelegramType.ARR:
                case TelegramType.CNL:
                case TelegramType.PCN:
                    // DEP and DLA need a four-character departure time from field 13 and otherwise
                    // fail with an error pointing at field 13. ARR, CNL and PCN accept any length,
                    // but then keep the sending date without a shift.
                    if (info.DepartureTime.Length != 4 && (info.TelegramType == TelegramType.DEP || info.TelegramType == TelegramType.DLA))
                    {
         		        return new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.MissingDepartureTime,
		                      info.Field[FieldType.Field13, false], "", null);
                    }
                    // The date comes from the sending day and is then moved by one day so the
                    // departure, when field 13 gives its time, lies within 12 hours of now. Example:
                    // now 23:00 UTC, departure 00:30 on the sending day, -22.5 h, so DOF moves to
                    // the next day.
                    info.DOF = info.UpdateDate.Date;
                    if (info.DepartureTime.Length == 4 && (info.GetDepartureTime()-Manager.CurrentUTCTime).TotalHours < -12)
                    {
                        info.DOF = info.DOF.AddDays(1);
                    }
                    // Both shifts test the same difference against opposite bounds, so at most one
                    // of them applies.
                    if (info.DepartureTime.Length == 4 && (info.GetDepartureTime()-Manager.CurrentUTCTime).TotalHours > 12)
                    {
                        info.DOF = info.DOF.AddDays(-1);
                    }
                    // The ARR check comes after DOF is updated, so even the error result leaves
                    // info with the new date.
                    if (info.TelegramType == TelegramType.ARR && string.IsNullOrEmpty(info.FlyTime))
                    {
		                return new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.MissingArrivialTime,
		                      info.Field[FieldType.Field16, false], "", null);
                    }
                    break;
                case TelegramType.FLI:
                    // FLI keeps the date derived above and copies it to DateIn; the entry point
                    // and time come from the ATO tag of field 18.
                    info.DateIn = info.DOF;
                    // An FLI without field 18 has no ATO tag.
                    field = ReferenceEquals(null, info.Field18) ? null : info.Field18[TagFieldType.ATO];
                    if (ReferenceEquals(null, field))
                    {
                        break;
                    }
                    field = field[0];
                    if (ReferenceEquals(null, field))
                    {
                        break;
                    }
                    // If the ATO tag's first subfield is itself a point name, the point and time
                    // are read from the tag directly; otherwise that first subfield is the group
                    // that holds them.
                    if (field.FieldType == FieldType.PointName)
                    {
                        field = info.Field18[TagFieldType.ATO];
                    }

                    if (!ReferenceEquals(null, field[FieldType.PointName, false]))
                    {
                        info.PointIn = Utils.TransliterateToRus(field[FieldType.PointName, false].Value, false);
                    }
                    // A Time subfield is preferred; otherwise the Times subfield must exist,
                    // because its Value is read unchecked.
                    if (!ReferenceEquals(null, field[FieldType.Time, false]))
                    {
                        info.TimeIn = field[FieldType.Time,false].Value;
                    }
                    else
                    {
                        info.TimeIn = field[FieldType.Times, false].Value;
                    }
                    break;
                case TelegramType.RPL:
                    // RPL takes the days text. When at least two Date fields exist, the first
                    // becomes the start and the second the end; with fewer, the period is not set.
                    field = info.Field[FieldType.Days, false];
                    if (!ReferenceEquals(null, field))
                    {
                        info.RPLDays = field.Value;
                    }
                    List<Field> fields = info.Field.GetFields(FieldType.Date);
                    if (fields.Count > 1)
                    {
                        info.RPLStart = (fields[0] as DateField).Date;
                        info.RPLEnd = (fields[1] as DateField).Date;
                    }
                    break;
                case TelegramType.PCH:
                    info.DOF = info.UpdateDate.Date;
                    break;
                case TelegramType.CHG:
                    info.DOF = info.UpdateDate.Date;
                    // CHG needs field 22. Each subfield's number is appended to Changes. For
                    // numbers 9, 10, 13, 15, 16 and 18, the matching values are overwritten from
                    // the new field, while other numbers are only recorded.
                    foreach (Field22SubField sub in info.Field[FieldType.Field22, false].Subfields)
                    {
                        info.Changes.Add(sub.Number);
                        switch (sub.Number)
                        {
                            case 9:
                                Field09Field f09 = sub.FieldValue[FieldType.Field09, false] as Field09Field;
                                info.AircraftTypeCode = f09.AircraftType.Value;
                                break;
                            case 10:
                                Field10Field f10 = sub.FieldValue[FieldType.Field10, false] as Field10Field;
                                info.Equipment = f10.Equipment.Value;
                                info.VRLEquipment = f10.VRLEquipment.Value;
                                break;
                            case 13:
                                Field13Field f13 = sub.FieldValue[FieldType.Field13, false] as Field13Field;
                                info.DepartureAirport = f13.Departure.Value;
                                info.DepartureTime = f13.Time.Value;
                                break;
                            case 15:
                                Field15Field f15 = sub.FieldValue[FieldType.Field15, false] as Field15Field;
                                info.Route = f15.Value;
                                info.Field15 = f15;                            	
                                break;
                            case 16:
                                Field16Field f16 = sub.FieldValue[FieldType.Field16, false] as Field16Field;
                                info.ArrivialAirport = f16.Destination.Value;
                                info.FlyTime = f16.Time.Value;
                                break;
                            case 18:
                                Field18Field f18 = sub.FieldValue[FieldType.Field18, false] as Field18Field;
                                info.REG = GetFieldText(f18[TagFieldType.REG]);
                                info.STS = GetFieldText(f18[TagFieldType.STS]);
                                info.OPR = GetFieldText(f18[TagFieldType.OPR]);
                                info.EET = GetFieldText(f18[TagFieldType.EET]);
                                info.RMK = GetFieldText(f18[TagFieldType.RMK]);

                                info.MIN = GetFieldText(f18[TagFieldType.MIN]);
                                info.FIO = GetFieldText(f18[TagFieldType.FIO]);
                                info.RAZR = GetFieldText(f18[TagFieldType.RAZR]);
                                info.RALT = GetFieldText(f18[TagFieldType.RALT]);
                                info.RTF = GetFieldText(f18[TagFieldType.RTF]);
                                info.RTG = GetFieldText(f18[TagFieldType.RTG]);
                                info.LCE = GetFieldText(f18[TagFieldType.LCE]);
                                // Unlike the main field-18 path, EET is consulted here only when
                                // the tag text is non-empty.
                                if (!string.IsNullOrEmpty(info.EET) && !FlightPlan.IsPointReference(info.DepartureAirport)
                                    && ReferenceEquals(null, Manager.Map.FindPoint(info.DepartureAirport)))
                                {
                                    GetTimeInFromF18EET(info, f18);
                                }

                                if (FlightPlan.IsPointReference(info.AircraftTypeCode))
                                {
                                    field = f18[TagFieldType.TYP];
                                    if (!ReferenceEquals(null, field))
                                    {
                                        info.TYP = field.Value;
                                        if (field.Subfields.Count > 0)
                                        {
                                            field = field[0];
                                        }
                                        else
                                        {
                                            field = field[FieldType.FlightCountTypeCategory, false];
                                        }
                                        if (!ReferenceEquals(null, field))
                                        {
                                            // Here a missing AircraftType gives an empty type code
                                            // instead of keeping the previous one, since
                                            // GetFieldText returns string.Empty.
                                            info.AircraftTypeCode = GetFieldText(
                                                field[FieldType.AircraftType, false]);
                                        }
                                    }
                                }

                                field = f18[TagFieldType.DATA];
                                if (!ReferenceEquals(null, field))
                                {
                                    info.DOF = (field[0] as DateField).Date;
                                }
                                else
                                {
                                    field = f18[TagFieldType.DOF];
                                    if (!ReferenceEquals(null, field) && (field.Subfields.Count > 0))
                                    {
                                        info.DOF = (field[0] as DateField).Date;
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }
            #endregion
            // This replacement runs after the switch, so values replaced by a CHG or read from the
            // FLI ATO tag are covered as well.
            if (!String.IsNullOrEmpty(info.FlightNumber))
            {
                info.FlightNumber = info.FlightNumber.Replace('Ч', '4');
            }
            if (!String.IsNullOrEmpty(info.TimeIn))
            {
                info.TimeIn = info.TimeIn.Replace('Ч', '4');
            }
            if (!String.IsNullOrEmpty(info.DepartureTime))
            {
                info.DepartureTime = info.DepartureTime.Replace('Ч', '4');
            }
            if (!String.IsNullOrEmpty(info.SpeedStr))
            {
                info.SpeedStr = info.SpeedStr.Replace('Ч', '4');
            }
            if (!String.IsNullOrEmpty(info.AltitudeStr))
            {
                info.AltitudeStr = info.AltitudeStr.Replace('Ч', '4');
            }
            if (!String.IsNullOrEmpty(info.FlyTime))
            {
                info.FlyTime = info.FlyTime.Replace('Ч', '4');
            }
            if (!String.IsNullOrEmpty(info.AircraftTypeCode))
            {
                info.AircraftTypeCode = info.AircraftTypeCode.Replace('Ч', '4');
            }
            // An empty DiagnosticRecord signals success.
            return new DiagnosticRecord();
        }

        /// <summary>
        /// Trims the value of a present field and maps a null field to string.Empty.
        /// </summary>
        private string GetFieldText(Field field)
        {
            if (!ReferenceEquals(null, field))
                return field.Value.Trim();
            else
                return string.Empty;
        }

        /// <summary>
        /// Accepts a Field15Field, whose entries carry Times subfields, or an EET TagField itself;
        /// any other field is treated as a Field18Field whose EET tag is looked up, with Time
        /// subfields. On success it may set PointIn, TimeIn and RelativeTimeIn on info. It returns
        /// an ErrorInEET diagnostic when reading throws.
        /// </summary>
        public static DiagnosticRecord GetTimeInFromF18EET(FlightInfo info, Field f18)
        {
            Field timeInField;
            if (f18 is Field15Field)
            {
                timeInField = f18;
            }
            else
            {
                timeInField = (f18 is TagField && (f18 as TagField).TagType == TagFieldType.EET) ?
                    f18 : (f18 as Field18Field)[TagFieldType.EET];
            }
            FieldType fType = FieldType.Time;
            if (f18 is Field15Field)
                fType = FieldType.Times;
            try
            {
                if (!ReferenceEquals(null, timeInField))
                {
                // An entry qualifies when it names a point and either has a time of the chosen
                // kind and matches the control area, or names a point the map knows. A map-known
                // point qualifies even without a time. With CropRouteByControlArea on, the match
                // is equality with the current area code, raw or transliterated. With it off, the
                // match is containment in the configured control-area text.
                List<Field> pointEET = timeInField.Subfields.FindAll(
                    fi => !ReferenceEquals(null, fi[FieldType.PointName, false]) && (
                    !ReferenceEquals(null, fi[fType, false]) && (
                    (RunSettings.Settings.CropRouteByControlArea && (fi[FieldType.PointName, false].Value == Map.Current.ControlArea.Code ||
                        Utils.Transliterate(fi[FieldType.PointName, false].Value) == Map.Current.ControlArea.Code)) ||
                    (!RunSettings.Settings.CropRouteByControlArea && (Utils.Settings.ControlArea.Contains(fi[FieldType.PointName, false].Value) ||
                    Utils.Transliterate(Utils.Settings.ControlArea).Contains(fi[FieldType.PointName, false].Value))))
                    || !ReferenceEquals(null, Manager.Map.FindPoint(fi[FieldType.PointName, false].Value))));
                // When no entry qualifies, info is left untouched and success is reported.
                if (pointEET.Count == 0)
                {
                    return new DiagnosticRecord();
                }
                    if (pointEET.Count == 1)
                    {
                        timeInField = pointEET[0];
                    }
                    else
                    {
                        // Among several candidates, the one with the smallest integer time wins.
                        // Example: 0130 and 0045 parse to 130 and 45, so the 0045 entry is chosen.
                        // Entries without a time are skipped, and a time that int.Parse cannot
                        // read throws into the catch below.
                        int time = 9999;
                        foreach (Field fld in pointEET)
                        {
                            if (!ReferenceEquals(null, fld[fType, false]) && int.Parse(fld[fType, false].Value) < time)
                            {
                                timeInField = fld;
                                time = int.Parse(fld[fType, false].Value);
                            }
                        }
                    }
                    if (!ReferenceEquals(null,timeInField))
                    {
                        // PointIn is set only for a point the map knows that is absent from the
                        // configured control-area text. The time is still taken for entries that
                        // matched only the control area.
                        if (!Utils.Settings.ControlArea.Contains(timeInField[FieldType.PointName, false].Value) &&
                            !ReferenceEquals(null, Manager.Map.FindPoint(timeInField[FieldType.PointName, false].Value)))
                        {
                            info.PointIn = timeInField[FieldType.PointName, false].Value;
                        }
                        timeInField = timeInField[fType, false];
                        // RelativeTimeIn and TimeIn are set only when the chosen entry carries a
                        // time of the chosen kind.
                        if (!ReferenceEquals(null, timeInField))
                        {
                            info.RelativeTimeIn = true;
                            info.TimeIn = timeInField.Value;
                        }
                    }
                }
        }
            catch (Exception)
            {
                // timeInField holds whichever field was being read when the exception occurred, so
                // the diagnostic points at that field.
                return new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.ErrorInEET,
                                            timeInField, "", null);
            }
            return new DiagnosticRecord();
        }

        /// <summary>
        /// Maps the first character of an STN value to a state, accepting a Latin or a Cyrillic
        /// letter for each state. Empty or whitespace input gives FlightProduced, and any unlisted
        /// letter gives Planned.
        /// </summary>
        public static FlightTelegramState STNToFlightState(string p)
        {
            if (string.IsNullOrWhiteSpace(p))
                return FlightTelegramState.FlightProduced;

            switch (p[0])
            {
                case 'A':
                case 'А':
                    return FlightTelegramState.Arrived;
                case 'C':
                case 'О':
                    return FlightTelegramState.Canceled;
                case 'D':
                case 'Д':
                    return FlightTelegramState.Departured;
                case 'F':
                case 'Ф':
                    return FlightTelegramState.FlightProduced;
                case 'G':
                case 'Г':
                    return FlightTelegramState.BorderCrossed;
                case 'I':
                case 'И':
                    return FlightTelegramState.Delayed;
                case 'P':
                case 'П':
                    return FlightTelegramState.Planned;
                default:
                    return FlightTelegramState.Planned;
            }
        }

        /// <summary>
        /// FPL gives FlightProduced, CNL and PCN give Canceled, and DEP, DLA, FLI and ARR give
        /// their own states. RPL and PLR give Repeating, while PLN, CHG, CRP and every other type
        /// fall through to Planned.
        /// </summary>
        public static FlightTelegramState TelegramTypeToFlightState(TelegramType telegramType)
        {
            switch (telegramType)
            {
                case TelegramType.PLN:
                    break;
                case TelegramType.FPL:
                    return FlightTelegramState.FlightProduced;
                case TelegramType.CHG:
                    break;
                case TelegramType.CNL:
                case TelegramType.PCN:
                    return FlightTelegramState.Canceled;
                case TelegramType.DEP:
                    return FlightTelegramState.Departured;
                case TelegramType.DLA:
                    return FlightTelegramState.Delayed;
                case TelegramType.FLI:
                    return FlightTelegramState.BorderCrossed;
                case TelegramType.ARR:
                    return FlightTelegramState.Arrived;
                case TelegramType.RPL:
                case TelegramType.PLR:
                    return FlightTelegramState.Repeating;
                default:
                    break;
            }
            return FlightTelegramState.Planned;
        }

        #endregion
    }
}
