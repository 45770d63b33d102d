using System;
using System.ComponentModel;

namespace ZENDALOR
{
    /// <summary>
    ///  ласс дл€ хранени€ данных о событии, возникающем при выделении телеграммы (TelegramSelected).
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class SelectedTelegramEventArgs : EventArgs
    {
        /// <summary>
        /// Parameterless constructor kept private, for serialization only.
        /// </summary>
        SelectedTelegramEventArgs()
        {
        }

        /// <summary>
        ///  ласс дл€ хранени€ данных о событии, возникающем при выделении телеграммы (TelegramSelected).
        /// </summary>
        public SelectedTelegramEventArgs(Telegram telegram, bool showSelectRecipientsDialog = true)
        {
            // A null telegram is accepted and stored as given.
            _telegram = telegram;
            _showSelectRecipientsDialog = showSelectRecipientsDialog;
        }

        readonly Telegram _telegram;
        /// <summary>
        /// The initializer is always overwritten by the public constructor. It only matters for the
        /// private one.
        /// </summary>
        readonly bool _showSelectRecipientsDialog = true;

        /// <summary>
        /// “елеграмма.
        /// </summary>
        public Telegram Telegram
        {
            get
            {
                return _telegram;
            }
        }


        /// <summary>
        /// Ќеобходимо ли отображать диалог выбора получателей.
        /// </summary>
        public bool ShowSelectRecipientsDialog
        {
            get
            {
                return _showSelectRecipientsDialog;
            }
        }
    }
}
