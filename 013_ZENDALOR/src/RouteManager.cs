/*
 * Finds routes along airways between map points. The static constructor snapshots Map.Current
 * once: each airway part becomes one directed segment per direction it may be flown, and the point
 * list is copied. BuildPath runs PathFinder from the start point to get a predecessor for each
 * reachable point, then follows those predecessors back from the end point. TryIt times one such
 * search between three fixed named points. Points and segment ends are matched by reference, so
 * callers must pass the map's own Coordinate objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BaseCommonLibrary;


namespace ZENDALOR
{
    public static class RouteManager
    {
        private static List<AirwaySegment> _airways;

        private static List<Coordinate> _points;

        private static Map _map;

		#region Static Constructor

		static RouteManager()
		{
            // Map.Current is read only here, so airways or points added to the map later are not
            // seen by this class.
            _map = Map.Current;

            _airways = new List<AirwaySegment>();
            // Locks on the map's collections while copying them, so other code that locks the same
            // objects cannot change them mid-copy.
            lock (_map.Airways)
            {
                foreach (Airway a in _map.Airways)
                {
                    // A segment is flown Begin to End unless Backward, End to Begin unless Forward.
                    _airways.AddRange(a.Parts.Where(s => s.Direction != PartDirection.Backward));
                    // A two-way part gives two entries: the part itself and a new reversed
                    // AirwaySegment on the same airway.
                    _airways.AddRange(a.Parts.Where(s => s.Direction != PartDirection.Forward).Select(s => new AirwaySegment(a, s.End, s.Begin)));
                }                
            }

            lock (_map.Points)
            {
                _points = new List<Coordinate>(_map.Points);
            }
		}

		#endregion //Static Constructor

        public static List<Coordinate> TryIt(out TimeSpan delta)
        {
            // Взоеём три точки и проверяем то что можно найти путь между ними
            Coordinate to = Map.Current.FindPoint("ЛЕБНА");
            Coordinate from = Map.Current.FindPoint("АКИРУ");
            Coordinate result = Map.Current.FindPoint("НЕРКА");

            // Both airways must exist, one holding to and the middle point, one holding from and
            // the middle point. Otherwise an exception with an empty message is thrown before any
            // search.
            Airway a1 = Map.Current.Airways.Find(delegate(Airway a) { return a.Points.ContainsByRE(to) && a.Points.ContainsByRE(result); });
            Airway a2 = Map.Current.Airways.Find(delegate(Airway a) { return a.Points.ContainsByRE(from) && a.Points.ContainsByRE(result); });

            if (object.ReferenceEquals(null, a1) || object.ReferenceEquals(null, a2))
            {
                throw new Exception("");
            }
            // delta is the wall-clock time of the BuildPath call alone, measured with
            // DateTime.Now.
            DateTime startTime = DateTime.Now;

            List<Coordinate> p = RouteManager.BuildPath(to, from);
            delta = DateTime.Now - startTime;

            return p;
        }

        public static List<Coordinate> BuildPath(Coordinate to, Coordinate from)
        {
            // The predecessor table is rebuilt from from on every call.
            Dictionary<Coordinate, Coordinate> paths = PathFinder(_points, _airways, from);
            // The list starts at to and each step adds a predecessor, so it runs from the end
            // point back to the start. For predecessors B→A and C→B, BuildPath(C, A) returns C, B,
            // A.
            List<Coordinate> result = new List<Coordinate>() { to };

            Coordinate p = to;
            // Any exception during the walk is swallowed and the list built so far is returned.
            try
            {
                // Returns null unless from is the predecessor of at least one point and to was
                // reached. to equal to from also gives null, because from starts at distance 0 and
                // gets no predecessor unless some path back to it is shorter than 0.
                if (paths.ContainsValue(from) && paths.ContainsKey(to) && !object.ReferenceEquals(null, paths[to]))
                {
                    while (!object.ReferenceEquals(p, from))
                    {
                        result.Add(p = paths[p]);
                    }
                }
                else
                {
                    return null;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Находит оптимальные пути от from до всех возможных точек графа
        /// </summary>
        /// <param name="vertex">Все востречающиеся точки</param>
        /// <param name="edges">Все сегменты ВТ</param>
        /// <param name="from">Стартовая точка</param>
        /// <returns>Таблица "Точка->предыдущая точка пути"</returns>
        private static Dictionary<Coordinate, Coordinate> PathFinder(List<Coordinate> vertex, List<AirwaySegment> edges, Coordinate from)
        {
            // Segments (each way a part may be flown is one) are followed Begin to End, and points
            // are matched by reference.
            List<Coordinate> onProcess = new List<Coordinate>();
            Dictionary<Coordinate, AirwaySegment> prevEdge = new Dictionary<Coordinate, AirwaySegment>();
            Dictionary<Coordinate, Coordinate> prevVertex = new Dictionary<Coordinate, Coordinate>();// - где последние раз "занесли в список на выполнение" эту точку
            List<Coordinate> queue = new List<Coordinate>();// - Очередь на выполнение
            List<Coordinate> unvisited = new List<Coordinate>();// - Непройденные точки

            unvisited.AddRange(vertex);
            unvisited.Remove(from);

            // from starts at distance 0; every other point gets a distance when it is first
            // reached over a segment.
            Dictionary<Coordinate, double> distances = new Dictionary<Coordinate, double>{ {from, 0}};
            Coordinate current = from;
            List<AirwaySegment> edges1 = null;
            
            // This is a label-correcting search. Points are taken from the front of queue, and a
            // processed point is queued again when a shorter distance to it is found. Example from
            // A with segments A→B 5, B→C 3 and A→C 10: C first gets 10 via A, then 8 via B, and
            // the table ends as B→A, C→B.
            queue.Add(current);
            while (queue.Count > 0)
            {
                double distance = distances[current];
                edges1 = edges.FindAll(delegate(AirwaySegment e) { return object.ReferenceEquals(e.Begin, current); });
                // Unprocessed ends are queued even if they are already in the queue; all copies
                // are removed together when that point is processed.
                queue.AddRange(edges1.FindAll(delegate(AirwaySegment e) { return !onProcess.ContainsByRE(e.End); }).ConvertAll<Coordinate>(delegate(AirwaySegment s) { return s.End; }));
                foreach (AirwaySegment edge in edges1)
                {
                    Coordinate next = edge.End;
                    if (!distances.ContainsKey(next))
                    {
                        distances[next] = edge.Length + distance;
                        prevVertex[next] = current;
                        prevEdge[next] = edge;
                    }
                    else
                    {
                        double d = distances[next];
                        if (d > edge.Length + distance)
                        {
                            distances[next] = edge.Length + distance;
                            prevVertex[next] = current;
                            prevEdge[next] = edge;
                            // A processed point whose distance improved is taken out of onProcess
                            // and queued again, so its outgoing segments are relaxed with the new
                            // distance.
                            if (onProcess.ContainsByRE(next))
                            {
                                onProcess.RemoveAll(delegate(Coordinate o) { return object.ReferenceEquals(o, next); });
                                queue.Add(next);
                            }
                        }
                    }
                }
                onProcess.Add(current);
                unvisited.RemoveAll(delegate(Coordinate o) { return object.ReferenceEquals(o, current); });
                // Every copy of current leaves the queue, and the next point is the first one
                // remaining.
                queue.RemoveAll(delegate(Coordinate o) { return object.ReferenceEquals(o, current); });
                current = queue.Count > 0 ? queue.First() : null;
            }
            // Keys are the reached points and values their predecessors on the shortest path
            // found; from itself is absent unless it is reached again.
            return prevVertex;
        }

        /// <summary>
        /// Строит путь по найденной таблице путей
        /// </summary>
        /// <param name="from">Стартовая точка</param>
        /// <param name="to">Конечная точка</param>
        /// <param name="paths">Таблица "Точка->сегмент пути"</param>
        /// <returns>Путь</returns>
        private static List<AirwaySegment> BuildPath(Coordinate from, Coordinate to, Dictionary<Coordinate, AirwaySegment> paths)
        {
            // Walks back from to, using the segment stored for each segment's start point, until a
            // segment that begins at from is met. It then reverses the list so the segments run
            // towards to. Null endpoints, or a null entry for to, throw; a missing key throws
            // KeyNotFoundException from the dictionary.
            List<AirwaySegment> res = new List<AirwaySegment>();
            if (object.ReferenceEquals(null, from) || object.ReferenceEquals(null, to))
            {
                throw new Exception("Empty base route points");
            }
            bool isOk = false;
            AirwaySegment first = null;
            //
            first = paths[to];
            if (object.ReferenceEquals(null, first))
            {
                throw new Exception("No flight end point in routs");
            }
            //
            while (!isOk)
            {
                if (object.ReferenceEquals(first.Begin, from))
                {
                    isOk = true;
                }
                else
                {
                    AirwaySegment pre = paths[first.Begin];
                    res.Add(first);
                    //
                    first = paths[pre.End];
                    if (object.ReferenceEquals(null, first))
                    {
                        throw new NullReferenceException("No Point in path");
                    }
                }
            }
            res.Reverse();
            return res;
        }
    }
}
