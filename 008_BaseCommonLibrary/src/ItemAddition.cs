using System;

namespace BaseCommonLibrary
{
    [Serializable]
    /// <summary>
    /// Команда добавления объекта в список.
    /// </summary>
    public class ItemAddition:ListCommand
    {
        public ItemAddition()
            : base() 
        { 
        }

        public ItemAddition (CommandHistory History, object owner) 
            : base(History, owner) { }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(_description))
                return _description;
            if (object.ReferenceEquals(_target, null))
                return "Команда добавления объекта в список";
            else
            {
                // A target type missing from _englishClassNames gives IndexOf = -1, and then
                // the type's own name is used instead.
                int typeIndex = Array.IndexOf (_englishClassNames, _target.GetType().ToString());
                string robjType = typeIndex >= 0 ? _russianClassNames[typeIndex] : _target.GetType().Name;
                return "Добавление " + robjType + ' ' + _target.ToString() + '.';
            }
        }

        /// <summary>
        /// вызов специфичного для класса добавления, если ссылка на объект задана
        /// </summary>
        protected override void  PerformCore()
        {
 	        base.PerformCore();

            // List methods are called through reflection on the runtime type, so typed List<T>.Add
            // runs rather than IList.Add.
            if (!object.ReferenceEquals (_target, null))
                _container.GetType().GetMethod ("Add").Invoke (_container, new object[]{_target});
        }

        /// <summary>
        /// вызов специфичного для класса удаления объекта из списка, если ссылка на добавленный объект была указана.
        /// </summary>
        protected override void UndoCore()
        {
 	        base.UndoCore();
            if (!object.ReferenceEquals(_target, null))
            {
                int delPos = -1;
                // The object is matched by reference, not by Equals, so an equal copy in the list
                // is never removed by mistake. The first matching occurrence is removed.
                for (int i = 0; i < _container.Count; i++)
                {
                    object itemInList = _container[i];
                    if (object.ReferenceEquals(itemInList, _target))
                    {
                        delPos = i;
                        break;
                    }
                }
                if (delPos == -1)
                    throw new Exception ("При выполнении отмены команды ItemAddition _target в контейнере не найден.");
                _container.GetType().GetMethod ("RemoveAt").Invoke(_container, new object[] { delPos });
            }
        }
    }
}
