using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Сортированный отслеживаемый список
  /// </summary>
  [Serializable]
  public class SortedEventedList<T> : EventedList<T> where T : IComparable, ISerializable
  {
    /// <summary>
    /// Сравнитель элементов
    /// </summary>
    protected IComparer<T> _comparer;

    /// <summary>
    /// Конструктор
    /// </summary>
    public SortedEventedList()
    {
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    public SortedEventedList(int Capacity)
      : base(Capacity)
    {
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    public SortedEventedList(IEnumerable<T> collection)
      : base(collection)
    {
      // Items from the collection are sorted once here; later additions keep order by inserting in
      // place.
      Sort();
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    protected SortedEventedList(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Сериализация 
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// Обработчик десериализации
    /// </summary>
    [OnDeserialized]
    protected void OnDeserializedMethod(StreamingContext context)
    {
    }

    /// <summary>
    /// Индексатор
    /// </summary>
    public override T this[int index]
    {
      get
      {
        // Items cannot be assigned by index, because that could break the order.
        return _list[index];
      }
      set
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Сравнитель элементов
    /// </summary>
    public IComparer<T> Comparer
    {
      get { return _comparer; }
      set
      {
        _comparer = value;
        // Replacing the comparer re-sorts the existing items so they match the new order.
        Sort();
      }
    }

    /// <summary>
    /// Внутренний список
    /// </summary>
    public override List<T> List
    {
      get
      {
        return base.List;
      }
      set
      {
        base.List = value;
        // An assigned list is sorted at once so the order invariant holds.
        Sort();        
      }
    }

    /// <summary>
    /// Добавляет элемент в конец списка
    /// </summary>
    public override void Add(T item)
    {
      // Duplicates are skipped only when unique items are required.
      if (_onlyUniqueItems && _list.Contains(item))
        return;
      int i = 0;

      // Linear search for the first item not smaller than the new one, so equal items keep
      // insertion order.
      if (this._comparer == null)
        while (i < _list.Count && item.CompareTo(_list[i]) > 0) 
          i++;
      else
        while (i < _list.Count && _comparer.Compare(item, _list[i]) > 0) 
          i++;

      // Calls the base Insert directly because the overridden Insert in this class throws.
      base.Insert(i, item);
    }

    /// <summary>
    /// Добавляет в конец список элементов
    /// </summary>
    public override void AddRange(IEnumerable<T> collection)
    {
      // Batches the additions so listeners get one update instead of one per item.
      BeginUpdate();
      foreach (var item in collection)
        Add(item);
      EndUpdate();
    }

    /// <summary>
    /// Сортирует список
    /// </summary>
    public override void Sort()
    {
      if (_comparer != null)
        base.Sort(_comparer);
      else
        base.Sort();
    }

    /// <summary>
    /// Сортирует список
    /// </summary>
    public override void Sort(IComparer<T> comparer)
    {
      // The passed comparer is kept and used by later Add calls, not only for this sort.
      _comparer = comparer;
      this.Sort();
    }

    /// <summary>
    /// Вставляет элемент (не реализовано для данного класса)
    /// </summary>
    public override void Insert(int index, T item)
    {
      // Positional insertion and reversal are refused because they would break the sorted order.
      throw new NotImplementedException();
    }

    /// <summary>
    /// Разворачивает список (не реализовано для данного класса)
    /// </summary>
    public override void Reverse()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Разварачивает список  (не реализовано для данного класса)
    /// </summary>
    public override void Reverse(int index, int count)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Сортирует список (не реализовано для данного класса)
    /// </summary>
    public override void Sort(Comparison<T> comparison)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Сортирует список  (не реализовано для данного класса)
    /// </summary>
    public override void Sort(int index, int count, IComparer<T> comparer)
    {
      throw new NotImplementedException();
    }
  }
}
