using System;

namespace BaseCommonLibrary
{
    [Serializable]
    /// <summary>
    /// Команда вставки в позицию указанную в _targetIndex.
    /// </summary>
    public class ItemInsertion:ListCommand
    {
        /// <summary>
        /// TargetIndex must be between 0 and Count when Perform runs. Undo removes whatever sits at
        /// that index, without checking that it is the target.
        /// </summary>
        protected int _targetIndex = -1;
        public ItemInsertion()
            : base() { }

        public ItemInsertion(CommandHistory History, object owner) : base(History, owner) { }

        /// <summary>
        /// Задает позицию, куда вставлять объект.
        /// </summary>
        public int TargetIndex
        {
            get
            {
                return _targetIndex;
            }

            set
            {
                _targetIndex = value;
            }
        }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(_description))
                return _description;
            if (object.ReferenceEquals(_target, null))
                return "Команда добавления объекта в список";
            else
            {
                int typeIndex = Array.IndexOf(_englishClassNames, _target.GetType().ToString());
                string robjType = typeIndex >= 0 ? _russianClassNames[typeIndex] : _target.GetType().Name;
                return "Добавление " + robjType + ' ' + _target.ToString() + '.';
            }
        }
        /// <summary>
        /// вызов специфичного для класса добавления в любую позицию (_targetIndex), если ссылка на объект задана
        /// </summary>
        protected override void PerformCore()
        {
            base.PerformCore();

            if (!object.ReferenceEquals(_target, null))
                _container.GetType().GetMethod("Insert").Invoke(_container, new object[] { _targetIndex, _target });
        }
        /// <summary>
        /// вызов специфичного для класса удаления объекта из списка, если ссылка на добавленный объект была указана.
        /// </summary>
        protected override void UndoCore()
        {
            base.UndoCore();

            if (!object.ReferenceEquals(_target, null))
                _container.GetType().GetMethod("RemoveAt").Invoke(_container, new object[] { _targetIndex });
        }
    }
}
