/*
 * Bit flags for the purposes of a special point. Each member is its own power of two, so one point
 * can carry several purposes joined with bitwise OR.
 */
using System;

namespace ZENDALOR
{
    [Serializable]
    [Flags]
    public enum SpecialPointPurpose
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value; test for it with equality
        /// instead.
        /// </summary>
        None = 0,
        RoutePoint = 1,
        ClimbEnd = 2,
        DescendStart = 4,
        ClimbStage = 8,
        DescendStage = 16,
        SlowDownBegin = 32,
        SlowDownEnd = 64,
        AltitudeClimbBegin = 128,
        AltitudeClimbEnd = 256,
        AltitudeDescendBegin = 512,
        AltitudeDescendEnd = 1024,
        TimeSetByField15 = 2048,
        SectorInOut = 4096,
        CoordinateRoutePoint = 8192,
        Climbing = 16384,
        Descending = 32768,
        NewObject = 65536,
        Inserted = 131072,
        FlightReturn = 262144
    }
}
