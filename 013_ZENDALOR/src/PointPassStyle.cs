/*
 * Point pass styles with implicit values 0 to 4, None being the default zero.
 */
using System;

namespace ZENDALOR
{
    [Serializable]
    public enum PointPassStyle
    {
        None,
        Overpass,
        Departure,
        Arrivial,
        LandOrWork
    }
}
