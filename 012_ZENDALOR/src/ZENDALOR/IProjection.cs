/*
 * Contract for converting latitude/longitude to planar x/y and back, with a display name and a
 * ProjectionType tag for the implementation.
 */
using System;

namespace ZENDALOR
{
    public interface IProjection
    {
        void FromGeographical(double latitude, double longitude, out double x, out double y);
        void ToGeographical(double x, double y, out double latitude, out double longitude);
        string Name { get; }
        ProjectionType Type { get; }
    }

    [Serializable]
    public enum ProjectionType { GaussKruger, Azimuthal, Stupid, SSP }
}
