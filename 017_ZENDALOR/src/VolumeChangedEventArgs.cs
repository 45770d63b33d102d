/*
 * Event arguments that carry the AirspaceVolume given at construction, exposed read-only through
 * Volume.
 */
using System;

namespace ZENDALOR
{
  public class VolumeChangedEventArgs : EventArgs
  {
    private AirspaceVolume _volume;

    public VolumeChangedEventArgs(AirspaceVolume volume)
    {
      _volume = volume;
    }

    public AirspaceVolume Volume
    {
      get { return _volume; }
    }
  }
}
