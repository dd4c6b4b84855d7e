/*
 * Tests a synchronizer that keeps an int list and a string list in step through a conversion that
 * adds or strips a leading "#". Each test instance builds the pair and calls Attach, which fills
 * the right list from the left. So every test starts from 1, 2, 3 and "#1", "#2", "#3". Plain
 * lists raise no events, so the Change helper edits a list and hands the matching event straight
 * to ReceiveWeakEvent. Only the ObservableCollection test goes through the real weak event
 * manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Xunit;

public class CollectionSynchronizerTests
{
    private sealed class HashConversion : Conversion
    {
        public object Convert(object value) => "#" + value;
        /// <summary>
        /// Drops the first character and parses the rest, so "#7" gives 7; anything that is not a
        /// number after the first character makes int.Parse throw.
        /// </summary>
        public object ConvertBack(object value) => int.Parse(((string)value).Substring(1));
    }

    /// <summary>
    /// Skipped under Mono, whose CollectionChangedEventManager only throws NotImplementedException.
    /// </summary>
    public sealed class WeakEventsFactAttribute : FactAttribute
    {
        public WeakEventsFactAttribute()
        {
            // Type.GetType returns null when the type cannot be found, which is the case outside
            // Mono, so the test runs there.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Skip = "Mono's CollectionChangedEventManager is not implemented";
            }
        }
    }

    private readonly List<int> left = new List<int> { 1, 2, 3 };
    private readonly List<string> right = new List<string> { "#9" };
    private readonly CollectionSynchronizer synchronizer;

    public CollectionSynchronizerTests()
    {
        synchronizer = new CollectionSynchronizer(left, right, new HashConversion());
        // Attach overwrites the starting "#9", as the first test checks, so the right list mirrors
        // the left before any change.
        synchronizer.Attach();
    }

    /// <summary>
    /// The lists are plain ones, so the test makes each change and delivers it as the event
    /// manager would.
    /// </summary>
    private void Change(IList list, string change, object item)
    {
        NotifyCollectionChangedEventArgs e;
        switch (change)
        {
            case "add":
                list.Insert(1, item);
                e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, 1);
                break;
            case "remove":
                // The Remove and Replace arguments read list[1] before the list is edited, since
                // afterwards that slot holds another item.
                e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, list[1], 1);
                list.RemoveAt(1);
                break;
            case "move":
                // Moves the first item to the end of a three-item list: 1, 2, 3 becomes 2, 3, 1,
                // reported as new index 2 and old index 0.
                object moved = list[0];
                list.RemoveAt(0);
                list.Insert(2, moved);
                e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, moved, 2, 0);
                break;
            case "replace":
                e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, list[1], 1);
                list[1] = item;
                break;
            default:
                list.Clear();
                e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                break;
        }
        // The changed list goes in as the sender, matching what the weak event manager passes for
        // a collection's own event.
        synchronizer.ReceiveWeakEvent(typeof(CollectionChangedEventManager), list, e);
    }

    [Fact]
    public void AttachCopiesLeftToRightThroughTheConversion()
    {
        Assert.Equal(new[] { "#1", "#2", "#3" }, right);
        Assert.Equal(new[] { 1, 2, 3 }, left);
    }

    [Theory]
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
        // With onLeft false the same edit is made on the string side with "#7", so both branches
        // share one expected int list; the last assert checks the string side by prefixing each
        // expected number with "#".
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

    [WeakEventsFact]
    public void ObservableCollectionsStayInStepUntilDetach()
    {
        var observedLeft = new ObservableCollection<int> { 1, 2 };
        var observedRight = new ObservableCollection<string>();
        var observing = new CollectionSynchronizer(observedLeft, observedRight, new HashConversion());
        observing.Attach();

        // Adding 3 reaches the right side, and removing "#1" there takes 1 off the left, giving 2,
        // 3 and "#2", "#3" before Detach.
        observedLeft.Add(3);
        observedRight.RemoveAt(0);
        observing.Detach();
        // After Detach this 4 must not reach the right list, which is why the right side ends with
        // two items while the left has three.
        observedLeft.Add(4);

        Assert.Equal(new[] { 2, 3, 4 }, observedLeft);
        Assert.Equal(new[] { "#2", "#3" }, observedRight);
        // Keeps the synchronizer reachable to the end; the event manager holds listeners weakly,
        // so without this a collection could also explain why 4 never arrived.
        GC.KeepAlive(observing);
    }
}
