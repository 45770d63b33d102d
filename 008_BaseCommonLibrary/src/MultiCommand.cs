using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Groups commands into one unit: they are performed in list order and undone in reverse order.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Команда , которая может включать несколько команд и при выполнении по очереди выполняет их
    /// </summary>
    public class MultiCommand : UserCommand
    {
        protected List<UserCommand> _commands = new List<UserCommand>();
        public List<UserCommand> Commands
        {
            get
            {
                return _commands;
            }
            set
            {
                _commands = value;
            }
        }

        public MultiCommand()
            : base()
        {
            _description = "Объединенная команда.";
        }

        public MultiCommand(CommandHistory History)
            : base(History)
        {
            _description = "Объединенная команда.";
        }

        /// <summary>
        /// Данную команду можно отменить, если все команды в коллекции можно отменить.
        /// </summary>
        public override bool CanUndo
        {
            get
            {
                if (object.ReferenceEquals(null, _commands))
                    return false;

                // A child is accepted only if it has no history of its own (History is null), so
                // that the individual commands are not recorded in history a second time. An empty
                // list counts as allowed.
                foreach (var command in _commands)
                    if (!object.ReferenceEquals(null, command.History))
                        return false;
                    else if (!command.CanUndo)
                        return false;

                return true;
            }
        }

        /// <summary>
        /// Данную команду можно выполнить, если все команды в коллекции можно выполнить.
        /// </summary>
        public override bool CanPerform
        {
            get
            {
                if (object.ReferenceEquals(null, _commands))
                    return false;

                foreach (var command in _commands)
                    if (!object.ReferenceEquals(null, command.History))
                        return false;
                    else if (!command.CanPerform)
                        return false;

                return true;
            }
        }

        /// <summary>
        /// Выполняет все команды в коллекции.
        /// </summary>
        protected override void PerformCore()
        {
            for (int i = 0; i < _commands.Count; i++)
            {
                UserCommand command = _commands[i];
                // If a child throws, the children before it stay performed and are not rolled back
                // here.
                command.Perform();
            }
        }

        /// <summary>
        /// Отменяет выполнение всех команд в коллекции.
        /// </summary>
        protected override void UndoCore()
        {
            // Undo goes in reverse order, so each child sees the list as it was right after that
            // child was performed.
            for (int i = _commands.Count - 1; i >= 0; i--)
            {
                UserCommand command = _commands[i];
                command.Undo();
            }
        }
    }
}
