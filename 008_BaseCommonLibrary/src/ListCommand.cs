using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Base class for commands that change one typed generic list. Container must be set before
    /// Target, because the Target check reads the generic argument of Container.
    /// </summary>
    [Serializable]
  /// <summary>
    /// Класс, от которого наследуются команды работы со списками и однотипными объектами.
    /// </summary>
    public class ListCommand: UserCommand
    {
        protected object _target;
        protected System.Collections.IList _container;
        protected object _owner;

        /// <summary>
        /// Конструктор без параметров для создания объектов в рефлексии.
        /// </summary>
        public ListCommand() : base() { }

        /// <summary>
        /// Конструктор с параметрами, принимающий владельца объекта
        /// </summary>
        /// <param name="History">Ссылка на менеджер команд.</param>
        /// <param name="owner">Объект, которому принадлежит список.</param>
        public ListCommand (CommandHistory History, object owner)
            : base(History)
        { _owner = owner; }

        /// <summary>
        /// Объект, с которым работает наша команда.
        /// </summary>
        public object Target
        {
            get
            {
                lock (this)
                {
                    return _target;
                }
            }
            set
            {
                lock (this)
                {
                    if (object.ReferenceEquals(value, null))
                        throw new ArgumentNullException("value", "Значение этого свойства не может быть установлено в null.");
                    // Write-once rule: setting the same reference again is allowed, but any other
                    // value throws.
                    if (!object.ReferenceEquals(_target, null) && !object.ReferenceEquals(value, _target))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");

                    // The exact type or a subclass of the list element type is accepted. Interface
                    // or implementation matches do not count.
                    if (_container.GetType().GetGenericArguments()[0] == value.GetType() || value.GetType().IsSubclassOf(_container.GetType().GetGenericArguments()[0]))
                        _target = value;
                    else
                        throw new ArgumentException("Недопустимый тип объекта Target");
                    ;
                }
            }
        }

        /// <summary>
        /// Список всех типов, с которыми работает система.
        /// </summary>
        protected static string[] _englishClassNames = new string[] { "ZENDALOR.Coordinate", "ZENDALOR.NamedPoint", "ZENDALOR.FlightPoint", "ZENDALOR.Airport",
            "ZENDALOR.Trace", "ZENDALOR.ClosingInterval", "ZENDALOR.Route", "ZENDALOR.PlaneAltitude", "ZENDALOR.Sector", "ZENDALOR.RestrictedZone" };

        protected static string[] _russianClassNames = new string[] { "координаты", "точки", "точки рейса", "аэродрома", "трассы", "объекта", "маршрута", "эшелона", "сектора", "запретная зона" };

        /// <summary>
        /// Свойство, которое содержит коллекцию с нашим объектом.
        /// В этом свойстве передается коллекция, с объектом который указан в свойстве Target
        /// conteiner должен быть типизированным классом List<..>
        /// </summary>
        public System.Collections.IList Container
        {
            get
            {
                lock (this)
                {
                    return _container;
                }
            }
            set
            {
                lock (this)
                {
                    // Unlike Target, a null value here is silently ignored instead of throwing.
                    if (object.ReferenceEquals(value, null))
                        return;
                    if (!object.ReferenceEquals(_container, null) && !object.ReferenceEquals(value, _container))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");

                    System.Type t = value.GetType();
                    if (t.IsGenericType)
                    {
                        if (t.GetGenericArguments().Length == 1)
                        {
                            // The element type is matched by its full name against
                            // _englishClassNames, so a type outside that table is refused even
                            // when it is a valid list type.
                            if (Array.IndexOf(_englishClassNames, t.GetGenericArguments()[0].FullName) >= 0)
                                _container = value;
                            else
                                throw new ArgumentException("Тип T в System.Collections.Generic.List <T> недопустим.", "value");
                        }
                        else
                            throw new ArgumentException("Недопустимое число родовых параметров в System.Collections.Generic.List <T>.", "value");
                    }
                    else
                        throw new ArgumentException("Тип контейнера не родовой.", "value");
                    ;
                }
            }
        }

        /// <summary>
        /// Свойство , которое может содержать ссылку на объект со списком
        /// данной команды , чтобы охватывать историю отдельно отдельным объектам
        /// </summary>
        public object Owner { get { return _owner; } set { _owner = value; } }

        /// <summary>
        /// В данном классе ничего не делает
        /// </summary>
        protected override void PerformCore()
        { }

        /// <summary>
        /// В данном классе ничего не делает
        /// </summary>
        protected override void UndoCore()
        { }
    }
}
