/*
 * Keeps a string together with two lists of edits so that its changes can be undone and redone.
 * SetNewValue compares the current and new strings, records their single differing middle part as
 * one StringChangedInfo on the undo list and clears the redo list. Undo and Redo both go through
 * UndoChanges, which splices the recorded old text back in and pushes the reversed record onto the
 * opposite list. The ends of both lists act as stack tops.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Класс, содержащий историю изменения строки
    /// </summary>
    [Serializable]
    public class StringHistory
    {
        #region Поля

        /// <summary>
        /// Строка
        /// </summary>
        protected string _string = String.Empty;

        /// <summary>
        /// Информация об изменениях, которые необходимо отменить
        /// </summary>
        protected List<StringChangedInfo> _undo = new List<StringChangedInfo>();

        /// <summary>
        /// Информация об изменениях, которые необходимо повторить
        /// </summary>
        protected List<StringChangedInfo> _redo = new List<StringChangedInfo>();

        /// <summary>
        /// Работаем ли с историей
        /// </summary>
        protected bool _enabled = true;

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор на без входных параметров
        /// </summary>
        public StringHistory()
        {

        }

        #endregion

        #region Свойства

        public string String
        {
            get { return _string; }
            // Assigning String directly drops all history, so the assigned value becomes a new
            // base with nothing to undo or redo.
            set { _string = value; _undo.Clear(); _redo.Clear(); }
        }

        public List<StringChangedInfo> UndoList
        {
            get { return _undo; }
        }

        public List<StringChangedInfo> RedoList
        {
            get { return _redo; }
        }

        public bool CanUndo
        {
            get { return _undo.Count > 0; }
        }

        public bool CanRedo
        {
            get { return _redo.Count > 0; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        #endregion

        #region Методы

        public bool SetNewValue(string newString)
        {
            // Returns false without recording anything when history is off or the text is
            // unchanged.
            if (!_enabled || _string.CompareTo(newString) == 0)
                return false;

            StringChangedInfo changeInfo = new StringChangedInfo();

            // If either side is null or empty, the whole old and new strings form the change, with
            // Start left at 0.
            if (String.IsNullOrEmpty(_string) || String.IsNullOrEmpty(newString))
            {
                changeInfo.OldText = _string;
                changeInfo.NewText = newString;
            }
            else
            {
                int i = 0;
                int j1 = _string.Length - 1;
                int j2 = newString.Length - 1;
                // Trims the common prefix, then the common suffix. Example: "abcd" to "abXd" gives
                // i = 2, j1 = j2 = 2, so OldText "c" and NewText "X". The j >= i bound keeps the
                // suffix from overlapping the prefix: "aa" to "aaa" gives i = 2, j1 = 1, so
                // OldText "" and NewText "a".
                while (i < _string.Length && i < newString.Length && _string[i].CompareTo(newString[i]) == 0)
                    i++;

                while (j1 >= i && j2 >= i && _string[j1].CompareTo(newString[j2]) == 0)
                {
                    j1--;
                    j2--;
                }

                changeInfo.Start = i;
                changeInfo.OldText = _string.Substring(i, j1 - i + 1);
                changeInfo.NewText = newString.Substring(i, j2 - i + 1);
            }

            _undo.Add(changeInfo);
            // A new edit makes any redo records stale, so they are dropped.
            _redo.Clear();

            _string = newString;

            return true;
        }

        public string Undo()
        {
            if (CanUndo)
                UndoChanges(_undo[_undo.Count - 1], true);

            return _string;
        }

        public string Redo()
        {
            if (CanRedo)
                UndoChanges(_redo[_redo.Count - 1], false);

            return _string;
        }

        /// <summary>
        /// Returns the record Undo would apply next without applying it, or null if there is none.
        /// </summary>
        public StringChangedInfo GetFirstUndo()
        {
            if (_undo.Count <= 0)
                return null;

            return _undo[_undo.Count - 1];
        }

        public StringChangedInfo GetFirstRedo()
        {
            if (_redo.Count <= 0)
                return null;

            return _redo[_redo.Count - 1];
        }

        /// <summary>
        /// Replaces the span Start..NewEnd of the current string with OldText. Example: "abXd" with
        /// Start 2, Old "c", New "X" gives "ab" + "c" + "d" = "abcd". The swapped record (Old "X",
        /// New "c") lets the same method reapply the edit later.
        /// </summary>
        protected void UndoChanges(StringChangedInfo changeInfo, bool undo)
        {
            StringChangedInfo historyChangeInfo = new StringChangedInfo();
            historyChangeInfo.Start = changeInfo.Start;
            historyChangeInfo.OldText = changeInfo.NewText;
            historyChangeInfo.NewText = changeInfo.OldText;

            _string = (changeInfo.Start > 0 ? _string.Substring(0, changeInfo.Start) : "")
                        + changeInfo.OldText
                        + (changeInfo.NewEnd < _string.Length ? _string.Substring(changeInfo.NewEnd) : "");

            if (undo)
            {
                _undo.Remove(changeInfo);
                _redo.Add(historyChangeInfo);
            }
            else
            {
                _redo.Remove(changeInfo);
                _undo.Add(historyChangeInfo);
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion
    }
}
