/*
 * Internal ClipperLib enums; Protects is a flag set where ipBoth equals ipLeft | ipRight (1 | 2 =
 * 3).
 */
using System;


namespace ClipperLib
{
  internal enum Direction { dRightToLeft, dLeftToRight };
  internal enum EdgeSide { esLeft, esRight };
  [Flags] internal enum Protects { ipNone = 0, ipLeft =1, ipRight = 2, ipBoth = 3 };
  internal enum RangeTest {rtLo, rtHi, rtError};

}
