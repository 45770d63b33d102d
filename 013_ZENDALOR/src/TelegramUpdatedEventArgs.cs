/*
 * Event data pairing a telegram with the reason it was updated. Both values are set by the
 * constructor and are only readable through the properties.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class TelegramUpdatedEventArgs : EventArgs
    {
        public TelegramUpdatedEventArgs(Telegram telegram, TelegramUpdatedReason reason)
        {
            _telegram = telegram;
            _reason = reason;
        }

        public Telegram Telegram
        {
            get
            {
                return _telegram;
            }
        }

        public TelegramUpdatedReason Reason
        {
            get
            {
                return _reason;
            }
        }

        protected Telegram _telegram;
        protected TelegramUpdatedReason _reason;

    }
}
