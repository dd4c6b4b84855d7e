/*
 * Ties a Selector's selected items to a bound IList through an attached property. Setting the
 * property runs the change callback. The callback detaches any earlier handler and, for a Selector
 * with a non-null list, stores a SelectorSyncHandler in a private attached property and attaches
 * it. The handler pairs the control's own SelectedItems with the bound list through a
 * CollectionSynchronizer.
 */
namespace App.TransitionViews {
  using System;
  using System.Collections;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;

  internal static class MultiSelectorBehaviours {
    public static readonly DependencyProperty SynchronizedSelectedItemsProperty = DependencyProperty.RegisterAttached("SynchronizedSelectedItems", typeof(IList), typeof(MultiSelectorBehaviours), new PropertyMetadata(null, OnSynchronizedSelectedItemsChanged));

    /// <summary>
    /// Holds the per-element handler so that a later change of the list can detach it.
    /// </summary>
    private static readonly DependencyProperty SynchronizationManagerProperty = DependencyProperty.RegisterAttached("SynchronizationManager", typeof(MultiSelectorBehaviours.SelectorSyncHandler), typeof(MultiSelectorBehaviours), new PropertyMetadata(null));

    public static IList GetSynchronizedSelectedItems(DependencyObject element) {
      return (IList)element.GetValue(SynchronizedSelectedItemsProperty);
    }
    public static void SetSynchronizedSelectedItems(DependencyObject element, IList value) {
      element.SetValue(SynchronizedSelectedItemsProperty, value);
    }

    private static MultiSelectorBehaviours.SelectorSyncHandler GetSynchronizationManager(DependencyObject element) {
      return (MultiSelectorBehaviours.SelectorSyncHandler)element.GetValue(SynchronizationManagerProperty);
    }
    private static void SetSynchronizationManager(DependencyObject element, MultiSelectorBehaviours.SelectorSyncHandler value) {
      element.SetValue(SynchronizationManagerProperty, value);
    }

    private static void OnSynchronizedSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      // The stored handler is cleared here, so a replaced list always gets a new handler. The null
      // check below therefore covers both first use and replacement.
      if (e.OldValue != null) {
        GetSynchronizationManager(d)?.Detach();
        SetSynchronizationManager(d, null);
      }

      IList list = e.NewValue as IList;
      Selector selector = d as Selector;

      // A null list, or an element that is not a Selector, leaves nothing attached.
      if ((list != null) && (selector != null)) {
        MultiSelectorBehaviours.SelectorSyncHandler sync = GetSynchronizationManager(d);

        if (sync == null) {
          sync = new MultiSelectorBehaviours.SelectorSyncHandler(selector);
          SetSynchronizationManager(d, sync);
        }

        sync.Attach();
      }
    }

    private sealed class SelectorSyncHandler {
      private readonly Selector selector;
      private CollectionSynchronizer synchronizer;

      internal SelectorSyncHandler(Selector selector) {
        this.selector = selector;
      }

      public void Attach() {
        // Reads the attached value afresh; when the change callback runs, it already holds the new
        // list.
        IList items = GetSynchronizedSelectedItems(selector);

        if (items != null) {
          synchronizer = new CollectionSynchronizer(GetSyncedItems(selector), items);
          synchronizer.Attach();
        }
      }
      public void Detach() {
        synchronizer?.Detach();
      }

      public static IList GetSyncedItems(Selector selector) {
        // MultiSelector is tested first. A Selector that is neither a MultiSelector nor a ListBox,
        // such as ComboBox, throws, so the property only works on those two kinds of control.
        if (selector is MultiSelector) {
          return (selector as MultiSelector).SelectedItems;
        }
        else if (selector is ListBox) {
          return (selector as ListBox).SelectedItems;
        }

        throw new InvalidOperationException("SynchronizedSelectedItems can only be used with MultiSelector or ListBox.");
      }
    }
  }
}
