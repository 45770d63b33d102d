using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Обеспечивает фильтрацию последовательности объектов заданного типа.
    /// </summary>
    /// <typeparam name="T">Тип объектов последовательности, к которой применяется фильтр</typeparam>
    public class Filter<T>: IFilter
    {
        /// <summary>
        /// Инициализирует фильтр.
        /// </summary>
        /// <param name="name">Имя фильтра</param>
        public Filter(string name, FilterMethod<T> match)
        {
            _match = match;
            _name = name;
        }

        /// <summary>
        /// Инициализирует фильтр.
        /// </summary>
        /// <param name="name">Имя условия.</param>
        /// <param name="joinByAnd">Соединять - через And или через Or.</param>
        /// <param name="filters">Фильтры обьединения</param>
        public Filter(string name, bool joinByAnd, IEnumerable<Filter<T>> filters)
        {
            _name = name;
            _joinByAnd = joinByAnd;
            if (!object.ReferenceEquals(null, filters))
                _filters.AddRange(filters);
            // Combined filter. With no children it matches everything. AND stops at the first
            // child that rejects the item, OR at the first that accepts it.
            _match = (item, filter) =>
            {
                // _filters is read at match time, so children added later through Filters take
                // part; the same applies to JoinByAnd.
                if (_filters.Count == 0)
                    return true;
                if (_joinByAnd)
                {
                    for (int i = 0; i < _filters.Count; i++)
                        try
                        {
                            if (!_filters[i].Match(item))
                                return false;
                        }
                        catch { return false;}
                    return true;
                }
                else
                {
                    for (int i = 0; i < _filters.Count; i++)
                        try
                        {
                            if (_filters[i].Match(item))
                                return true;
                        }
                        catch { return true;}
                    return false;
                }
            };
        }

        /// <summary>
        /// Инициализирует фильтр.
        /// </summary>
        /// <param name="name">Имя условия.</param>
        /// <param name="joinByAnd">Соединять - через And или через Or.</param>
        /// <param name="filters">Фильтры обьединения</param>
        public Filter(string name, bool joinByAnd, IEnumerable<IFilter> filters)
        {
            _name = name;
            _joinByAnd = joinByAnd;
            if (!object.ReferenceEquals(null, filters))
                _iFilters.AddRange(filters);
            // Same logic as the constructor above but over IFilter children, which receive the
            // item as object.
            _match = (item, filter) =>
            {
                if (_iFilters.Count == 0)
                    return true;
                if (_joinByAnd)
                {
                    for (int i = 0; i < _iFilters.Count; i++)
                        try
                        {
                            if (!_iFilters[i].Match(item))
                                return false;
                        }
                        catch { return false; }
                    return true;
                }
                else
                {
                    for (int i = 0; i < _iFilters.Count; i++)
                        try
                        {
                            if (_iFilters[i].Match(item))
                                return true;
                        }
                        catch { return true; }
                    return false;
                }
            };
        }
        /// <summary>
        /// Имя фильтра.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Контейнер пользовательских данных фильтра.
        /// </summary>
        public object Tag { get { return _tag; } set { _tag = value; } }
        /// <summary>
        /// Инвертирует результаты фильтра.
        /// </summary>
        public bool Invert { get { return _invert; } set { _invert = value; } }
        public List<Filter<T>> Filters { get { return _filters; } }
        public List<IFilter> IFilters { get { return _iFilters; } }
        /// <summary>
        /// Соединять - через And или через Or.
        /// </summary>
        public bool JoinByAnd { get { return _joinByAnd; } set { _joinByAnd = value; } }

        /// <summary>
        /// Параметры для формирования запроса к БД
        /// </summary>
        public SortedList<string, object> Parameters { get { return _parameters; } }

        /// <summary>
        /// Делегат, возвращающий признак о включении объекта в список.
        /// </summary>
        public FilterMethod<T> MatchMethod { get { return _match; } set { _match = value; } }
        /// <summary>
        /// Always returns an empty string; Parameters is not used here.
        /// </summary>
        public string GetRequestCondition()
        {
            return "";
        }
        // Основной метод - отсеивающий элементы последовательности.
        public bool Match(T item)
        {
            // The two-argument constructor accepts null; the error surfaces only on the first
            // match.
            if (object.ReferenceEquals(null, _match))
                throw new Exception("_match не может равняться null.");
            if (!_invert)
                return _match(item, this);
            else
                return !_match(item, this);
        }
        // Основной метод - отсеивающий элементы последовательности.
        public List<T> GetSubList(List<T> items)
        {
            if (object.ReferenceEquals(null, _match))
                throw new Exception("_match не может равняться null.");
            if (object.ReferenceEquals(null, items))
                return null;
            List<T> list = new List<T>();
            if (_invert)
            {
                for (int i = 0; i < items.Count; i++)
                    if (!_match(items[i], this))
                        list.Add(items[i]);
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                    if (_match(items[i], this))
                        list.Add(items[i]);
            }
            return list;
        }

        /// <summary>
        /// Casts item to T, so an object of another type throws InvalidCastException; a combined
        /// filter that calls this catches it; joined by AND it returns false, by OR true.
        /// </summary>
        bool IFilter.Match(object item)
        {
            if (object.ReferenceEquals(null, _match))
                throw new Exception("_match не может равняться null.");
            if (!_invert)
                return _match((T)item, this);
            else
                return !_match((T)item, this);
        }

        List<object> IFilter.GetSubList(List<object> items)
        {
            if (object.ReferenceEquals(null, _match))
                throw new Exception("_match не может равняться null.");
            if (object.ReferenceEquals(null, items))
                return null;
            List<object> list = new List<object>();
            if (_invert)
            {
                for (int i = 0; i < items.Count; i++)
                    if (!_match((T)items[i], this))
                        list.Add(items[i]);
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                    if (_match((T)items[i], this))
                        list.Add(items[i]);
            }
            return list;
        }

        protected FilterMethod<T> _match;
        protected string _name;
        protected object _tag;
        protected bool _invert;
        protected List<Filter<T>> _filters = new List<Filter<T>>();
        protected List<IFilter> _iFilters = new List<IFilter>();
        protected bool _joinByAnd = true;
        protected SortedList<string, object> _parameters = new SortedList<string, object>();
    }

    /// <summary>
    /// Обеспечивает фильтрацию последовательности объектов произвольного типа.
    /// </summary>
    public class Filter : Filter<object>
    {
        /// <summary>
        /// Инициализирует фильтр.
        /// </summary>
        /// <param name="name">Имя фильтра</param>
        public Filter(string name, FilterMethod<object> match)
            : base(name, match)
        {
        }

        /// <summary>
        /// Инициализирует фильтр.
        /// </summary>
        /// <param name="name">Имя условия.</param>
        /// <param name="joinByAnd">Соединять - через And или через Or.</param>
        /// <param name="filters">Фильтры обьединения</param>
        public Filter(string name, bool joinByAnd, IEnumerable<Filter<object>> filters) : base(name, joinByAnd, filters) { }

        /// <summary>
        /// Инициализирует фильтр.
        /// </summary>
        /// <param name="name">Имя условия.</param>
        /// <param name="joinByAnd">Соединять - через And или через Or.</param>
        /// <param name="filters">Фильтры обьединения</param>
        public Filter(string name, bool joinByAnd, IEnumerable<IFilter> filters) : base(name, joinByAnd, filters) { }

    }

    public class DateTimeFilter<T>:Filter<T>
    {
        public DateTimeFilter(string name, GetDateTimeMethod<T> getDateTimeMethod, DateTime more, DateTime less)
            : base(name, null)
        {
            _more = more;
            _less = less;
            _getDateTimeMethod = getDateTimeMethod;
            // Both bounds are inclusive: with More 10:00 and Less 12:00, 10:00 and 12:00 match. If
            // More is later than Less, nothing matches. The date delegate is the constructor
            // argument, so later setting GetDateTimeMethod does not change matching.
            _match = (item, filter) =>
            {
                DateTime d = getDateTimeMethod(item);
                // Reads _more and _less at match time, so changes through More and Less take
                // effect at once.
                return _more <= d && d <= _less;
            };
        }

        /// <summary>
        /// Время в диапазоне которого должен находится объект.
        /// </summary>
        public DateTime More { get { return _more; } set { _more = value; } }
        /// <summary>
        /// Время в диапазоне которого должен находится объект.
        /// </summary>
        public DateTime Less { get { return _less; } set { _less = value; } }
        public GetDateTimeMethod<T> GetDateTimeMethod { get { return _getDateTimeMethod; } set { _getDateTimeMethod = value; } }

        protected DateTime _more;
        protected DateTime _less;
        protected GetDateTimeMethod<T> _getDateTimeMethod;
    }
}
