using System;

namespace BaseCommonLibrary.RtfWriter
{
	/// <summary>
	/// Subclasses supply the head and tail strings placed around their content during rendering.
	/// </summary>
	public abstract class RtfBlock : RtfRenderable
    {
        // abstract functions
        public abstract Align Alignment { get; set; }
        public abstract Margins Margins { get;}
        public abstract RtfCharFormat DefaultCharFormat { get; }
        public abstract bool StartNewPage { get; set; }

        // abstract internal members for rendering this block contents
        // accessed from inherited blocks accordingly to their process
        // of translation
        internal abstract String BlockHead { set; }
        internal abstract String BlockTail { set; }
    }

    // class for 'italic-bold-underline' font style
    public class FontStyle
    {
        /// <summary>
        /// Bit set of FontStyleFlag values; adding a flag already present or removing an absent one
        /// changes nothing.
        /// </summary>
        private uint _style;

        internal FontStyle()
        {
            _style = 0;
        }
        internal FontStyle(FontStyle src)
        {
            _style = src._style;
        }

        public void addStyle(FontStyleFlag sty)
        {
            _style |= (uint)sty;
        }

        public void removeStyle(FontStyleFlag sty)
        {
            _style &= ~(uint)sty;
        }

        /// <summary>
        /// For a combined flag this is true if any one of its bits is set.
        /// </summary>
        public bool containsStyle(FontStyleFlag sty)
        {
            return ((_style & (uint)sty) > 0) ? true : false;
        }

        public bool IsEmpty { get { return (_style == 0); } }
    }

    // class keeping font discriptor in document's font table
    public class FontDescriptor
    {
        private int _descr;

        /// <summary>
        /// Built only inside the library, so callers get descriptors from the document's font table
        /// rather than making their own.
        /// </summary>
        internal FontDescriptor(int descr) { _descr = descr; }

        internal int Value { get { return _descr; } }
    }

    // class keeping color discriptor in document's color table
    public class ColorDescriptor
    {
        private int _descr;

        /// <summary>
        /// Built only inside the library, so callers get descriptors from the document's color
        /// table rather than making their own.
        /// </summary>
        internal ColorDescriptor(int descr) { _descr = descr; }

        internal int Value { get { return _descr; } }
    }
}
