using System;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Класс, содержащий информацию об изменении строки. 
    /// Используется в классе, описывающем историю изменения строки
    /// </summary>
    [Serializable]
    public class StringChangedInfo
    {
        #region Поля

        /// <summary>
        /// Начало строки, на которой начались изменения
        /// </summary>
        protected int _start;
        
        /// <summary>
        /// Новый текст 
        /// </summary>
        protected string _newText = String.Empty;

        /// <summary>
        /// Старый текст, который необходимо заменить на новый
        /// </summary>
        protected string _oldText = String.Empty;

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор на без входных параметров
        /// </summary>
        public StringChangedInfo()
        {

        }

        #endregion

        #region Свойства

        /// <summary>
        /// Index where the replaced span begins; it is the same in the text before and after the
        /// change.
        /// </summary>
        public int Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// Exclusive end of the new text. With Start 2, OldText "cd" and NewText "xyz", NewEnd is 5
        /// and OldEnd is 4.
        /// </summary>
        public int NewEnd
        {
            get { return _start + _newText.Length; }
        }

        public int OldEnd
        {
            get { return _start + _oldText.Length; }
        }

        public string NewText
        {
            get { return _newText; }
            set { _newText = value; }
        }

        public string OldText
        {
            get { return _oldText; }
            set { _oldText = value; }
        }

        #endregion

        #region Методы

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion
    }
}
