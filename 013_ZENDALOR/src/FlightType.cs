/*
 * Flight categories with explicit, non-consecutive codes; the default value 0 names no member.
 */
using System;

namespace ZENDALOR
{
    [Serializable]
    public enum FlightType
    {
        Common = 1057,
        NonRegular = 1053,
        Military = 1052,
        GeneralPurpose = 1043,
        Other = 1068
    }
}
