/*
 * Telegram type field that reuses TelegramTypeField searching and parsing unchanged.
 */
using System;

namespace ZENDALOR
{
    [Serializable]
    public class Field03Field : TelegramTypeField
    {
        public Field03Field()
        {

        }
    }
}
