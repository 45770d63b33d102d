/*
 * Turns the parsed route field f15 into the ordered point list of flight.FlightPlan, looking names
 * up in Manager.Map. BuildPlan has BuildIncoming pick the route's entry and the subfield index to
 * resume from. ProcessField15SubfieldsFromStartIndex then walks the remaining subfields: it
 * handles points and airways itself, hands special words, zones and radii to helpers, and stops at
 * an in/out point once the plan has two or more points. Problems go into flight.Diagnostics, and
 * callers stop on an Error result. RunSettings flags switch between rule sets, and zones built
 * here join the shared Manager.Map.Volumes under a lock.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace ZENDALOR
{
    /// <summary>
    /// Declares no fields, so all state it reads or changes belongs to the Flight passed in, to
    /// FlightManager._referecedPoints or to Manager.Map. Calls for different flights share only the
    /// map and its Volumes list.
    /// </summary>
    public static class FlightBuilder
    {

#region Route
        /// <summary>
        /// Собирает план полета по полю 15.
        /// </summary>
        public static DiagnosticType BuildPlan(Field f15, Flight flight, MapPoint PointOut)
        {
            FlightInfo info = flight.Info;
            
            Airway incomingTrace = null;
            int startIndex = 0;
            // BuildIncoming leaves startIndex at the subfield the entry was taken from, and the
            // walk below starts at the subfield after it. A value of -1 means
            // SearchTraceWhichContainsPointInAndPointOut has already copied a whole airway into
            // the plan. In that case nothing more is done, and the PointOut, repeat and
            // point-count steps are skipped as well.
            DiagnosticType res = BuildIncoming(f15, flight, PointOut, info, out incomingTrace, out startIndex);
            if (res == DiagnosticType.Error)
            {
                return res;
            }
            else if (startIndex == -1)
            {
                return DiagnosticType.Ok;
            }

            // Subfields before the starting one are not turned into points, but speed and level
            // given on any point among them are still copied into info. A later point overwrites
            // an earlier one, so the last such point before startIndex wins. This loop only
            // changes the strings and does not parse them.
            for (int i = 0; i < startIndex; i++)
            {
                if (f15[i] is PointField)
                {
                    SpeedAndAltitudeField sf = f15[i][FieldType.SpeedAndAltitude] as SpeedAndAltitudeField;
                    if (sf != null)
                    {
                        if (sf.Speed != null)
                        {
                            info.SpeedStr = sf.Speed.Value;
                        }
                        if (sf.Altitude != null)
                        {
                            info.AltitudeStr = sf.Altitude.Value;
                        }
                    }
                }

            }

            // Points are resolved from startIndex + 1, so they follow the entry point that
            // BuildIncoming has already placed.
            if (ProcessField15SubfieldsFromStartIndex(f15, flight, PointOut, info, startIndex) == DiagnosticType.Error)
            {
                return DiagnosticType.Error;
            }
            // A route entering by an airway starts with that airway's points up to the point after it.
            if (incomingTrace != null)
            {
                // This runs after the walk because StartRouteWithTrace uses the plan's first two
                // points to pick the airway's direction. It throws rather than recording a
                // diagnostic when it cannot decide.
                StartRouteWithTrace(flight, incomingTrace);
            }

            // GetTracePointsBetween leaves out both end points. So when the last airway was routed
            // up to PointOut, PointOut enters the plan here, unless the plan already ends on it.
            if (flight.FlightPlan.Points.Count > 0 && PointOut != null && flight.FlightPlan.Last.Point != PointOut)
            {
                flight.FlightPlan.Points.Add(new FlightPoint(PointOut));
            }
            CheckRepeatingPoints(flight);
            // Fewer than two points cannot form a route. The value returned by Diagnostics.Add for
            // CannotBuildRoute is passed back as the result.
            if (flight.FlightPlan.Points.Count < 2)
            {
                return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.CannotBuildRoute, f15, "", null);
            }
            return DiagnosticType.Ok;
        }


        /// <summary>
        /// Tries the entry rules in order and stops at the first that applies: the subfield equal
        /// to flight.PointIn, the departure airport, SearchKnownPoints,
        /// SearchTraceWhichContainsNextPoint, then SearchTraceWhichContainsPointInAndPointOut. The
        /// first two rules add the entry point only to an empty plan. On return, startIndex is the
        /// subfield the entry came from, or -1 when a whole airway was copied.
        /// </summary>
        public static DiagnosticType BuildIncoming(Field f15, Flight flight, MapPoint PointOut, FlightInfo info, out Airway incomingTrace, out int startIndex)
        {
            incomingTrace = null;
            startIndex = 0;
            bool ok = false;
            // The entry name must equal a subfield's whole Value. A match is looked up on the map,
            // and a failed lookup ends the build with PointInNotFound. If no subfield matches, the
            // later rules run, and startIndex is then equal to the subfield count when
            // SearchKnownPoints starts.
            if (!String.IsNullOrEmpty(flight.PointIn))
            {
                startIndex = 0;
                MapPoint p;
                while (startIndex < f15.Subfields.Count)
                {
                    if (flight.PointIn == f15.Subfields[startIndex].Value)
                    {
                        p = Manager.Map.FindPoint(flight.PointIn);
                        if (p == null)
                        {
                            return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.PointInNotFound, f15.Subfields[startIndex], "");
                        }
                        if (flight.FlightPlan.Points.Count == 0)
                        {
                            flight.FlightPlan.Points.Add(new FlightPoint(p));
                        }
                        return DiagnosticType.Ok;
                    }
                    startIndex++;
                }
            }
             // If flight.DepartureAirport resolves on the map, it becomes the first point.
             // startIndex 0 makes the walk begin at subfield 1, so subfield 0 is never turned into
             // a point.
             MapPoint arrivialAirport = Manager.Map.FindPoint(flight.DepartureAirport, false);
            if (arrivialAirport != null)
            {
                if (flight.FlightPlan.Points.Count == 0)
                {
                    flight.FlightPlan.Points.Add(new FlightPoint(arrivialAirport));
                }
                startIndex = 0;
                return DiagnosticType.Ok;
            }

            //Algorithm:
            //  1. Find point which contains known in memory name
            startIndex = SearchKnownPoints(f15, flight, PointOut, startIndex, ref ok);
            // When no known point was accepted, the search may have left startIndex at -1 or past
            // the candidate it stopped on. It is reset so the airway search scans from the start.
            if (!ok)
            {
                startIndex = 0;
            }

            //  2. Handle first trace by PointOut
            DiagnosticType res = SearchTraceWhichContainsNextPoint(f15, flight, PointOut, ref incomingTrace, ref startIndex, ref ok);
            if (res == DiagnosticType.Error)
            {
                return res;
            }

            //  3. Find trace which begins and ends in control area

            if (!ok)
            {
                // Reached only when neither earlier search set ok; this last search decides the
                // outcome.
                res = SearchTraceWhichContainsPointInAndPointOut(f15, flight, ref startIndex);
                return res;
            }

            return DiagnosticType.Ok;
        }

        /// <summary>
        /// Scans for a point subfield that can serve as the entry. On success it sets ok and
        /// returns an index; otherwise it returns -1, or the index where it stopped, with ok still
        /// false. A point without a name is accepted at once as a coordinate point. A named point
        /// is accepted under IsOBREREN. Without IsOBREREN, it must be near the area and followed by
        /// one of these: the end of the field with PointOut set, a point inside the area border, or
        /// an airway through it.
        /// </summary>
        private static int SearchKnownPoints(Field f15, Flight flight, MapPoint PointOut, int startIndex, ref bool ok)
        {
            while (!ok && startIndex <= f15.Subfields.Count)
            {
                // Find returns the first matching subfield of the whole list, ignoring startIndex.
                // IndexOf then looks for that subfield only from startIndex onward, and returns -1
                // if it is not found there.
                startIndex = f15.Subfields.IndexOf(
                    f15.Subfields.Find(
                        delegate(Field fi)
                        {
                            if (!(fi is PointField))
                            {
                                return false;
                            }
                            Coordinate c = GetCoordinateForPointField(fi);
                            // Under IsGC, only in/out map points qualify. Otherwise any point
                            // whose name is found on the map, or that carries a coordinate,
                            // qualifies.
                            if (RunSettings.Settings.IsGC)
                            {
                                return (c != null && (c is MapPoint) && (c as MapPoint).IsInOut);
                            }

                            return c!=null;

                        }
                        ),
                        startIndex);
                if (startIndex == -1)
                {
                    break;
                }
                else
                {
                    // No name subfield: the coordinate itself starts the route and is marked
                    // CoordinateRoutePoint. Setting ok ends the loop, and the candidate's index is
                    // returned.
                    if (f15[startIndex][FieldType.PointName, false] == null)
                    {
                        Coordinate coord = (f15[startIndex][FieldType.Coordinate, false] as CoordinateField).Coordinate;
                        ok = true;
                        flight.FlightPlan.Points.Add(new FlightPoint(coord, f15[startIndex]));
                        flight.FlightPlan.Last.Purpose = SpecialPointPurpose.CoordinateRoutePoint;
                    }
                    else
                    {
                        Coordinate p = GetCoordinateForPointField(f15[startIndex]);
                        // When the IsOBREREN setting is on, any named point that resolves is taken as
                        // the start. Processing continues after it, because the return value is
                        // the index of the point itself.
                        if (RunSettings.Settings.IsOBREREN)
                        {
                            ok = true;
                            flight.FlightPlan.Points.Add(new FlightPoint(p, f15[startIndex]));
                            return startIndex;
                        }

                        bool HasNear = false;
                        // Outside IsGC, nearness to the control area is tested on the map's
                        // ControlArea. Under IsGC, the point must be an in/out map point instead.
                        if (!RunSettings.Settings.IsGC)
                        {
                            HasNear = Manager.Map.ControlArea.HasNear(p);
                        }
                        else if (p != null && (p is MapPoint) && (p as MapPoint).IsInOut)
                        {
                            HasNear = true;
                        }
                        // startIndex now points at the subfield after the candidate. Accepting
                        // branches that see a following point or airway step back, so the
                        // candidate's own index is returned. If the near test fails, the next pass
                        // of the loop searches from here.
                        startIndex++;
                        if (HasNear)
                        {
                            // A near point that ends the field is accepted only when an exit point
                            // is known. flight.PointIn takes its code, and startIndex stays equal
                            // to the subfield count, so BuildPlan's walk processes nothing
                            // further.
                            if (startIndex >= f15.Subfields.Count)
                            {
                                if (PointOut != null)
                                {
                                    ok = true;
                                    flight.PointIn = p.Code;
                                    flight.FlightPlan.Points.Add(new FlightPoint(p, f15[startIndex - 1]));
                                }
                            }
                            else if (f15[startIndex] is PointField)
                            {
                                Coordinate p2 = GetCoordinateForPointField(f15[startIndex]);
                                // A following point that is unresolved or outside the area border
                                // stops the whole search with ok false. BuildIncoming then falls
                                // back to index 0 and the airway search.
                                if (p2 == null || !p2.IsInside(Manager.Map.ControlArea.Border))
                                {
                                    break;
                                }
                                ok = true;
                                flight.PointIn = p.Code;
                                flight.FlightPlan.Points.Add(new FlightPoint(p, f15[startIndex - 1]));
                                startIndex--;
                            }
                            else if (f15[startIndex] is TraceField)
                            {
                                // When the next subfield is an airway that passes through the
                                // candidate, the candidate is rebuilt with BuildPoint, which also
                                // reads its speed, level and times. Otherwise the airway is
                                // stepped over too, and the search resumes after it.
                                Airway trace = Manager.Map.FindAirway(f15[startIndex][FieldType.TraceCode, false].Value);
                                if (trace != null && trace.ContainsCoordinate(p))
                                {
                                    ok = true;
                                    flight.PointIn = p.Code;
                                    flight.FlightPlan.Points.Add(BuildPoint(f15[startIndex - 1], flight));
                                    startIndex--;
                                }
                                else
                                {
                                    startIndex++;
                                }
                            }
                        }
                    }
                }
            }

            return startIndex;
        }

        /// <summary>
        /// Looks for a known airway subfield followed by a point that lies on it, and derives the
        /// entry from it. The airway end near the control area is added as the entry, or the far
        /// end when the point closes the field. startIndex is then set one before the airway, so
        /// the walk routes along it to that point. If the point is missing or outside the area and
        /// both airway ends are near it, the airway is handed back as incomingTrace instead.
        /// </summary>
        private static DiagnosticType SearchTraceWhichContainsNextPoint(Field f15, Flight flight, MapPoint PointOut, ref Airway incomingTrace, ref int startIndex, ref bool ok)
        {
            while (!ok && startIndex <= f15.Subfields.Count)
            {
                int j = -1;
                // The predicate also records TwoTracesInARow for any airway directly followed by
                // another while Find scans. The Result check right after the search ends the
                // method if that diagnostic has made the flight's result an error.
                j = f15.Subfields.IndexOf(
                    f15.Subfields.Find(
                        delegate(Field fi)
                        {
                            if (fi is TraceField)
                            {
                                Airway inAirway = Manager.Map.FindAirway(fi[FieldType.TraceCode, false].Value);
                                if (inAirway != null)
                                {
                                    int index = f15.Subfields.IndexOf(fi);
                                    if (index + 1 < f15.Subfields.Count)
                                    {
                                        if (f15[index + 1] is PointField)
                                        {
                                            Coordinate c = GetCoordinateForPointField(f15[index + 1]);
                                            if (c != null)
                                            {
                                                return inAirway.ContainsCoordinate(c);
                                            }
                                        }
                                        else if (f15[index + 1] is TraceField)
                                        {
                                            flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.TwoTracesInARow, f15[index + 1], "");
                                            return false;
                                        }
                                    }
                                }
                            }
                            return false;
                        }),
                    startIndex
                );

                if (flight.Diagnostics.Result == DiagnosticType.Error)
                {
                    return flight.Diagnostics.Result;
                }
                else if (j == -1)
                {
                    startIndex++;
                    continue;
                }
                Airway trace = Manager.Map.FindAirway(f15[j][FieldType.TraceCode, false].Value);
                Coordinate point = null;
                // The matched airway's next subfield is checked again here. A point not on the
                // airway, or a subfield that is not a point, ends the search with a diagnostic.
                if (j + 1 < f15.Subfields.Count)
                {
                    if (f15.Subfields[j + 1] is PointField)
                    {
                        point = GetCoordinateForPointField(f15[j + 1]);
                        if (point != null && !trace.ContainsCoordinate(point))
                        {
                            return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.AirwayNotContaisPoint, f15[j + 1], "Трасса " + trace.Code + " не проходит через точку " + point.Code);
                        }
                    }
                    else
                    {
                        return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.TwoTracesInARow, f15[j + 1], "");
                    }

                }

                Coordinate pnt = null;

                // When the point on the airway is the last subfield, the entry is the airway's
                // other end: the last point if the given point is the airway's first, otherwise
                // the first. Example: for airway A-B-C-D, point A gives entry D, and point C gives
                // entry A.
                if (point != null && j + 2 >= f15.Subfields.Count)
                {
                    if (trace.Points.IndexOf(point)==0)
                    {
                        pnt = (MapPoint)trace.Points[trace.Points.Count - 1];
                    }
                    else
                    {
                        pnt = (MapPoint)trace.Points[0];
                    }
                    if (!Manager.Map.ControlArea.HasNear(pnt))
                    {
                        return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.PointInNotFound, f15[j], "Невозможно найти точку входа по трассе " + trace.Code + ". Точка выхода " + point.Code + ".");
                    }

                    // An ambiguous case is rejected: the point is outside the area, no exit point
                    // is given, and both airway ends are near the area, so either end could be the
                    // entry.
                    if (!Manager.Map.ControlArea.HasNear(point)
                        && PointOut == null
                        && Manager.Map.ControlArea.HasNear(trace.Points[0])
                        && Manager.Map.ControlArea.HasNear(trace.Points[trace.Points.Count - 1]))
                    {
                        return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.PointInNotFound, f15[j], "Трасса " + trace.Code + " имеет две точки входа в район. Невозможно определить точку входа");
                    }
                }
                else
                {
                    if (point == null || !Manager.Map.ControlArea.HasNear(point))
                    {
                        // When the next point is missing or outside the area and both airway ends
                        // are in it, the airway itself is the incoming trace and startIndex points
                        // at it. No point is added here; BuildPlan puts the airway's points first.
                        if (Manager.Map.ControlArea.HasNear(trace.Points[0])
                            && Manager.Map.ControlArea.HasNear(trace.Points[trace.Points.Count - 1]))
                        {
                            incomingTrace = trace;
                            ok = true;
                            startIndex = j;
                            break;
                        }
                    }
                    // Otherwise the airway's first point is tried as the entry, and its last point
                    // is the fallback. Under ControlAreaLargerThenZone the test is whether the end
                    // is an in/out map point; otherwise it is nearness to the control area.
                    pnt = (MapPoint)trace.Points[0];
                    if (RunSettings.Settings.ControlAreaLargerThenZone)
                    {
                        if (pnt is MapPoint && !(pnt as MapPoint).IsInOut)
                        {
                            pnt = (MapPoint)trace.Points[trace.Points.Count - 1];
                        }
                        if (pnt is MapPoint && !(pnt as MapPoint).IsInOut)
                        {
                            return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.PointInNotFound, f15[j], "Невозможно найти точку входа по трассе " + trace.Code + ".");
                        }
                    }
                    else if (!Manager.Map.ControlArea.HasNear(pnt))
                    {
                        pnt = (MapPoint)trace.Points[trace.Points.Count - 1];
                        if (!Manager.Map.ControlArea.HasNear(pnt))
                        {
                            return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.PointInNotFound, f15[j], "Невозможно найти точку входа по трассе " + trace.Code + ".");
                        }
                    }
                }
                // The entry is added without a source field. startIndex = j - 1 makes the walk
                // begin at the airway subfield itself, which then routes from this end to the
                // following point.
                flight.FlightPlan.Points.Add(new FlightPoint(pnt));

                ok = true;
                startIndex = j - 1;
            }
            return DiagnosticType.Ok;
        }

        /// <summary>
        /// Last resort for the entry: takes the first airway subfield whose map airway has both
        /// ends near the control area, and copies all its points into the plan. It then returns
        /// startIndex -1, so BuildPlan stops at once.
        /// </summary>
        private static DiagnosticType SearchTraceWhichContainsPointInAndPointOut(Field f15, Flight flight, ref int startIndex)
        {
            startIndex = f15.Subfields.IndexOf(
                f15.Subfields.Find(
                    delegate(Field fi)
                    {
                        if (fi is TraceField)
                        {
                            Airway trace1 = Manager.Map.FindAirway(fi[FieldType.TraceCode, false].Value);
                            if (trace1 != null && trace1.Points.Count > 0)
                            {
                                return Manager.Map.ControlArea.HasNear(trace1.Points[0]) &&
                                    Manager.Map.ControlArea.HasNear(trace1.Points[trace1.Points.Count - 1]);
                            }
                        }
                        return false;
                    }));


            // A field of exactly two subfields whose second is an airway is sent back with
            // startIndex 0, even when no airway matched. The walk then resumes at that airway.
            if (f15.Subfields.Count == 2 && f15.Subfields[1] is TraceField)
            {
                startIndex = 0;
                return DiagnosticType.Ok;
            }


            if (startIndex == -1)
            {
                return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.CantBuildRouteStart, f15);
            }

            Airway trace = Manager.Map.FindAirway(f15[startIndex][FieldType.TraceCode, false].Value);
            // Points are copied in the airway's stored order, and each is tied to the airway
            // subfield.
            foreach (MapPoint p in trace.Points)
            {
                flight.FlightPlan.Points.Add(new FlightPoint(p, f15[startIndex]));
            }
            startIndex = -1;
            return DiagnosticType.Ok;
        }
        /// <summary>
        /// Walks the subfields after startIndex and appends the plan points each one describes. It
        /// returns Error as soon as a helper, or a failed airway or end-point check, yields one;
        /// warnings let the walk continue. Some branches also consume the following subfield by
        /// advancing i.
        /// </summary>
        private static DiagnosticType ProcessField15SubfieldsFromStartIndex(Field f15, Flight flight,
            MapPoint PointOut, FlightInfo info, int startIndex)
        {
            bool isGC = RunSettings.Settings.IsGC;
            for (int i = startIndex + 1; i < f15.Subfields.Count; i++)
            {
                // The walk ends once the plan holds at least two points and the last one is an
                // in/out map point, so nothing past the area exit is added. A lone first point
                // never stops it.
                if (flight.FlightPlan.Points.Count > 1)
                {
                    if (flight.FlightPlan.Last.Point is MapPoint && (flight.FlightPlan.Last.Point as MapPoint).IsInOut)
                    {
                        break;
                    }
                }
                // fp reaches the special-word and zone helpers as null. They fill their own copy
                // of the parameter, which is not seen here.
                FlightPoint fp = null;
                if (f15[i] is SpecialWordField)
                {
                    if (ProcessSpecialWordField(f15, flight, i, fp) == DiagnosticType.Error)
                    {
                        return DiagnosticType.Error;
                    }
                }
                else if (f15[i] is ZoneField)
                {
                    if (ProcessZoneField(f15, flight, i, fp) == DiagnosticType.Error)
                    {
                        return DiagnosticType.Error;
                    }
                }
                else if (f15[i] is PointField)
                {
                    fp = BuildPoint(f15[i], flight);
                    if (fp != null)
                    {
                        if (flight.FlightPlan.Points.Count > 0)
                        {
                            // A point equal to the previous one is not added again, unless the
                            // previous entry is a zone. Outside IsGC, FlightPlan.CheckLastPoint
                            // also decides whether the point is accepted.
                            if (flight.FlightPlan.Last.Zone != null || flight.FlightPlan.Last.Point != fp.Point)
                            {
                                if (!isGC)
                                {
                                    if (flight.FlightPlan.CheckLastPoint(fp))
                                    {
                                        flight.FlightPlan.Points.Add(fp);
                                    }
                                    else
                                    {
                                        flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.PointExcluded, f15[i]);
                                        // When a point is refused, an airway right after it cannot
                                        // be followed from it. That airway is reported and skipped
                                        // by advancing i.
                                        if (i + 1 < f15.Subfields.Count && f15[i + 1].FieldType == FieldType.Trace)
                                        {
                                            flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.TraceCannotProceed, f15[i + 1]);
                                            i++;
                                        }
                                    }
                                }
                                else
                                {
                                    flight.FlightPlan.Points.Add(fp);
                                }
                            }
                        }
                        else
                        {
                            flight.FlightPlan.Points.Add(fp);
                        }

                        // A radius given on the point becomes a zone whenever the point resolved,
                        // even if the point itself was not added because it repeated or was
                        // refused.
                        Field rf = f15[i].Subfields.Find(delegate(Field f) { return f.FieldType == FieldType.Radius; });
                        if (rf != null)
                        {
                            ProcessRadiusField(flight, fp, (RadiusField)rf);
                        }
                    }
                    else
                    {
                        // A point that cannot be resolved is a warning that marks the previous
                        // point with PartError. The exception is when the IsOBREREN setting is off,
                        // there is no exit point, and the route is already near the area; then the
                        // route is cut at this point.
                        if (RunSettings.Settings.IsOBREREN || (flight.PointOut != String.Empty || !Manager.Map.ControlArea.HasNear(flight.FlightPlan.Last.Point)))
                        {
                            flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.PointNotFound, f15[i], "Точка " + f15[i].Value + " не найдена");
                            if (flight.FlightPlan.Points.Count > 0)
                            {
                                flight.FlightPlan.Last.PartError = true;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else if (f15[i] is TraceField)
                {
                    Field tF = f15[i];
                    string name = tF[FieldType.TraceCode, false].Value;
                    Airway trace = Manager.Map.FindAirway(name);
                    if (trace == null)
                    {
                        // An unknown airway is an error only when the route's last point lies
                        // inside the control area. Otherwise the airway is skipped and the next
                        // subfield is handled.
                        if (Manager.Map.ControlArea.HasInside(flight.FlightPlan.Last.Point))
                        {
                            flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.AirwayNotFound, f15[i], "Трасса " + name + " не найдена");

                            return DiagnosticType.Error;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (i + 1 < f15.Subfields.Count)
                    {
                        // Speed and level subfields after an airway are skipped, so the point that
                        // follows them is taken as the airway's end.
                        while (i + 1 < f15.Subfields.Count &&
                            (f15[i + 1].FieldType == FieldType.Speed ||
                            f15[i + 1] is SpeedAndAltitudeField))
                        {
                            i++;
                        }
                    }
                    // An airway that closes the field runs on to its end in the current direction
                    // when there is no exit point; otherwise it is followed up to PointOut.
                    if (i + 1 >= f15.Subfields.Count)
                    {
                        if (PointOut == null)
                        {
                            ContinueRouteWithTrace(flight, trace);
                        }
                        else
                        {
                            List<FlightPoint> list = new List<FlightPoint>();
                            // Passing toAirport as true lets the exit point lie off the airway
                            // when the IsOBREREN setting is on. In that case it is appended directly.
                            DiagnosticType res = GetTracePointsBetween(flight, trace, flight.FlightPlan.Last.Point, PointOut, tF, list, true);
                            if (res == DiagnosticType.Error)
                            {
                                return res;
                            }
                            // The leg normally ends one point before PointOut, which BuildPlan
                            // appends itself.
                            flight.FlightPlan.Points.AddRange(list);
                        }
                    }
                    else
                    {

                        List<FlightPoint> list = null;

                        // Two airways in a row are reported, but the walk goes on.
                        if (f15[i + 1].FieldType == FieldType.Trace)
                        {
                            flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.TwoTracesInARow, f15[i], "");
                        }

                        // The end point's name is looked up among this airway's points only. If
                        // that fails, BuildPoint falls back to the field's coordinate subfield.
                        fp = BuildPoint(f15[i + 1], flight, trace);
                        List<Coordinate> mpl;
                        if (fp == null || !trace.ContainsCoordinate(fp.Point))
                        {
                            // When the end point is missing or off the airway, the airway's points
                            // near the control area are collected; with no control area the list
                            // is empty.
                            mpl = Manager.Map.ControlArea == null ? new List<Coordinate>() : trace.Points.FindAll(delegate(Coordinate p) { return Manager.Map.ControlArea.HasNear(p); });
                            // Under IsGC, a single such point becomes the leg's end and, for the
                            // rest of this walk, the exit point. PointOut is a parameter, so
                            // BuildPlan's own exit point is unchanged.
                            if (mpl.Count == 1 && RunSettings.Settings.IsGC)
                            {
                                list = new List<FlightPoint>();
                                PointOut = (MapPoint)mpl[0];
                                fp = new FlightPoint(mpl[0]);
                                if (flight.FlightPlan.Points.Count == 0)
                                {
                                    list.Add(fp);
                                }
                                else
                                {
                                    // GetTracePointsBetween leaves out the end, which is appended
                                    // after the list further down.
                                    DiagnosticType res = GetTracePointsBetween(flight, trace, flight.FlightPlan.Last.Point, mpl[0], f15[i], list);
                                    if (res == DiagnosticType.Error)
                                    {
                                        return res;
                                    }
                                }
                            }
                            else
                            {
                                // Reached when no airway point is near the area, or when the end
                                // point resolved but lies off the airway. A resolved end point
                                // outside the area is appended directly, without following the
                                // airway, and its subfield is met again as the next one. If the
                                // end point is unresolved or inside the area, the missing link is
                                // an error.
                                if (mpl.Count == 0 || !(fp == null || trace.ContainsCoordinate(fp.Point)))
                                {
                                    if (fp != null && fp.Point != null && !Manager.Map.ControlArea.HasInside(fp.Point))
                                    {
                                        flight.FlightPlan.Points.Add(fp);
                                        continue;
                                    }
                                    else
                                    {
                                        flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.AirwayNotContaisPoint, tF, "Трасса " + name + " не содержит точку " + f15[i + 1].Value);
                                        return DiagnosticType.Error;
                                    }
                                }
                                // Here the end point did not resolve, but some airway points are
                                // near the area. The airway is run to its end, and the unresolved
                                // point is handled as the next subfield.
                                DiagnosticType res = ContinueRouteWithTrace(flight, trace);
                                if (res == DiagnosticType.Error)
                                {
                                    return res;
                                }
                                continue;
                            }
                        }
                        else
                        {
                            // The end point lies on the airway. The leg holds the airway points
                            // strictly between the last plan point and it, or just the end point
                            // when the plan is empty.
                            list = new List<FlightPoint>();
                            if (flight.FlightPlan.Points.Count == 0)
                            {
                                list.Add(fp);
                            }
                            else
                            {
                                DiagnosticType res = GetTracePointsBetween(flight, trace, flight.FlightPlan.Last.Point, fp.Point, f15[i], list);
                                if (res == DiagnosticType.Error)
                                {
                                    return res;
                                }
                            }

                            // If PointOut lies inside the leg, matched by the point's text against
                            // PointOut.Code, the leg is cut there and PointOut becomes the end.
                            // Example: leg B, C, D with PointOut C keeps B and ends with C.
                            if (PointOut != null)
                            {
                                FlightPoint fp2 = list.Find(p => p.Point.ToString() == PointOut.Code);
                                if (fp2 != null)
                                {
                                    list.RemoveRange(list.IndexOf(fp2), list.Count - list.IndexOf(fp2));
                                    fp = fp2;
                                }
                            }

                        }
                        flight.FlightPlan.Points.AddRange(list);
                        flight.FlightPlan.Points.Add(fp);
                        // i++ consumes the end point's subfield, whose point has just been added.
                        i++;
                    }
                }
                else if (f15[i].FieldType == FieldType.Radius)
                {
                    // A radius standing on its own creates a zone around the last plan point.
                    ProcessRadiusField(flight, null, f15[i] as RadiusField);
                }
            }
            return DiagnosticType.Ok;
        }

        /// <summary>
        /// Builds a circular ArmZone of the given radius, attaches it to a plan point and picks its
        /// time window by case. With no point: from departure at the last plan point. With times on
        /// the radius field: from those times. Otherwise: thirty minutes from the latest timed
        /// point, or the point's own span for a land or work point.
        /// </summary>
        private static void ProcessRadiusField(Flight flight, FlightPoint fp, RadiusField rf)
        {
            FlightPoint p = fp;
            TimeRange tr = new TimeRange();
            tr.Kind = TimeRangeKind.Once;
            tr.IntervalOfClosing = true;

            Coordinate c = fp != null ? new Coordinate(fp.Point) : null;

            // With no point, the last plan point is copied into a new timed entry that carries the
            // zone. The zone centre is that point shifted by one in X and in Y.
            if (p == null)
            {
                fp = p = flight.FlightPlan.Last;
                tr.Begin = flight.DepartureTime;
                // Departure equal to arrival airport means the zone lasts until arrival; otherwise
                // it lasts two hours. Example: departure at 10:00 to a different airport gives
                // 10:00 to 12:00.
                if (flight.DepartureAirport == flight.ArrivialAirport)
                {
                    tr.End = flight.ArrivialTime;
                }
                else
                {
                    tr.End = tr.Begin + TimeSpan.FromHours(2);
                }
                p = new FlightPoint(p.Point);
                p.Time = tr.Begin;
                p.OffTime = tr.End;
                p.Purpose |= SpecialPointPurpose.TimeSetByField15;
                flight.FlightPlan.Points.Add(p);


                c = new Coordinate(p.Point);
                c.X += 1;
                c.Y += 1;
            }
            else if (rf.Time != null)
            {
                // Two times are both offsets from departure. One time is a duration starting when
                // the point is left. Example: off time 10:40 and a 20-minute duration give 10:40
                // to 11:00.
                if (rf.Time.Second != null)
                {
                    tr.Begin = flight.DepartureTime + rf.Time.First.Time;
                    tr.End = flight.DepartureTime + rf.Time.Second.Time;
                }
                else
                {
                    tr.Begin = p.OffTime;
                    tr.End = p.OffTime + rf.Time.First.Time;
                }

                // The zone goes on a new point with no coordinate, appended after fp. Its centre
                // is fp's position shifted by one in X and in Y.
                p = new FlightPoint();
                p.Time = tr.Begin;
                p.OffTime = tr.End;
                p.Purpose |= SpecialPointPurpose.TimeSetByField15;
                flight.FlightPlan.Points.Add(p);

                c.X += 1;
                c.Y += 1;
            }
            else if (p.IsLandOrWorkPoint == false)
            {
                // The window starts at the off time of the last plan point that has one, else at
                // the time of the last timed point, else at departure. An off time of
                // DateTime.MaxValue falls back to that point's time. The window lasts thirty
                // minutes, and the zone is put on fp itself.
                FlightPoint flightPoint = flight.FlightPlan.Points.FindLast(delegate(FlightPoint fp1) { return fp1.OffTime != DateTime.MinValue; });

                if (flightPoint == null)
                {
                    flightPoint = flight.FlightPlan.Points.FindLast(delegate(FlightPoint fp1) { return fp1.Time != DateTime.MinValue; });
                }

                DateTime dt = DateTime.MinValue;
                if (flightPoint == null)
                {
                    dt = flight.DepartureTime;
                }
                else
                {
                    dt = flightPoint.OffTime == DateTime.MaxValue ? flightPoint.Time : flightPoint.OffTime;
                }

                tr.Begin = dt;
                tr.End = dt + TimeSpan.FromMinutes(30);
                p.Purpose |= SpecialPointPurpose.TimeSetByField15;
            }
            else
            {
                // A land or work point keeps its own time span for the zone.
                tr.Begin = p.Time;
                tr.End = p.OffTime;
                p.Purpose |= SpecialPointPurpose.TimeSetByField15;
            }
            AirspaceVolume zone;
            zone = new AirspaceVolume();
            zone.Type = VolumeType.ArmZone;
            zone.ShapeType = VolumeShapeType.Circle;
            zone.Center = c;
            zone.Radius = rf.Radius;
            zone.Bottom = 0;
            // The top is the carrying point's altitude plus 100, over a bottom of 0. The code
            // joins the radius with the text of fp, which in the no-point case is the last plan
            // point.
            zone.Top = (int)p.Altitude + 100;
            zone.Code = "ЗОНА R=" + rf.Radius.ToString() + " " + fp;
            zone.WorkingTimeRange = tr;
            p.Zone = zone;
            // Map.Volumes is shared, so it is changed only while holding a lock on it, as in
            // ProcessZoneField.
            lock (Manager.Map.Volumes)
            {
                Manager.Map.Volumes.Add(p.Zone);
            }
        }

        /// <summary>
        /// Handles a named route or a named area. A route is followed from its point nearest the
        /// last plan point to the one nearest the target. The target is the next point subfield,
        /// the crossing with the next named route, or the arrival airport when neither follows. A
        /// named area adds a point holding only the zone. A missing route or area is a warning, and
        /// a target that cannot be found is an error.
        /// </summary>
        private static DiagnosticType ProcessSpecialWordField(Field f15, Flight flight, int i, FlightPoint fp)
        {
            SpecialWord SW = ((SpecialWordField)f15[i]).SpecialWord;
            SpecialWordField SWF = (SpecialWordField)f15[i];
            if (SW.Type == SpecialWordType.RouteName)
            {
                FlightRoute route = Manager.Map.FindRoute(SWF.Value);
                if (route == null)
                {
                    flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.RouteNotFound, SWF, "");
                    return DiagnosticType.Warning;
                }
                Coordinate fromPoint = flight.FlightPlan.Last.Point;
                Coordinate toPoint = null;
                int j = i + 1;
                // Other subfields between the route name and the next point or special word are
                // ignored when picking the target.
                for (; j < f15.Subfields.Count && !(f15[j] is PointField || f15[j] is SpecialWordField); j++) ;

                if (j == f15.Subfields.Count)
                {
                    toPoint = Manager.Map.FindPoint(flight.ArrivialAirport);
                }
                else if (f15[j] is PointField)
                {
                    // The target point only fixes the direction. Its subfield is left to the
                    // caller, which adds it on the next step of the walk.
                    fp = BuildPoint(f15[j], flight);
                    if (fp != null)
                    {
                        toPoint = fp.Point;
                    }
                }
                else if (f15[j] is SpecialWordField)
                {
                    SpecialWordField SWF2 = (SpecialWordField)f15[j];
                    FlightRoute nextRoute = Manager.Map.FindRoute(SWF2.Value);
                    if (nextRoute != null)
                    {
                        // For a following route name, the target is where the two routes cross. A
                        // missing crossing is reported here and then also fails the null check
                        // below.
                        toPoint = FlightRoute.GetIntesectPoint(route, nextRoute);
                        if (toPoint == null)
                        {
                            flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.CantDetermineRouteDirection, SWF.Value, "Нет перехода с " + SWF.Value + " на " + SWF2.Value);
                        }
                    }
                }

                if (fromPoint == null || toPoint == null)
                {
                    flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.CantDetermineRouteDirection, SWF, "");
                    return DiagnosticType.Error;
                }

                // Route points after the start index, up to and including the end index, are
                // added, going down the list when the end lies before the start. Example: start 2,
                // end 5 adds 3, 4, 5; start 5, end 2 adds 4, 3, 2; equal indices add nothing.
                int startIndex = route.IndexOfNearestPoint(fromPoint, 1);
                int endIndex = route.IndexOfNearestPoint(toPoint, 1);
                if (startIndex < endIndex)
                {
                    for (int l = startIndex + 1; l <= endIndex; l++)
                    {
                        flight.FlightPlan.Points.Add(new FlightPoint(route.Points[l] as Coordinate));
                    }
                }
                else
                {
                    for (int l = startIndex - 1; l >= endIndex; l--)
                    {
                        flight.FlightPlan.Points.Add(new FlightPoint(route.Points[l] as Coordinate));
                    }
                }
            }
            else if (SW.Type == SpecialWordType.AreaName)
            {
                AirspaceVolume volume = Manager.Map.FindVolume(SWF.Value);
                if (volume == null)
                {
                    flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.ZoneNotFound, SWF, "");
                }
                else
                {
                    // The area point has no coordinate; only Zone and Field are set.
                    FlightPoint flightPoint = new FlightPoint();
                    flightPoint.Zone = volume;
                    flightPoint.Field = (SpecialWordField)f15[i];
                    flight.FlightPlan.Points.Add(flightPoint);
                }
            }

            return DiagnosticType.Ok;
        }

        /// <summary>
        /// Turns a zone subfield into a plan point carrying an airspace volume. An existing Entry
        /// volume of the same name is reused, while an existing ArmZone of that name is replaced by
        /// one built from this field. The point's time window comes from a times subfield right
        /// after the zone, or defaults to two hours from the latest known time.
        /// </summary>
        private static DiagnosticType ProcessZoneField(Field f15, Flight flight, int i, FlightPoint fp)
        {
            AirspaceVolume volume;
            lock (Manager.Map.Volumes)
            {
                ZoneField zoneField = ((ZoneField)f15[i]);
                volume = Manager.Map.Volumes.Find(
                    delegate(AirspaceVolume av)
                    {
                        return (av.Type == VolumeType.ArmZone || av.Type == VolumeType.Entry) && av.Code == zoneField.Name;
                    }
                 );

                // An ArmZone with this name is removed so the new definition replaces it. An Entry
                // volume is kept and reused as it is.
                if (volume != null && volume.Type == VolumeType.ArmZone)
                {
                    Manager.Map.Volumes.Remove(volume);
                    volume = null;
                }
            }
            if (volume == null)
            {
                volume = new AirspaceVolume();
                volume.Type = VolumeType.ArmZone;
                volume.LastUpdate = Manager.CurrentUTCTime;
                volume.Bottom = 0;
                // The top is the plan's cruise level plus 100, the value ExtractSpeedAlt sets.
                volume.Top = (int)flight.FlightPlan.Altitude + 100;
                volume.Tag = flight;
                volume.Code = ((ZoneField)f15[i]).Name;

                // A radius of 0 means a polygon. At least three border coordinates are needed, and
                // the ring is closed by appending a copy of the first when the last differs.
                // Example: border A, B, C becomes A, B, C, A.
                if (((ZoneField)f15[i]).Radius == 0)
                {
                    foreach (CoordinateField cF in ((ZoneField)f15[i]).Border)
                    {
                        volume.Border.Add(cF.Coordinate);
                    }
                    if (volume.Border.Count >= 3)
                    {
                        if (volume.Border[0] != volume.Border[volume.Border.Count - 1])
                        {
                            volume.Border.Add((Coordinate)volume.Border[0].Clone());
                        }
                    }
                    else
                    {
                        flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.MissingZoneBorder, ((ZoneField)f15[i]), "");
                        return DiagnosticType.Error;
                    }
                }
                else
                {
                    volume.Radius = ((ZoneField)f15[i]).Radius;
                    volume.Center = ((ZoneField)f15[i]).Center.Coordinate;
                }
                // The new volume is added under a second lock, separate from the search above.
                lock (Manager.Map.Volumes)
                {
                    Manager.Map.Volumes.Add(volume);
                }
            }
            fp = new FlightPoint();
            fp.Zone = volume;
            fp.Field = (ZoneField)f15[i];

            // The default start is found the same way as in ProcessRadiusField.
            FlightPoint flightPoint = flight.FlightPlan.Points.FindLast(delegate(FlightPoint fp1) { return fp1.OffTime != System.DateTime.MinValue; });

            if (flightPoint == null)
            {
                flightPoint = flight.FlightPlan.Points.FindLast(delegate(FlightPoint fp1) { return fp1.Time != System.DateTime.MinValue; });
            }

            DateTime dt = DateTime.MinValue;
            if (flightPoint == null)
            {
                dt = flight.DepartureTime;
            }
            else
            {
                dt = flightPoint.OffTime == DateTime.MaxValue ? flightPoint.Time : flightPoint.OffTime;
            }

            // Times are set only when another subfield follows the zone; a zone that closes the
            // field leaves its point untimed.
            if (f15.Subfields.Count > i + 1)
            {
                Field workinTimeRangeField = f15[i + 1];
                if (workinTimeRangeField is TimesField || workinTimeRangeField is TimesField)
                {
                    // With two times, the first is an offset from departure and the second a
                    // duration from that start, unlike BuildPoint, where both are departure
                    // offsets. Example: departure at 10:00 with 1 h and 30 min gives 11:00 to
                    // 11:30.
                    if (workinTimeRangeField.Subfields.Count == 2)
                    {
                        fp.Time = flight.DepartureTime + FlightPlan.ParseSpan(workinTimeRangeField[0].Value);
                        fp.OffTime = fp.Time + FlightPlan.ParseSpan(workinTimeRangeField[1].Value);
                        fp.Purpose |= SpecialPointPurpose.TimeSetByField15;
                    }
                    else if (workinTimeRangeField.Subfields.Count == 1)
                    {
                        // A single time is a duration counted from the default start.
                        fp.Time = dt;
                        fp.OffTime = fp.Time + FlightPlan.ParseSpan(workinTimeRangeField.Value);
                        fp.Purpose |= SpecialPointPurpose.TimeSetByField15;
                    }
                }
                else
                {
                    // Any other following subfield leaves the window at two hours from the default
                    // start.
                    fp.Time = dt;
                    fp.OffTime = fp.Time + TimeSpan.FromHours(2);
                    fp.Purpose |= SpecialPointPurpose.TimeSetByField15;
                }
            }
            flight.FlightPlan.Points.Add(fp);

            return DiagnosticType.Ok;
        }

        /// <summary>
        /// Sets the plan's cruise speed and level from the first subfield, which is either a
        /// speed-and-level subfield or a point that carries one. Both values are reset to 0 first
        /// and are parsed only from non-blank strings, so a value already in info stays when the
        /// field gives none. Missing parts on a point, or no speed and level at all, are reported
        /// as warnings under MissingCruiserSpeed.
        /// </summary>
        public static void ExtractSpeedAlt(Field f15, Flight flight, FlightInfo info)
        {
            flight.FlightPlan.Speed = 0;
            flight.FlightPlan.Altitude = 0;
            if (f15[0] is SpeedAndAltitudeField)
            {
                SpeedAndAltitudeField sf = (f15[0] as SpeedAndAltitudeField);
                if (sf.Speed != null)
                {
                    info.SpeedStr = sf.Speed.Value;
                }
                if (sf.Altitude != null)
                {
                    info.AltitudeStr = sf.Altitude.Value;
                }
            }
            else if ((f15[0] is PointField) && f15[0][FieldType.SpeedAndAltitude, false]!=null)
            {
                Field hF = f15[0][FieldType.SpeedAndAltitude, false][FieldType.Speed, false];
                if (hF != null)
                {
                    info.SpeedStr = hF.Value;
                }
                else
                {
                    flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.MissingCruiserSpeed, f15[0], "Крейсерская скорость не задана в поле 15");
                }
                hF = f15[0][FieldType.SpeedAndAltitude, false][FieldType.Altitude, false];
               if (hF != null)
               {
                   info.AltitudeStr = hF.Value;
               }
               else
               {
                   flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.MissingCruiserSpeed, f15[0], "Крейсерский эшелон не задан в поле 15");
               }
            }
            else
            {
                flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.MissingCruiserSpeed, f15[0], "Скорость и эшелон входа не заданы в поле 15");
            }
            if (!String.IsNullOrWhiteSpace(info.SpeedStr))
            {
                flight.FlightPlan.Speed = FlightPlan.ParseSpeed(info.SpeedStr);
            }
            if (!String.IsNullOrWhiteSpace(info.AltitudeStr))
            {
                flight.FlightPlan.Altitude = Level.Parse(info.AltitudeStr);
            }
        }

        /// <summary>
        /// Процедура предварительной обработки поля 15
        /// </summary>
        /// <param name="f15"></param>
        public static void PrepareF15(Field f15)
        {
            // Cuts the field at the first RouteField after subfield 0, dropping it and everything
            // after it. Then it drops a leading RouteField or Flag subfield. Example: [Flag, P1,
            // A1, Route, P2] becomes [P1, A1].
            int j = -1;
            for (int i = 1; i < f15.Subfields.Count; i++)
            {
                if (f15.Subfields[i] is RouteField)
                {
                    j = i;
                    break;
                }
            }
            if (j != -1)
            {
                f15.Subfields.RemoveRange(j, f15.Subfields.Count - j);
            }
            if (f15[0] is RouteField || f15[0].FieldType == FieldType.Flag)
            {
            	f15.Subfields.RemoveAt(0);
            }
        }
        #endregion

        /// <summary>
        /// Resolves a point subfield to a position without building a FlightPoint. A reference name
        /// is followed through FlightManager._referecedPoints, and a plain name is looked up on the
        /// map. Failing that, the coordinate subfield is used, then a nested point subfield is
        /// tried recursively; the result is null when none gives a position.
        /// </summary>
        private static Coordinate GetCoordinateForPointField(Field pointField, bool inControlArea = false)
        {
            Field inf = pointField[FieldType.PointName, false];
            if (inf != null)
            {
                if (FlightPlan.IsPointReference(inf.Value))
                {
                    // A reference is resolved against the referenced field without the
                    // control-area restriction.
                    Field referenceField = FlightManager._referecedPoints[pointField];
                    return GetCoordinateForPointField(referenceField, false);
                }
                MapPoint point = Manager.Map.FindPoint(inf.Value, inControlArea);
                if (point != null)
                {
                    return point;
                }
            }

            inf = pointField[FieldType.Coordinate, false];
            if (inf != null)
            {
                return (inf as CoordinateField).Coordinate;
            }

            inf = pointField[FieldType.Point, false];
            if (inf != null)
            {
                return GetCoordinateForPointField(inf, inControlArea);
            }
            return null;
        }

        /// <summary>
        /// метод проверки двух последовательных точек с одинаковыми координатами
        /// </summary>
        /// <param name="flight"></param>
        public static void CheckRepeatingPoints(Flight flight)
        {
            // Only the same FlightPoint object appearing twice in a row is removed, and only when
            // neither entry carries a zone; distinct objects at equal positions stay. i is stepped
            // back after a removal so the new neighbour is compared too. The loop runs while i <
            // Count - 1, so the last two entries are never compared.
            for (int i = 1; i < flight.FlightPlan.Points.Count - 1; i++)
            {
                FlightPoint p1 = flight.FlightPlan.Points[i - 1];
                FlightPoint p2 = flight.FlightPlan.Points[i];
                if (p1.Zone == null && p2.Zone == null && (object)p2 == (object)p1)
                {
                    flight.FlightPlan.Points.RemoveAt(i);
                    i--;
                    flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.RepeatingPointsInRoute, "Маршрут рейса " + flight.NumberWithReg + " содержит повторяющиеся точки");
                }
            }
        }

#region Trace

        /// <summary>
        /// Если мы совершенно точно знаем, что маршрут должен начинаеться этой тррассой, но не где на ней начинается
        /// Определяет сам, где ей начинаться
        /// </summary>
        /// <param name="trace">Трасса</param>
        private static void StartRouteWithTrace(Flight flight, Airway trace)
        {
            // Inserts, before the plan's first point, the airway points that lead to it from the
            // chosen end. If the first point is an airway end, the other end is used; otherwise
            // the bearing from the first to the second plan point decides.
            int firstTracePointIndex = -1;
            int routeContinuationPointIndex = flight.FlightPlan.Points.Count == 0 ? -1 : trace.Points.IndexOf(flight.FlightPlan.First.Point);
            if (routeContinuationPointIndex == 0)
            {
                firstTracePointIndex = trace.Points.Count - 1;
            }
            else if (routeContinuationPointIndex == trace.Points.Count - 1)
            {
                firstTracePointIndex = 0;
            }
            if (firstTracePointIndex == -1 && flight.FlightPlan.Points.Count > 1)
            {
                // Each neighbour's bearing from the first point is compared with the route's
                // bearing, folding differences over 180 degrees: bearings 350 and 10 differ by
                // 340, folded to 20. If the neighbour after the point matches worse, the route
                // heads toward the airway's start, so it was entered from the last point;
                // otherwise from the first.
                double azimuth = Coordinate.ComputeMagneticAzimuth(flight.FlightPlan.First.Point, flight.FlightPlan.Points[1].Point);
                AirwaySegment dpi1 = new AirwaySegment(null, flight.FlightPlan.First, trace.Points[routeContinuationPointIndex + 1]);
                AirwaySegment dpi2 = new AirwaySegment(null, flight.FlightPlan.First, trace.Points[routeContinuationPointIndex - 1]);
                double ag1 = Math.Abs(dpi1.DirectMagneticAzimuth - azimuth);
                double ag2 = Math.Abs(dpi2.DirectMagneticAzimuth - azimuth);

                if (ag1 > 180)
                {
                    ag1 = Math.Abs(ag1 - 360);
                }
                if (ag2 > 180)
                {
                    ag2 = Math.Abs(ag2 - 360);
                }
                if (ag1 > ag2)
                {
                    firstTracePointIndex = trace.Points.Count - 1;
                }
                else
                {
                    firstTracePointIndex = 0;
                }
            }
            if (firstTracePointIndex == -1)
            {
                // Thrown instead of a diagnostic when no end could be chosen, for example for a
                // single plan point in the middle of the airway.
                throw new Exception("Невозможно начать маршрут рейса " + flight.NumberWithReg + " по трассе " + trace.Code);
            }
            // Points are inserted from index 0 upward, so they stay in flight order and the first
            // plan point is not repeated. Example: with five airway points, the plan starting at
            // point 1 and entry from point 4, points 4, 3, 2 go in front.
            if (firstTracePointIndex > routeContinuationPointIndex)
            {
                for (int i = firstTracePointIndex; i > routeContinuationPointIndex; i--)
                {
                    flight.FlightPlan.Points.Insert(firstTracePointIndex - i, new FlightPoint(trace.Points[i]));
                }
            }
            else
            {
                for (int i = firstTracePointIndex; i < routeContinuationPointIndex; i++)
                {
                    flight.FlightPlan.Points.Insert(i - firstTracePointIndex, new FlightPoint(trace.Points[i]));
                }
            }
        }

        /// <summary>
        /// Если мы совершенно точно знаем, что маршрут должен продолжаться этой тррассой, но не где на ней продолжается
        /// Определяет сам, где ей продолжаться
        /// </summary>
        /// <param name="trace">Трасса</param>
        private static DiagnosticType ContinueRouteWithTrace(Flight flight, Airway trace)
        {
            // Appends airway points after the plan's last point, toward the end it is heading for.
            // From an airway end it goes to the other end; otherwise it goes toward the neighbour
            // whose bearing best matches the last leg. A last point not on the airway leaves the
            // plan unchanged and returns Ok, while a lone point in the middle of the airway gives
            // CantBuildRouteEnd.
            int lastTracePointIndex = -1;
            int routeContinuationPointIndex = flight.FlightPlan.Points.Count == 0 ? -1 : trace.Points.IndexOf(flight.FlightPlan.Last);
            if (routeContinuationPointIndex == -1)
            {
                return DiagnosticType.Ok;
            }

            if (routeContinuationPointIndex == 0)
            {
                lastTracePointIndex = trace.Points.Count - 1;
            }
            else if (routeContinuationPointIndex == trace.Points.Count - 1)
            {
                lastTracePointIndex = 0;
            }
            if (lastTracePointIndex == -1 && flight.FlightPlan.Points.Count > 1)
            {
                double azimuth = Coordinate.ComputeMagneticAzimuth(flight.FlightPlan.Points[flight.FlightPlan.Points.Count - 2], flight.FlightPlan.Last.Point);
                AirwaySegment dpi1 = new AirwaySegment(null, flight.FlightPlan.Last, trace.Points[routeContinuationPointIndex + 1]);
                AirwaySegment dpi2 = new AirwaySegment(null, flight.FlightPlan.Last, trace.Points[routeContinuationPointIndex - 1]);
                double ag1 = Math.Abs(dpi1.DirectMagneticAzimuth - azimuth);
                double ag2 = Math.Abs(dpi2.DirectMagneticAzimuth - azimuth);

                if (ag1 > 180)
                {
                    ag1 = Math.Abs(ag1 - 360);
                }
                if (ag2 > 180)
                {
                    ag2 = Math.Abs(ag2 - 360);
                }
                // A better match for the neighbour after the point sends the route to the airway's
                // last point. Example: with five points, the last plan point at index 2 and
                // heading toward point 3, points 3 and 4 are added.
                if (ag1 < ag2)
                {
                    lastTracePointIndex = trace.Points.Count - 1;
                }
                else
                {
                    lastTracePointIndex = 0;
                }
            }
            if (lastTracePointIndex == -1)
            {
                return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.CantBuildRouteEnd, null, "Невозможно продолжить маршрут рейса " + flight.NumberWithReg + " по трассе " + trace.Code);
            }

            if (routeContinuationPointIndex > lastTracePointIndex)
            {
                for (int i = routeContinuationPointIndex - 1; i >= lastTracePointIndex; i--)
                {
                    flight.FlightPlan.Points.Add(new FlightPoint(trace.Points[i]));
                }
            }
            else
            {
                for (int i = routeContinuationPointIndex + 1; i <= lastTracePointIndex; i++)
                {
                    flight.FlightPlan.Points.Add(new FlightPoint(trace.Points[i]));
                }
            }
            return DiagnosticType.Ok;
        }

        /// <summary>
        /// Получает огр-чение по трассе между двумя точками.
        /// </summary>
        /// <param name="from">Первая точка. Может и не входить в огр-чение это трассы.</param>
        /// <param name="to">Вторая точка. Может и не входить в огр-чение это трассы.</param>
        /// <param name="field">Поле ради которого все это затевалось</param>
        /// <returns>Ог-чение по трассе между двумя точками</returns>
        static DiagnosticType GetTracePointsBetween(Flight flight, Airway trace, Coordinate from, Coordinate to, Field field, List<FlightPoint> points, bool toAirport = false)
        {
            // Fills points with the airway points strictly between from and to, each tied to the
            // airway part it lies on; both ends are left to the caller. Ends are matched to airway
            // points with SameWithPrecision at 0.1. Example: from at index 1 and to at index 4
            // give points 2 and 3 with Parts[2] and Parts[3]; from 4 to 1 gives 3 and 2 with
            // Parts[2] and Parts[1]. Any exception becomes an UnexpectedError diagnostic.
            points.Clear();
            try
            {
                FlightPoint p = null;
                Coordinate c1 = trace.Points.Find(p1 => Coordinate.SameWithPrecision(p1, from, 0.1));
                Coordinate c2 = trace.Points.Find(p1 => Coordinate.SameWithPrecision(p1, to, 0.1));

                int ind1 = -1;
                if (c1 != null)
                {
                    ind1 = trace.Points.IndexOf(c1);
                }
                int ind2 = -1;
                if (c2 != null)
                {
                    ind2 = trace.Points.IndexOf(c2);
                }
                // from must lie on the airway; to may be off it only in the toAirport case below.
                if (ind1 == -1)
                {
                    return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.AirwayNotContaisPoint, field, "Трасса " + trace.Code + " не проходит через точку " + from.ToString());
                }
                if (ind2 == -1)
                {
                    // In this case the list holds the end point itself, unlike the normal case,
                    // where ends are excluded.
                    if (toAirport && RunSettings.Settings.IsOBREREN)
                    {
                        p = new FlightPoint(to, field);
                        p.Segment = null;
                        points.Add(p);
                        return DiagnosticType.Ok;
                    }
                    return flight.Diagnostics.Add(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.AirwayNotContaisPoint, field, "Трасса " + trace.Code + " не проходит через точку " + to.ToString());
                }
                if (ind1 > ind2)
                {
                    for (int i = ind1 - 1; i > ind2; i--)
                    {
                        p = new FlightPoint(trace.Points[i], field);
                        p.Segment = trace.Parts[i - 1];
                        points.Add(p);
                    }
                }
                else
                {
                    for (int i = ind1 + 1; i < ind2; i++)
                    {
                        p = new FlightPoint(trace.Points[i], field);
                        p.Segment = trace.Parts[i];
                        points.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                return flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, ex);
            }
            return DiagnosticType.Ok;
        }

#endregion

        /// <summary>
        /// Создает FlightPoint по информации из поля
        /// </summary>
        /// <param name="fieldInfo">Информация</param>
        /// <param name="way">Трасса с которой она сначала ищется</param>
        static FlightPoint BuildPoint(Field fieldInfo, Flight flight, Airway way = null)
        {
            Coordinate point = null;

            // Builds a plan point from a point subfield's name, coordinate, speed-and-level and
            // time subfields. A name is resolved on the given airway or, without one, on the map
            // with the last plan point passed along. Failing that, the coordinate subfield is
            // matched to a map point or used as it is. Returns null when no position is found or a
            // reference has no entry in FlightManager._referecedPoints.
            Field name = fieldInfo[FieldType.PointName, false];
            Field coord = fieldInfo[FieldType.Coordinate, false];
            Field speedAndAlt = fieldInfo[FieldType.SpeedAndAltitude, false];
            Field timeOnPoint = fieldInfo[FieldType.Time, false];

            if (name != null)
            {
                if (FlightPlan.IsPointReference(name.Value))
                {
                    Field refField;
                    if (FlightManager._referecedPoints.ContainsKey(fieldInfo))
                    {
                        refField = FlightManager._referecedPoints[fieldInfo];
                    }
                    else
                    {
                        return null;
                    }

                    // For a reference, only the name and coordinate come from the referenced
                    // field; speed, level and times still come from this one.
                    name = refField[FieldType.PointName, false];
                    coord = refField[FieldType.Coordinate, false];
                    if (coord == null)
                    {
                        coord = refField[0][FieldType.Coordinate, false];
                    }
                }
                if (name != null)
                {
                    if (way != null)
                    {
                        point = way.FindPoint(name.Value);
                    }
                    else
                    {
                        point = Manager.Map.FindPoint(name.Value, flight.FlightPlan.Points.Count > 0 ? flight.FlightPlan.Last.Point : null);
                    }
                }
            }
            if (point == null && coord != null)
            {
                point = (coord as CoordinateField).Coordinate;
                MapPoint p = Manager.Map.FindPoint(point, 0);
                if (p != null)
                {
                    point = p;
                }
                else if (name != null)
                {
                    // An unmatched raw coordinate takes the field's name as its code.
                    point.Code = name.Value;
                }
            }
            if (point != null)
            {
                DateTime? offTime = null;
                FlightPoint p = new FlightPoint(point, fieldInfo);
                if (speedAndAlt != null)
                {
                    // A missing speed or level is stored as 0.
                    p.Speed = speedAndAlt[FieldType.Speed, false] != null ? FlightPlan.ParseSpeed(speedAndAlt[FieldType.Speed, false].Value) : 0;
                    p.Altitude = speedAndAlt[FieldType.Altitude, false] != null ? Level.Parse(speedAndAlt[FieldType.Altitude, false].Value) : 0;
                }
                // Without a single time, a times subfield gives the arrival as its first entry
                // and, when it has two entries, the off time; both are offsets from departure.
                // Within this method, only this path sets TimeSetByField15.
                if (timeOnPoint == null)
                {
                    timeOnPoint = fieldInfo[FieldType.Times, false];
                    if (timeOnPoint != null)
                    {
                        if (timeOnPoint.Subfields.Count == 2)
                        {
                            offTime = flight.DepartureTime + FlightPlan.ParseSpan(timeOnPoint[1].Value);
                        }
                        timeOnPoint = timeOnPoint[0];
                        p.Purpose |= SpecialPointPurpose.TimeSetByField15;
                    }
                }
                if (timeOnPoint != null)
                {
                    p.Time = flight.DepartureTime + FlightPlan.ParseSpan(timeOnPoint.Value);
                }
                if (offTime != null)
                {
                    p.OffTime = (DateTime)offTime;
                }
                if (p.IsNamedRoutePointOrZone() == false)
                {
                    p.Purpose |= SpecialPointPurpose.CoordinateRoutePoint;
                }
                return p;
            }
            return null;
        }

        /// <summary>
        /// Урезает план до очертания зоны ответственности
        /// </summary>
        /// <param name="flight"></param>
        /// <param name="info"></param>
        private static void CropRoute(Flight flight, FlightInfo info)
        {
            // Trims the plan to the part around the control area, using the points near it. Two
            // such points that are not neighbours keep just the stretch between them. One such
            // point keeps the incoming or the outgoing half. No such point marks the telegram as
            // ignored. Every other case only writes a debug log entry.
            List<FlightPoint> lfp = flight.FlightPlan.Points.FindAll(fp => Map.Current.ControlArea.HasNear(fp.Point));
            if (lfp.Count == 2)
            {
                int i1 = flight.FlightPlan.Points.IndexOf(lfp[0]);
                int i2 = flight.FlightPlan.Points.IndexOf(lfp[1]);
                if (Math.Abs(i1 - i2) > 1)
                {
                    // Example: with eight points and near points at 2 and 5, indices 0 and 1 are
                    // removed and i2 becomes 3. Points after the new index 3 are then removed,
                    // leaving the former points 2 to 5.
                    flight.FlightPlan.Points.RemoveRange(0, i1);
                    i2 -= i1;
                    flight.FlightPlan.Points.RemoveRange(i2 + 1, flight.FlightPlan.Points.Count - (i2 + 1));
                }
                else
                {
                    Log.Add(new LogRecord { Type = LogRecordType.Debug, Text = "Crop Error", Attachment = flight, Time = Manager.CurrentUTCTime }, true);
                }
            }
            else if (lfp.Count == 1)
            {
                int i = flight.FlightPlan.Points.IndexOf(lfp[0]);
                if (flight.FlightPlan.IsIncoming())
                {
                    flight.FlightPlan.Points.RemoveRange(0, i);
                }
                else if (flight.FlightPlan.IsOutgoing())
                {
                    flight.FlightPlan.Points.RemoveRange(i + 1, flight.FlightPlan.Points.Count - (i + 1));
                }
                else
                {
                    Log.Add(new LogRecord { Type = LogRecordType.Debug, Text = "Crop Error", Attachment = flight, Time = Manager.CurrentUTCTime }, true);
                }
            }
            else if (lfp.Count == 0)
            {
                // A plan with no point near the area has its telegram ignored in any case. The log
                // line is written only when no point lies inside the border either.
                if (flight.FlightPlan.Points.Find(fp => fp.Point.IsInside(Map.Current.ControlArea.Border)) == null)
                {
                    Log.Add("План не входит в зону ответственности " + flight.Number);
                }
                FlightManager.IgnoreTelegram(info.Telegram);
            }
            else
            {
                Log.Add(new LogRecord { Type = LogRecordType.Debug, Text = "Crop Error", Attachment = flight, Time = Manager.CurrentUTCTime }, true);
            }
            return;
        }
    }
}
