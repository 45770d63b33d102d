/*
 * Builds the plain-text summary report for the control area over the period from _fromDate to
 * _toDate. MakeTextReport snapshots the map's airspace volumes and keeps those of six listed types
 * that have a border point inside or near the map's control area. It writes them grouped by type,
 * in list order, each group under a 60-character dashed header. For each volume,
 * WriteAirspaceVolume prints its limits and border, then the notes and restrictions tied to it
 * spatially, formatting each one through WriteNote and WriteRestriction. The shared lists of
 * volumes, notes and restrictions are each copied under a lock before any filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BaseCommonLibrary;
using ZENDALOR.Common;

namespace ZENDALOR
{
    public class ComplexFISReportMaker : ReportMaker
    {
        public ComplexFISReportMaker()
        {
            _dataRequired = false;
            _reportName = "Сводный отчет по обстановке в зоне ответственности";
            _needFromTo = true;
        }

        protected override string MakeTextReport(object data)
        {
            StringBuilder sb = new StringBuilder();
            // When the period is a single day only one date is printed in the title, because the
            // second placeholder becomes an empty string.
            bool sameDates = _fromDate == _toDate;

            sb.Append(string.Format("Сводный отчет по обстановке в зоне ответственности {0} {1}\r\n", _fromDate.ToString("ddMMyy"), sameDates ? string.Empty : _toDate.ToString("ddMMyy")));
            Map map = Map.Current;

            List<AirspaceVolume> volumes;
            // Volumes are copied while holding the lock on the map's list, so the filtering below
            // works on a snapshot and the lock is held only for the copy.
            lock (map.Volumes)
            {
                volumes = new List<AirspaceVolume>(map.Volumes.Count);
                volumes.AddRange(map.Volumes);
            }

            // The order of this list sets both which volume types can appear and the order of
            // their sections in the report.
            List<VolumeType> types = new List<VolumeType>();
            types.Add(VolumeType.Airway);
            types.Add(VolumeType.ObstacleArea);
            types.Add(VolumeType.ConstraintsZone);
            types.Add(VolumeType.DangerousZone);
            types.Add(VolumeType.RestrictedZone);
            types.Add(VolumeType.TempRestriction);
            volumes = volumes.FindAll(delegate(AirspaceVolume v) { return types.Contains(v.Type); });
            // A volume stays only if List.Find returns some border point that lies inside or near
            // the control area; a volume with an empty border is dropped.
            volumes = volumes.FindAll(
                        delegate(AirspaceVolume v)
                        {
                            return object.ReferenceEquals(null, v.Border.Find(delegate(Coordinate p) { return map.ControlArea.HasInsideOrNearBorder(p); })) == false;
                        }
                        );
            for (int j = 0; j < types.Count; j++)
            {
                VolumeType volumeType = types[j];
                List<AirspaceVolume> inAreaVolumes = volumes.FindAll(delegate(AirspaceVolume v) { return v.Type == volumeType; });
                // A type with no matching volumes gets no section header at all.
                if (inAreaVolumes.Count == 0)
                {
                    continue;
                }
                string text = EnumHandler.GetEnumDescription(volumeType);
                // The description is centred in a 60-character dashed line. For a 10-character
                // description, (60-10-2)/2 = 24 dashes, a space, the text and a space make 36
                // characters, and 24 more dashes bring it to 60. A description longer than 58
                // characters gives a negative count, which new string rejects with
                // ArgumentOutOfRangeException.
                string header = new string('-', (60 - text.Length - 2) / 2) + " " + text + " ";
                header += new string('-', 60 - header.Length);
                sb.AppendLine("\r\n"+header+"\r\n");
                for (int i = 0; i < inAreaVolumes.Count; i++)
                {
                    WriteAirspaceVolume(inAreaVolumes[i], sb);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes one volume's block: a line with the volume, its bottom-top limits and working
        /// time range, then its border coordinates, then related notes and related restrictions.
        /// Each of the last two groups is followed by two blank lines only when it is non-empty.
        /// </summary>
        private void WriteAirspaceVolume(AirspaceVolume volume, StringBuilder sb)
        {
            sb.AppendLine(string.Format("{0} {1}-{2} {3}", volume, volume.Bottom, volume.Top, volume.WorkingTimeRange));
            // Border points are printed five to a line in Telegram11 format. Indices 1 to 4 of
            // each line are preceded by a space, and each index divisible by five (5, 10, ...)
            // starts a new line instead, so index 0 opens the first line with no separator.
            for (int i = 0; i < volume.Border.Count; i++)
            {
                if (i % 5 != 0)
                {
                    sb.Append(" ");
                }
                if (i > 0 && i % 5 == 0)
                {
                    sb.AppendLine();
                }
                sb.Append(CoordinateFormat.Telegram11.ToString(volume.Border[i]));
            }
            sb.AppendLine();    
            sb.AppendLine();


            //заметки
            List<Note> notesAll;
            // Notes are copied under the lock on the shared list so the filter below runs on a
            // snapshot.
            lock (Note.Notes)
            {
                notesAll = new List<Note>(Note.Notes);
            }
            // A note relates to this volume when it is bound to the volume itself, or when any
            // point of its bound element lies inside or near the volume's border. Zone captions
            // and unbound notes are excluded. The same note can therefore appear under several
            // volumes.
            List<Note> notes = notesAll.FindAll(
                delegate(Note n)
                {
                    if (n.Type == NoteType.ZoneCaption)
                    {
                        return false;
                    }
                    if (object.ReferenceEquals(null, n.BindingElement))
                    {
                        return false;
                    }
                    if (n.BindingElement is AirspaceVolume)
                    {
                        if (object.ReferenceEquals(n.BindingElement, volume))
                        {
                            return true;
                        }
                        AirspaceVolume v = (AirspaceVolume)n.BindingElement;
                        for (int i = 0; i < v.Border.Count; i++)
                        {
                            if (volume.HasInsideOrNearBorder(v.Border[i]))
                            {
                                return true;
                            }
                        }
                    }
                    else if (n.BindingElement is MeteoGridCell)
                    {
                        if (object.ReferenceEquals(n.BindingElement, volume))
                        {
                            return true;
                        }
                        MeteoGridCell v = (MeteoGridCell)n.BindingElement;
                        // For a meteo grid cell, the coordinates returned by GetCoordinates are
                        // tested one by one.
                        List<Coordinate> coords = v.GetCoordinates();
                        for (int i = 0; i < coords.Count; i++)
                        {
                            if (volume.HasInsideOrNearBorder(coords[i]))
                            {
                                return true;
                            }
                        }
                    }
                    else if (n.BindingElement is MapPoint || n.BindingElement is Coordinate)
                    {
                        Coordinate v = (Coordinate)n.BindingElement;
                        if (volume.HasInsideOrNearBorder(v))
                        {
                            return true;
                        }
                    }
                    return false;
                });
            if (notes.Count > 0)
            {
                for (int i = 0; i < notes.Count; i++)
                {
                    WriteNote(notes[i], sb);
                }
                sb.AppendLine();
                sb.AppendLine();
            }

            //режимы
            List<Restriction> restrictionsAll;
            // Restrictions are snapshotted under their own lock in the same way as notes.
            lock (RestrictionsManager.Restrictions)
            {
                restrictionsAll = new List<Restriction>(RestrictionsManager.Restrictions);
            }
            List<Restriction> restrictions = restrictionsAll.FindAll(
                delegate(Restriction r)
                {
                    // A restriction first has to be active in the report period: some time range
                    // must intersect [_fromDate, _toDate]. GetTimeRanges is called per element, so
                    // a restriction with no elements never passes this check.
                    bool timeFound = false;
                    for (int i = 0; i < r.Elements.Count; i++)
                    {
                        List<RestrictionTimeRange> timeRanges = r.GetTimeRanges(r.Elements[i]);
                        for (int j = 0; j < timeRanges.Count; j++)
                        {
                            if (timeRanges[j].IsIntersect(_fromDate, _toDate))
                            {
                                timeFound = true;
                                break;
                            }
                        }
                        if (timeFound)
                        {
                            break;
                        }
                    }
                    if (!timeFound)
                    {
                        return false;
                    }
                    // It must then touch this volume spatially, by the same rules as notes except
                    // that grid cells are not considered; null elements are skipped.
                    for (int i = 0; i < r.Elements.Count; i++)
                    {
                        object obj = r.Elements[i];
                        if (!object.ReferenceEquals(null, obj))
                        {
                            if (obj is AirspaceVolume)
                            {
                                if (object.ReferenceEquals(obj, volume))
                                {
                                    return true;
                                }
                                AirspaceVolume v = (AirspaceVolume)obj;
                                for (int j = 0; j < v.Border.Count; j++)
                                {
                                    if (volume.HasInsideOrNearBorder(v.Border[j]))
                                    {
                                        return true;
                                    }
                                }
                            }
                            else if (obj is MapPoint || obj is Coordinate)
                            {
                                Coordinate v = (Coordinate)obj;
                                if (volume.HasInsideOrNearBorder(v))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                });
            if (restrictions.Count > 0)
            {
                for (int i = 0; i < restrictions.Count; i++)
                {
                    WriteRestriction(restrictions[i], sb);
                }
                sb.AppendLine();
                sb.AppendLine();
            }
        }

        /// <summary>
        /// Writes one note block with the bound element, the begin-end time as ddMMyy HHmm, the
        /// header, the content, a separator line and the source. Meteo notes also get a severity
        /// line that uses the enum description.
        /// </summary>
        private void WriteNote(Note note, StringBuilder sb)
        {
            sb.AppendLine();
            if (note.Type == NoteType.Meteo)
            {
                sb.AppendLine(string.Format("{0} [{1} - {2}] - {3}\r\n{4}\r\n------------------------------------\r\nУровень опасности:   {5}\r\nИсточник информации: {6}\r\n",
                    note.BindingElement, note.Begin.ToString("ddMMyy HHmm"), note.End.ToString("ddMMyy HHmm"), note.Header, note.Content, EnumHandler.GetEnumDescription(note.SeverityLevel), note.Source));
            }
            else
            {
                sb.AppendLine(string.Format("{0} [{1} - {2}] - {3}\r\n{4}\r\n------------------------------------\r\nИсточник информации: {5}\r\n",
                    note.BindingElement, note.Begin.ToString("ddMMyy HHmm"), note.End.ToString("ddMMyy HHmm"), note.Header, note.Content, note.Source));
            }
        }

        /// <summary>
        /// Writes a restriction as its Id, its elements as given by GetElementsString and its raw
        /// source text, each on its own line after a blank line.
        /// </summary>
        private void WriteRestriction(Restriction restriction, StringBuilder sb)
        {
            sb.AppendLine("");
            sb.AppendLine(string.Format("Режим {0}", restriction.Id));
            sb.AppendLine(restriction.GetElementsString());
            sb.AppendLine(restriction.SourceText);
        }
    }
}
