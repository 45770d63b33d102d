/*
 * Removes the Target object from its Container and puts it back on undo, so the list order is
 * restored. PerformCore finds the object by reference, stores its index in _targetIndex and calls
 * the container's RemoveAt through reflection. UndoCore reads that index back, so undo relies on
 * the list being as the deletion left it. With a null Target neither step touches the list.
 */
using System;

namespace BaseCommonLibrary
{
    [Serializable]
    /// <summary>
    /// Команда удаления объекта из списка.
    /// </summary>
    public class ItemDeletion : ListCommand
    {
        /// <summary>
        /// Position the target held when it was last removed; it stays -1 until PerformCore finds
        /// the target.
        /// </summary>
        protected int _targetIndex = -1;

        public ItemDeletion()
            : base() { }

        public ItemDeletion(CommandHistory History, object owner)
            : base(History, owner) { }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(_description))
                return _description;
            if (object.ReferenceEquals(_target, null))
                return "Команда удаления объекта из списка";
            else
            {
                // A type name missing from _englishClassNames falls back to the full type name
                // here, not the short Name that ItemAddition uses.
                int typeIndex = Array.IndexOf(_englishClassNames, _target.GetType().ToString());
                string robjType = typeIndex >= 0 ? _russianClassNames[typeIndex] : _target.GetType().ToString();
                string robj = "";
                if (!object.ReferenceEquals(null, _target)) robj = _target.ToString();
                return "Удаление " + robjType + ' ' + robj + '.';
            }
        }

        /// <summary>
        /// вызов специфичного для класса удаления , при этом сохраняем позицию удаления у себя в классе, чтобы потом при отмене указать этот же индекс
        /// </summary>
        protected override void PerformCore()
        {
            base.PerformCore();

            if (!object.ReferenceEquals(_target, null))
            {
                // Reset before each search so a redo records the target's current position, not a
                // stale one.
                _targetIndex = -1;
                for (int i = 0; i < _container.Count; i++)
                {
                    object itemInList = _container[i];
                    if (object.ReferenceEquals(itemInList, _target))
                    {
                        _targetIndex = i;
                        break;
                    }
                }

                // If the target is not in the list, the command throws and the list is left
                // unchanged.
                if (_targetIndex == -1)
                {
                    throw new Exception("При выполнении команды ItemDeletion _target в контейнере не найден.");
                }
                _container.GetType().GetMethod("RemoveAt").Invoke(_container, new object[] { _targetIndex });
            }
        }
        /// <summary>
        /// в случае отмены вставление в нужную позицию
        /// </summary>
        protected override void UndoCore()
        {
            base.UndoCore();

            if (!object.ReferenceEquals(_target, null))
            {
                // Example: deleting c from [a, b, c] stores 2 and leaves Count 2, so undo appends
                // c with Add; deleting b stores 1, and Insert(1, b) rebuilds [a, b, c].
                if (_container.Count == _targetIndex)
                    _container.GetType().GetMethod("Add").Invoke(_container, new object[] { _target });
                else
                    try
                    {
                        _container.GetType().GetMethod("Insert").Invoke(_container, new object[] { _targetIndex, _target });
                    }
                    catch (Exception ex)
                    {
                        // An exception from the reflected Insert is logged and not rethrown, so
                        // the undo finishes without the item back in the list.
                        Utils.Log.Add(ex);
                    }

            }
        }
    }
}
