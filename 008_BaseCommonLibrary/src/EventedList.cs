using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace BaseCommonLibrary
{
	/// <summary>Простой EventedList для дальнейшего применения при serialize</summary>
	[Serializable]
	public class EventedList<T>: IEventedList, IList, IList<T>, ISerializable
	{
		#region fields
		/// <summary>Основной список</summary>
		protected List<T> _list;
		/// <summary>Параметр контроллирующий выполнение повторных операций</summary>
		protected bool _inUpdateMode;
		/// <summary>Флаг изменения</summary>
		protected bool _changed;
		/// <summary>Признак того, что все элементы в _list уникальны</summary>
		protected bool _onlyUniqueItems;
		/// <summary>Ключ для установки / снятия проверки изменений в UtilsServiceDictionary, 
		/// если List был изменен путем использования собственных методов</summary>
		protected string _keyForCheckChangesInUtilsServiceDictionary;
		/// <summary>Параметр, показывающий надо ли генерить событие проиcхождения изменения списка</summary>
		protected bool _allowRaiseEvents = true;
		/// <summary>Изменения, накопленные во время пакетной обработки</summary>
		protected readonly List<ListEventArgs> _changes = new List<ListEventArgs>();
		#endregion fields

		#region Events
		/// <summary>Событие изменения списка</summary>
		[field: NonSerialized]
		public event EventHandler<ListEventArgs> Changed;
		/// <summary>Событие, возникающее после обработки изменения списка</summary>
		[field: NonSerialized]
		public event EventHandler<ListEventArgs> AfterChanged;

		/// <summary>Генерирует события изменения списка либо накапливает изменения во время пакетной обработки</summary>
		protected void RaiseChangedEvent(ListEventArgs args)
		{
			// When events are switched off the change is dropped entirely, not queued, so a batch
			// that ends later will not report it.
			if(!_allowRaiseEvents) return;
			// Inside a batch the change is only recorded; subscribers hear about it once, from
			// EndUpdate.
			if(_inUpdateMode)
			{
				_changed = true;
				AddChanges(args);
				return;
			}
			// Changed always fires before AfterChanged, so handlers of AfterChanged can rely on
			// Changed handlers having run.
			if(!ReferenceEquals(null, Changed)) Changed(this, args);
			if(!ReferenceEquals(null, AfterChanged)) AfterChanged(this, args);
		}
		/// <summary>Добавляет изменение в список накопленных изменений</summary>
		protected void AddChanges(ListEventArgs args)
		{
			// The queue keeps a pure run of Add and AddRange notices so EndUpdate can merge them
			// into one AddRange; any other kind of change collapses the whole queue into a single
			// SyncRequired.
			if(_changes.Count == 0)
			{
				_changes.Add(args);
				return;
			}
			// If an earlier entry is not an add, the queue is reset to one SyncRequired entry
			// before the new change is considered.
			for(int i = 0; i < _changes.Count; i++)
				if(_changes[i].Operation != ListOperation.Add && _changes[i].Operation != ListOperation.AddRange)
				{
					_changes.Clear();
					_changes.Add(new ListEventArgs(ListOperation.SyncRequired, null, -1));
					break;
				}
			// Once the queue holds SyncRequired nothing more detailed can be reported, so later
			// changes are ignored.
			if(_changes[0].Operation == ListOperation.SyncRequired) return;
			if(args.Operation == ListOperation.Add || args.Operation == ListOperation.AddRange)
			{
				_changes.Add(args);
				return;
			}
			// A non-add change after a run of adds means the merged notice would be wrong, so the
			// whole batch is reported as SyncRequired.
			_changes.Clear();
			_changes.Add(new ListEventArgs(ListOperation.SyncRequired, null, -1));
		}
		#endregion Events

		#region Constructors
		/// <summary>Простой EventedList для дальнейшего применения при serialize</summary>
		public EventedList()
		{
			_list = new List<T>();
		}
		/// <summary>Простой EventedList для дальнейшего применения при serialize</summary>
		public EventedList(IEnumerable<T> collection)
		{
			_list = new List<T>(collection);
		}
		/// <summary>Простой EventedList для дальнейшего применения при serialize</summary>
		public EventedList(int capacity)
		{
			_list = new List<T>(capacity);
		}
		/// <summary>Простой EventedList для дальнейшего применения при serialize</summary>
		public EventedList(List<T> list)
		{
			// The given list is kept by reference, not copied; changes made to it from outside
			// raise no events.
			_list = list;
		}
		#endregion Constructors

		#region Serialization, Deserialization
		/// <summary>Private- и protected-элементы типа EventedList&lt;T&gt; не сериализируются.<para> 
		/// Данный конструктор - стандартный для реализации интерфейса System.Runtime.Serialization.ISerializable
		/// Если возникаюут проблемы со свойствами, полями и т.п. добавляйте их в этот конструктор и GetObjectData </para></summary>
		protected EventedList(SerializationInfo info, StreamingContext context)
		{
			// The keys "a", "b" and "c" must match those written in GetObjectData; the event
			// queue, batch state and key field are not restored.
			_allowRaiseEvents = (Boolean)info.GetValue("a", typeof(Boolean));
			_onlyUniqueItems = (Boolean)info.GetValue("b", typeof(Boolean));
			// The constructor that takes SerializationInfo does not run field initializers, so
			// _allowRaiseEvents is restored here rather than left at its default.
			_list = (List<T>)info.GetValue("c", typeof(List<T>));
		}
		/// <summary>Стандартный метод для реализации интерфейса System.Runtime.Serialization.ISerializable 
		/// Если возникаюут проблемы со свойствами, полями и т.п. добавляйте их в этот метод и 
		/// protected EventedList(SerializationInfo info, StreamingContext context)</summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only these three values are written; subscribers are NonSerialized and are lost on a
			// round trip.
			info.AddValue("a", _allowRaiseEvents);
			info.AddValue("b", _onlyUniqueItems);
			info.AddValue("c", _list);
		}
		/// <summary>Protected-методы. Не добавить в сериализацию свойства, поля и т.п. если в классе-потомке присутствует 
		/// несериализируемый список. В этом случае списки описываются как, например, public new ObservableCollection&lt;StckPnl&gt; StckPnls
		/// и все ссылочные поля присоединяются после десериализации в protected OnDeserializedMethod</summary>
		[OnDeserialized()]
		protected void OnDeserializedMethod(StreamingContext context)
		{
		}
		#endregion Serialization, Deserialization

		#region Properties
		/// <summary>Ключ для установки / снятия проверки изменений в UtilsServiceDictionary, 
		/// если List был изменен путем использования собственных методов</summary>
		public string KeyForCheckChangesInUtilsServiceDictionary
		{
			get { return _keyForCheckChangesInUtilsServiceDictionary;}
			set { _keyForCheckChangesInUtilsServiceDictionary = value;}
		}

		/// <summary>Параметр контроллирующий выполнение повторных операций</summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool InUpdateMode
		{
			get { return _inUpdateMode; }
		}
		/// <summary>Параметр, показывающий надо ли генерить событие проиcхождения изменения списка</summary>
		public bool AllowRaiseEvents
		{
			get { return _allowRaiseEvents; }
			set { _allowRaiseEvents = value;}
		}
		/// <summary>Признак того, что все элементы в _list уникальны</summary>
		public bool OnlyUniqueItems
		{
			get
			{
				return _onlyUniqueItems;
			}
			set
			{
				// The assignment sits inside the condition, so turning the flag on removes
				// existing duplicates at once; turning it off leaves the list as it is.
				if((_onlyUniqueItems = value)) RemoveNotUniqueItems();
			}
		}

		/// <summary>Получает или задает размер ёмкости внутреннего списка. </summary>
		public int Capacity
		{
			get { return _list.Capacity; }
			set { _list.Capacity = value; }
		}
		/// <summary>Количество элементов в списке</summary>
		public int Count
		{
			get { return _list.Count; }
		}
		/// <summary>Внутренний список объектов, представляющий коллекцию</summary>
		public virtual List<T> List
		{
			get { return _list; }
			// A null value is replaced with an empty list so _list is never null through this
			// setter; the swap raises no event.
			set { _list = ReferenceEquals(null, value) ? new List<T>() : value; }
		}
		#endregion

		#region Implementation of ICollection
		/// <summary>Копирует элементы всего List в совместимый одномерный массив <see cref="Array"/> 
		/// указанных объекта, начиная с начала массива назначения.</summary>
		/// <param name="array">Одномерный массив <see cref="Array"/> с индексацией, начинающейся с нуля, 
		/// назначения элементов, скопированных из <see cref="ICollection"/>. Массив <see cref="Array"/> 
		/// должен иметь индексацию с нуля.</param>
		void ICollection.CopyTo(Array array, int index) { ((ICollection)_list).CopyTo(array, index); }

		/// <summary>Возвращает <see langword="true"/>, если доступ к <see cref="ICollection"/> 
		/// синхронизирован (потокобезопасен); в противном случае — <see langword="false"/>.</summary>
		public virtual bool IsSynchronized
		{
			get { return true; }
		}
		/// <summary>Возвращает объект, который может использоваться для синхронизации доступа к 
		/// <see cref="ICollection"/>.</summary>
		public virtual object SyncRoot
		{
			get { return this; }
		}
		/// <summary>Возвращает <see langword="false"/>: размер списка не фиксирован.</summary>
		public virtual bool IsFixedSize
		{
			get { return false; }
		}
		/// <summary>Возвращает <see langword="false"/>: список доступен для изменения.</summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}
		#endregion Implementation of ICollection

		#region Implementation of IList
		#region Implementation of IList<T>
		/// <summary>Получает или задает элемент в указанном индексе.</summary>
		/// <param name="index">Индекс элемента для получения или задания.</param>
		public virtual T this[int index]
		{
			get { return _list[index]; }
			// Setting by index raises no Changed event and does not check uniqueness.
			set { _list[index] = value; }
		}
		#region Данные методы не образуют события и не меняют коллекции. Они действуют им единоравно 
		/// <summary>Определяет, содержится ли в списке элемент с соответствующими условиями, заданными с помощью предиката.</summary>
		/// <param name="item">Проверяемый элемент.</param>
		/// <returns>Значение Returns trueif item найден в списке.</returns>
		public bool ContainsByRE(object item) { return Utils.ContainsByRE(_list, item); }
		/// <summary>Определяет, содержится ли в списке элемент с соответствующими условиями, заданными с помощью предиката.</summary>
		/// <param name="item">Проверяемый элемент.</param>
		/// <returns>Значение Returns trueif item найден в списке.</returns>
		public bool ContainsByRE(T item) { return Utils.ContainsByRE(_list, item); }
		/// <summary>Определяет, содержится ли в списке элемент с соответствующими условиями, заданными с помощью предиката.</summary>
		/// <param name="item">Проверяемый элемент.</param>
		/// <returns>Значение Returns trueif item найден в списке.</returns>
		public bool Contains(T item) { return _list.Contains(item); }
		/// <summary>Определяет, содержится ли в списке-коллекции элемент с параметрами, 
		/// заданными делегатом <paramref name="match"/>.</summary>
		/// <param name="match">Делегат, определяющий условия проверки искомых элементов.</param>
		/// <returns>Значение Returns trueif item List содержит один или несколько элементов, 
		/// соответствующих условиям указанного предиката; в противном случае — значение returns false.</returns>
		public bool Exists(Predicate<T> match) { return _list.Exists(match); }
		/// <summary>Определяет, соответствуют ли условиям, определенным указанным предикатом, 
		/// все элементы в списке<see cref="List">List</see></summary>
		/// <param name="match">Делегат, определяющий условия проверки искомых элементов.</param>
		public bool TrueForAll(Predicate<T> match) { return _list.TrueForAll(match); }
		/// <summary>Выполняет указанное действие над каждым элементом в списке.</summary>
		/// <param name="action">Делегат типа Action&lt;String&gt;</param>
		public void ForEach(Action<T> action) { _list.ForEach(action); }
		/// <summary>Возвращает поле <see cref="List"/>, завернутое в объект 
		/// типа <see cref="System.Collections.ObjectModel.ReadOnlyCollection&lt;T&gt;"/></summary>
		public ReadOnlyCollection<T> AsReadOnly() { return _list.AsReadOnly(); }
		/// <summary>Копирует элементы List в новый массив.</summary>
		public T[] ToArray() { return _list.ToArray(); }

		/// <summary>Задает размер ёмкости внутреннего массива для фактического числа 
		/// элементов по умолчанию при помощи установки свойства <see cref="Capacity"/> в List. </summary>
		public void TrimExcess() { _list.TrimExcess();	}

		/// <summary>Выполняет поиск элемента в диапазоне элементов отсортированного 
		/// <see cref="System.Collections.Generic.List&lt;T&gt;"/> 
		/// с использованием указанного интерфейса IComparer.</summary>
		/// <param name="index">Исходный индекс в диапазоне, в котором выполняется поиск.</param>
		/// <param name="count">Длина диапазона для поиска.</param>
		/// <param name="item">Искомый объект.</param>
		/// <param name="comparer">Реализация IComparer&lt;T&gt; для оценки элементов, 
		/// либо значение null, чтобы использовать компаратор по умолчанию — 
		/// Comparer&lt;T&gt;.Default.</param>
		/// <returns>
		///		<para>Индекс элемента item в отсортированном списке, если item найден; 
		///				в противном случае отрицательное число.</para>
		///		<para>Если item отсутствует, возвращаемое значение является побитовым дополнением 
		///				индекса следующего элемента, который больше item или, 
		///				если такого элемента нет, побитовым дополнением Count.</para>
		///		<para>Если несколько элементов соответствуют значению item, 
		///				возвращаемое значение может быть любым из соответствующих индексов, 
		///				т. е. возвращенное значение может не соответствовать первому вхождению item 
		///				для списка, не содержащего уникальных элементов.</para>
		/// </returns>
		public int BinarySearch(int index, int count, T item, IComparer<T> comparer) { return _list.BinarySearch(index, count, item, comparer); }
		/// <summary>Выполняет поиск всего отсортированного List по указанному интерфейсу IComparer&lt;T&gt;.</summary>
		public int BinarySearch(T item, IComparer<T> comparer) { return _list.BinarySearch(item, comparer); }
		/// <summary>Выполняет поиск всего отсортированного List по указанному интерфейсу IComparer&lt;T&gt;.</summary>
		public int BinarySearch(T item) { return _list.BinarySearch(item); }

		/// <summary>Ищет элемент, который соответствует условиям, заданным с помощью делегата Predicate&lt;T&gt;, в 
		/// указанном диапазоне элементов List, и возвращает отсчитываемый от нуля индекс первого найденного вхождения.</summary>
		/// <param name="startIndex">Отсчитываемый от нуля индекс, с которого следует начинать поиск.</param>
		/// <param name="count">Количество элементов в разделе для выполнения поиска.</param>
		/// <param name="match">Делегат Predicate&lt;T&gt;, который задает искомый диапазон элементов.</param>
		/// <returns>Отсчитываемый от нуля индекс первого появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int FindIndex(int startIndex, int count, Predicate<T> match) { return _list.FindIndex(startIndex, count, match); }
		/// <summary>Ищет элементы, удовлетворяющие условиям, определенным с помощью делегата Predicate&lt;T&gt;, в 
		/// диапазоне элементов List, начиная с указанного индекса и заканчивая последним элементом.</summary>
		/// <param name="startIndex">Отсчитываемый от нуля индекс, с которого следует начинать поиск.</param>
		/// <param name="match">Делегат Predicate&lt;T&gt;, который задает искомый диапазон элементов.</param>
		/// <returns>Отсчитываемый от нуля индекс первого появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int FindIndex(int startIndex, Predicate<T> match) { return _list.FindIndex(startIndex, match); }
		/// <summary>Ищет элементы, соответствующие условиям, определенным с помощью делегата Predicate&lt;T&gt; 
		/// внутри всего списка List.</summary>
		/// <param name="match">Делегат Predicate&lt;T&gt;, который задает искомый диапазон элементов.</param>
		/// <returns>Отсчитываемый от нуля индекс первого появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int FindIndex(Predicate<T> match) { return _list.FindIndex(match); }

		/// <summary>Ищет элемент, который соответствует условиям, заданным с помощью делегата Predicate&lt;T&gt;, в 
		/// указанном диапазоне элементов List, и возвращает отсчитываемый от нуля индекс последнего найденного вхождения.</summary>
		/// <param name="startIndex">Отсчитываемый от нуля индекс, с которого следует начинать поиск.</param>
		/// <param name="count">Количество элементов в разделе для выполнения поиска.</param>
		/// <param name="match">Делегат Predicate&lt;T&gt;, который задает искомый диапазон элементов.</param>
		/// <returns>Отсчитываемый от нуля индекс последнего появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int FindLastIndex(int startIndex, int count, Predicate<T> match) { return _list.FindLastIndex(startIndex, count, match); }
		/// <summary>Ищет элементы, удовлетворяющие условиям, определенным с помощью делегата Predicate&lt;T&gt;, в 
		/// диапазоне элементов List, начиная с начала и заканчивая указанным индексом.</summary>
		/// <param name="startIndex">Отсчитываемый от нуля индекс, с которого следует начинать поиск.</param>
		/// <param name="match">Делегат Predicate&lt;T&gt;, который задает искомый диапазон элементов.</param>
		/// <returns>Отсчитываемый от нуля индекс последнего появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int FindLastIndex(int startIndex, Predicate<T> match) { return _list.FindLastIndex(startIndex, match); }
		/// <summary>Ищет элементы, соответствующие условиям, определенным с помощью делегата Predicate&lt;T&gt; 
		/// внутри всего списка List.</summary>
		/// <param name="match">Делегат Predicate&lt;T&gt;, который задает искомый диапазон элементов.</param>
		/// <returns>Отсчитываемый от нуля индекс последнего появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int FindLastIndex(Predicate<T> match) { return _list.FindLastIndex(match); }

		/// <summary>Выполняет поиск по всему отсортированному списку- коллекции 
		/// с помощью стандартного компаратора для данного типа.</summary>
		/// <param name="item">Проверяемый элемент.</param>
		/// <returns>Отсчитываемый от нуля индекс первого появления в диапазоне элементов List, которые соответствуют 
		/// условиям, определенным делегатом match, если найден; в противном случае –1.</returns>
		public int IndexOf(T item) { return _list.IndexOf(item); }
		/// <summary>Выполняет поиск по всему отсортированному списку- коллекции 
		/// с помощью стандартного компаратора для данного типа.</summary>
		public int IndexOf(T item, int index) { return _list.IndexOf(item, index); }
		/// <summary>Выполняет поиск по всему отсортированному списку- коллекции 
		/// с помощью стандартного компаратора для данного типа.</summary>
		public int IndexOf(T item, int index, int count) { return _list.IndexOf(item, index, count); }

		/// <summary>Выполняет поиск по всему отсортированному списку- коллекции 
		/// с помощью стандартного компаратора для данного типа.</summary>
		public int LastIndexOf(T item) { return _list.LastIndexOf(item); }
		/// <summary>Выполняет поиск по всему отсортированному списку- коллекции 
		/// с помощью стандартного компаратора для данного типа.</summary>
		public int LastIndexOf(T item, int index) { return _list.LastIndexOf(item, index); }
		/// <summary>Выполняет поиск по всему отсортированному списку- коллекции 
		/// с помощью стандартного компаратора для данного типа.</summary>
		public int LastIndexOf(T item, int index, int count) { return _list.LastIndexOf(item, index, count); }

		/// <summary>Создает неглубокую копию диапазона элементов с указанными индексом и счетчиком.</summary>
		public List<T> GetRange(int index, int count) { return _list.GetRange(index, count); }
		/// <summary>Возвращает перечислитель для выполнения итераций по коллекциям..</summary>
		public List<T>.Enumerator GetEnumerator() { return _list.GetEnumerator(); }
		/// <summary>Возвращает перечислитель для выполнения итераций по коллекциям..</summary>
		IEnumerator<T> IEnumerable<T>.GetEnumerator() { return _list.GetEnumerator(); }
		/// <summary>Возвращает перечислитель для выполнения итераций по коллекциям..</summary>
		IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }

		/// <summary>Преобразует List всех элементов List&lt;T&gt; в элементы 
		/// List&lt;TOutput&gt; с помощью указанного преобразователя.</summary>
		/// <typeparam name="TOutput">Тип элементов целевого списка.</typeparam>
		/// <param name="converter">Делегат Converter&lt;TInput, TOutput&gt;, который преобразует каждый элемент из 
		/// одного типа в другой тип.</param>
		/// <returns></returns>
		public List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter) { return _list.ConvertAll<TOutput>(converter); }

		/// <summary>Производит поиск первого элемента, удовлетворяющего условию,
		/// заданному делегатом <paramref name="match"/> и возвращает его</summary>
		/// <param name="match">Делегат Predicate&lt;T&gt;, определяющий условия поиска целевого элемента.</param>
		/// <returns>null, если объект не найден</returns>
		public T Find(Predicate<T> match) { return _list.Find(match); }
		/// <summary>Производит поиск последнего вхождения элемента, удовлетворяющего условию,
		/// заданному делегатом <paramref name="match"/> и возвращает его</summary>
		/// <param name="match">Делегат Predicate&lt;T&gt;, определяющий условия поиска целевого элемента.</param>
		/// <returns>null, если объект не найден</returns>
		public T FindLast(Predicate<T> match) { return _list.FindLast(match); }
		/// <summary>Производит поиск всех элементов, удовлетворяющих условию,
		/// заданному делегатом <paramref name="match"/> и возвращает их</summary>
		/// <param name="match">Делегат Predicate&lt;T&gt;, определяющий условия поиска целевых элементов.</param>
		public List<T> FindAll(Predicate<T> match) { return _list.FindAll(match); }

		/// <summary>Копирует диапазон элементов List в совместимый одномерный <see cref="Array"/>, 
		/// начиная с определенного индекса целевого массива.</summary>
		/// <param name="index">Индекс элемента List, с которого начинается копирование.</param>
		/// <param name="array">Приемник элементов, одномерный массив <see cref="Array"/> 
		/// с индексацией с нуля, которые являются копиями элементов из <see cref="List"/>. Массив <see cref="Array"/> 
		/// должен иметь индексацию с нуля.</param>
		/// <param name="arrayIndex">Индекс отсчета в массиве <paramref name="array"/>, с 
		/// которого начинается операция копирования.</param>
		/// <param name="count">Количество клонируемых элементов.</param>
		public void CopyTo(int index, T[] array, int arrayIndex, int count) { _list.CopyTo(index, array, arrayIndex, count); }
		/// <summary>Копирует элементы всего List в совместимый одномерный <see cref="Array"/>, 
		/// начиная с определенного индекса целевого массива.</summary>
		/// <param name="array">Приемник элементов, одномерный массив <see cref="Array"/> 
		/// с индексацией с нуля, которые являются копиями элементов из <see cref="List"/>. Массив <see cref="Array"/> 
		/// должен иметь индексацию с нуля.</param>
		/// <param name="arrayIndex">Индекс отсчета в массиве <paramref name="array"/>, с 
		/// которого начинается операция копирования.</param>
		public void CopyTo(T[] array, int arrayIndex) { _list.CopyTo(array, arrayIndex); }
		/// <summary>Копирует элементы всего List в совместимый одномерный <see cref="Array"/>, 
		/// начиная с начала целевого массива.</summary>
		/// <param name="array">Приемник элементов, одномерный массив <see cref="Array"/> 
		/// с индексацией с нуля, которые являются копиями элементов из <see cref="List"/>. Массив <see cref="Array"/> 
		/// должен иметь индексацию с нуля.</param>
		public void CopyTo(T[] array) { _list.CopyTo(array); }
		/// <summary>Поиск объекта по ссылке - в случае если реализуется equals 
		/// с учетом всех неявных атрибутов и индекс нудно найти для конкретного экземпляра</summary>
		public int IndexOfReference(T item)
		{
			// Compares by reference only, so an equal but different instance is not found; returns
			// -1 when absent.
			for(int i = 0; i < Count; i++) if(ReferenceEquals(_list[i], item)) return i;
			return -1;
		}
		#endregion
		#region Методы изменения коллекции
		/// <summary>Отметка, что начинается пакетная обработка данных</summary>
		public virtual void BeginUpdate()
		{
			// Starting a batch resets the changed flag but not the queue of changes; a second
			// BeginUpdate without EndUpdate keeps what was already queued.
			_changed = false;
			_inUpdateMode = true;
		}
		/// <summary>Окончание пакетной обработки</summary>
		public virtual void EndUpdate() { EndUpdate(null); }
		/// <summary>Окончание пакетной обработки тех событий, которые были пропущены во время пакетной обработки</summary>
		/// <param name="raiseEventsMode"></param>
		public virtual void EndUpdate(bool? raiseEventsMode)
		{
			// An explicit raiseEventsMode overrides whether anything changed; AllowRaiseEvents set
			// to false still suppresses everything.
			Boolean raiseEvents = _allowRaiseEvents && (raiseEventsMode ?? _changed);
			ListEventArgs args = null;
			// An empty queue or a queued SyncRequired produces a SyncRequired notice carrying this
			// list as its target.
			if(_changes.Count == 0 || _changes[0].Operation == ListOperation.SyncRequired)
				args = new ListEventArgs(ListOperation.SyncRequired, this, -1);
			else if(_changes.Count == 1) args = _changes[0];
			else
			{
				// Several queued adds are merged: for example Add(x) at 5 then AddRange of 2 items
				// gives one AddRange of 3 items starting at index 5.
				List<T> list = new List<T>();

				for(int i = 0; i < _changes.Count; i++)
				{
					if(_changes[i].Operation == ListOperation.Add) list.Add((T)_changes[i].Target);
					else if(_changes[i].Operation == ListOperation.AddRange)
						list.AddRange(_changes[i].Target as List<T>);
				}
				// The merged notice takes its start index from the first queued add, which holds
				// because the queue only keeps appends.
				args = new ListEventArgs(ListOperation.AddRange, list, _changes[0].Index, list.Count);
			}
			if(raiseEvents && !ReferenceEquals(null, Changed)) Changed(this, args);
			// Batch state is cleared between Changed and AfterChanged, so AfterChanged handlers
			// see the list out of update mode and may start a new batch.
			_changed = false;
			_inUpdateMode = false;
			_changes.Clear();
			if(raiseEvents && !ReferenceEquals(null, AfterChanged)) AfterChanged(this, args);
		}

		/// <summary>Добавляет элемент в конец List</summary>
		/// <param name="item">Добавляемый элемент</param>
		public virtual void Add(T item)
		{
			// With uniqueness on, a duplicate is skipped silently and no event is raised.
			if(_onlyUniqueItems && _list.Contains(item)) return;
			_list.Add(item);
			if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
				Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			// The index is Count - 1 because Add always appends.
			RaiseChangedEvent(new ListEventArgs(ListOperation.Add, item, _list.Count - 1));
		}
		/// <summary>Добавляет элементы из указанной коллекции в конец List</summary>
		/// <param name="collection">Добавляемая коллекция</param>
		public virtual void AddRange(IEnumerable<T> collection)
		{
			// The start index is taken before anything is appended, so it points at the first new
			// item.
			int startIndex = _list.Count;
			List<T> added;
			if(_onlyUniqueItems)
			{
				added = new List<T>();
				foreach(T item in collection)
					if(!_list.Contains(item))
					{
						_list.Add(item);
						added.Add(item);
					}
			}
			else
			{
				// The collection is enumerated once into the notice list, which is then appended.
				added = new List<T>(collection);
				_list.AddRange(added);
			}
			// A single added item is reported as Add and several as AddRange; when nothing was
			// added, no event is raised and the key is not marked.
			if(added.Count > 1)
			{
				if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
					Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
				RaiseChangedEvent(new ListEventArgs(ListOperation.AddRange, added, startIndex, added.Count));
			}
			else if(added.Count == 1)
			{
				if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
					Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
				RaiseChangedEvent(new ListEventArgs(ListOperation.Add, added[0], _list.Count - 1));
			}
		}

		/// <summary>Удаляет все элементы из List</summary>
		public virtual void Clear()
		{
			// Clearing an empty list raises no event and does not mark the key.
			if(_list.Count > 0)
			{
				_list.Clear();
				if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
					Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			}
			else return;
			RaiseChangedEvent(new ListEventArgs(ListOperation.Clearance, null, -1));
		}
		/// <summary>Вставляет элемент в список по заданному индексу</summary>
		/// <param name="index">Индекс, с которого начинается вставка</param>
		/// <param name="item">Вставляемый элемент</param>
		public virtual void Insert(int index, T item)
		{
			if(_onlyUniqueItems && _list.Contains(item)) return;
			_list.Insert(index, item);
			if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
				Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			// The index passed in is reported unchanged; when uniqueness rejects the item, nothing
			// is inserted and no event is raised.
			RaiseChangedEvent(new ListEventArgs(ListOperation.Insert, item, index));
		}

		/// <summary>Удаляет первое вхождение указанного объекта из <see cref="List"/>.</summary>
		/// <param name="item">Удаляемый объект.</param>
		/// <returns>true, если элемент успешно удален; в противном случае — false. 
		/// Возвращаемое значение false также является признаком того, что item не был найден в <see cref="List"/>.</returns>
		public virtual bool Remove(T item)
		{
			// Null is never removed; it returns false even if the list contains null.
			if(ReferenceEquals(null, item)) return false;
			int index = -1;
			//Используем тут такой трюк потому что метод _list.Remove путем
			//перебора ищет первый элемент который object.Equals(item, _list[i])
			for(int i = 0; i < _list.Count; i++)
				if(object.ReferenceEquals(item, _list[i]))
				{
					index = i;
					break;
				}
			// A reference match is tried first so that the exact instance is removed; equality is
			// used only when no instance is the same object.
			if(index == -1) index = _list.IndexOf(item);
			if(index == -1) return false;
			_list.RemoveAt(index);
			if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
				Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			RaiseChangedEvent(new ListEventArgs(ListOperation.Remove, item, index));
			return true;
		}
		/// <summary>Удаляет элемент <see cref="List"/> по указанному индексу.</summary>
		/// <param name="index">Индекс удаляемого элемента.</param>
		public virtual void RemoveAt(int index)
		{
			// The item is read before removal so the event can carry it; an index out of range
			// throws before anything changes.
			object item = _list[index];
			_list.RemoveAt(index);
			if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
				Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			RaiseChangedEvent(new ListEventArgs(ListOperation.Remove, item, index));
		}
		/// <summary>Удаляет диапазон элементов из <see cref="List"/></summary>
		/// <param name="index">Индекс первого удаляемого элемента.</param>
		/// <param name="count">Количество удаляемых элементов.</param>
		public virtual void RemoveRange(int index, int count)
		{
			// The removed items are copied first so the notice can carry them.
			List<T> range = _list.GetRange(index, count);
			_list.RemoveRange(index, count);
			if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
				Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			RaiseChangedEvent(new ListEventArgs(ListOperation.RemoveRange, range, index, count));
		}
		/// <summary>Удаляет все элементы, которые соответствуют условиям, 
		/// определенным указанным предикатом <paramref name="match"/></summary>
		/// <param name="match">Делегат <see cref="Predicate&lt;T&gt;"/>, задающий 
		/// условия удаления соответствующих элементов</param>
		/// <returns>Количество удаленных элементов</returns>
		public virtual int RemoveAll(Predicate<T> match)
		{
			int before = Count;

			// Going from the end backwards keeps the remaining indexes valid while RemoveAt shifts
			// items, and each removal raises its own Remove event.
			for(int i = before - 1; i >= 0; i--)
				if(match(_list[i])) RemoveAt(i);
			if(before != Count)
				if(!String.IsNullOrEmpty(_keyForCheckChangesInUtilsServiceDictionary))
					Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
			return before - Count;
		}

		/// <summary>Изменяет порядок следования всех элементов в <see cref="List"/> на обратный.</summary>
		public virtual void Reverse()
		{
			_list.Reverse();
			// Reordering cannot be described item by item, so subscribers are told to resync the
			// whole list.
			RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, -1));
		}
		/// <summary>Изменяет порядок следования элементов в диапазоне List на обратный.</summary>
		/// <param name="index">Индекс первого элемента, входящего в обращаемый диапазон.</param>
		/// <param name="count">Число обращаемых элементов.</param>
		public virtual void Reverse(int index, int count)
		{
			_list.Reverse(index, count);
			RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, index, count));
		}
		/// <summary>Сортирует элементы всего List, используя реализацию компаратора 
		/// по умолчанию - <see cref="Comparer&lt;T&gt;.Default"/> для типа T.</summary>
		public virtual void Sort()
		{
			_list.Sort();
			RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, -1));
		}
		/// <summary>Сортирует элементы всего List, используя указанный <see cref="IComparer&lt;T&gt;"/>.</summary>
		/// <param name="comparer">Реализация <see cref="IComparer&lt;T&gt;"/> для сравнения элементов, 
		/// или null, чтобы использовать компаратор по умолчанию <see cref="Comparer&lt;T&gt;.Default"/>.</param>
		public virtual void Sort(IComparer<T> comparer)
		{
			_list.Sort(comparer);
			RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, -1));
		}
		/// <summary>Сортирует элементы всего List, используя указанное сравнение.</summary>
		/// <param name="comparison">Делегат <see cref="Comparison&lt;T&gt;"/> для сравнения элементов.</param>
		public virtual void Sort(Comparison<T> comparison)
		{
			_list.Sort(comparison);
			RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, -1));
		}
		/// <summary>Сортирует элементы во всем <paramref name="List"/>, используя указанный элемент 
		/// сравнения, либо компаратора по умолчанию <see cref="Comparer&lt;T&gt;.Default"/> для типа T, 
		/// если компаратор не задан.</summary>
		/// <param name="index">Первый сортируемый индекс в List.</param>
		/// <param name="count">Длина сортируемого диапазона.</param>
		/// <param name="comparer">Реализация <see cref="IComparer&lt;T&gt;"/> для сравнения элементов, 
		/// или null, чтобы использовать компаратор по умолчанию <see cref="Comparer&lt;T&gt;.Default"/></param>
		public virtual void Sort(int index, int count, IComparer<T> comparer)
		{
			_list.Sort(index, count, comparer);
			RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, index, count));
		}

		#endregion
		#region Implementation of IList
		/// <summary>Определить значение, находится ли в коллекции указанный элемент.</summary>
		/// <param name="value">Искомый объект.</param>
		/// <returns>true, если объект <see cref="object"/> найден в коллекции; иначе — false.</returns>
		bool IList.Contains(object value)
		{
			// Non-T values, including null when T is a value type, throw instead of returning
			// false.
			if(value is T) return _list.Contains((T)value);
			throw new ArgumentException("Аргумент value не является " + typeof(T), "value");
		}
		/// <summary>Выполняет поиск указанного объекта и возвращает значение индекса, 
		/// с которого начинается его первое вхождение в <see cref="List&lt;T&gt;"/></summary>
		/// <param name="value">Искомый объект.</param>
		/// <returns>Целочисленное значение <see cref="int"/> – индекс, с которого начинается 
		/// первое вхождение объекта <paramref name="value"/> в <see cref="List&lt;T&gt;"/>, 
		/// если объект найден; иначе — значение, равное -1.</returns>
		int IList.IndexOf(object value)
		{
			if(value is T) return _list.IndexOf((T)value);
			throw new ArgumentException("Аргумент value не является " + typeof(T), "value");
		}
		#endregion
		#region Implementation of IList<T>
		/// <summary>Получает или задает элемент в указанном индексе.</summary>
		/// <param name="index">Индекс элемента для получения или задания.</param>
		object IList.this[int index]
		{
			get { return _list[index]; }
			set
			{
				// Setting through the non-generic indexer raises no event but does mark the key,
				// with no check that the key is empty.
				if(value is T)
				{
					_list[index] = (T)value;
					Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
				}
				else throw new ArgumentException("Аргумент value не является " + typeof(T), "value");
			}
		}
		#region Методы изменения коллекции
		/// <summary>Добавляет объект в конец коллекции.</summary>
		/// <param name="value">Добавляемый объект.</param>
		/// <returns>Номер последней позиции (индекс) добавленного объекта.</returns>
		int IList.Add(object value)
		{
			if(value is T)
			{
				Add((T)value);
				// When uniqueness rejects the value, the returned index is that of the last item,
				// not of the value.
				return _list.Count - 1;
			}
			throw new ArgumentException("Аргумент value не является " + typeof(T), "value");
		}
		/// <summary>Вставляет объект в коллекцию в заданной 
		/// позиции (с индексом index).</summary>
		/// <param name="index">Индекс, с которого начинается вставка.</param>
		/// <param name="value">Вставляемый объект.</param>
		void IList.Insert(int index, object value)
		{
			if(value is T) Insert(index, (T)value);
			else throw new ArgumentException("Аргумент value не является " + typeof(T), "value");
		}
		/// <summary>Удаляет из коллекции первый экземпляр определенного объекта.</summary>
		/// <param name="value">Объект, который удаляется из коллекции.</param>
		void IList.Remove(object value)
		{
			// Null is ignored quietly here, while other non-T values throw.
			if(ReferenceEquals(null, value)) return;
			if(value is T) Remove((T)value);
			else throw new ArgumentException("Аргумент value не является " + typeof(T), "value");
		}
		#endregion
		/// <summary>Удаляет повторяющиеся объекты</summary>
		protected virtual void RemoveNotUniqueItems()
		{
			// The first occurrence of each item is kept and the original order is preserved; this
			// takes quadratic time.
			List<T> uniqueList = new List<T>();

			foreach(T item in _list)
				if(!uniqueList.Contains(item)) uniqueList.Add(item);
			// The list is rebuilt only when duplicates existed, so a list that is already unique
			// raises no event.
			if(uniqueList.Count != _list.Count) //Если были найдены неуникальные объекты - перезаписываем список уникальными объектами
			{
				_list.Clear();
				_list.AddRange(uniqueList);
				Utils.SetCheck(_keyForCheckChangesInUtilsServiceDictionary);
				RaiseChangedEvent(new ListEventArgs(ListOperation.SyncRequired, null, -1));
			}
		}
		#endregion
		#endregion
		#endregion
		#region ToString, Equals, GetHashCode
		/// <summary>Текстовое описание коллекции</summary>
		/// <returns></returns>
		public override string ToString() { return (ReferenceEquals(null, _list) ? "" : "Count = " + _list.Count + "; ") + base.ToString(); }
		#endregion
	}
}
