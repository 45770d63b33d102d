using System;
using System.Windows.Forms;


using BaseCommonLibrary;

namespace ControlsAndWindows
{
    #region InsertMode

    /// <summary>
    /// Положение в дереве
    /// </summary>
    [Serializable, Flags]
    public enum InsertMode
    {
        /// <summary>
        /// Последний дочерний
        /// </summary>
        ChildLast = 0x1,

        /// <summary>
        /// Первый дочерний
        /// </summary>
        ChildFirst = 0x2,

        /// <summary>
        /// Следующий соседний
        /// </summary>
        PartnerNext = 0x4,

        /// <summary>
        /// Предыдущий соседний
        /// </summary>
        PartnerPrevious = 0x8,

        /// <summary>
        /// Последний соседний
        /// </summary>
        PartnerLast = 0x10,

        /// <summary>
        /// Первый соседний
        /// </summary>
        PartnerFirst = 0x20,

        /// <summary>
        /// Дочерний
        /// </summary>
        Child = ChildLast | ChildFirst,

        /// <summary>
        /// Соседний
        /// </summary>
        Partner = PartnerNext | PartnerPrevious | PartnerLast | PartnerFirst,

        /// <summary>
        /// Last, First and NextOrPrevious span both child and partner positions. Test with (mode
        /// &amp; mask) != 0, because a single flag never equals a composite.
        /// </summary>
        Last = ChildLast | PartnerLast,

        First = ChildFirst | PartnerFirst,

        /// <summary>
        /// Each single flag is its own bit, so any set of positions can be combined.
        /// </summary>
        NextOrPrevious = PartnerNext | PartnerPrevious
    }

    #endregion InsertMode
}
