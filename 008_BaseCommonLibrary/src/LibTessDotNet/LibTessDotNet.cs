/*
 * Polygon is a list of PolygonPoint values that also carries a ContourOrientation. PolygonSet is a
 * list of such polygons with a HasColors flag; neither adds behaviour beyond these fields.
 */
using System.Collections.Generic;

namespace LibTessDotNet
{
    public class Polygon : List<PolygonPoint>
    {
        public ContourOrientation Orientation;

        public Polygon()
        {

        }
        public Polygon(ICollection<PolygonPoint> points)
            : base(points)
        {
        }

    }
    public class PolygonSet : List<Polygon>
    {
        public bool HasColors;

        public PolygonSet()
        {

        }
    }
}
