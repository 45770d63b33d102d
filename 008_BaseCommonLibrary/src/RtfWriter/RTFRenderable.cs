using System;

namespace BaseCommonLibrary.RtfWriter
{
    // Abstract base class for each atomic block in RTF hierarchy
    public abstract class RtfRenderable
    {
        // each subclass implements its rendering to RTF-strings
        // in the framework
        internal abstract String render();
    }
}
