/*
 * Event data that carries a single RPLFlight in a public field, EditRPL.
 */
using System;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class EventArgs_EditRPL : EventArgs
    {
        public RPLFlight EditRPL;
    }
}
