/*
 * Defines a search text that either acts as a reserved word or carries a list of replacement
 * variants. All such words sit in one static list stored in an XML file in local data. Every
 * property setter stores the value and then raises the change events. GetReplaceItems turns the
 * multi-line variants text into a list of trimmed entries. Loading appends to the shared list
 * rather than replacing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [TypeConverter(typeof (ExpandConverter)), Serializable]
    public class SpecialWord : INotifyChanged, ICloneable
    {
        #region static...

        /// <summary>
        /// Shared by the whole process; LoadSpecialWords adds to it.
        /// </summary>
        private static EventedList<SpecialWord> _specialWords = new EventedList<SpecialWord>();

        public static EventedList<SpecialWord> SpecialWords
        {
            get { return _specialWords; }
        }

        public static void SaveSpecialWords()
        {
            string fileName = Utils.ExtendPathToLocalData("SpecialWords.xml");
            Utils.SaveWithBackup(fileName, SaveSpecialWords);
        }

        public static bool SaveSpecialWords(string fileName)
        {
            try
            {
                // Serializes the inner List rather than the EventedList, and LoadSpecialWords
                // reads back a plain List<SpecialWord> to match. DayLightStateTimes stores the
                // wrapper type instead.
                StaticSerializer.SerializeToXml(fileName, SpecialWords.List);
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        public static void LoadSpecialWords()
        {
            string fileName = Utils.ExtendPathToLocalData("SpecialWords.xml");
            Utils.LoadFromBackupAsNeed(fileName, LoadSpecialWords);
        }

        public static bool LoadSpecialWords(string fileName)
        {
            try
            {
                string data = FileDataLoader.LoadXmlOrText(fileName, null, true);
                System.Xml.XmlReader xreader = System.Xml.XmlReader.Create(new System.IO.StringReader(data));
                // Loaded words are appended after any already present. Any failure is logged and
                // returns false.
                SpecialWords.List.AddRange(StaticSerializer.DeserializeFromXml<List<SpecialWord>>(xreader));
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        #endregion

        private string _searchText = "";
        private string _replaceVariants = "";
        /// <summary>
        /// With these defaults, a word built by the parameterless constructor is a reserved word
        /// with empty texts.
        /// </summary>
        protected SpecialWordType _type = SpecialWordType.ReservedWord;

        [field: NonSerialized]
        public event EventHandler Changed;
        [field: NonSerialized]
        public event EventHandler AfterChanged;

        /// <summary>
        /// Tags the "SpecialWord" check through Utils.SetCheck, then raises Changed before
        /// AfterChanged.
        /// </summary>
        protected void RaiseChangedEvent()
        {
            Utils.SetCheck("SpecialWord");
            if (!ReferenceEquals(null, Changed))
            {
                Changed(this, EventArgs.Empty);
            }
            if (!ReferenceEquals(null, AfterChanged))
            {
                AfterChanged(this, EventArgs.Empty);
            }
        }

        public SpecialWord()
        {
        }

        /// <summary>
        /// Copies the fields directly, so no change event fires and event subscribers stay with the
        /// source.
        /// </summary>
        public SpecialWord(SpecialWord other)
        {
            _searchText = other._searchText;
            _replaceVariants = other._replaceVariants;
            _type = other._type;
        }

        /// <summary>
        /// Pairing a search text with variants always makes a replacement template.
        /// </summary>
        public SpecialWord(string searchText, string replaceVariants)
        {
            _type = SpecialWordType.ReplacementTemplate;
            _searchText = searchText;
            _replaceVariants = replaceVariants;
        }

        public SpecialWord(SpecialWordType type, string searchText)
        {
            _type = type;
            _searchText = searchText;
        }

        [Category("Идентификация")]
        [SDisplayName("Тип")]
        [System.ComponentModel.Description("Тип")]
        public SpecialWordType Type
        {
            get { return _type; }
            // The setters raise the events on every assignment, even when the value is unchanged.
            set
            {
                _type = value;
                RaiseChangedEvent();
            }
        }

        [Category("Идентификация")]
        [SDisplayName("Заменяемый текст")]
        [System.ComponentModel.Description("Заменяемый текст")]
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaiseChangedEvent();
            }
        }

        [Category("Идентификация")]
        [SDisplayName("Варианты замены")]
        [System.ComponentModel.Description("Варианты замены")]
        public string ReplaceVariants
        {
            get { return _replaceVariants; }
            set
            {
                _replaceVariants = value;
                RaiseChangedEvent();
            }
        }

        public override string ToString()
        {
            // An empty search text falls back to object.ToString, which gives the type name.
            if (!String.IsNullOrEmpty(_searchText))
            {
                return _searchText;
            }
            return base.ToString();
        }

        public List<string> GetReplaceItems()
        {
            List<string> list = new List<string>();
            if (!String.IsNullOrEmpty(_replaceVariants))
            {
                // Splits on "\n" only, and Trim then removes the "\r" left by CRLF text. For
                // example, "a\r\n b \n\nc" gives a, b and c. A line of spaces survives
                // RemoveEmptyEntries and becomes an empty string after Trim.
                string[] strings = _replaceVariants.Split(new[] {"\n"}, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strings.Length; i++)
                {
                    list.Add(strings[i].Trim());
                }
            }
            return list;
        }

        #region ICloneable Members

        public object Clone()
        {
            return new SpecialWord(this);
        }

        #endregion
    }
}
