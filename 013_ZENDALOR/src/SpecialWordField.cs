/*
 * Holds a SpecialWord that callers assign through the property. The field does not find or parse
 * anything in text by itself: it creates no regex, its search returns -1 and its parse does
 * nothing.
 */
namespace ZENDALOR
{
    using System;
    using System.Text.RegularExpressions;

    [Serializable]
    public class SpecialWordField : Field
    {
        /// <summary>
        /// Protected so derived fields can set it directly. The public setter writes the same
        /// field.
        /// </summary>
        protected SpecialWord _specialWord;

        public SpecialWordField()
        {
        }

        public SpecialWord SpecialWord
        {
            get
            {
                return this._specialWord;
            }
            set
            {
                this._specialWord = value;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            return null;
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
        }
    }
}
