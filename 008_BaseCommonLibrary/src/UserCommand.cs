using System;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Base of every undoable command: keeps the state machine Ready -&gt; Performing -&gt;
    /// Performed -&gt; Undoing -&gt; Ready, with Redoing as a second path from Ready back to
    /// Performed.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Базовый класс пользовательской команды.
    /// </summary>
    public abstract class UserCommand
    {
        protected CommandHistory _history;
        protected ApartmentKind _apartment;
        protected CommandState _state;
        /// <summary>
        /// Ссылка на поток, в котором команда была выполнена впервые (не отменена).
        /// </summary>
        [NonSerialized]
        protected System.Threading.Thread _performHostThread;
        protected object _tag;

        protected string _description;

        protected RaiseFunction _performingCallback;
        protected RaiseFunction _performedCallback;

        protected RaiseFunction _undoingCallback;
        protected RaiseFunction _undoneCallback;

        protected RaiseFunction _redoingCallback;
        protected RaiseFunction _redoneCallback;

        /// <summary>
        /// Метод, который выполняет команду.
        /// При необходимости должен быть переопределен.
        /// </summary>
        protected abstract void PerformCore();
        /// <summary>
        /// Метод, который отменяет выполнение команды.
        /// При необходимости должен быть переопределен.
        /// </summary>
        protected abstract void UndoCore();

        /// <summary>
        /// Событие, которое возникает в начале исполнения команды.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler Performing;
        /// <summary>
        /// Вызывает событие «Выполняется командой».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaisePerformingEvent()
        {
            // The history callback always runs before the public event, so the history sees each
            // transition before other subscribers do.
            if (!object.ReferenceEquals(null, _performingCallback))
                _performingCallback(this);

            // The lock is taken on the current delegate instance; subscribing or unsubscribing
            // replaces that instance, so this lock does not serialize against changes to the
            // subscriber list.
            if (!object.ReferenceEquals(null, Performing))
                lock (Performing)
                {
                    Performing(this, new EventArgs());
                }
        }

        /// <summary>
        /// Событие, которое возникает в конце исполнения команды.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler Performed;
        /// <summary>
        /// Вызывает событие «Выполнен командой».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaisePerformedEvent()
        {
            if (!object.ReferenceEquals(null, _performedCallback))
                _performedCallback(this);

            if (!object.ReferenceEquals(null, Performed))
                lock (Performed)
                {
                    Performed(this, new EventArgs());
                }
        }

        /// <summary>
        /// Событие, которое возникает в начале отмены команды.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler Undoing;
        /// <summary>
        /// Вызывает событие «Отменяется командой».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaiseUndoingEvent()
        {
            if (!object.ReferenceEquals(null, _undoingCallback))
                _undoingCallback(this);

            if (!object.ReferenceEquals(null, Undoing))
                lock (Undoing)
                {
                    Undoing(this, new EventArgs());
                }
        }

        /// <summary>
        /// Событие, которое возникает в конце отмены команды.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler Undone;
        /// <summary>
        /// Вызывает событие «Отменена командой».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaiseUndoneEvent()
        {
            if (!object.ReferenceEquals(null, _undoneCallback))
                _undoneCallback(this);

            if (!object.ReferenceEquals(null, Undone))
                lock (Undone)
                {
                    Undone(this, new EventArgs());
                }
        }

        /// <summary>
        /// Событие, которое возникает в начале повторного выполнения команды.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler Redoing;
        /// <summary>
        /// Вызывает событие «Повторяется командой».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaiseRedoingEvent()
        {
            if (!object.ReferenceEquals(null, _redoingCallback))
                _redoingCallback(this);

            if (!object.ReferenceEquals(null, Redoing))
                lock (Redoing)
                {
                    Redoing(this, new EventArgs());
                }
        }

        /// <summary>
        /// Событие, которое возникает в конце повторного выполнения команды.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler Redone;
        /// <summary>
        /// Вызывает событие «Выполнен повторно командой».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaiseRedoneEvent()
        {
            if (!object.ReferenceEquals(null, _redoneCallback))
                _redoneCallback(this);

            if (!object.ReferenceEquals(null, Redone))
                lock (Redone)
                {
                    Redone(this, new EventArgs());
                }
        }

        /// <summary>
        /// Событие, которое возникает после любых изменений в состоянии команды. Каждое отдельное изменение вызывает отдельный вызов этого события.
        /// </summary>
        [field: NonSerialized()]
        public event System.EventHandler Changed;
        /// <summary>
        /// Вызывает событие «Состояние команды изменено».
        /// Может вызываться только из производных классов.
        /// </summary>
        protected void RaiseChangedEvent()
        {
            // Changed is raised only by the Apartment setter in this class; each single change
            // raises it once.
            if (!object.ReferenceEquals(null, Changed))
                lock (Changed)
                {
                    Changed(this, new EventArgs());
                }
        }

        /// <summary>
        /// These two dates make a one-step history: Perform shifts the current date into the
        /// previous slot, and Undo shifts it back.
        /// </summary>
        protected DateTime _modificationDate = DateTime.UtcNow;
        protected DateTime _previousModificationDate = DateTime.MinValue;

        public UserCommand()
        {
        }
        /// <summary>
        /// Passing a history registers the command at once. The returned array must hold at least
        /// six callbacks, in the order performed, undone, redone, performing, undoing, redoing.
        /// </summary>
        public UserCommand(CommandHistory History)
        {
            _history = History;
            // History must not be null here, or this line throws NullReferenceException.
            var callbacks = History.RegisterCommand(this);
            _performedCallback = callbacks[0];
            _undoneCallback = callbacks[1];
            _redoneCallback = callbacks[2];
            _performingCallback = callbacks[3];
            _undoingCallback = callbacks[4];
            _redoingCallback = callbacks[5];

        }

        /// <summary>
        /// Определяет в каком контексте будет выполняться команда.
        /// </summary>
        public ApartmentKind Apartment
        {
            get
            {
                lock (this)
                {
                    return _apartment;
                }
            }
            set
            {
                lock (this)
                {
                    if (this._apartment != value)
                    {
                        this._apartment = value;
                        this.RaiseChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Ссылка на менеджер, к которому была добавлена команда. 
        /// Эта ссылка используется исключительно менеджером.
        /// </summary>
        public CommandHistory History
        {
            get
            {
                lock (this)
                {
                    return _history;
                }
            }
        }

        /// <summary>
        /// Содержит текущее состояние команды.
        /// </summary>
        public CommandState State
        {
            get
            {
                lock (this)
                {
                    return _state;
                }
            }
        }

        /// <summary>
        /// Определяет, можно ли выполнить командную отмену команды. 
        /// По умолчанию возвращает true. При необходимости в производных классах может быть переопределен.
        /// </summary>
        public virtual bool CanUndo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Определяет, можно ли выполнить командный повтор отмененной команды. 
        /// По умолчанию возвращает CanPerform. При необходимости в производных классах может быть переопределен.
        /// </summary>
        public virtual bool CanRedo
        {
            get
            {
                // By default redo is allowed exactly when a fresh perform would be allowed.
                return this.CanPerform;
            }
        }

        /// <summary>
        /// Определяет, можно ли выполнить команду. 
        /// По умолчанию возвращает true. При необходимости в производных классах может быть переопределен.
        /// </summary>
        public virtual bool CanPerform
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// произвольные данные, привязанные к команде.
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

        /// <summary>
        /// Описание команды. Используется для возможности отображения в истории.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Возвращает дату последнего редактирования
        /// </summary>
        public DateTime ModificationDate
        {
            get
            {
                return _modificationDate;
            }
            set
            {
                _modificationDate = value;
            }
        }
        /// <summary>
        /// Возвращает дату предпоследнего редактирования
        /// </summary>
        public DateTime PreviousModificationDate
        {
            get
            {
                return _previousModificationDate;
            }
            set
            {
                _previousModificationDate = value;
            }
        }

        /// <summary> Выполняет команду (см. DoPerform). </summary>
        public void Perform()
        {
            DoPerform();
        }

        /// <summary> Отменяет команду (см. DoUndo). </summary>
        public void Undo()
        {
            DoUndo();
        }

        /// <summary> Повторяет отмененную команду (см. DoRedo). </summary>
        public void Redo()
        {
            DoRedo();
        }

        /// <summary>
        /// Выполняет (при необходимости отмененную) команду. 
        /// Вызывая этот метод менеджер устанавливает состояние команды в состояние «Performing». 
        /// После вызова метода PerformCore состояние команды становится «Performed». 
        /// Этот метод может вызываться только когда команда находится в состоянии «Ready». 
        /// Этот метод должен вызываться, только если CanPerform возвращает true.
        /// </summary>
        protected virtual void DoPerform()
        {
            // The checks, the state changes and PerformCore all run under the same monitor, so a
            // second Perform or Undo on the same command from another thread waits until this one
            // finishes.
            lock (this)
            {
                if (_state != CommandState.Ready)
                    throw new System.InvalidOperationException("Некорректное состояние команда. Она не готова для выполнения.");
                if (!this.CanPerform)
                    throw new System.InvalidOperationException("Команда не может быть выполнена.");

                // Performing is raised while the state is still Ready, so handlers can still see
                // the state from before the call.
                this.RaisePerformingEvent();
                // If PerformCore throws, the state stays at Performing. Every later DoPerform,
                // DoUndo or DoRedo then fails its state check.
                _state = CommandState.Performing;

                this.PerformCore();
                // Example: after Perform at T1 and Perform at T2, previous = T1 and current = T2.
                // One Undo gives current = T1 and previous = MinValue.
                _previousModificationDate=_modificationDate;
                _modificationDate = DateTime.UtcNow;

                _state = CommandState.Performed;
                this.RaisePerformedEvent();


                _performHostThread = null;
            }
        }


        /// <summary>
        /// Выполняет действия, необходимые для отмены эффектов, 
        /// произведенных командой Perform/PerformCore.
        /// Вызывая этот метод менеджер устанавливает состояние команды в состояние «Отмена». 
        /// После вызова метода UndoCore состояние команды становится «Ready». 
        /// Этот метод может быть вызван только когда состояние команды «Выполнено». 
        /// Этот метод должен вызываться только если CanUndo возвращает true.
        /// </summary>
        protected virtual void DoUndo()
        {
            lock (this)
            {
                if (_state != CommandState.Performed)
                    throw new System.InvalidOperationException("Некорректное состояние команда. Она не готова для отката.");
                if (!this.CanUndo)
                    throw new System.InvalidOperationException("Команда не может быть отменена.");

                RaiseUndoingEvent();
                _state = CommandState.Undoing;

                this.UndoCore();
                // Only one earlier date is kept. A second Undo without a Perform in between would
                // reach MinValue, but the state check stops that from happening.
                _modificationDate = _previousModificationDate;
                _previousModificationDate = DateTime.MinValue;

                _state = CommandState.Ready;
                this.RaiseUndoneEvent();

                _performHostThread = null;
            }
        }

        /// <summary>
        /// Выполняет повторно можно отмененную с помощью метода Undo.
        /// Вызывая этот метод менеджер устанавливает состояние команды в состояние «Повтор». 
        /// После вызова метода PerformCore состояние команды становится «Performed». 
        /// Этот метод может вызываться только когда состояние команды «Ready».
        /// Этот метод должен вызываться только если CanRedo возвращает true.
        /// </summary>
        protected virtual void DoRedo()
        {
            // This method does not take the lock that DoPerform and DoUndo take, so a redo is not
            // serialized against them.
            if (_state != CommandState.Ready)
                throw new System.InvalidOperationException("Некорректное состояние команда. Она не готова для повторного выполнения.");
            if (!this.CanRedo)
                throw new System.InvalidOperationException("Команда не может быть повторно выполнена.");

            this.RaiseRedoingEvent();
            _state = CommandState.Redoing;

            // Redo runs the same PerformCore as the first perform, so PerformCore must give the
            // same result when it is called again after UndoCore.
            this.PerformCore();
            _previousModificationDate = _modificationDate;
            _modificationDate = DateTime.UtcNow;

            _state = CommandState.Performed;
            this.RaiseRedoneEvent();

            _performHostThread = null;
        }


        public override string ToString()
        {
            if (!string.IsNullOrEmpty(_description))
                return _description;
            return base.ToString();
        }


    }
}
