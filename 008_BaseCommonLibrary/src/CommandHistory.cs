/*
 * Records a linear undo/redo history of UserCommand objects. _history holds the commands in order,
 * and _indexBase counts how many are currently performed: entries below it can be undone, entries
 * from it upward can be redone. A command gets the callbacks in _indirectEventCallers through
 * RegisterCommand and calls them to report a perform, undo or redo, or to raise the matching
 * "-ing" events. Those callbacks move _indexBase, trim the redo tail and raise the "-ed" events
 * followed by Changed. History changes happen under lock(this), and event subscription uses a
 * lock-free compare-exchange loop.
 */
using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
    /// <summary> История пользовательских операций </summary>
    [Serializable]
    public class CommandHistory
    {
        #region Поля

        /// <summary> Список пользовательских операций </summary>
        protected List<UserCommand> _history = new List<UserCommand>();
        /// <summary> Индекс текущей операции </summary>
        protected Int32 _indexBase = 0;

        #region PerformingEvent

        /// <summary>
        /// Excluded from serialization, so subscribers are not written out with the history and a
        /// deserialized instance starts with no handlers for this event.
        /// </summary>
        [NonSerialized]
        private EventHandler<CommandPerformArgs> _eventPerforming;

        /// <summary> Событие отменяемого выполнения пользовательской операции </summary>
        public event EventHandler<CommandPerformArgs> CommandPerforming
        {
            // Adds the handler without a lock: each pass combines value into a snapshot and stores
            // the result only if the field still holds that snapshot, so a concurrent add or
            // remove is never lost but forces another pass.
            add
            {
                EventHandler<CommandPerformArgs> handler2;
                // The local has the field's name and shadows it; only this._eventPerforming refers
                // to the field itself.
                EventHandler<CommandPerformArgs> _eventPerforming = this._eventPerforming;
                do
                {
                    handler2 = _eventPerforming;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Combine(handler2, value);
                    // CompareExchange returns what the field held before the call; if that differs
                    // from handler2, another thread changed it first and the loop retries from
                    // that newer value.
                    _eventPerforming = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventPerforming, handler3, handler2);
                }
                while (_eventPerforming != handler2);
            }
            // Same retry loop as add but with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list as it is, and removing the last one stores null.
            remove
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventPerforming = this._eventPerforming;
                do
                {
                    handler2 = _eventPerforming;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Remove(handler2, value);
                    _eventPerforming = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventPerforming, handler3, handler2);
                }
                while (_eventPerforming != handler2);
            }
        }

        /// <summary>
        /// Sits in slot 3 of _indirectEventCallers, so a command holding that array can raise
        /// CommandPerforming for itself; the history is not changed here.
        /// </summary>
        protected void RaisePerformingEvent(UserCommand CommandPerforming)
        {
            // With no subscribers the field is null and nothing is raised.
            if (!Object.ReferenceEquals(null, this._eventPerforming))
            {
                // Handlers run while holding the monitor of the current delegate object, so two
                // threads raising this event at once call them one after another; a subscription
                // made meanwhile installs a new delegate object and therefore a different lock.
                lock (this._eventPerforming)
                {
                    // The sender is the history and the args wrap the given command; an exception
                    // from a handler propagates to whoever called this method.
                    this._eventPerforming(this, new CommandPerformArgs(CommandPerforming));
                }
            }
        }
        #endregion

        #region CommandPerformed

        /// <summary>
        /// Not serialized, like the other event fields.
        /// </summary>
        [NonSerialized]
        private EventHandler<CommandPerformArgs> _eventPerformed;

        /// <summary> Событие выполнения пользовательской операции </summary>
        public event EventHandler<CommandPerformArgs> CommandPerformed
        {
            // Same compare-exchange add loop as CommandPerforming.
            add
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventPerformed = this._eventPerformed;
                do
                {
                    handler2 = _eventPerformed;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Combine(handler2, value);
                    _eventPerformed = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventPerformed, handler3, handler2);
                }
                while (_eventPerformed != handler2);
            }
            // Same compare-exchange remove loop as CommandPerforming.
            remove
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventPerformed = this._eventPerformed;
                do
                {
                    handler2 = _eventPerformed;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Remove(handler2, value);
                    _eventPerformed = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventPerformed, handler3, handler2);
                }
                while (_eventPerformed != handler2);
            }
        }

        /// <summary>
        /// Within this class raised by RegisterCommandPerform, after the command is stored or, for
        /// a command that cannot be undone, after the history is dropped.
        /// </summary>
        protected void RaisePerformedEvent(UserCommand CommandPerformed)
        {
            if (!Object.ReferenceEquals(null, this._eventPerformed))
            {
                // Same null check and locking on the delegate object as RaisePerformingEvent.
                lock (this._eventPerformed)
                {
                    this._eventPerformed(this, new CommandPerformArgs(CommandPerformed));
                }
            }
        }
        #endregion

        #region EventUndoing

        /// <summary>
        /// Not serialized.
        /// </summary>
        [NonSerialized]
        private EventHandler<CommandPerformArgs> _eventUndoing;

        /// <summary> Событие отменяемой отмены пользовательской операции </summary>
        public event EventHandler<CommandPerformArgs> CommandUndoing
        {
            // Same compare-exchange add loop as CommandPerforming.
            add
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventUndoing = this._eventUndoing;
                do
                {
                    handler2 = _eventUndoing;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Combine(handler2, value);
                    _eventUndoing = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventUndoing, handler3, handler2);
                }
                while (_eventUndoing != handler2);
            }
            // Same compare-exchange remove loop as CommandPerforming.
            remove
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventUndoing = this._eventUndoing;
                do
                {
                    handler2 = _eventUndoing;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Remove(handler2, value);
                    _eventUndoing = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventUndoing, handler3, handler2);
                }
                while (_eventUndoing != handler2);
            }
        }

        /// <summary>
        /// Slot 4 of _indirectEventCallers; raises CommandUndoing for the given command without
        /// moving _indexBase.
        /// </summary>
        protected void RaiseUndoingEvent(UserCommand CommandUndoing)
        {
            if (!Object.ReferenceEquals(null, this._eventUndoing))
            {
                lock (this._eventUndoing)
                {
                    this._eventUndoing(this, new CommandPerformArgs(CommandUndoing));
                }
            }
        }
        #endregion

        #region EventUndone
        /// <summary>
        /// Not serialized.
        /// </summary>
        [NonSerialized]
        private EventHandler<CommandPerformArgs> _eventUndone;

        /// <summary> Событие отмены пользовательской операции </summary>
        public event EventHandler<CommandPerformArgs> CommandUndone
        {
            // Same compare-exchange add loop as CommandPerforming.
            add
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventUndone = this._eventUndone;
                do
                {
                    handler2 = _eventUndone;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Combine(handler2, value);
                    _eventUndone = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventUndone, handler3, handler2);
                }
                while (_eventUndone != handler2);
            }
            // Same compare-exchange remove loop as CommandPerforming.
            remove
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventUndone = this._eventUndone;
                do
                {
                    handler2 = _eventUndone;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Remove(handler2, value);
                    _eventUndone = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventUndone, handler3, handler2);
                }
                while (_eventUndone != handler2);
            }
        }

        /// <summary>
        /// Within this class raised by RegisterCommandUndo after _indexBase has been updated, so
        /// handlers see the new position.
        /// </summary>
        protected void RaiseUndoneEvent(UserCommand CommandUndone)
        {
            if (!Object.ReferenceEquals(null, this._eventUndone))
            {
                lock (this._eventUndone)
                {
                    this._eventUndone(this, new CommandPerformArgs(CommandUndone));
                }
            }
        }
        #endregion

        #region EventRedoing

        /// <summary>
        /// Not serialized.
        /// </summary>
        [NonSerialized]
        private EventHandler<CommandPerformArgs> _eventRedoing;

        /// <summary> Событие отменяемого восстановления пользовательской операции </summary>
        public event EventHandler<CommandPerformArgs> CommandRedoing
        {
            // Same compare-exchange add loop as CommandPerforming.
            add
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventRedoing = this._eventRedoing;
                do
                {
                    handler2 = _eventRedoing;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Combine(handler2, value);
                    _eventRedoing = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventRedoing, handler3, handler2);
                }
                while (_eventRedoing != handler2);
            }
            // Same compare-exchange remove loop as CommandPerforming.
            remove
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventRedoing = this._eventRedoing;
                do
                {
                    handler2 = _eventRedoing;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Remove(handler2, value);
                    _eventRedoing = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventRedoing, handler3, handler2);
                }
                while (_eventRedoing != handler2);
            }
        }

        /// <summary>
        /// Slot 5 of _indirectEventCallers; raises CommandRedoing for the given command without
        /// moving _indexBase.
        /// </summary>
        protected void RaiseRedoingEvent(UserCommand CommandRedoing)
        {
            if (!Object.ReferenceEquals(null, this._eventRedoing))
            {
                lock (this._eventRedoing)
                {
                    this._eventRedoing(this, new CommandPerformArgs(CommandRedoing));
                }
            }
        }
        #endregion

        #region EventRedone

        /// <summary>
        /// Not serialized.
        /// </summary>
        [NonSerialized]
        private EventHandler<CommandPerformArgs> _eventRedone;

        /// <summary> Событие восстановления пользовательской операции </summary>
        public event EventHandler<CommandPerformArgs> CommandRedone
        {
            // Same compare-exchange add loop as CommandPerforming.
            add
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventRedone = this._eventRedone;
                do
                {
                    handler2 = _eventRedone;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Combine(handler2, value);
                    _eventRedone = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventRedone, handler3, handler2);
                }
                while (_eventRedone != handler2);
            }
            // Same compare-exchange remove loop as CommandPerforming.
            remove
            {
                EventHandler<CommandPerformArgs> handler2;
                EventHandler<CommandPerformArgs> _eventRedone = this._eventRedone;
                do
                {
                    handler2 = _eventRedone;
                    EventHandler<CommandPerformArgs> handler3 = (EventHandler<CommandPerformArgs>)Delegate.Remove(handler2, value);
                    _eventRedone = System.Threading.Interlocked.CompareExchange<EventHandler<CommandPerformArgs>>(ref this._eventRedone, handler3, handler2);
                }
                while (_eventRedone != handler2);
            }
        }

        /// <summary>
        /// Within this class raised by RegisterCommandRedo after _indexBase has been updated.
        /// </summary>
        protected void RaiseRedoneEvent(UserCommand CommandRedone)
        {
            if (!Object.ReferenceEquals(null, this._eventRedone))
            {
                lock (this._eventRedone)
                {
                    this._eventRedone(this, new CommandPerformArgs(CommandRedone));
                }
            }
        }
        #endregion

        #region EventChanged

        /// <summary>
        /// Not serialized.
        /// </summary>
        [NonSerialized]
        private EventHandler _eventChanged;

        /// <summary> Событие изменения истории пользовательских операций </summary>
        public event EventHandler Changed
        {
            // Same compare-exchange add loop, using the non-generic EventHandler type.
            add
            {
                EventHandler handler2;
                EventHandler _eventChanged = this._eventChanged;
                do
                {
                    handler2 = _eventChanged;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    _eventChanged = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._eventChanged, handler3, handler2);
                }
                while (_eventChanged != handler2);
            }
            // Same compare-exchange remove loop, using the non-generic EventHandler type.
            remove
            {
                EventHandler handler2;
                EventHandler _eventChanged = this._eventChanged;
                do
                {
                    handler2 = _eventChanged;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    _eventChanged = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._eventChanged, handler3, handler2);
                }
                while (_eventChanged != handler2);
            }
        }

        /// <summary>
        /// Raised after each successful Register call and after Clear; the args carry no data, so
        /// the new state has to be read from the history's properties.
        /// </summary>
        protected void RaiseChangedEvent()
        {
            if (!Object.ReferenceEquals(null, this._eventChanged))
            {
                lock (this._eventChanged)
                {
                    this._eventChanged(this, new EventArgs());
                }
            }
        }
        #endregion

        /// <summary>
        /// Callbacks handed to registered commands, with positions fixed by the constructor: 0
        /// perform, 1 undo, 2 redo, and 3 to 5 raise the Performing, Undoing and Redoing events.
        /// </summary>
        protected RaiseFunction[] _indirectEventCallers;
        #endregion
        #region Методы

        /// <summary>
        /// Binds every callback to this instance, which lets a command holding the array reach
        /// these protected methods.
        /// </summary>
        public CommandHistory()
        {
            // Reordering these entries changes what each index does for every holder of the array.
            this._indirectEventCallers = new RaiseFunction[] { 
				new RaiseFunction(this.RegisterCommandPerform), 
				new RaiseFunction(this.RegisterCommandUndo), 
				new RaiseFunction(this.RegisterCommandRedo), 
				new RaiseFunction(this.RaisePerformingEvent), 
				new RaiseFunction(this.RaiseUndoingEvent), 
				new RaiseFunction(this.RaiseRedoingEvent) };
        }

        /// <summary> Доступ к определённой операции в списке </summary>
        public UserCommand this[Int32 ItemIndex]
        {
            // The index is relative to the cursor: with 5 commands and _indexBase 3, this[0] is
            // _history[3], the next to redo, and this[-1] is _history[2], the next to undo; an
            // index outside the list throws ArgumentOutOfRangeException.
            get { lock (this) return this._history[ItemIndex + this._indexBase]; }
        }

        /// <summary> Доступ к операции, которая будет отменена следующим вызовом Undo() </summary>
        public UserCommand UndoUserCommand
        {
            get
            {
                // Null when nothing is performed, that is, when _indexBase is 0.
                if (this._indexBase > 0) return this._history[this._indexBase - 1];
                else return null;
            }
        }
        /// <summary> Доступ к операции, которая будет восстановлена следующим вызовом Redo() </summary>
        public UserCommand RedoUserCommand
        {
            get 
            {
                // Null when _indexBase equals Count, that is, when every stored command is
                // performed.
                if (this._indexBase < this._history.Count) return this._history[this._indexBase];
                else return null;
            }
        }
        /// <summary> Доступ к последовательности операций, которые будут отменены следующими вызовами Undo()
        /// Порядок перечисления - от первых к последним </summary>
        public List<UserCommand> UndoUserCommands
        {
            get 
            {
                // A new list is built on each call, so changing it does not change the history.
                List<UserCommand> list = new List<UserCommand>();
                // Walks down from the cursor, most recent command first: with _indexBase 3 the
                // result is _history[2], [1], [0], the order in which repeated Undo() calls reach
                // them.
                for (Int32 Index = this._indexBase - 1; Index >= 0; --Index)
                {
                    list.Add(this._history[Index]);
                };
                return list;
            }
        }
        /// <summary> Доступ к последовательности операций, которые будут восстановлены следующими вызовами Redo()
        /// Порядок перечисления - от первых к последним </summary>
        public List<UserCommand> RedoUserCommands
        {
            get 
            {
                List<UserCommand> list = new List<UserCommand>();
                // Walks up from the cursor in the order repeated Redo() calls reach the commands;
                // the result is empty when _indexBase equals Count.
                for (Int32 Index = this._indexBase; Index < this._history.Count; ++Index)
                {
                    list.Add(this._history[Index]);
                };
                return list;
            }
        }

        /// <summary> Регистрация пользовательской операции. Возвращает методы, вызов которых внесёт UserCommand в историю.
        /// Пользователь может наследовать этот класс с целью повторной обработки событий изменения истории </summary>
        /// <param name="Command"> Операция пользователя, должна ссылаться на объект данного типа как на историю пользовательских операций.</param>
        /// <returns> Методы для изменения истории, либо null </returns>
        public RaiseFunction[] RegisterCommand(UserCommand Command)
        {
            lock (this)
            {
                // Hands out the callbacks only to a command whose History already points at this
                // instance; any other command gets null, and a null Command throws
                // NullReferenceException when History is read.
                if (Command.History == this) return this._indirectEventCallers;
                else return null;
            }
        }

        /// <summary> Внесение новой операции </summary>
        /// <param name="Command"> Новая операция </param>
        protected void RegisterCommandPerform(UserCommand Command)
        {
            // Checked before locking, so a null command never touches the history.
            if (Object.ReferenceEquals(Command, null)) throw new ArgumentNullException();
            lock (this)
            {
                // A command that ContainsByRE finds anywhere in _history, whether performed or
                // redoable, is rejected with ArgumentException before anything changes.
                if (ListExtensions.ContainsByRE(this._history, Command)) throw new ArgumentException();
                // A command that cannot be undone is not stored; the whole history is dropped
                // instead, so afterwards both CanBeUndone and CanBeRedone return false.
                if (!Command.CanUndo)
                {
                    this._history.Clear();
                    this._indexBase = 0;
                }
                else
                {
                    if (this._history.Count == this._indexBase)
                    {
                        // At the end of the list the command is simply appended.
                        this._history.Add(Command);
                    }
                    else
                    {
                        // Otherwise the redo tail is discarded and the command takes the slot at
                        // the cursor: with Count 5 and _indexBase 2, RemoveRange(3, 2) leaves 3
                        // entries, _history[2] is overwritten and _indexBase becomes 3, so nothing
                        // remains to redo.
                        this._history.RemoveRange(this._indexBase + 1, this._history.Count - this._indexBase - 1);
                        this._history[this._indexBase] = Command;
                    }
                    // In both branches the cursor ends just past the new command, which thereby
                    // becomes UndoUserCommand.
                    this._indexBase++;
                }
                // Both events are raised while lock(this) is held and after the history is
                // updated; an exception from a handler reaches the caller with the change already
                // made.
                this.RaisePerformedEvent(Command);
                this.RaiseChangedEvent();
            }
        }

        /// <summary> Регистрация отмены операции </summary>
        /// <param name="Command"> Отменённая операция </param>
        protected void RegisterCommandUndo(UserCommand Command)
        {
            if (Object.ReferenceEquals(Command, null)) throw new ArgumentNullException();
            lock (this)
            {
                // The command must not be among the redoable entries at _indexBase and above;
                // otherwise ArgumentException is thrown and nothing changes.
                for (Int32 I = this._indexBase; I < this._history.Count; I++)
                {
                    if (Object.ReferenceEquals(this._history[I], Command)) throw new ArgumentException();
                };
                // Only the cursor moves; the entry at _indexBase - 1 is not compared with Command.
                // At _indexBase 0 the cursor stays where it is, yet Undone and Changed are still
                // raised.
                if (this._indexBase > 0) this._indexBase--;
                this.RaiseUndoneEvent(Command);
                this.RaiseChangedEvent();
            }
        }

        /// <summary> Регистрация восстановления операции </summary>
        /// <param name="Command"> Восстановленная операция </param>
        protected void RegisterCommandRedo(UserCommand Command)
        {
            if (Object.ReferenceEquals(Command, null)) throw new ArgumentNullException();
            lock (this)
            {
                // The command must not be among the performed entries below the cursor; otherwise
                // ArgumentException is thrown and nothing changes.
                for (Int32 I = 0; I < this._indexBase; I++)
                {
                    if (Object.ReferenceEquals(this._history[I], Command)) throw new ArgumentException();
                };
                // Steps forward one position; when already at Count the cursor stays, but Redone
                // and Changed are still raised.
                if (this._indexBase < this._history.Count) this._indexBase++;
                this.RaiseRedoneEvent(Command);
                this.RaiseChangedEvent();
            }
        }

        /// <summary> Отменить несколько операций </summary>
        /// <param name="StepsCount"> Число шагов отмены операций </param>
        public void Undo(Int32 StepsCount)
        {
            // lock(this) is reentrant for the same thread, so a Register callback made from inside
            // Undo() on this thread can take it again.
            lock (this)
            {
                // More steps than performed commands throw ArgumentException before any command is
                // undone; a count of zero or less does nothing.
                if (this._indexBase < StepsCount) throw new ArgumentException();
                // Each pass re-reads _indexBase, so the loop moves to an earlier command only if
                // the Undo() call decrements _indexBase, which in this class RegisterCommandUndo
                // does; an exception from Undo() stops the loop with the earlier steps already
                // done.
                for (Int32 I = 0; I < StepsCount; I++) this._history[this._indexBase - 1].Undo();
            }
        }

        /// <summary> Восстановить несколько операций </summary>
        /// <param name="StepsCount"> Число шагов восстановления операций </param>
        public void Redo(Int32 StepsCount)
        {
            lock (this)
            {
                // At most Count - _indexBase steps are allowed: with 5 commands and _indexBase 3
                // that is 2, and 3 throws ArgumentException.
                if (StepsCount > this._history.Count - this._indexBase) throw new ArgumentException();
                // Like Undo, the loop moves on only if each Redo() call leads to
                // RegisterCommandRedo incrementing _indexBase.
                for (Int32 I = 0; I < StepsCount; I++) this._history[this._indexBase].Redo();
            }
        }

        /// <summary> Содержатся ли в истории операции для отмены? </summary>
        public Boolean CanBeUndone()
        {
            // Reads the history without taking lock(this).
            if (this._indexBase <= 0) return false;
            // Depends only on the most recent performed command reporting CanUndo; earlier
            // commands are not consulted.
            return this._history[this._indexBase - 1].CanUndo;
        }
        /// <summary> Содержатся ли в истории операции для восстановления? </summary>
        public Boolean CanBeRedone()
        {
            // True while at least one command lies at or after the cursor.
            return this._indexBase != this._history.Count;
        }

        /// <summary> Очищает историю </summary>
        public void Clear()
        {
            lock (this)
            {
                this._indexBase = 0;
                // A new list replaces the old one instead of clearing it, so the previous list
                // object is left as it was.
                this._history = new List<UserCommand>();
            }
            // Raised after the lock is released, unlike in the Register methods, and raised even
            // when the history was already empty.
            this.RaiseChangedEvent();
        }
    }
    #endregion
}
