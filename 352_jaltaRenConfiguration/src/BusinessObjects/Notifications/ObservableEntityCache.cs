/*
 * Provides typed lookup of live entity collections. Create builds a static map, once and under a
 * lock, from each concrete entity type in the assembly to a default-constructed instance of its
 * matching collection class. It then wraps a factory function in an ObservableCache. For a
 * requested type, the factory adds fixed filters to the mapped collection and invokes its
 * ToLiveObservable method by reflection. Every query method delegates to the wrapped cache. The
 * map is shared by all instances, so the factory always works on the same collection object for a
 * given type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects.Notifications
{
  public class ObservableEntityCache : IObservableEntityCache
  {
    private readonly IObservableCache mObservableCache;
    /// <summary>
    /// Filled only by Create. The factory lambda reads it without the lock and relies on Create
    /// having run first; the public constructor does not fill it.
    /// </summary>
    private static ConcurrentDictionary<Type, object> mEntityTypeMap;
    private static readonly object mLocker = new object();

    public static ObservableEntityCache Create(SynchronizationContext context = null)
    {
      lock (mLocker)
      {
        // The null check sits inside the lock so concurrent first calls build the map only once.
        if (mEntityTypeMap == null)
          mEntityTypeMap = BuildEntityToCollectionMap();
      }

      return new ObservableEntityCache(new ObservableCache(CreateObservable(context)));
    }


    public ObservableEntityCache(IObservableCache observableCache)
    {
      mObservableCache = observableCache;
    }

    public IObservableCollection<T> GetObservable<T>() where T : IEntity
    {
      return mObservableCache.GetObservable<T>();
    }

    public T GetDevice<T>(Predicate<T> criteria = null) where T : IEntity
    {
      return mObservableCache.GetItem(criteria);
    }

    public IEnumerable<T> GetDevices<T>(Predicate<T> criteria = null) where T : IEntity
    {
      return mObservableCache.GetItems(criteria);
    }

    public T GetDevice<T>(Guid deviceId) where T : IEntity
    {
      // The ID lookup is the predicate overload with an ID-equality test.
      return GetDevice<T>(entity => entity.ID == deviceId);
    }

    private static ConcurrentDictionary<Type, object> BuildEntityToCollectionMap()
    {
      // Only types in the assembly that contains ObservableEntityCollectionFactory are scanned.
      var assembly = typeof(ObservableEntityCollectionFactory).Assembly;

      var iEntityType = typeof(IEntity);
      var entityTypes = assembly.GetTypes()
          .Where(type => !type.IsAbstract)
          .Where(type => iEntityType.IsAssignableFrom(type))
          .OrderBy(type => type.Name)
          .ToList();

      var iEntityCollectionType = typeof(IEntityCollection);
      var entityCollectionTypes =
          assembly.GetTypes()
              .Where(type => !type.IsAbstract)
              .Where(type => iEntityCollectionType.IsAssignableFrom(type))
              .OrderBy(type => type.Name).ToList();

      var entityToCollectionMap = new ConcurrentDictionary<Type, object>();

      entityTypes.ForEach(entityType =>
      {
        // A collection type matches when its direct base type's generic arguments include the
        // entity type, for example a class deriving from EntityCollection<X, QueueMember> for
        // QueueMember. Deeper base types are not examined.
        var entityCollectionType = entityCollectionTypes
          .Where(type => type.BaseType != null)
          .FirstOrDefault(type => type.BaseType.GenericTypeArguments.Contains(entityType));

        // Entity types without a matching collection, or whose collection lacks a parameterless
        // constructor, are left out of the map, and requesting them makes the factory throw.
        if (entityCollectionType != null)
        {
          var constructorInfo = entityCollectionType.GetConstructor(Type.EmptyTypes);
          if (constructorInfo != null)
            entityToCollectionMap.TryAdd(entityType, constructorInfo.Invoke(null));
        }
      });

      return entityToCollectionMap;
    }

    private static Func<Type, object> CreateObservable(SynchronizationContext context)
    {
      return (type =>
      {
        if (!mEntityTypeMap.TryGetValue(type, out var entityCollection))
          throw new ArgumentException($"No live entity observable mapping found for type {type.FullName}");

        var entityCollectionCriteria = (IEntityCollection)entityCollection;       

        // The filters are added to the shared mapped instance itself, not to a copy.
        AddNonMemberFilters(entityCollectionCriteria);

        // The method is found by name on the runtime collection type, because it is not reached
        // through IEntityCollection here.
        var toLiveObservableMethod = entityCollectionCriteria.GetType().GetMethod("ToLiveObservable");
        if (toLiveObservableMethod == null)
          throw new MissingMethodException("Unable to find ToLiveObservable method on type {0}",
            entityCollectionCriteria.GetType().FullName);

        object toLiveObservable;
        using (new DebugStopWatch($"Creating of {entityCollectionCriteria.GetType()}"))
        {
          // The synchronization context, possibly null, is the only argument passed.
          toLiveObservable = toLiveObservableMethod.Invoke(entityCollectionCriteria, new object[] { context });
        }
        return toLiveObservable;
      });
    }

    /// <summary>
    /// For the three membership collection types only, restricts rows to those whose parent
    /// reference is neither Guid.Empty nor null. Each branch returns, so at most one applies, and
    /// any other collection is left unchanged.
    /// </summary>
    private static void AddNonMemberFilters(IEntityCollection entityCollection)
    {
      if (entityCollection is MediaEntities.QueueMemberCollection)
      {
        entityCollection
          .Where(MediaEntities.QueueMember.Properties.QueueRefId, Guid.Empty, DataProviders.CriteriaOperator.NotEquals)
          .Where(MediaEntities.QueueMember.Properties.QueueRefId, Guid.Empty, DataProviders.CriteriaOperator.IsNotNull);
        return;
      }

      if (entityCollection is MediaEntities.AgentGroupMemberCollection)
      {
        entityCollection
          .Where(MediaEntities.AgentGroupMember.Properties.AgentGroupRefID, Guid.Empty, DataProviders.CriteriaOperator.NotEquals)
          .Where(MediaEntities.AgentGroupMember.Properties.AgentGroupRefID, Guid.Empty, DataProviders.CriteriaOperator.IsNotNull);
        return;
      }

      if (entityCollection is EmployeeExtensionMemberCollection)
      {
        entityCollection
          .Where(EmployeeExtensionMember.Properties.EmployeeRefId, Guid.Empty, DataProviders.CriteriaOperator.NotEquals)
          .Where(EmployeeExtensionMember.Properties.EmployeeRefId, Guid.Empty, DataProviders.CriteriaOperator.IsNotNull);
      }
    }
  }
}
