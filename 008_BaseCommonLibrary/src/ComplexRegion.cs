/*
 * Builds one region from an ordered list of sub-regions, each marked as included or excluded, and
 * answers hit tests by passing them on to those sub-regions. Include and Exclude only append
 * entries, so the order of calls matters: in a point test the last sub-region that contains the
 * point decides the answer. Rectangle, polygon, region-list and bounds queries combine the
 * sub-regions without reading the Exclude flag. Clone goes through the copy constructor, which
 * calls Clone on each sub-region instead of reusing the references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Составной регион
    /// </summary>
    public class ComplexRegion : IRegion, ICloneable
    {
        /// <summary>
        /// Entries stay in the order Include and Exclude were called, and IsPointInside reads them
        /// front to back, so this order is part of the region's meaning.
        /// </summary>
        private readonly List<SubRegionInfo> _subRegions = new List<SubRegionInfo>();

        public ComplexRegion()
        {
        }

        public ComplexRegion(ComplexRegion another)
        {
            // Each entry's Exclude flag is copied as is and its region is cloned, so later Include
            // or Exclude calls on the source do not reach this copy; a null argument throws here.
            for (int i = 0; i < another._subRegions.Count; i++)
            {
                _subRegions.Add(new SubRegionInfo(another._subRegions[i].Exclude, (IRegion)another._subRegions[i].Region.Clone()));
            }
        }
        public IEnumerator<SubRegionInfo> SubRegions
        {
            // Each read gives a new List enumerator; adding sub-regions while one is in use
            // invalidates it, as List<T> enumerators do.
            get { return _subRegions.GetEnumerator(); }
        }

        public object Clone()
        {
            return new ComplexRegion(this);
        }
        public void Include(IRegion region)
        {
            _subRegions.Add(new SubRegionInfo(false, region));
        }

        public void Exclude(IRegion region)
        {
            _subRegions.Add(new SubRegionInfo(true, region));
        }

        /// <summary>
        /// Every entry is checked and the last one containing the point sets the result: true if it
        /// was included, false if excluded; with no entries or no match the result is false.
        /// Example: Include(A) then Exclude(B) gives false for a point in both and true for a point
        /// only in A, while the reverse call order gives true for the point in both. zoom is not
        /// passed on.
        /// </summary>
        public bool IsPointInside(Point point, double zoom = 1)
        {
            bool ret = false;
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsPointInside(point.X, point.Y))
                {
                    ret = !_subRegions[i].Exclude;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same last-match rule as the Point overload, with float coordinates.
        /// </summary>
        public bool IsPointInside(PointF point, double zoom = 1)
        {
            bool ret = false;
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsPointInside(point.X, point.Y))
                {
                    ret = !_subRegions[i].Exclude;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same last-match rule, with double coordinates from PointD.
        /// </summary>
        public bool IsPointInside(PointD point, double zoom = 1)
        {
            bool ret = false;
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsPointInside(point.X, point.Y))
                {
                    ret = !_subRegions[i].Exclude;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same last-match rule on raw coordinates; zoom is ignored here too.
        /// </summary>
        public bool IsPointInside(double x, double y, double zoom = 1)
        {
            bool ret = false;
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsPointInside(x, y))
                {
                    ret = !_subRegions[i].Exclude;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns true as soon as any sub-region intersects, excluded ones included, because the
        /// flag is not read; Left, Top, Right, Bottom are passed as minX, minY, maxX, maxY.
        /// </summary>
        public bool IsRectangleIntersect(Rectangle rec)
        {
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsRectangleIntersect(rec.Left, rec.Top, rec.Right, rec.Bottom))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsRectangleIntersect(RectangleF rec)
        {
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsRectangleIntersect(rec.Left, rec.Top, rec.Right, rec.Bottom))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsRectangleIntersect(Bounds rec)
        {
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsRectangleIntersect(rec.MinX, rec.MinY, rec.MaxX, rec.MaxY))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY)
        {
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsRectangleIntersect(minX, minY, maxX, maxY))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same any-match rule over the polygon points, again regardless of the Exclude flag.
        /// </summary>
        public bool IsIntersects(List<PointF> regionPoints)
        {
            for (int i = 0; i < _subRegions.Count; i++)
            {
                if (_subRegions[i].Region.IsIntersects(regionPoints))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsIntersects(IRegion region)
        {
            return false;
        }

        public IList<Region> GetRegions()
        {
            // Passes a zero shift and a unit scale on to every sub-region.
            return GetRegions(0, 0, 1);
        }

        public IList<Region> GetRegions(double dx, double dy, double scale)
        {
            List<Region> ret = new List<Region>();
            for (int i = 0; i < _subRegions.Count; i++)
            {
                // Regions of every sub-region are appended in list order, excluded ones too, each
                // built with the same shift and scale.
                ret.AddRange(_subRegions[i].Region.GetRegions(dx,dy,scale));
            }
            return ret;
        }

        public RectangleF GetBounds(Graphics g)
        {
            // One bounding rectangle is collected per sub-region, excluded ones included, and
            // Bounds.GetCommonBounds merges them.
            List<RectangleF> bounds = new List<RectangleF>();
            for (int i = 0; i < _subRegions.Count; i++)
            {
                bounds.Add(_subRegions[i].Region.GetBounds(g));
            }
            return Bounds.GetCommonBounds(bounds);
        }
    }
}
