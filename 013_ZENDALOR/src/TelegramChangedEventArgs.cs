/*
 * Event data for a telegram change: the telegram, the reason, optionally the changed field and a
 * free Tag, plus a CancelObject that handlers can use.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class TelegramChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Telegram, ChangedField and Tag null for the sender to fill in.
        /// </summary>
        public TelegramChangedEventArgs()
        {
        }

        public Telegram Telegram
        {
            get;
            set;
        }
        public TelegramUpdatedReason UpdateReson
        {
            get;
            set;
        }
        public Field ChangedField
        {
            get;
            set;
        }
        public object Tag
        {
            get;
            set;
        }

        public CancelObject CancelObject
        {
            get
            {
                return _cancelObject;
            }
            set
            {
                _cancelObject = value;
            }
        }

        public TelegramChangedEventArgs(Telegram telegram, TelegramUpdatedReason updatedReason)
        {
            Telegram = telegram;
            UpdateReson = updatedReason;
        }

        /// <summary>
        /// Each instance gets its own CancelObject, so the property is not null unless a caller
        /// sets it to null.
        /// </summary>
        protected CancelObject _cancelObject = new CancelObject();

    }
}
