/*
 * Holds a one-way cancellation flag that one thread raises and others poll, with an optional
 * reason and tag carried alongside. Canceled is read and written under a lock on the instance;
 * Reason and Tag have no locking.
 */
using System;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Класс, предоставляющий функцию безопасной отмены вычислительных процессов
    /// </summary>
    public class CancelObject
    {
        #region Поля

        protected bool _canceled = false;
        protected object _reason = null;
        protected object _tag = null;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор класса CancelObject
        /// </summary>
        public CancelObject()
        {
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Процесс отменён
        /// </summary>
        public bool Canceled
        {
            get
            {
                // The lock is on the object itself, so outside code locking the same instance also
                // waits on these accessors.
                lock (this)
                {
                    return _canceled;
                }
            }

            set
            {
                lock (this)
                {
                    // Assigning the current value does nothing. Moving from true back to false
                    // throws, so once canceled the flag stays set.
                    if (_canceled != value)
                    {
                        if (_canceled)
                        {
                            throw new Exception("Невозможно отменить отмену операции :)");
                        }

                        _canceled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Причина отмены
        /// </summary>
        public object Reason
        {
            get
            {
                return _reason;
            }

            set
            {
                _reason = value;
            }
        }

        /// <summary>
        /// Тег
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }

            set
            {
                _tag = value;
            }
        }

        #endregion

        #region Методы

        public override string ToString()
        {
            // With a reason set, the text is the reason's own ToString; otherwise it is the
            // default type name.
            if (!ReferenceEquals(null, _reason))
            {
                return _reason.ToString();
            }

            return base.ToString();
        }

        #endregion
    }
}
