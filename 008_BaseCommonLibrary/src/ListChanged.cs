/*
 * Replaces a container's whole contents. PerformCore clears it and refills it with NewItems in
 * order, and UndoCore clears it and refills it with OldItems. Each list is read when its step
 * runs, and items go in through the Add method found by reflection on the container's runtime
 * type, so they must fit its element type. A null list leaves the container empty after the clear.
 */
using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
    [Serializable]
    /// <summary>
    /// Команда , которая меняет состояние списка на списка из новых элементов.
    /// </summary>
    public class ListChanged : ListCommand
    {
        /// <summary>
        /// The list is held by reference, not copied, so edits made to an assigned list before Undo
        /// change what Undo restores.
        /// </summary>
        protected List<object> _oldItems = new List<object>();
        public List<object> OldItems
        {
            get
            {
                return _oldItems;
            }
            set
            {
                _oldItems = value;
            }
        }

        protected List<object> _newItems = new List<object>();
        public List<object> NewItems
        {
            get
            {
                return _newItems;
            }
            set
            {
                _newItems = value;
            }
        }

        public ListChanged()
            : base()
        {
            // Set so the inherited ToString shows this text unless Description is replaced.
            _description = "Команда изменения списка";
        }

        public ListChanged(CommandHistory History, object owner)
            : base(History, owner)
        {
            _description = "Команда изменения списка";
        }
        /// <summary>
        /// Очищает контейнер и добавляет коллекцию _newItems в контейнер.
        /// </summary>
        protected override void PerformCore()
        {
            base.PerformCore();

            _container.GetType().GetMethod("Clear").Invoke(_container, new object[] { });
            if (!object.ReferenceEquals(null, _newItems))
            {
                foreach (var item in _newItems)
                    _container.GetType().GetMethod("Add").Invoke(_container, new object[] { item });
            }
        }
        /// <summary>
        /// Очищает контейнер и добавляет коллекцию _oldItems в контейнер.
        /// </summary>
        protected override void UndoCore()
        {
            base.UndoCore();
            _container.GetType().GetMethod("Clear").Invoke(_container, new object[] { });
            if (!object.ReferenceEquals(null, _oldItems))
            {
                foreach (var item in _oldItems)
                    _container.GetType().GetMethod("Add").Invoke(_container, new object[] { item });
            }
        }
    }
}
