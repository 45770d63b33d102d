/*
 * Event data that carries a single RPLFlight in a public field, RPLtoCopy.
 */
using System;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class EventArgs_CopyRPL : EventArgs
    {
        public RPLFlight RPLtoCopy;        
    }
}
