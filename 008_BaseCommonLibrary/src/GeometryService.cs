using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
    public static class GeometryService
    {
        /// <summary>
        /// Составляет многоугольник, ограничивающий объем, построенный по отрезку с заданной шириной.
        /// </summary>
        /// <param name="p1">Первая точка, которую необходимо соединить с p2.</param>
        /// <param name="p2">Вторая точка, которую необходимо соединить с p1.</param>
        /// <param name="width">Ширина объема (в минутах).</param>
        /// <returns></returns>
        public static List<PointD> GetVolumeForSegment(PointD p1, PointD p2, double width)
        {
            // Returns a closed ring of five points: the last equals the first so the outline is
            // explicitly closed.
            if (object.ReferenceEquals(null, p1)) throw new ArgumentNullException("p1");
            if (object.ReferenceEquals(null, p2)) throw new ArgumentNullException("p2");
            // Coincident points do not define a line, so perpendiculars cannot be built.
            if (p1 == p2) throw new ArgumentException("Точки p1, p2 не должны совпадать", "p1");
            if (width <= 0.0) throw new ArgumentException("Ширина должна быть больше 0", "width");
            List<PointD> res = new List<PointD>(5);
            Line l = Line.LineFromTwoPoints(p1, p2);
            Line l1 = Line.GetPerpendicularLine(l, p1);
            Line l2 = Line.GetPerpendicularLine(l, p2);
            // Offsets width to both sides of each end, so the corridor is twice width across. The
            // 1-2-3-4 order goes along one side and back along the other, so the outline never
            // crosses itself.
            PointD[] pp1 = Line.GetPointsByDistance(l1, p1, width);
            PointD[] pp2 = Line.GetPointsByDistance(l2, p2, width);
            res.Add(pp1[0]); // 1
            res.Add(pp2[0]); // 2
            res.Add(pp2[1]); // 3
            res.Add(pp1[1]); // 4
            res.Add(pp1[0]); // 5
            return res;
        }

        /// <summary>
        /// Составляет многоугольники, ограничивающие объемы, построенные по каждому отрезку, с заданной шириной.
        /// </summary>
        /// <param name="points">Точки, через которые необходимо провести ломаную.</param>
        /// <param name="segmentsWidthList">Ширина объемов для каждого отрезка (в минутах).</param>
        /// <returns></returns>
        public static List<List<PointD>> GetVolumesForPoints(List<PointD> points, List<double> segmentsWidthList)
        {
            if (object.ReferenceEquals(null, points)) throw new ArgumentNullException("points");
            if (object.ReferenceEquals(null, segmentsWidthList)) throw new ArgumentNullException("segmentsWidthList");
            if (points.Count < 2) throw new ArgumentException("Количество точек должно быть не меньше 2", "points");
            // Extra widths are allowed and ignored; segment i uses segmentsWidthList[i]. Example:
            // 4 points give 3 segments and need at least 3 widths.
            if (segmentsWidthList.Count < points.Count -1 ) throw new ArgumentException("segmentsWidthList должен содержать информацию по каждому сегменту", "points");
            List<List<PointD>> res = new List<List<PointD>>();
            for (int i = 0; i < points.Count - 1; i++)
            {
                res.Add(GetVolumeForSegment(points[i], points[i+1], segmentsWidthList[i]));
            }
            return res;
        }

        /// <summary>
        /// Разбивает отрезок, ограниченный двумя точками, на отрезки заданной длины.
        /// </summary>
        /// <param name="p1">Первая точка.</param>
        /// <param name="p2">Вторая точка.</param>
        /// <param name="length">Длина отрезков, на котороые нужно разбить заданный отрезок.</param>
        /// <returns></returns>
        public static List<PointD> Split(PointD p1, PointD p2, double length)
        {
            List<PointD> res = new List<PointD>();
            Segment s = new Segment(p1.X, p1.Y, p2.X, p2.Y);
            // Only each piece's start is added, so p2 itself is never in the result; a segment
            // already short enough yields just p1.
            if (s.Length <= length) res.Add(p1);
            else
            {
                // A zero or negative length never stops the recursion and overflows the stack.
                PointD pm = new PointD(((p1.X + p2.X) / 2), ((p1.Y + p2.Y) / 2));
                res.AddRange(Split(p1, pm, length));
                res.AddRange(Split(pm, p2, length));
            }
            return res;
        }
    }
}
