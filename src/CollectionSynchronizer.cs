using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

/// <summary>
/// Отслеживает изменения в коллекциях, и синхронизирует друг с другом. Так то слабые ссылки. :)
/// </summary>
internal sealed class CollectionSynchronizer : IWeakEventListener
{
    /// <summary>
    /// Перегрузка с трансформацией по умолчанию.
    /// </summary>
    public CollectionSynchronizer(IList left, IList right) : this(left, right, Default) { }
    /// <param name="left">Лево.</param>
    /// <param name="right">Право.</param>
    public CollectionSynchronizer(IList left, IList right, Conversion conversion)
    {
        // No null checks here; a null list fails later, when Attach clears or enumerates it.
        _left = left;
        _right = right;
        // A null conversion is allowed; both transformation wrappers then pass items through
        // unchanged.
        _conversion = conversion;
    }

    /// <summary>
    /// Задаёт начальное состояние и привязывает слежку за коллекциями.
    /// </summary>
    public void Attach()
    {
        // Listening starts before the initial copy; CopyToCollection pauses listening on its
        // target, so the copy itself does not echo back.
        ListenTo(_left);
        ListenTo(_right);
        CopyToCollection(_left, _right, LeftToRightTransformation);
        // Left is compared with right converted back; when Convert and ConvertBack do not
        // round-trip, left is rebuilt from right so both lists end consistent.
        if (!AreEqual()) CopyToCollection(_right, _left, RightToLeftTransformation);
    }
    /// <summary>
    /// Прекращает слежку за коллекциями.
    /// </summary>
    public void Detach()
    {
        StopListening(_left);
        StopListening(_right);
    }

    /// <summary>
    /// Обработчик события. Не вызывай его напрямую.
    /// </summary>
    public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs ea)
    {
        // A sender that is not an IList arrives as null and is then treated as the right list by
        // ApplyByDest.
        ApplyChange(sender as IList, ea as NotifyCollectionChangedEventArgs);
        // Returning true tells the weak event manager that the event was handled.
        return true;
    }

    /// <summary>
    /// Устанавливает слежку за коллекцией.
    /// </summary>
    /// <param name="item">Цель.</param>
    protected void ListenTo(IList item)
    {
        if (item is INotifyCollectionChanged collection)
        {
            // The manager holds this listener only weakly, so the synchronizer must stay
            // referenced elsewhere or syncing stops once it is collected.
            CollectionChangedEventManager.AddListener(collection, this);
        }
    }
    /// <summary>
    /// Удаляет слежку за коллекцией.
    /// </summary>
    /// <param name="item">Цель.</param>
    protected void StopListening(IList item)
    {
        if (item is INotifyCollectionChanged collection)
        {
            CollectionChangedEventManager.RemoveListener(collection, this);
        }
    }

    /// <summary>
    /// Специальная версия Add, которая работает с NotifyCollectionChangedEventArgs и учитывает слежку.
    /// </summary>
    /// <param name="collection">Объект, в который добавляется элемент.</param>
    /// <param name="e">Параметры изменения.</param>
    /// <param name="transformation">Функция выбора преобразования данных.</param>
    private void Add(IList collection, NotifyCollectionChangedEventArgs e,
                     Func<object, object> transformation)
    {
        int count = e.NewItems.Count;
        for (int offset = 0; offset < count; offset++)
        {
            // Example: NewStartingIndex 3 with two items inserts at 3 and then 4, keeping their
            // order.
            int targetedStartingIndex = e.NewStartingIndex + offset;
            // Insert accepts an index equal to Count, so only larger indexes fall back to
            // appending.
            if (targetedStartingIndex > collection.Count)
            {
                collection.Add(transformation(e.NewItems[offset]));
            }
            else
            {
                collection.Insert(targetedStartingIndex, transformation(e.NewItems[offset]));
            }
        }
    }

    /// <summary>
    /// Обёртка к функции преобразования данных.
    /// </summary>
    /// <param name="left">Исходное значение.</param>
    /// <returns>Результат.</returns>
    private object LeftToRightTransformation(object left)
    {
        if (_conversion != null)
        {
            return _conversion.Convert(left);
        }
        return left;
    }
    /// <summary>
    /// Обёртка к функции преобразования данных.
    /// </summary>
    /// <param name="right">Исходное значение.</param>
    /// <returns>Результат.</returns>
    private object RightToLeftTransformation(object right)
    {
        if (_conversion != null)
        {
            return _conversion.ConvertBack(right);
        }
        return right;
    }
    /// <summary>
    /// Применяет изменения и заставляет их так же происходить в связанной коллекции.
    /// </summary>
    /// <param name="collection">Объект, вызвавший событие.</param>
    /// <param name="e">Аргументы события.</param>
    private void ApplyChange(IList collection, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            // Добавление элемент.
            case NotifyCollectionChangedAction.Add:
                ApplyByDest(Add, collection, e);
                break;

            // Перемена элемента.
            case NotifyCollectionChangedAction.Move:
                ApplyByDest(Move, collection, e);
                break;

            // Удаление элемента.
            case NotifyCollectionChangedAction.Remove:
                ApplyByDest(Remove, collection, e);
                break;

            // Замещение элемента.
            case NotifyCollectionChangedAction.Replace:
                ApplyByDest(Replace, collection, e);
                break;

            // Чистка коллекции.
            case NotifyCollectionChangedAction.Reset:
                Reset(collection);
                break;
        }
    }
    /// <summary>
    /// Перемещает элемент.
    /// </summary>
    /// <param name="collection">Объект, в котором перемещается элемент.</param>
    /// <param name="e">Параметры изменения.</param>
    /// <param name="transformation">Функция выбора преобразования данных.</param>
    private void Move(IList collection, NotifyCollectionChangedEventArgs e,
                     Func<object, object> transformation)
    {
        // A move is replayed as a removal at the old index plus an insertion at the new one, so
        // the target gets freshly converted items.
        Remove(collection, e, transformation);
        Add(collection, e, transformation);
    }
    /// <summary>
    /// Выбирает нужный способ применения перемены.
    /// </summary>
    /// <param name="action">Метод.</param>
    /// <param name="collection">Объект, в котором будет происходить перемена.</param>
    /// <param name="e">Аргументы перемены.</param>
    private void ApplyByDest(CollectionChangeHandler action, IList collection,
                             NotifyCollectionChangedEventArgs e)
    {
        // Any sender that is not the left list is taken to be the right one.
        if (ReferenceEquals(collection, _left))
        {
            ExecuteIn(_right, action, e, LeftToRightTransformation);
        }
        else
        {
            ExecuteIn(_left, action, e, RightToLeftTransformation);
        }
    }
    /// <summary>
    /// Выполняет перемену в указанной коллекции.
    /// </summary>
    /// <param name="collection">Объект, в который вносятся перемены.</param>
    /// <param name="action">Метод применения перемены.</param>
    /// <param name="e">Аргументы изменения.</param>
    /// <param name="transformation">Функция выбора преобразования данных.</param>
    private void ExecuteIn(IList collection, CollectionChangeHandler action,
                           NotifyCollectionChangedEventArgs e,
                           Func<object, object> transformation)
    {
        // Listening on the target is paused while it changes; otherwise its own event would replay
        // the change on the source without end.
        StopListening(collection);
        action(collection, e, transformation);
        ListenTo(collection);
    }
    /// <summary>
    /// Удаляет элемент.
    /// </summary>
    /// <param name="collection">Объект, из которого удаляется элемент.</param>
    /// <param name="e">Параметры изменения.</param>
    private void Remove(IList collection, NotifyCollectionChangedEventArgs e,
                        Func<object, object> transformation)
    {
        int count = e.OldItems.Count;
        for (int offset = 0; offset < count; offset++)
        {
            // The same index is reused because each removal shifts the next old item into that
            // slot. Example: OldStartingIndex 2 with three items means RemoveAt(2) three times.
            collection.RemoveAt(e.OldStartingIndex);
        }
    }
    /// <summary>
    /// Заменяет элемент.
    /// </summary>
    /// <param name="collection">Объект, в котором заменяется элемент.</param>
    /// <param name="e">Параметры изменения.</param>
    private void Replace(IList collection, NotifyCollectionChangedEventArgs e,
                         Func<object, object> transformation)
    {
        // The old items are removed before the new ones are inserted at NewStartingIndex.
        Remove(collection, e, transformation);
        Add(collection, e, transformation);
    }
    /// <summary>
    /// Копирует коллекцию в коллекцию.
    /// </summary>
    /// <param name="from">Источник.</param>
    /// <param name="to">Приёмник.</param>
    /// <param name="transformation">Способ трансформации элемента.</param>
    private void CopyToCollection(IList from, IList to, Func<object, object> transformation)
    {
        StopListening(to);
        // The target is emptied first, so copying from an empty source leaves it empty.
        to.Clear();
        foreach (object item in from)
        {
            to.Add(transformation(item));
        }
        ListenTo(to);
    }
    /// <summary>
    /// Проверяет коллекции на равенство.
    /// </summary>
    /// <returns><c>true</c>, если коллекции равны, иначе <c>false</c>.</returns>
    private bool AreEqual()
    {
        return Enumerable.SequenceEqual<object>(
               _left.Cast<object>(),
               _right.Cast<object>()
                          .Select(item => RightToLeftTransformation(item)));
    }
    /// <summary>
    /// Сбрасывает связанную коллекцию.
    /// </summary>
    /// <param name="collection">Объект, из которого удаляются все элементы.</param>
    private void Reset(IList collection)
    {
        // A Reset rebuilds the other list wholesale from the one that raised it.
        if (ReferenceEquals(collection, _left))
        {
            CopyToCollection(_left, _right, LeftToRightTransformation);
        }
        else
        {
            CopyToCollection(_right, _left, RightToLeftTransformation);
        }
    }

    private readonly IList _left;
    private readonly Conversion _conversion;
    private readonly IList _right;

    /// <summary>
    /// Тождество.
    /// </summary>
    private static readonly Conversion Default = new IdentityConverter();

    /// <summary>
    /// Тождественное преобразование.
    /// </summary>
    internal sealed class IdentityConverter : Conversion
    {
        public object Convert(object value) => value;
        public object ConvertBack(object value) => value;
    }

    /// <summary>
    /// Представляет метод, вносящий изменения в коллекцию.
    /// </summary>
    private delegate void CollectionChangeHandler(IList collectionForChanging,
                                     NotifyCollectionChangedEventArgs e,
                                     Func<object, object> transformation);
}
