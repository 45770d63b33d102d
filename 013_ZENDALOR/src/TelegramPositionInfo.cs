/*
 * Groups a position index with Field references and an owner list; struct copies share one list.
 */
using System.Collections.Generic;

namespace ZENDALOR
{
    public struct TelegramPositionInfo
    {
        public int PositionIndex;
        public Field Left, On;
        public bool CloseToLeft;
        public List<Field> Owners;
    }
}
