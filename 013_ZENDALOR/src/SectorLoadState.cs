/*
 * Sector load levels valued 0 (NoLoad) through 4 (LoadOverMaxNorm) in declaration order.
 */
using System;

namespace ZENDALOR
{
    [Serializable]
    public enum SectorLoadState
    {
        NoLoad,
        NormalLoad, 
        HigherLoad, 
        LoadOverNorm, 
        LoadOverMaxNorm
    }
}
