/*
 * Public ClipperLib option enums for clip operation, polygon role, fill rule and join style, plus
 * ExPolygon, which pairs an outer point list with a list of hole point lists.
 */
using System.Collections.Generic;

namespace ClipperLib
{
  public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
  public enum PolyType { ptSubject, ptClip };
  public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative};

  public enum JoinType { jtSquare, jtRound, jtMiter };

  public struct ExPolygon
  {
    public List<IntPoint> outer;
    public List<List<IntPoint>> holes;
  }
}
