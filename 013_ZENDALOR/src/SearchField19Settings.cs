using System;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>Настройки разбора.</summary>
    [Serializable]
    public class SearchField19Settings : SearchFieldBaseSettings
    {
        /// <summary>Название поля предшествующего 19-ому</summary>
        protected string _previousFieldName;


        /// <summary>Конструктор по умолчанию.</summary>
        public SearchField19Settings()
        {
            // Registers PreviousFieldName as an editable option; its setter below raises a change
            // event only when the value actually changes.
            _properties.Add("PreviousFieldName");
        }

        /// <summary>Конструктор копирования.</summary>
        /// <param name="other"></param>
        public SearchField19Settings(SearchField19Settings other): base(other)
        {
            _properties.Add("PreviousFieldName");

            _previousFieldName = other._previousFieldName;
        }

        /// <summary>
        /// Название поля предшествующего 19-ому
        /// </summary>
        public string PreviousFieldName
        {
            get { return _previousFieldName; }
            set
            {
                if (_previousFieldName != value)
                {
                    _previousFieldName = value;
                    RaisePropertyChangedEvent("PreviousFieldName");
                }
            }
        }

        /// <summary>
        /// Вывести строку с информацie об объекте
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString();
        }

    }
}
