/*
 * Presents entity collection criteria as an observable collection that resynchronizes when entity
 * data changes. The constructor seeds the base with the loaded entities and keeps an unloaded
 * clone of the criteria as CollectionToObserve. It also subscribes to static change events of
 * Enterprise and of the collection type. Each qualifying event signals a reset.
 * GetSynchronizingList reloads a fresh clone of CollectionToObserve, and AlignProperties
 * reconciles memberships and dirty state on matched items. The change overrides add verbose
 * logging before the base raises events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects.Notifications
{
  internal class ObservableEntityCollection<TCollection, TEntity> : ObservableCollectionBase<TEntity>
      where TCollection : EntityCollection<TCollection, TEntity>, new()
      where TEntity : Entity<TEntity>
  {
    public static ObservableEntityCollection<TCollection, TEntity> CreateFrom(TCollection collectionCriteriaToObserve, SynchronizationContext context = null)
    {
      // The caller's criteria are cloned before loading, so this call neither loads nor erases the
      // caller's object.
      return new ObservableEntityCollection<TCollection, TEntity>(collectionCriteriaToObserve.CloneCriteria().Load(), context);
    }

    protected ObservableEntityCollection(TCollection collectionCriteriaToObserve, SynchronizationContext context)
        : base(collectionCriteriaToObserve.Cast<TEntity>(), context)
    {
      // The criteria are cloned before EraseAll, so the query survives while the loaded data is
      // dropped.
      CollectionToObserve = collectionCriteriaToObserve.CloneCriteria();
      collectionCriteriaToObserve.EraseAll();

      // Removing the handler before adding it means one instance never ends up subscribed twice.
      // The events belong to the types, so they hold this instance until Dispose.
      Enterprise.EntityDataChanged -= OnEnterpriseChanged;
      Enterprise.EntityDataChanged += OnEnterpriseChanged;

      EntityCollection<TCollection, TEntity>.EntityDataChanged -= OnEntityDataChanged;
      EntityCollection<TCollection, TEntity>.EntityDataChanged += OnEntityDataChanged;
    }

    public override void Dispose()
    {
      Enterprise.EntityDataChanged -= OnEnterpriseChanged;
      EntityCollection<TCollection, TEntity>.EntityDataChanged -= OnEntityDataChanged;
    }

    protected TCollection CollectionToObserve { get; set; }

    protected override IList<TEntity> GetSynchronizingList()
    {
      using (new DebugStopWatch("Processing GetSynchronizingList() took"))
      {
        // A new clone is loaded for each synchronization, so CollectionToObserve itself never
        // holds data. The loaded clone is erased once its entities have been copied to the list.
        var criteria = CollectionToObserve.CloneCriteria().Load();
        var list = criteria.ToList<TEntity>();
        criteria.EraseAll();

        return list;
      }
    }

    protected override void AlignProperties(TEntity source, TEntity destination)
    {
      base.AlignProperties(source, destination);

      var entityMembershipSource = source as IEntityMembership;
      var entityMembershipDestination = destination as IEntityMembership;

      // For example, source {A,B} and destination {B,C} gives add [A] and remove [C].
      // SequenceEqual is order-sensitive, so the same IDs in a different order enter this branch
      // but produce two empty arrays.
      if (entityMembershipSource != null && entityMembershipDestination != null &&
          !entityMembershipSource.MemberIds.SequenceEqual(entityMembershipDestination.MemberIds))
      {
        var groupsIdsToAdd = entityMembershipSource.MemberIds.Where(member => !entityMembershipDestination.MemberIds.Contains(member)).ToArray();
        var groupsIdsToRemove = entityMembershipDestination.MemberIds.Where(member => !entityMembershipSource.MemberIds.Contains(member)).ToArray();

        entityMembershipDestination.AddToGroup(groupsIdsToAdd);
        entityMembershipDestination.RemoveFromGroup(groupsIdsToRemove);
      }

      // A destination left dirty by the alignment is marked old.
      if (destination.IsDirty)
        destination.MarkOld();

    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
    {
      // The check avoids building the joined ID strings when verbose logging is off.
      if (Logger.ShouldLog(Level.Verbose))
        Logger.Log(this, Level.Verbose, "{0} collection change.  Action:  {1}; NewItems:  {2}; OldItems  {3};", GetType(), args.Action, JoinItems(args.NewItems), JoinItems(args.OldItems));

      base.OnCollectionChanged(args);
    }

    protected override void OnChildPropertyChanged(ChildPropertyChangedEventArgs<TEntity> args)
    {
      if (Logger.ShouldLog(Level.Verbose))
        Logger.Log(this, Level.Verbose, "{0} property {1} changed for {2}", GetType(), args.PropertyName, args.ChildElement.ID);

      base.OnChildPropertyChanged(args);
    }

    private void OnEntityDataChanged(Object sender, EntityDataChangedEventArgs args)
    {
      OnResetOccurred();
    }

    private void OnEnterpriseChanged(Object sender, EntityDataChangedEventArgs args)
    {
      // A reset happens only if every change is for the Enterprise type or "SyncStamp". A mixed
      // list is ignored here, while an empty list passes All and resets.
      if (args.ChangeList.All(change =>
        change.DeviceTypeFullName == typeof(Enterprise).ToString() ||
        change.DeviceTypeFullName == "SyncStamp"))
        OnEntityDataChanged(sender, args);
    }

    /// <summary>
    /// Returns null for a null item list. Otherwise it joins the IDs with commas, and every item
    /// must be an IEntity.
    /// </summary>
    private static string JoinItems(IEnumerable items)
    {
      if (items != null)
        return string.Join(",", items.Cast<IEntity>().Select(member => member.ID));

      return null;
    }
  }
}
