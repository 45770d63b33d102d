/*
 * Holds an equipment state together with a caption and a description, and reports changes through
 * the base class's property-changed mechanism. Each setter raises a notification only when the new
 * value differs from the stored one. IsActive, IsError and IsWarning are derived on each read by
 * testing bits of the state with the static helpers, which callers can also use on a bare state
 * value. EquipmentStateEventArgs carries a state value for a state-related event.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Аргументы события состояния
    /// </summary>
    public class EquipmentStateEventArgs : EventArgs
    {
        /// <summary>
        /// Состояние
        /// </summary>
        public EquipmentState State { get; set; }

        /// <summary>
        /// Stores the given state as passed, with no checks.
        /// </summary>
        public EquipmentStateEventArgs(EquipmentState state)
        {
            State = state;
        }
    }

    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class EquipmentInfo : BaseBeginEndUpdateClass
    {
        #region . Private members .

        protected EquipmentState _state;
        protected string _caption;
        protected string _description;

        #endregion

        #region . Constructors .

        public EquipmentInfo()
        {
            SetAllowRaiseEvents(true, false);
        }

        /// <summary>
        /// Assigns the fields directly rather than through the properties, so constructing an
        /// instance raises no property-changed notifications.
        /// </summary>
        public EquipmentInfo(EquipmentState state, string description)
            : this()
        {
            _state = state;
            _description = description;
        }

        #endregion

        #region . Public Properties .

        public EquipmentState State
        {
            get { return _state; }
            set
            {
                // The equality check keeps a repeated assignment of the same state from raising a
                // notification.
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChangedEvent("State");
                }
            }
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                // Strings compare by value here, so assigning an equal caption, or null when it is
                // already null, raises nothing.
                if (_caption != value)
                {
                    _caption = value;
                    RaisePropertyChangedEvent("Caption");
                }
            }
        }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    RaisePropertyChangedEvent("Description");
                }
            }
        }
        /// <summary>
        /// Активен
        /// </summary>
        public bool IsActive
        {
            // Computed from the current state on every read, so it has no field of its own and
            // raises no change notification of its own.
            get { return GetIsActive(_state); }
        }
        /// <summary>
        /// Есть ошибка
        /// </summary> 
        public bool IsError
        {
            get { return GetIsError(_state); }
        }
        /// <summary>
        /// Есть предупреждения
        /// </summary> 
        public bool IsWarning
        {
            get { return GetIsWarning(_state); }
        }

        #endregion

        #region . Public Methods .
        public override string ToString()
        {
            // Joins the state's enum text and the description with " - ", e.g. a state plus "Door
            // open" gives "<state> - Door open"; with a null or empty description only the state
            // text is returned.
            return _state + ((string.IsNullOrEmpty(_description)) ? "" : " - ") + _description;
        }
        #endregion

        #region . Static Methods .
        #region . GetIsActive .
        /// <summary>
        /// Идет процесс
        /// </summary>
        /// <returns>Идет процесс</returns>
        public static bool GetIsActive(EquipmentState state)
        {
            // True when any bit of the IsActive mask is present in the state; a state combining
            // several flags can make more than one of these helpers return true.
            return ((state & EquipmentState.IsActive) > 0);
        }
        #endregion

        #region . GetIsError .
        /// <summary>
        /// Оборудование в ошибке
        /// </summary>
        /// <returns>Оборудование в ошибке</returns>
        public static bool GetIsError(EquipmentState state)
        {
            return ((state & EquipmentState.IsError) > 0);

        }
        #endregion

        #region . GetIsWarning .
        /// <summary>
        /// Оборудование с предупреждением
        /// </summary>
        /// <returns>Есть предупреждение</returns>
        public static bool GetIsWarning(EquipmentState state)
        {
            return ((state & EquipmentState.IsWarning) > 0);
        }
        #endregion

        #endregion
    }
}
