using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

public class CollectionSynchronizerTests
{
    // Mono's WindowsBase stubs WeakEventManager.GetCurrentManager with NotImplementedException,
    // so CollectionChangedEventManager.AddListener, and with it Attach, cannot run there.
    private const string NoWeakEvents = "Mono's CollectionChangedEventManager is not implemented";

    private static bool OnMono => Type.GetType("Mono.Runtime") != null;

    public sealed class SyncFactAttribute : FactAttribute
    {
        public SyncFactAttribute()
        {
            if (OnMono)
            {
                Skip = NoWeakEvents;
            }
        }
    }

    public sealed class SyncTheoryAttribute : TheoryAttribute
    {
        public SyncTheoryAttribute()
        {
            if (OnMono)
            {
                Skip = NoWeakEvents;
            }
        }
    }

    private sealed class HashConversion : Conversion
    {
        public object Convert(object value) => "#" + value;
        public object ConvertBack(object value) => int.Parse(((string)value).Substring(1));
    }

    private readonly ObservableCollection<int> left = new ObservableCollection<int> { 1, 2, 3 };
    private readonly ObservableCollection<string> right = new ObservableCollection<string> { "#9" };
    // Held here because the event manager holds the synchronizer only weakly.
    private readonly CollectionSynchronizer synchronizer;

    public CollectionSynchronizerTests()
    {
        synchronizer = new CollectionSynchronizer(left, right, new HashConversion());
        synchronizer.Attach();
    }

    private static void Change<T>(ObservableCollection<T> list, string change, T item)
    {
        switch (change)
        {
            case "add": list.Insert(1, item); break;
            case "remove": list.RemoveAt(1); break;
            case "move": list.Move(0, 2); break;
            case "replace": list[1] = item; break;
            case "reset": list.Clear(); break;
        }
    }

    [SyncFact]
    public void AttachCopiesLeftToRightThroughTheConversion()
    {
        Assert.Equal(new[] { "#1", "#2", "#3" }, right);
        Assert.Equal(new[] { 1, 2, 3 }, left);
    }

    [SyncTheory]
    [InlineData("add", true, new[] { 1, 7, 2, 3 })]
    [InlineData("add", false, new[] { 1, 7, 2, 3 })]
    [InlineData("remove", true, new[] { 1, 3 })]
    [InlineData("remove", false, new[] { 1, 3 })]
    [InlineData("move", true, new[] { 2, 3, 1 })]
    [InlineData("move", false, new[] { 2, 3, 1 })]
    [InlineData("replace", true, new[] { 1, 7, 3 })]
    [InlineData("replace", false, new[] { 1, 7, 3 })]
    [InlineData("reset", true, new int[0])]
    [InlineData("reset", false, new int[0])]
    public void AChangeOnEitherSideReachesTheOther(string change, bool onLeft, int[] expected)
    {
        if (onLeft)
        {
            Change(left, change, 7);
        }
        else
        {
            Change(right, change, "#7");
        }

        Assert.Equal(expected, left);
        Assert.Equal(expected.Select(i => "#" + i), right);
    }

    [SyncFact]
    public void AfterDetachNoChangeReachesTheOther()
    {
        synchronizer.Detach();
        left.Add(4);
        right.RemoveAt(0);

        Assert.Equal(new[] { 1, 2, 3, 4 }, left);
        Assert.Equal(new[] { "#2", "#3" }, right);
    }
}
