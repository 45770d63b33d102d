/*
 * Event data pairing an IRPLFileAccessor with a public List of RPLFile entries; both fields start
 * null.
 */
using System;
using System.Collections.Generic;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class EventArgs_ProcessRPLFiles : EventArgs
    {
        public ZENDALOR.RPLFileParse.IRPLFileAccessor RPLFilesAccessor;

        public List<RPLFile> ProcessResult_RPLFiles;
    }
}
