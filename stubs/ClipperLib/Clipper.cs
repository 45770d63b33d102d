// Stand-in for the ClipperLib (Clipper 4/5) classes that the partial copy in
// 008_BaseCommonLibrary/src/ClipperLib lacks: IntPoint and Clipper. The clipping itself is
// handed on to Clipper2 (NuGet package Clipper2, namespace Clipper2Lib).
using System.Collections.Generic;
using Clipper2Lib;

namespace ClipperLib
{
  public struct IntPoint
  {
    public long X;
    public long Y;

    public IntPoint(long x, long y)
    {
      X = x;
      Y = y;
    }
  }

  /// <summary>
  /// Collects subject and clip polygons and runs one boolean operation on them, giving the result
  /// as outer contours with their holes.
  /// </summary>
  public class Clipper
  {
    private readonly Paths64 _subjects = new Paths64();
    private readonly Paths64 _clips = new Paths64();

    public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
    {
      if (polygon == null || polygon.Count < 3)
        return false;
      var path = new Path64(polygon.Count);
      foreach (var p in polygon)
        path.Add(new Point64(p.X, p.Y));
      (polyType == PolyType.ptSubject ? _subjects : _clips).Add(path);
      return true;
    }

    public bool AddPolygons(List<List<IntPoint>> polygons, PolyType polyType)
    {
      bool result = false;
      if (polygons != null)
        foreach (var polygon in polygons)
          result |= AddPolygon(polygon, polyType);
      return result;
    }

    public void Clear()
    {
      _subjects.Clear();
      _clips.Clear();
    }

    public bool Execute(ClipType clipType, List<ExPolygon> solution)
    {
      return Execute(clipType, solution, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd);
    }

    /// <summary>
    /// clipFillType is ignored in this stub. Clipper2 takes a single fill rule, so subjFillType
    /// governs both subjects and clips. ClipperLib instead fills the clip polygons by clipFillType.
    /// </summary>
    public bool Execute(ClipType clipType, List<ExPolygon> solution, PolyFillType subjFillType, PolyFillType clipFillType)
    {
      solution.Clear();
      var clipper = new Clipper64();
      clipper.AddSubject(_subjects);
      clipper.AddClip(_clips);
      var tree = new PolyTree64();
      if (!clipper.Execute(ToClipType(clipType), ToFillRule(subjFillType), tree))
        return false;
      AddOuters(tree, solution);
      return true;
    }

    private static void AddOuters(PolyPath64 parent, List<ExPolygon> solution)
    {
      for (int i = 0; i < parent.Count; i++)
      {
        PolyPath64 outer = parent.Child(i);
        var ex = new ExPolygon { outer = ToList(outer.Polygon), holes = new List<List<IntPoint>>() };
        for (int j = 0; j < outer.Count; j++)
        {
          PolyPath64 hole = outer.Child(j);
          ex.holes.Add(ToList(hole.Polygon));
          AddOuters(hole, solution);
        }
        solution.Add(ex);
      }
    }

    private static List<IntPoint> ToList(Path64 path)
    {
      var list = new List<IntPoint>(path.Count);
      foreach (var p in path)
        list.Add(new IntPoint(p.X, p.Y));
      return list;
    }

    private static Clipper2Lib.ClipType ToClipType(ClipType clipType)
    {
      switch (clipType)
      {
        case ClipType.ctIntersection: return Clipper2Lib.ClipType.Intersection;
        case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
        case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
        default: return Clipper2Lib.ClipType.Xor;
      }
    }

    private static FillRule ToFillRule(PolyFillType fillType)
    {
      switch (fillType)
      {
        case PolyFillType.pftNonZero: return FillRule.NonZero;
        case PolyFillType.pftPositive: return FillRule.Positive;
        case PolyFillType.pftNegative: return FillRule.Negative;
        default: return FillRule.EvenOdd;
      }
    }
  }
}
