/*
 * Contract for reading one sector's list of load values for a given date, sampled at a fixed time
 * step.
 */
using System;
using System.Collections.Generic;

namespace Atfcm
{
    public interface IAtfcmConnection
    {
        List<int> GetSectorLoads(decimal SectorId, DateTime date, TimeSpan loadsStep);
    }
}
