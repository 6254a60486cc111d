/*
 * Builds WPF collection views over an observable entity collection that show only entities whose
 * ID appears in the MemberIds of one or more membership objects. The view's filter scans every
 * member list on each evaluation. Two subscriptions refresh the view: one when the membership
 * collection changes, except for moves, and one when a member's MemberIds property changes. They
 * hold the view only weakly and dispose themselves on the first event after it has been collected.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Data;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Notifications
{
  public static class CrossFilteredCollectionViewFactory
  {
    public static ICollectionView MembershipCrossFilter<TBase, TFilter>(
        this IObservableCollection<TBase> baseCollection, TFilter filterReference)
        where TBase : INotifyPropertyChanged, IEntity where TFilter : INotifyPropertyChanged, IEntityMembership
    {
      // The single membership object is wrapped in a one-item observable collection so the
      // collection-based overload below can do all the work.
      var listFilterReference = new List<TFilter> { filterReference };
      return MembershipCrossFilter(baseCollection, CollectionUtil.ToObservableCollection(listFilterReference));
    }

    public static ICollectionView MembershipCrossFilter<TBase, TFilter>(
        this IObservableCollection<TBase> baseCollection, IObservableCollection<TFilter> filterReference)
        where TBase : INotifyPropertyChanged, IEntity where TFilter : INotifyPropertyChanged, IEntityMembership
    {
      var collectionViewSource = new CollectionViewSource { Source = baseCollection };
      var collectionView = collectionViewSource.View;
      collectionView.Filter = item =>
      {
        var entity = (TBase)item;
        // An entity passes if its ID is in the union of all members' MemberIds. For example, with
        // filters {1,2} and {3}, the entity with ID 3 is shown and the entity with ID 4 is hidden.
        return filterReference.Query(filters =>
          filters.SelectMany(entityMembership => entityMembership.MemberIds)
          .Any(entityId => entity.ID == entityId));
      };

      // Moves are skipped because reordering the filters cannot change the union of IDs the filter
      // tests.
      RefreshWhileAlive(filterReference.AsCollectionObservable().Where(args => args.Action != NotifyCollectionChangedAction.Move),
        collectionView);

      RefreshWhileAlive(filterReference.AsChildPropertyObservable()
        .Where(args => args.PropertyName == "MemberIds"), collectionView);

      return collectionView;
    }

    private static IDisposable RefreshWhileAlive<T>(IObservable<T> source, ICollectionView view)
    {
      // Holding the view weakly keeps this long-lived subscription from keeping the view in
      // memory.
      var weakView = new WeakReference<ICollectionView>(view);
      // The subscription is declared before Subscribe so the callback can capture it. If an event
      // arrives before the assignment, the null check skips the dispose.
      IDisposable subscription = null;
      subscription = source.Subscribe(args =>
      {
        ICollectionView target;
        if (weakView.TryGetTarget(out target))
          target.Refresh();
        else if (subscription != null)
          subscription.Dispose();
      });
      return subscription;
    }
  }
}
