/*
 * Keeps an in-memory list of business entities on top of the CSLA list base, and moves those
 * entities to and from storage through data-portal fetches and commands. Callers first build a
 * query with the Where and OrderBy methods, which append to mWhereInfos and mOrderbyInfoList. Load
 * then copies them into criteria and fetches a temporary collection, whose DataPortal_Fetch fills
 * itself through Fetch or PagedLoad, and moves the results into this instance. Save sends dirty
 * and deleted entities through an update command, and Delete and DeleteAll delete on the server at
 * once. Most bulk list work runs inside ActUnderNoChanges so that list and property change events
 * stay quiet. CSV import turns each row into header/value pairs, maps them onto new entities,
 * resolves names to foreign-key ids and then matches the new entities against existing ones
 * according to the chosen duplicate action.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Csla;
using Csla.Core;
using LumenWorks.Framework.IO.Csv;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// T is the concrete collection type itself and C its entity type; the new() constraint lets
    /// helpers such as GetAll, CloneCriteria, Reload and the import create fresh collections of the
    /// same concrete type. The IEqualityComparer&lt;C&gt; members compare entities by ID alone.
    /// </summary>
    [Serializable()]
    public abstract class EntityCollection<T, C> : BusinessListBase<T, C>, IEntityCollection, ICollection, IEnumerable,
                                                   IEnumerable<IEntity>, INotifyDataChanged, IEqualityComparer<C>
        where T : EntityCollection<T, C>, IEntityCollection, new()
        where C : Entity<C>
    {
        /// <summary>
        /// Filter clauses in call order. Every Where overload appends here and nothing replaces the
        /// list; ClearWhere, ClearItems and EraseAll empty it. Load hands this same list object to
        /// the fetch criteria, and GetWhereInfos gives out copies.
        /// </summary>
        private readonly List<WhereInfo> mWhereInfos = new List<WhereInfo>();
        /// <summary>
        /// Set once in the constructor to the shared default user; DataPortal_Update asks it who is
        /// logged in to stamp LastModifiedBy on dirty entities.
        /// </summary>
        private readonly ISecurityUser mSecurityUser;
        private static readonly ISecurityUser mDefaultSecurityUser = new SecurityUser();
        /// <summary>
        /// Null until the first OrderBy call, and set back to null by ClearOrderBy; Load puts it on
        /// the criteria only when it is non-null.
        /// </summary>
        private List<OrderByInfo> mOrderbyInfoList;
        /// <summary>
        /// Set by Save(bool) only for the duration of base.Save and reset in its finally block;
        /// DataPortal_Update copies it onto the UpdateCommand.
        /// </summary>
        private bool mContinueOnError;
        /// <summary>
        /// Page number, page size and total row count. Fetch and PagedLoad fill it on the fetched
        /// instance, Load copies it over, and updates and deletes refresh TotalRecords from the
        /// command results.
        /// </summary>
        private PagingState mPagingState;
        /// <summary>
        /// Set by the DigitPattern overload of the file import and not reset afterwards, so later
        /// file imports on the same instance also take the CsvImportCommand constructor that
        /// receives a node.
        /// </summary>
        private DigitPattern mRootNode;

        /// <summary>
        /// Default table for queries: CreateCriteria falls back to it when the criteria name no
        /// table, and Load and LoadLookupValuesList always put it on their criteria.
        /// </summary>
        protected abstract string TableName { get; }

        protected EntityCollection()
        {
            RaisePropertyChangedEventOnChildren = true; //This default is set to true.  People with large sets of parents with children will need to customize this attribute per use. 
            mSecurityUser = mDefaultSecurityUser;
            // Builds and discards one instance of C through its parameterless constructor, public
            // or not. GetConstructor returns null when C has none, so this line then throws and no
            // collection of that type can be built.
            typeof (C).GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null,
                                          new Type[] {}, null).Invoke(null);
            // Each instance gets its own PrioritySort; Load passes it to the criteria, and
            // PagedLoad reads its EntityIds to put prioritized rows first.
            PrioritySorting = new PrioritySort();
            // The instance change handler applies the same type filter as the static one, and also
            // keeps only changes whose ID is currently in this collection, in order of
            // LastModified. Subscribers to DataChanged therefore see only their own items, oldest
            // change first.
            mInstanceEntityChangeHandler = Util.FilteredEntityChangeHandler.Create(EntityDataChangedExpressionFilter,
                                                                                   changes =>
                                                                                   changes.Where(
                                                                                       change => Contains(change.ID)).
                                                                                       OrderBy(change => change.LastModified));
        }



        /// <summary>
        /// Wraps the reader in a QueryResult and continues with the IQueryResult constructor, so
        /// both build the same child collection.
        /// </summary>
        protected EntityCollection(IDataReader aDataReader)
            : this(new QueryResult(aDataReader))
        {
        }


        protected EntityCollection(IQueryResult aQueryResult)
            : this()
        {
            // Reads every property of C from the given result. The criteria set no page, so which
            // branch Fetch takes depends on the criteria's default page values.
            Fetch(aQueryResult, new EntityCollectionCriteria(typeof(C), Entity<C>.Properties.GetAll()));
            // Marks the collection as a CSLA child, so it is meant to be saved through its parent
            // and not on its own.
            MarkAsChild();
        }

        /// <summary>
        /// The item with the ID, or null, as the indexer finds it.
        /// </summary>
        public C GetByID(Guid id)
        {
            // Same linear scan as the indexer; returns null when no item has the ID.
            return this[id];
        }

        /// <summary>
        /// Linear search by ID on each access, so each lookup costs O(Count); the getter returns
        /// the first item with the ID or null. The setter replaces an item at its own index, with
        /// events suppressed; Erase takes out the old item without putting it on the deleted list.
        /// </summary>
        public C this[Guid itemId]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    C c = this[i];
                    if (c.ID.Equals(itemId))
                    {
                        return c;
                    }
                }
                return default(C);
            }
            set
            {
                for (int i = 0; i < Count; i++)
                {
                    C item = this[i];
                    if (item.ID.Equals(itemId))
                    {
                        ActUnderNoChanges(() =>
                        {
                            Erase(item);
                            InsertItem(i, value);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so that a subclass can supply its own delete command; Delete(IList&lt;C&gt;)
        /// gets the command through this method.
        /// </summary>
        internal virtual DeleteCommand<T, C> GetDeleteCommand(IEnumerable<Entity<C>.EntityCriteria> aCriteria, IEnumerable<C> aEntities, IEnumerable<WhereInfo> aWhereInfos)
        {
            return new DeleteCommand<T, C>(aCriteria, aEntities, aWhereInfos);
        }

        /// <summary>
        /// Pairs the entities of the two sequences by position, not by ID, and syncs each pair. It
        /// does nothing when either sequence is null or the counts differ. For example, old [a, b]
        /// and new [b', a'] sync a with b' and b with a'.
        /// </summary>
        internal static void SyncCollections(IEnumerable<IEntity> oldCollection, IEnumerable<IEntity> newCollection)
        {
            if (oldCollection == null || newCollection == null)
            {
                return;
            }

            IEntity[] oldEntities = oldCollection.ToArray();
            IEntity[] newEntities = newCollection.ToArray();

            if (oldEntities.Length != newEntities.Length)
            {
                return;
            }

            for (int i = 0; i < oldEntities.Length; i++)
            {
                Entity<C>.SyncEntity(oldEntities[i], newEntities[i]);
            }
        }

        /// <summary>
        /// Runs in the row-based import after the transient rate and call-type lists are reset and
        /// before any row is mapped; the default does nothing.
        /// </summary>
        protected virtual void OnBeforeCSVImport()
        {
            //This default was created for use with Extension and allows a collection to be able to hand off to the sub-retrieved entities
            //prior to merging duplicates and create new entities.  Ex. Extensions need to know the extension type as well as allotted services
            //for certain media servers in order to provide the correct default COS for device creation.
        }

        /// <summary>
        /// Called only by the file-based import, with the new collection that is then handed to
        /// CsvImportCommand.
        /// </summary>
        protected virtual void OnBeforeCSVImport(T collection)
        {
        }

        /// <summary>
        /// Public no-op hook; nothing in this class calls it.
        /// </summary>
        public virtual void OnAfterCSVImport()
        {
        }

        /// <summary>
        /// Used by both the static and the instance change handler. For an entity class named
        /// Extension the default yields [DeviceType] = "Extension", so only changes reported for
        /// that type pass.
        /// </summary>
        protected virtual string EntityDataChangedExpressionFilter
        {
            get
            {
                return String.Format("[DeviceType] = \"{0}\"", typeof(C).Name);
            }
        }

        /// <summary>
        /// Static fields are separate for each closed generic type, so every concrete collection
        /// type has its own handler. Building it runs new T() during type initialization, which
        /// also runs T's constructor. SetInternalNotifyHandler can replace it later.
        /// </summary>
        [NonSerialized, NotUndoable]
        private static INotifyDataChanged mStaticEntityChangeHandler =
            Util.FilteredEntityChangeHandler.Create(new T().EntityDataChangedExpressionFilter, null);

        /// <summary>
        /// Add and remove go to whichever handler the static field holds at that moment; a handler
        /// attached before SetInternalNotifyHandler replaces the field stays on the old object.
        /// </summary>
        public static event EventHandler<EntityDataChangedEventArgs> EntityDataChanged
        {
            add
            {
                mStaticEntityChangeHandler.DataChanged += value;
            }
            remove
            {
                mStaticEntityChangeHandler.DataChanged -= value;
            }
        }

        /// <summary>
        /// Created once in the constructor with an ID filter, and excluded from serialization and
        /// from CSLA undo.
        /// </summary>
        [NonSerialized, NotUndoable]
        private readonly FilteredEntityChangeHandler mInstanceEntityChangeHandler;
        public event EventHandler<EntityDataChangedEventArgs> DataChanged
        {
            add
            {
                mInstanceEntityChangeHandler.DataChanged += value;
            }
            remove
            {
                mInstanceEntityChangeHandler.DataChanged -= value;
            }
        }

        /// <summary>
        /// Allows Security Roles to Overload where needed
        /// </summary>
        protected virtual T WhereAssociatedToSite()
        {
            return this as T;
        }

        public virtual T CloneCriteria()
        {
            // The new collection receives copies of the filter and order lists but no items; the
            // WhereInfo and OrderByInfo objects inside them are shared with this collection.
            var cloneCriteria = new T().Where(GetWhereInfos()).OrderBy(GetOrderBy()) as T;
            return cloneCriteria;
        }

        /// <summary>
        /// Provides access to the removed item
        /// </summary>
        internal List<C> DeletedItems
        {
            get
            {
                return DeletedList;
            }
        }

        /// <summary>
        /// Clears the list of items, marking each for deletion
        /// </summary>
        public void DeleteAll()
        {
            // Takes a snapshot with ToArray because Delete erases items as it goes. The delete is
            // sent to the server at once and does not wait for Save.
            Delete(this.ToArray());
        }

        public ReadOnlyCollection<IEntity> GetDeletedItems()
        {
            // A snapshot; later deletions do not show in the returned collection.
            return new ReadOnlyCollection<IEntity>(DeletedItems.ToArray<IEntity>());
        }

        /// <summary>
        /// Runs on the temporary instance that the data portal creates for Load, fed with the
        /// criteria Load built. Errors are logged with the collection type and rethrown with their
        /// stack intact.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                EntityCollectionCriteria eCriteria = (EntityCollectionCriteria)criteria;
                using (IQueryResult lQueryResult =
                   DataProviderManager.GetProvider().GetResultFor(CreateQueryCriteria(eCriteria)))
                {
                    Fetch(lQueryResult, eCriteria);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, "Error occurred fetching for {0}:  {1}", GetType(), ex);
                throw;
            }
        }

        /// <summary>
        /// Lets subclasses change the provider query; by default the criteria's own table name is
        /// used, else TableName.
        /// </summary>
        protected virtual DataProviderCriteria CreateQueryCriteria(EntityCollectionCriteria aCriteria)
        {
            return CreateCriteria(aCriteria);
        }

        /// <summary>
        /// RunLocal keeps this method in the calling process; the server work happens in the
        /// UpdateCommand it sends through DataPortal.Execute.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Update()
        {
            ActUnderNoChanges(() =>
            {
                // DeletedList can be null, so an empty list stands in for it; the cast to List<C>
                // below depends on that.
                object deleted = DeletedList;
                deleted = deleted ?? new List<C>();
                List<C> deletedChildren = (List<C>)deleted;

                List<C> dirtyEntities = new List<C>();

                // Only dirty entities are stamped and sent: LastModified in UTC, LastModifiedBy
                // from the security user, then the entity's own OnBeforeSave. Clean entities are
                // left alone.
                foreach (C entity in this.Cast<C>())
                {
                    if (entity.IsDirty)
                    {
                        entity.LastModified = DateTime.UtcNow;
                        entity.LastModifiedBy = mSecurityUser.WhoIsLoggedIn();
                        entity.OnBeforeSave();
                        dirtyEntities.Add(entity);
                    }
                }

                // When nothing is dirty or deleted, no command is sent and FailedRecords keeps its
                // previous contents.
                if (deletedChildren.Count > 0 || dirtyEntities.Count > 0)
                {
                    UpdateCommand<T, C> cmd =
                        new UpdateCommand<T, C>(dirtyEntities, deletedChildren.ToArray(), GetWhereInfos())
                        {
                            ContinueOnError = mContinueOnError
                        };
                    try
                    {
                        // Execute returns a new command instance that carries the results, so cmd
                        // must be reassigned before the counts and id lists are read.
                        cmd = DataPortal.Execute(cmd);



                        mPagingState.TotalRecords = cmd.TotalRecordCount;

                        Logger.Log(Level.DEBUG, "Update complete. Total records affected : " + cmd.TotalRecordsAffected);
                    }
                    catch (DataPortalException ex)
                    {
                        Logger.Log(this, Level.ERROR, "Error occurred updating {0}:  {1}", GetType(), ex);
                        // A ConfigException is unwrapped so that callers catch it directly; any
                        // other failure is rethrown as the DataPortalException.
                        if (ex.GetBaseException() is ConfigException)
                        {
                            throw ex.GetBaseException();
                        }
                        throw;
                    }
                    finally
                    {
                        // The finally block runs even when Execute threw; in that case cmd still
                        // refers to the command that was sent, so its result lists hold only what
                        // it had before the call.
                        FailedRecords = cmd.FailedRecords;

                        // Entities the server confirmed as deleted leave DeletedList; any others
                        // stay there and are sent again on the next save.
                        foreach (Guid lDeletedID in cmd.DeletedEntityIDs)
                        {
                            var lDeletedID1 = lDeletedID;
                            C lDeleted = deletedChildren.Find(c => c.ID == lDeletedID1);
                            if (lDeleted != null)
                            {
                                deletedChildren.Remove(lDeleted);
                            }
                        }
                        // For each entity the command handled, the local instance with the same ID
                        // is looked up. It is marked old only when it has no failure record and
                        // its ID is among UpdatedEntityIDs, and OnAfterSave runs in every case
                        // with the returned copy. Events are off while its state changes.
                        foreach (C item in cmd.EntitiesToUpdate)
                        {
                            C i = this[item.ID];
                            i.RaisePropertyChangedEvents = false;
                            if (FailedRecords.Find(fr => fr.ID == item.ID) == null)
                            {
                                if (cmd.UpdatedEntityIDs.Contains(item.ID))
                                {
                                    i.MarkOld();
                                }
                            }

                            i.OnAfterSave(item);
                            i.RaisePropertyChangedEvents = true;
                        }

                        // All failures stay in FailedRecords, but only the first one's exception
                        // is thrown. Because it is thrown inside finally, it replaces any
                        // exception already on its way out.
                        FailedRecord firstFailedRecord = FailedRecords.FirstOrDefault();
                        if (firstFailedRecord != null)
                        {
                            throw firstFailedRecord.Exception;
                        }
                    }
                }
            });
        }

        protected override void ClearItems()
        {
            // Clearing the items also drops the filters and the ordering, so the next Load on a
            // cleared collection is unfiltered.
            ClearOrderBy();
            ClearWhere();
            base.ClearItems();
        }

        /// <summary>
        /// Reached through RemoveAt from the Remove overloads. An item that was never saved (IsNew)
        /// is taken back off the deleted list, since nothing on the server needs deleting; a saved
        /// item stays there for the next save.
        /// </summary>
        protected override void RemoveItem(int aIndex)
        {
            C lRow =this[aIndex];
            lRow.MarkAsChild();
            RemoveItemSafeley(lRow, aIndex, lRow.IsDirty, lRow.IsNew);
        }

        /// <summary>
        /// Tries the base removal first. When that throws, every collection type except
        /// QueueMemberCollection resets the index and removes again by looking up the item's
        /// position; for QueueMemberCollection the error is dropped and a dirty item is marked
        /// clean. Afterwards an item that was clean on entry is marked clean, and when asked the
        /// item is taken off DeletedList, with any error there only logged.
        /// </summary>
        private void RemoveItemSafeley(C aItem, int aIndex, bool aItemWasDirty, bool aRemoveFromDeletedList)
        {
            try
            {
                base.RemoveItem(aIndex);
            }
            catch (Exception ex)
            {
                if (!(this is QueueMemberCollection))
                {
                    FixIndexAndRemove(aItem, ex);
                }
                else if (aItemWasDirty)
                {
                    aItem.MarkClean();
                }
            }
            finally
            {
                if (!aItemWasDirty)
                {
                    aItem.MarkClean();
                }
                if (aRemoveFromDeletedList)
                {
                    try
                    {
                        if (DeletedList != null && ((List<C>)DeletedList).Count > 0)
                        {
                            ((List<C>)DeletedList).Remove(aItem);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Clearing _indexSet lets IndexOf find the item again; if this second removal throws, the
        /// exception leaves the catch block of RemoveItemSafeley.
        /// </summary>
        private void FixIndexAndRemove(C aItem, Exception aException)
        {
            ResetIndexes();
            base.RemoveItem(IndexOf((IEntity)aItem));
            Logger.Log(this, Level.INFO, "Error occurred removing item {0} | {1}:  {2}", aItem.Name, aItem.ID, aException);
        }

        /// <summary>
        /// Exposes the protected base MarkAsChild inside this assembly, for the data-reader
        /// constructors and other internal callers.
        /// </summary>
        internal void MarkAsChild()
        {
            base.MarkAsChild();
        }

        /// <summary>
        /// Marks every dirty child old, with its events switched according to
        /// RaisePropertyChangedEventOnChildren while that happens. Afterwards each child's events
        /// are set to true whatever they were before. Pending deletions are then forgotten by
        /// clearing DeletedItems.
        /// </summary>
        internal void MarkOld()
        {
            for (int i = 0; i < Count; i++)
            {
                Entity<C> c = (Entity<C>)this[i];
                c.RaisePropertyChangedEvents = RaisePropertyChangedEventOnChildren;
                if (c.IsDirty)
                {
                    c.MarkOld();
                }
                c.RaisePropertyChangedEvents = true;
            }

            DeletedItems.Clear();
        }

        /// <summary>
        /// Fills the collection from a query result with events off. Both page index and page size
        /// must be above zero for the paged path; Load() passes -1 and -1, so it always reads
        /// everything.
        /// </summary>
        protected void Fetch(IQueryResult aQueryResult, EntityCollectionCriteria aCriteria)
        {
            ActUnderNoChanges(() =>
                                  {
                                      mPagingState.TotalRecords = 0;
                                      if (aCriteria.CultureInfo != null)
                                      {
                                          // Changes the UI culture of the current thread, and the
                                          // change stays after the fetch.
                                          Thread.CurrentThread.CurrentUICulture = aCriteria.CultureInfo;
                                      }
                                      mPagingState.CurrentPage = aCriteria.PageIndex;
                                      mPagingState.PageSize = aCriteria.PageSize;

                                      if (aCriteria.PageIndex > 0 && aCriteria.PageSize > 0)
                                      {
                                          PagedLoad(aQueryResult, aCriteria);
                                          return;
                                      }

                                      List<Guid> passedIds = new List<Guid>();
                                      while (aQueryResult.NextRecord())
                                      {
                                          // In the full load every row is counted, duplicates
                                          // included. With AddUnique on and rows A, B, A, the list
                                          // gets A and B but TotalRecords is 3.
                                          mPagingState.TotalRecords++;
                                          string fieldName = Entity<C>.Properties.ID.FieldName;
                                          // When C has no ID field name every id is Guid.Empty,
                                          // and rows with an empty id are always added, so
                                          // AddUnique has no effect for such types.
                                          Guid id = !string.IsNullOrEmpty(fieldName) ?
                                                        aQueryResult.GetField<Guid>(fieldName) : Guid.Empty;

                                          if (id == Guid.Empty || ShouldLoadDevice(aCriteria, id, passedIds))
                                          {
                                              C item = CreateEntity(aQueryResult);
                                              Add(item);
                                          }
                                          passedIds.Add(id);
                                      }
                                  }
            );
        }

        /// <summary>
        /// Builds one page in which prioritized entities come before all others, while reading the
        /// query forward only. Page positions are 1-based: with page size 10 and page 3,
        /// startingEntityIndex is 21 and endingEntityIndex 31. numberOfFiller is how many
        /// non-prioritized rows may close out the last prioritized page. For 25 prioritized ids and
        /// page size 10 it is 10 - 5 = 5; for an exact multiple such as 30 it is the full 10.
        /// </summary>
        private void PagedLoad(IQueryResult aQueryResult, EntityCollectionCriteria aCriteria)
        {
            List<IEntity> beforeCurrent = new List<IEntity>();
            List<IEntity> afterCurrent = new List<IEntity>();
            int startingEntityIndex = aCriteria.PageSize * (aCriteria.PageIndex - 1) + 1;
            int endingEntityIndex = startingEntityIndex + aCriteria.PageSize;

            int numberOfPrioritizedRecords = aCriteria.PrioritySort.EntityIds.Count;

            //handles (in limited fashion) the situation where the number of prioritized records is not a multiple of the 
            //page size.  In such a case, migth have to include an entity not in the list of prioritized ids to fill the page.
            int numberOfFiller = aCriteria.PageSize - numberOfPrioritizedRecords % aCriteria.PageSize;

            int prioritizedIndex = 0;
            int reportedEqualOrLessIndex = 0;

            List<Guid> passedEntities = new List<Guid>();
            // Stops reading as soon as the page holds PageSize entities; the loop below only
            // counts the remaining rows.
            while (afterCurrent.Count + beforeCurrent.Count < aCriteria.PageSize && aQueryResult.NextRecord())
            {

                //Where the id field is not the in the "as" part or our query (e.g. queue member), we can't simply use ourselves.
                string idFieldName;
                // For three table types the row is identified by a referencing column instead of
                // the entity's own ID. Table names are compared in lower case.
                if (!string.IsNullOrEmpty(Entity<C>.TableName))
                {
                    if (Entity<C>.TableName.ToLower().Equals(Entity<QueueSpectrum>.TableName.ToLower()))
                    {
                        idFieldName = QueueSpectrum.Properties.QueueRefID.FieldName;
                    }
                    else if (Entity<C>.TableName.ToLower().Equals(Entity<RoutingRule>.TableName.ToLower()))
                    {
                        idFieldName = RoutingRule.Properties.FKRule.FieldName;
                    }
                    else if (Entity<C>.TableName.ToLower().Equals(Entity<Variable>.TableName.ToLower()))
                    {
                        idFieldName = Variable.Properties.FKCallVariable.FieldName;
                    }
                    else
                    {
                        idFieldName = Entity<C>.Properties.ID.FieldName;
                    }
                }
                else
                {
                    idFieldName = Entity<C>.Properties.ID.FieldName;
                }

                Guid entityId = aQueryResult.GetField<Guid>(idFieldName);
                if (ShouldLoadDevice(aCriteria, entityId, passedEntities))
                {
                    // In the paged load only rows that pass ShouldLoadDevice are counted, so with
                    // AddUnique on, TotalRecords counts distinct ids.
                    mPagingState.TotalRecords++;
                    bool isPrioritized;
                    // prioritizedIndex and reportedEqualOrLessIndex are running 1-based ordinals
                    // within each group, and the cases below compare them with the page bounds.
                    if (aCriteria.PrioritySort.EntityIds.Contains(entityId))
                    {
                        prioritizedIndex++;
                        isPrioritized = true;
                    }
                    else
                    {
                        reportedEqualOrLessIndex++;
                        isPrioritized = false;
                    }

                    //Add records to page for 3 primary cases:
                    //Case 1:  Entire page is occupied by prioritized records.
                    //Case 2:  This page is devoid of any prioritized records.
                    //Case 3:  This page lies between prioritized and non-prioritized records.

                    if (numberOfPrioritizedRecords < startingEntityIndex)
                    {
                        // Example with 5 prioritized ids, page size 10 and page 2 (start 11): a
                        // non-prioritized row is kept once 5 plus its ordinal reaches 11, that is
                        // from the 6th non-prioritized row on.
                        if (!isPrioritized && numberOfPrioritizedRecords + reportedEqualOrLessIndex >= startingEntityIndex) //Case 2
                        {
                            beforeCurrent.Add(CreateEntity(aQueryResult));
                        }
                    }
                    else if (numberOfPrioritizedRecords > endingEntityIndex)
                    {
                        // Example with 40 prioritized ids and page 2 (start 11, end 21): only
                        // prioritized rows with ordinal 11 or more are kept, until the page holds
                        // 10.
                        if (isPrioritized && prioritizedIndex >= startingEntityIndex)  //Case 1
                        {
                            afterCurrent.Add(CreateEntity(aQueryResult));
                        }
                    }
                    else
                    {
                        //Case 3
                        if (isPrioritized && prioritizedIndex >= startingEntityIndex)
                        {
                            // Example with 25 prioritized ids and page 3 (start 21): prioritized
                            // rows 21 to 25 are kept, and non-prioritized rows are added while
                            // beforeCurrent holds no more than numberOfFiller (5). The outer loop
                            // ends when the two lists together reach 10.
                            afterCurrent.Add(CreateEntity(aQueryResult));
                        }
                        if (!isPrioritized && beforeCurrent.Count <= numberOfFiller)
                        {
                            beforeCurrent.Add(CreateEntity(aQueryResult));
                        }
                    }
                }

                // AddUnique on this list keeps each id only once.
                passedEntities.AddUnique(entityId);
            }

            while (aQueryResult.NextRecord())  //spin through the rest of the record set to get an accurate count.
            {
                Guid entityId = aQueryResult.GetField<Guid>(Entity<C>.Properties.ID.FieldName);
                if (ShouldLoadDevice(aCriteria, entityId, passedEntities))
                {
                    mPagingState.TotalRecords++;
                }
                passedEntities.Add(entityId);
            }

            // Prioritized entities are added first and the others after them, whatever order the
            // rows arrived in.
            AddAll(afterCurrent);
            AddAll(beforeCurrent);
        }


        /// <summary>
        /// True when duplicates are allowed or the id has not been seen yet in this fetch.
        /// </summary>
        private static bool ShouldLoadDevice(EntityCollectionCriteria aCriteria, Guid aDeviceId, ICollection<Guid> aPassedDevices)
        {
            return !aCriteria.AddUnique || !aPassedDevices.Contains(aDeviceId);
        }


        protected virtual C CreateEntity(IQueryResult aQueryResult)
        {
            // Uses C's constructor that takes (IQueryResult, bool) through reflection; a C without
            // one throws MissingMethodException at run time.
            return (C)Activator.CreateInstance(typeof(C), new object[] { aQueryResult, true });
        }

        protected virtual C CreateEntity(Guid id)
        {
            // A new entity is created through the CSLA data portal with a fresh Guid as criteria,
            // and its site is then set from the client's associated site when one is set.
            var entity = Csla.DataPortal.Create<C>(Guid.NewGuid());
            AssignSiteIfTenanting(entity);

            return entity;
        }

        /// <summary>
        /// Used for each CSV field that HandleChildTypeEntities did not take. Only a resolved,
        /// non-empty Guid replaces the raw text. For example, a MediaServerRefId of a server name
        /// becomes that server's id, while an unknown employee name (Guid.Empty) or an unrecognized
        /// column (null) passes the original string to DataMapper.
        /// </summary>
        protected virtual void MapPropertyValue(C target, string propertyName, object value)
        {
            //Handle conversion of 'id' to guid 
            Guid? guidValue = CheckFKExists(target, propertyName, value);
            if (guidValue.HasValue && guidValue.Value != Guid.Empty)
            {
                value = guidValue.Value;
            }

            DataMapper.SetPropertyValue(target, propertyName, value);
        }


        /// <summary>
        /// Loads the whole site collection on every call and matches the name exactly and
        /// case-sensitively; returns null when no site matches.
        /// </summary>
        private static Guid? FindSiteId(string value)
        {
            Guid? siteId = null;

            SiteCollection sc = new SiteCollection().Load();

            Sites site = sc.FirstOrDefault(s => s.Name.Equals(value));

            if (site != null)
            {
                siteId = site.ID;
            }

            return siteId;
        }

        /// <summary>
        /// A value of "TRUE" in any case picks the first voice-only media server and skips the site
        /// check. Otherwise a parsable Guid is looked up by id and any other text by exact name; an
        /// unknown name sends Guid.Empty to GetByID. When an import site is set, a server belonging
        /// to another site is dropped with a warning, so the caller logs it as not found.
        /// </summary>
        private MediaServerBase FindMediaServerID(string value)
        {
            MediaServerBase returnValue = null;
            if (value.ToUpper().Equals("TRUE"))
            {
                returnValue = new MediaServerCollection().WhereIsVoiceOnly().Load().FirstOrDefault();
            }
            else
            {
                MediaServerBase mediaServer = null;
                Guid isGuid = Guid.Empty;
                if (Guid.TryParse(value, out isGuid))
                {
                    mediaServer = MediaServerBase.GetByID(isGuid);
                }
                else
                {
                    mediaServer = MediaServerBase.GetByID(
                        LookupManagerEx.GetLookupValueList<MediaServerCollection>()
                        .Where(item => item.Name.Equals(value.ToString()))
                        .Select(item => item.ID)
                        .FirstOrDefault());
                }

                if (!mCSVMultiTenantSite.Equals(Guid.Empty))
                {
                    if (mediaServer != null && mediaServer.SiteRefId != mCSVMultiTenantSite)
                    {
                        Logger.Log(Level.WARN,
                            string.Format(
                                "CSV Import: Site based security is enabled.  Media Server site and Client Associated site do not match. Expected media server= {0}. Media server site = {1}. Client Associated Site = {2}",
                            value, mediaServer.SiteRefId, mCSVMultiTenantSite));
                        mediaServer = null;
                    }
                }

                if (mediaServer != null)
                {
                    returnValue = mediaServer;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Searches the cached gateway list by id when the text parses as a Guid, else by exact
        /// name; returns null when none matches.
        /// </summary>
        private GatewayMediaServer FindGatewayMediaServerId(string value)
        {
            GatewayMediaServer ixvira = null;
            Guid isGuid = Guid.Empty;

            if (Guid.TryParse(value, out isGuid))
            {
                ixvira = LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira1 => ixvira1.ID == isGuid);
            }
            else
            {
                ixvira = LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira1 => ixvira1.Name == value);
            }

            return ixvira;
        }

        /// <summary>
        /// Unlike the other lookups this one throws when no plan has the exact name. The import
        /// records an ImportException as a failure for that field and goes on with the next field.
        /// </summary>
        private static Guid? FindSubscriberPlanId(string value)
        {
            Guid? subscriberPlanId = null;
            SubscriberPlanCollection plans = new SubscriberPlanCollection().Load();

            SubscriberPlan plan = plans.FirstOrDefault(s => s.Name.Equals(value));
            if (plan == null)
            {
                throw new ImportException(Resources.ErrorImportCSVInvalidDeviceName);  
            }
            subscriberPlanId = plan.ID;
            return subscriberPlanId;
        }

        /// <summary>
        /// Picks the lookup by the property name in upper case. Names not listed return null, so
        /// MapPropertyValue keeps the raw value, and the lookups through FirstOrDefault return
        /// Guid.Empty when nothing matches.
        /// </summary>
        protected Guid? CheckFKExists(C target, string propertyName, object value)
        {
            Guid? returnValue = null;

            switch (propertyName.ToUpper())
            {
                case "MEDIASERVERREFID":
                    MediaServerBase mediaServer = FindMediaServerID(value.ToString());
                    if (mediaServer != null)
                    {
                        returnValue = mediaServer.ID;

                        //Set new extension's default COS based on the media server type.
                        if (target is Extension)
                        {
                            // For an Extension, a resolved media server also makes the extension a
                            // softphone and gives it that server's default extension COS. A
                            // missing default throws MissingFieldException, which is not an
                            // ImportException, so it ends the whole import instead of being
                            // recorded against the row.
                            DataMapper.SetPropertyValue(target, Extension.Properties.ExtType.Name, ExtensionType.Softphone);
                            Guid defaultCos = GetDefaultMediaServerCoS(mediaServer, CosDefaultType.Extension);
                            if (defaultCos.Equals(Guid.Empty))
                            {
                                throw new MissingFieldException("YSE: Extension: Import CSV: " + Resources.ImportExtensionNoCoSAvailableError);
                            }
                            DataMapper.SetPropertyValue(target, Extension.Properties.CosRefId.Name, defaultCos);
                        }
                    }
                    else
                    {
                        //InvalidMediaServerId has occurred
                        String failure_message = String.Format("CSV Import: Failed to a find a mediaserver match Expected = {0}", value);

                        if (LookUpManager.Enterprise.UseSiteBasedSecurity)
                        {
                            failure_message = failure_message + ". Site based security is enabled. Please ensure the user is permitted to make changes to the media server.";
                        }
                        Logger.Log(Level.ERROR, failure_message);
                    }
                    break;
                case "EMPLOYEEREFID":
                    //The employee may be given as "first last", "last first" or "last, first" rather than by its id
                    Predicate<Employee> prd = delegate(Employee child)
                    {
                        string firstLast = (child.FirstName + child.LastName).Replace(" ", "").ToUpper(); ;
                        string lastFirst = (child.LastName + child.FirstName).Replace(" ", "").ToUpper(); ;
                        string lastCommaFirst = (child.LastName + "," + child.FirstName).Replace(" ", "").ToUpper(); ;

                        string compareValue = value.ToString().Replace(" ", "").ToUpper();
                        return (compareValue == firstLast || compareValue == lastFirst || compareValue == lastCommaFirst);
                    };
                    Employee emp = LookUpManager.EmployeeAll.Find(prd);
                    // An unmatched employee gives Guid.Empty, which MapPropertyValue treats like
                    // no match.
                    returnValue = emp != null ? emp.ID : Guid.Empty;

                    break;
                case "CALLTYPEREFID":
                    // Call type, rate and carrier plan names must match exactly, case included;
                    // security roles below are compared without regard to case.
                    returnValue =
                        LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.CallAccounting.CallTypeCollection>()
                        .Where(item => item.Name.Equals(value.ToString())).Select(item => item.ID)
                        .FirstOrDefault();
                    break;
                case "RATEREFID":
                    returnValue = LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates.RateCollection>().
                        Where(item => item.Name.Equals(value.ToString())).Select(item => item.ID).FirstOrDefault();
                    break;
                case "CARRIERPLANREFID":
                    returnValue =
                        LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.CallAccounting.CarrierPlanCollection>()
                        .Where(item => item.Name.Equals(value.ToString())).Select(item => item.ID).FirstOrDefault();
                    break;
                case "SITEREFID":
                    returnValue = FindSiteId(value.ToString());
                    break;
                case "SECURITYROLEREFID":
                    returnValue = LookupManagerEx.GetLookupValueList<SecurityRoleCollection>().
                        Where(item => item.Name.ToUpper().Equals(value.ToString().ToUpper())).
                        Select(item => item.ID).FirstOrDefault();
                    break;
                case "COSREFID":
                    // Only entities that implement IMediaEntity are resolved here, and only among
                    // the options of the media server they hold at this point. Fields are mapped
                    // in header order, so a MediaServerRefId column must come before the COS or
                    // COR column for the right options to be searched.
                    IMediaEntity lMedEnt = target as IMediaEntity;
                    if (lMedEnt != null)
                    {
                        COSCollection cos =
                            new COSCollection().Where(COS.Properties.FKNode, lMedEnt.MediaServerRefId).Load();

                        var newIds = from item in cos where item.Name.Equals(value.ToString()) select item.ID;
                        returnValue = newIds.FirstOrDefault();
                    }

                    break;
                case "CORREFID":
                    IMediaEntity lMedEnt2 = target as IMediaEntity;
                    if (lMedEnt2 != null)
                    {
                        CORCollection cor =
                            new CORCollection().Where(COR.Properties.FKNode, lMedEnt2.MediaServerRefId).Load();

                        var newIds = from item in cor where item.Name.Equals(value.ToString()) select item.ID;
                        returnValue = newIds.FirstOrDefault();
                    }

                    break;
                case "SUBSCRIBERPLANREFID":
                    returnValue = FindSubscriberPlanId(value.ToString());

                    break;
                case "GATEWAYMEDIASERVERREFID":
                    // An unmatched gateway is only logged and returns null, so the raw text is
                    // kept.
                    var ixvira = FindGatewayMediaServerId(value.ToString());
                    if (ixvira != null)
                    {
                        returnValue = ixvira.ID;
                    }
                    else
                    {
                        //MediaServer might not exist. Fail either gracefully or not based on csv import options.
                        string failure_message = String.Format("CSV Import: Failed to a find a gateway media server match Expected = {0}", value);
                        Logger.Log(Level.ERROR, failure_message);
                    }
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Only media servers that implement the interface checked here can supply a default; every
        /// other server gives Guid.Empty, which makes the Extension branch above throw. A server
        /// with an empty COS list is logged as not yet synchronized.
        /// </summary>
        private static Guid GetDefaultMediaServerCoS(MediaServerBase mediaServer, CosDefaultType cosType)
        {
            //Default COS does not exist for all media servers, but allow for notification.
            ICP3300MediaServer cp3300 = mediaServer as ICP3300MediaServer;
            Guid returnValue = Guid.Empty;
            if (cp3300 != null)
            {
                var cosOptions = cp3300.GetCosOptionsCollection();
                if (cosOptions.Any())
                {
                    COS defaultCos = cosOptions.Cast<COS>().FirstOrDefault(c => c.DefaultType == cosType);
                    returnValue = defaultCos != null ? defaultCos.ID : Guid.Empty;
                }
                else
                {
                    Logger.Log(Level.ERROR, string.Format("CSV Import.GetDefaultMediaServerCoS: The media server does not have a Class of Service collection.  This implies there has not been a sync.  Import can not run successfully."));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// When an import site is set it only logs the comparison; it returns true in every case.
        /// </summary>
        protected bool IsValidMultitenantSite(Guid deviceSite)
        {
            if (!mCSVMultiTenantSite.Equals(Guid.Empty))
            {
                Logger.Log(Level.DEBUG,
                            string.Format(
                                "CSV Import.IsValidMultitenantSite: Site Based Security enabled: comparing user and device for security purposes. User Site = {0}, Device Site = {1}",
                            mCSVMultiTenantSite, deviceSite));
            }

            return true;
        }


        /// <summary>
        /// Runs a LookupValueCommand and returns its id/name pairs; a ConfigException inside the
        /// portal error is rethrown unwrapped.
        /// </summary>
        protected IList<LookupValue> LoadLookupValuesList(EntityCollectionCriteria criteria, string idField,
                                                          string nameField)
        {
            try
            {
                return
                    DataPortal.Execute(new LookupValueCommand(criteria, idField, nameField)).Result;
            }
            catch (DataPortalException ex)
            {
                if (ex.GetBaseException() is ConfigException)
                {
                    throw ex.GetBaseException();
                }
                throw;
            }
        }

        public IList<LookupValue> LoadLookupValuesList()
        {
            // The Name ordering is added to this collection's own order list and stays there for
            // later loads.
            OrderBy(Entity<C>.Properties.Name);
            EntityCollectionCriteria criteria = new EntityCollectionCriteria(typeof(T), Entity<C>.Properties.GetAll())
            {
                TableName = TableName,
                OrderByInfos = mOrderbyInfoList,
                WhereInfos = GetWhereInfos(),
                CultureInfo = Thread.CurrentThread.CurrentUICulture
            };
            return LoadLookupValuesList(criteria, Entity<C>.Properties.ID.FieldName, Entity<C>.Properties.Name.FieldName);
        }

        /// <summary>
        /// Sets the collection to pull its entity back from multitenant marked site.  Used later to set default sites within a collection entity
        /// If used, the collection will return a version of all of its associated entities with the associatedsite id set.  If inappropriate configuration
        /// entities exist within the import, exceptions may occur as security scopes within the business layers do not know the string(guid) for the site being 
        /// set associated.  Basically, assure that you don't have crossover.
        /// </summary>
        protected Guid mCSVMultiTenantSite = Guid.Empty;

        protected virtual EntityCollectionCriteria CreateCollectionCriteria()
        {
            // Virtual, so a subclass can change the criteria Load uses; the default carries no
            // filters, and Load sets its own where list afterwards.
            return CreateCollectionCriteria(null);
        }

        protected EntityCollectionCriteria CreateCollectionCriteria(IEnumerable<WhereInfo> whereInfos)
        {
            // Asks for every property of C; the last argument is passed as null.
            return new EntityCollectionCriteria(typeof(T), Entity<C>.Properties.GetAll(), whereInfos, null);
        }

        private void CompletelyRemoveChild(bool aRemove)
        {
            // Sets a private field of the CSLA base class through reflection, so the name must
            // exist on BusinessListBase<T, C>. Erase turns it on around each removal and off again
            // in a finally block.
            SetBaseField("_completelyRemoveChild", aRemove);
        }

        private void SetBaseField(String aFieldName, object aValue)
        {
            // Reads and writes private fields of the base list through reflection, so they depend
            // on the exact field names inside the base class.
            TypeUtil.SetFieldValue(typeof(BusinessListBase<T, C>), this, aFieldName, aValue);
        }

        private object GetBaseField(String fieldName)
        {
            return TypeUtil.GetFieldValue(typeof(BusinessListBase<T, C>), this, fieldName);
        }

        private DataProviderCriteria CreateCriteria(EntityCollectionCriteria aCriteria)
        {
            // The criteria's own table name wins; TableName is used only when the criteria leave
            // it empty.
            return new DataProviderCriteria(string.IsNullOrEmpty(aCriteria.TableName) ? TableName : aCriteria.TableName, aCriteria);
        }

        public static T GetAll()
        {
            // Loads without paging and without filters, apart from any site clauses
            // WhereAssociatedToSite adds.
            T item = new T();
            item.Load();
            return item as T;
        }

        public virtual int GetTotalRecordCount()
        {
            // Counts on the server with the current filters; no items are loaded and the ordering
            // is ignored.
            TotalCountCommand cmd = new TotalCountCommand(CreateCriteria(CreateCollectionCriteria(GetWhereInfos())));
            cmd = DataPortal.Execute(cmd);
            return cmd.TotalCount;
        }

        public virtual List<IPropertyInfo> GetMandatoryCSVFields()
        {
            // Name is the only mandatory field unless a subclass overrides this. TreatDupAsLookup
            // uses these fields to find duplicates in the file, and GetFieldsToMatch looks among
            // them for a media server field.
            return new List<IPropertyInfo>() { Entity<C>.Properties.Name };
        }


        public T BeginWhereGroup()
        {
            return BeginWhereGroup(default(CombinationOperator));
        }
        public T BeginWhereGroup(CombinationOperator combinationOperator)
        {
            // Group markers are ordinary where entries with an empty property. Their empty value
            // list becomes a one-item list holding null, because of the generic Where overload
            // below.
            return Where(new Csla.PropertyInfo<string>(""), new List<string>(), CriteriaOperator.BeginGroup, combinationOperator);
        }
        public T EndWhereGroup()
        {
            return Where(new Csla.PropertyInfo<string>(""), new List<string>(), CriteriaOperator.EndGroup, default(CombinationOperator));
        }
        public T WhereMembership(IEntityMembership membership, bool returnNonMembers)
        {
            // Filters by ID: In for members, or NotIn for non-members when returnNonMembers is
            // true.
            return WhereMembership(membership.MemberIds, returnNonMembers);
        }
        public T WhereMembership(IEnumerable<Guid> memberIds, bool returnNonMembers)
        {
            var membershipProperty = Entity<C>.Properties.ID;
            return returnNonMembers ? WhereNotIn(membershipProperty, memberIds) : WhereIn(membershipProperty, memberIds);
        }

        public T WhereNotMemberOfAny<TCOL, TENT>(Func<TENT, Guid> aSelector)
            where TCOL : EntityCollection<TCOL, TENT>, IEntityCollection, new()
            where TENT : Entity<TENT>
        {
            // Loads every TCOL without a filter and excludes from this query each ID that the
            // selector returns.
            return WhereMembership<TCOL,TENT>(null, Guid.Empty, true, aSelector);
        }

    

        public T WhereMembership<TCOL, TENT>(PropertyInfo<Guid> propertyInfo, Guid parentId, bool returnNonMembers, Func<TENT, Guid> childIdSelector)
            where TCOL : EntityCollection<TCOL,TENT>, IEntityCollection, new() 
            where TENT : Entity<TENT>
        {
            // The child collection is loaded right away, so building this filter already reads the
            // database. The parent filter is applied only when both the property and a non-empty
            // parent id are given.
            var childList = new TCOL();

            if (propertyInfo != null && parentId != Guid.Empty)
            {
                childList.Where(propertyInfo, parentId);
            }
            childList.Load();

            return this.WhereMembership(new List<Guid>(childList.Select(childIdSelector)), returnNonMembers);
        }


        public T WhereNotIn<K>(PropertyInfo<K> aPropertyInfo, IEnumerable<K> aValues)
        {
            return Where(aPropertyInfo, aValues, CriteriaOperator.NotIn, default(CombinationOperator));
        }

        public T WhereIn<K>(PropertyInfo<K> aPropertyInfo, IEnumerable<K> aValues)
        {
            return Where(aPropertyInfo, aValues, CriteriaOperator.In, default(CombinationOperator));
        }

        public T Where<K>(PropertyInfo<K> aPropertyInfo, K aValue)
        {
            return Where(aPropertyInfo, aValue, default(CombinationOperator));
        }

        public T WhereIsNull<K>(PropertyInfo<K> aPropertyInfo)
        {
            return WhereIsNull(aPropertyInfo, default(CombinationOperator));
        }

        public T WhereIsNull<K>(PropertyInfo<K> aPropertyInfo, CombinationOperator aOperator)
        {
            return Where(aPropertyInfo, default(K), CriteriaOperator.IsNull, aOperator);
        }

        public T WhereIsNotNull<K>(PropertyInfo<K> aPropertyInfo)
        {
            return WhereIsNotNull(aPropertyInfo, default(CombinationOperator));
        }

        public T WhereIsNotNullOrEmpty(PropertyInfo<String> aPropertyInfo)
        {
            return WhereIsNotNull(aPropertyInfo).
                //where is not with both clauses creates an empty set to be returned for now we will use non-equal.
                Where(aPropertyInfo, String.Empty, CriteriaOperator.NotEquals, default(CombinationOperator));
        }

        public T WhereIsNotNull<K>(PropertyInfo<K> aPropertyInfo, CombinationOperator aOperator)
        {
            return Where(aPropertyInfo, default(K), CriteriaOperator.IsNotNull, aOperator);
        }

        public T Where<K>(PropertyInfo<K> aPropertyInfo, K aValue, CombinationOperator aCombinationOperator)
        {
            return Where(aPropertyInfo, aValue, CriteriaOperator.Equals, aCombinationOperator);
        }

        public T Where<K>(PropertyInfo<K> aPropertyInfo, K aValue, CriteriaOperator criteriaOperator)
        {
            // Unlike most overloads, which pass default(CombinationOperator), this one always
            // combines with And.
            return Where(aPropertyInfo, aValue, criteriaOperator, CombinationOperator.And);
        }

        public T Where<K>(PropertyInfo<K> aPropertyInfo, K aValue, CriteriaOperator criteriaOperator, CombinationOperator combinationOperator)
        {
            return Where(aPropertyInfo, new List<K> { aValue }, criteriaOperator, combinationOperator);
        }

        public T Where<K>(PropertyInfo<K> aPropertyInfo, IEnumerable<K> aValues, CriteriaOperator criteriaOperator, CombinationOperator combinationOperator)
        {
            // An empty value list becomes a one-item list holding default(K), so every WhereInfo
            // has at least one value; for example WhereIn(prop, empty) becomes In with that single
            // default.
            var values = aValues.Count() == 0 ? new List<K>() { default(K) } : aValues;
            return Where(aPropertyInfo, values.Cast<object>().ToList(), criteriaOperator, combinationOperator);
        }

        /// <summary>
        /// Every typed overload ends here, so a subclass override sees each clause; it returns this
        /// for chaining.
        /// </summary>
        public virtual T Where(IPropertyInfo propertyInfo, IEnumerable<object> aValue, CriteriaOperator criteriaOperator, CombinationOperator combinationOperator)
        {
            mWhereInfos.Add(new WhereInfo(propertyInfo, aValue, criteriaOperator, combinationOperator));
            return this as T;
        }

        /// <summary>
        /// Appends and does not replace: calling it twice with the same list adds the clauses
        /// twice. Null is ignored.
        /// </summary>
        public T Where(IEnumerable<WhereInfo> whereInfos)
        {
            if (whereInfos != null)
            {
                mWhereInfos.AddRange(whereInfos);
            }
            return this as T;
        }

        /// <summary>
        /// Same effect as Where(IEnumerable&lt;WhereInfo&gt;) without returning the collection.
        /// </summary>
        public void SetWhereInfos(IEnumerable<WhereInfo> whereInfos)
        {
            if (whereInfos != null)
            {
                mWhereInfos.AddRange(whereInfos);
            }
        }

        public IEnumerable<WhereInfo> GetWhereInfos()
        {
            // A copy, so callers can keep or change it without touching this collection's filters.
            return new List<WhereInfo>(mWhereInfos);
        }

        public IEnumerable<Guid> GetEntityIds()
        {
            // Lazy: IDs are read as the caller enumerates, so changes made to the list in between
            // show up in the results.
            using (IEnumerator<IEntity> lEnumerator = GetEnumerator())
            {
                while (lEnumerator.MoveNext())
                {
                    IEntity entity = lEnumerator.Current;
                    yield return entity.ID;
                }
            }

        }


        public T OrderBy(IPropertyInfo propertyInfo)
        {
            return OrderBy(propertyInfo, ListSortDirection.Ascending);
        }

        public T OrderBy(IPropertyInfo propertyInfo, ListSortDirection sortDirection)
        {
            return OrderBy(new OrderByInfo(propertyInfo, sortDirection));
        }

        public T OrderBy(OrderByInfo orderByInfo)
        {
            return OrderBy(new List<OrderByInfo> { orderByInfo });
        }

        /// <summary>
        /// Creates the list on first use, and skips an item when an entry for the same property
        /// name, case-insensitive, is already present.
        /// </summary>
        public T OrderBy(IEnumerable<OrderByInfo> orderByInfoList)
        {
            if (mOrderbyInfoList == null)
            {
                mOrderbyInfoList = new List<OrderByInfo>();
            }
            if (orderByInfoList != null)
            {
                foreach (OrderByInfo item in orderByInfoList)
                {
                    mOrderbyInfoList.AddUnique(item,
                                               o =>
                                               o.PropertyInfo.Name.Equals(item.PropertyInfo.Name,
                                                                          StringComparison.InvariantCultureIgnoreCase));
                }
            }

            return this as T;
        }

        public T Load()
        {
            // -1 for both page values makes Fetch take the full, unpaged path.
            return Load(-1, -1);
        }

        public PrioritySort PrioritySorting { get; private set; }

        public void LoadOnePage(int pageIndex, int pageSize, T dirtyItems)
        {
            // The first load fetches the page and the paging state; when paged, its items are then
            // replaced by a page rebuilt around the given dirty items.
            Load(pageIndex, pageSize);

            if (pageIndex > 0 && pageSize > 0)
            {
                T results = GetOnePage(pageIndex, pageSize, CloneCriteria(), dirtyItems);

                //Update the collection but don't show any changes in the GUIs
                ActUnderNoChanges(() =>
                {
                    // Removes through Items directly, not through RemoveItem, so the removed
                    // entities do not go to the deleted list and are not deleted on save.
                    while (Items.Count > 0)
                    {
                        Items.RemoveAt(0);
                    }

                    AddAll(results);
                });
            }
        }

        //this method solves the problem where the dirty items have been pushed off a page. This method splits the page into component parts
        //and then stitches them back together to gave a contiguous page of devices or options. The use of earlier pages to fill a later page is
        //limited by the fact that we only have foward paging through records.
        public T GetOnePage(int pageIndex, int pageSize, T collection, T dirtyItems)
        {
            int start = (pageIndex - 1) * pageSize;
            int firstElementIndex = start;
            int lastElementIndex = start + (pageSize - 1);

            bool overlapsDirtyItems = firstElementIndex < dirtyItems.Count;
            bool extendsBeyondDirtyItems = lastElementIndex >= dirtyItems.Count;

            int beforeDirtyStart = -1, beforeDirtyEnd = -1, tailEnd = -1;

            // When the page lies wholly inside the dirty range, only dirty items are copied and
            // nothing is loaded.
            if (overlapsDirtyItems && !extendsBeyondDirtyItems)
            {
                //we have a page where all of the items are dirty.
                beforeDirtyStart = firstElementIndex;
                beforeDirtyEnd = lastElementIndex;
            }
            else if (overlapsDirtyItems)
            {
                //we have a page where parts of it lie in the dirty element range
                beforeDirtyStart = firstElementIndex;
                beforeDirtyEnd = dirtyItems.Count - 1;
                tailEnd = dirtyItems.Count;
            }
            else if (extendsBeyondDirtyItems)
            {
                //we have a page where the dirty entities are on the previous page.
                tailEnd = firstElementIndex;

            }

            T page = new T();

            if (overlapsDirtyItems)
            {
                for (int j = beforeDirtyStart; j <= beforeDirtyEnd; j++)
                {
                    page.Add(dirtyItems[j]);
                }
            }

            if (extendsBeyondDirtyItems)
            {
                // Number of clean items that earlier pages have already shown. pagesRead is the
                // 1-based clean page holding the next one, and firstElementToKeep is its offset
                // there.
                int fillsToGo = tailEnd - dirtyItems.Count;

                int pagesRead = fillsToGo / pageSize + 1;
                int firstElementToKeep = fillsToGo % pageSize;

                List<Guid> ids = new List<Guid>();

                foreach (C item in dirtyItems.Cast<C>())
                {
                    Guid id = item.ID;
                    // A dirty QueueMember is excluded by its MemberRefId rather than its own ID,
                    // since queue-member queries return that id.
                    if (item is QueueMember)
                    {
                        id = (item as QueueMember).MemberRefId;
                    }
                    ids.Add(id);
                }

                //handles a problem with paging through queue members orders and queues.  Query is now returned by Member ID 
                collection.WhereNotIn(Entity<C>.Properties.ID, ids);

                T tail = collection.Load(pagesRead, pageSize);

                int dirtyPageRemainder = tailEnd - firstElementIndex;
                // dirtyPageRemainder is how many dirty items already sit on this page, so only the
                // free places are taken from the clean tail.
                for (int j = firstElementToKeep; j < System.Math.Min(pageSize - dirtyPageRemainder, tail.Count); j++)
                {
                    page.Add(tail[j]);
                }

                int fillToWhatPosition = pageSize - page.Count;
                if (fillToWhatPosition > 0)
                {
                    // Still short after the first clean page, so the top of the next clean page
                    // fills the remaining places.
                    T fill = collection.Load(pagesRead + 1, pageSize);
                    int fillsUsed = System.Math.Min(fillToWhatPosition, fill.Count);
                    for (int j = 0; j < fillsUsed; j++)
                    {
                        page.Add(fill[j]);
                    }
                }
            }
            return page;
        }

        /// <summary>
        /// Replaces the contents with a fresh fetch, with events off. The old items are dropped
        /// through Items directly and DeletedList is cleared, so pending removals are forgotten
        /// rather than saved.
        /// </summary>
        public virtual T Load(int pageIndex, int pageSize)
        {
            ActUnderNoChanges(() =>
                                  {
                                      //Remove any Items that are currently in there.
                                      while (Items.Count > 0)
                                      {
                                          Items.RemoveAt(0);
                                      }

                                      ((List<C>) DeletedList).Clear(); //We aren't going to remove anything here

                                      var criteria = CreateCollectionCriteria();

                                      if (mOrderbyInfoList != null)
                                      {
                                          criteria.OrderByInfos = mOrderbyInfoList;
                                      }

                                      //Optional to allow the user control over whether or not to Security users by site
                                      if (ClientContext.UsingSiteBasedSecurity())
                                      {
                                          WhereAssociatedToSite();
                                          
                                      }

                                      // The criteria get the same list object, not a copy, so
                                      // clauses added by WhereAssociatedToSite above are part of
                                      // this fetch.
                                      criteria.WhereInfos = mWhereInfos;
                                      criteria.PageIndex = pageIndex;
                                      criteria.PageSize = pageSize;
                                      criteria.TableName = TableName;
                                      criteria.PrioritySort = PrioritySorting;
                                      criteria.CultureInfo = Thread.CurrentThread.CurrentUICulture;
                                      try
                                      {
                                          // The portal returns a separate collection; its entities
                                          // are moved into this one, and the temporary collection
                                          // is then emptied with EraseAll, which does no delete
                                          // tracking.
                                          T temp = DataPortal.Fetch<T>(criteria);
                                          for (int i = 0; i < temp.Count; i++)
                                          {
                                              if (criteria.AddUnique)
                                              {
                                                  AddUnique(temp[i]);
                                              }
                                              else
                                              {
                                                  Add(temp[i]);
                                              }
                                          }
                                          temp.EraseAll();
                                          // The paging state and total count come from the fetched
                                          // instance.
                                          mPagingState = temp.mPagingState;
                                      }
                                      catch (DataPortalException ex)
                                      {
                                          if (ex.GetBaseException() is ConfigException)
                                          {
                                              throw ex.GetBaseException();
                                          }
                                          throw;
                                      }
                                  }
            );

            // The index is rebuilt after the bulk change.
            ResetIndexes();
            return this as T;
        }

        /// <summary>
        /// Hides the base Add. Null throws ArgumentNullException, and it is logged like any other
        /// error before being rethrown. A parent the entity already had is put back after base.Add,
        /// so a non-null parent survives being added here.
        /// </summary>
        public new void Add(C item)
        {
            try
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }
                var parent = item.Parent;
                base.Add(item);
                if (parent != null)
                {
                    item.Parent = parent;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        public void Add(T aCollection)
        {
            foreach (C entity in aCollection.Cast<C>())
            {
                Add(entity);
            }
        }

        /// <summary>
        /// Goes straight to base.Add, so it has no null check and does not restore the parent; an
        /// entity that is not a C throws InvalidCastException.
        /// </summary>
        public void Add(IEntity item)
        {
            base.Add((C)item);
        }

        public bool Contains(IEntity item)
        {
            return base.Contains((C)item);
        }

        public void CopyTo(IEntity[] array, int arrayIndex)
        {
            // The cast works only when the array's runtime type is C[] or a subtype, through array
            // covariance; a plain IEntity[] throws InvalidCastException.
            base.CopyTo((C[])(object)array, arrayIndex);
        }

        public bool Remove(IEntity item)
        {
            return base.Remove((C)item);
        }

        public void AddUnique(C aEntity)
        {
            // The check goes through the base Contains(C), so it uses the entity's own equality
            // and not the ID comparer this class implements.
            if (!Contains(aEntity))
            {
                this.Add(aEntity);
            }
        }

        public void AddUnique(T aCollection)
        {
            foreach (C entity in aCollection.Cast<C>())
            {
                AddUnique(entity);
            }
        }

        public void Erase(Guid itemId)
        {
            // Compares by ID and erases each match without delete tracking.
            for (int i = 0; i < Count; i++)
            {
                C item = this[i];
                if (item.ID == itemId)
                {
                    Erase(item);
                }
            }
        }

        public void Erase(C item)
        {
            Erase(new[] { item });
        }

        /// <summary>
        /// Removes an item from the in-memory collection (without marking it as Removed)
        /// </summary>
        /// <param name="aItems"></param>
        public void Erase(IList<C> aItems)
        {
            // For each entity that is found, events are switched off, the base removal runs with
            // _completelyRemoveChild set, and Parent is cleared. The flag and the entity's event
            // setting are restored in a finally block even when removal fails. Entities not in the
            // list are skipped.
            ActUnderNoChanges(() =>
            {
                foreach (C entity in aItems)
                {
                    int index = IndexOf(entity);
                    bool dirty = entity.IsDirty;
                    bool raiseEvents = entity.RaisePropertyChangedEvents;
                    entity.RaisePropertyChangedEvents = false;
                    try
                    {
                        if (index != -1)
                        {
                            CompletelyRemoveChild(true);
                            RemoveItemSafeley(entity, index, dirty, true);
                            entity.Parent = null;
                        }
                    }
                    finally
                    {
                        CompletelyRemoveChild(false);
                        entity.RaisePropertyChangedEvents = raiseEvents;
                    }
                }
            });
        }

        public void EraseAll()
        {
            // Filters, ordering, the index and the CSLA position map are all reset before every
            // item is erased. The items are copied to a list first because erasing changes the
            // collection.
            ClearOrderBy();
            ClearWhere();
            ResetIndexes();
            ClearPositionMap();
            Erase(this.Cast<C>().ToList());
        }

        public void FixAll()
        {
            // Calls Fix on every item through the underlying Items list.
            Items.ForEach(item => item.Fix());
        }

        private void ClearPositionMap()
        {
            // Reaches the base class's private position map through reflection and calls its
            // ClearMap method; does nothing when the field is null.
            object positionMap = GetBaseField("_positionMap");
            if (positionMap != null)
            {
                TypeUtil.Invoke(positionMap, "ClearMap");
            }
        }


        /// <summary>
        /// Swaps an element in the collection with an element passed in, the given element is not marked as dirty
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        public bool Swap(C aItem)
        {
            return Swap(aItem, false);
        }

        /// <summary>
        /// Replaces the first item with the same ID at its own position, with events off. Returns
        /// false when aItem is null or no item has its ID.
        /// </summary>
        public bool Swap(C aItem, bool aRaiseListChangedEvents)
        {
            bool lSuccess = false;
            ActUnderNoChanges(() =>
                                  {
                                      for (int i = 0; i < Count; i++)
                                      {
                                          if (aItem != null && this[i].ID == aItem.ID)
                                          {
                                              Erase(this[i].ID);
                                              InsertItem(i, aItem);
                                              lSuccess = true;


                                              break;
                                          }
                                      }
                                  });
            return lSuccess;
        }


        /// <summary>
        /// Saves both event flags, switches them off around the action and restores them in
        /// finally, even when the action throws. A nested call restores the outer call's off
        /// values, and the outer call then restores the original ones.
        /// </summary>
        private void ActUnderNoChanges(Action aAction)
        {
            bool lRaiseListChangedEvents = RaiseListChangedEvents;
            bool lRaisePropertyChangedEventOnChildren = RaisePropertyChangedEventOnChildren;
            try
            {
                RaisePropertyChangedEventOnChildren = false;
                RaiseListChangedEvents = false;
                aAction.Invoke();
            }
            finally
            {
                RaiseListChangedEvents = lRaiseListChangedEvents;
                RaisePropertyChangedEventOnChildren = lRaisePropertyChangedEventOnChildren;
            }
        }
        //Null out this._indexSet
        private void ResetIndexes()
        {
            SetBaseField("_indexSet", null);
        }

        public void Remove(T aCollection)
        {
            foreach (C entity in aCollection.Cast<C>())
            {
                // Remove marks removals through CSLA. A saved entity goes to DeletedList and is
                // deleted on the next Save, while a new one is dropped fully by RemoveItem.
                Remove(entity);
            }
        }

        public bool Remove(Guid itemId)
        {
            bool lRemoved = false;
            // Removes only the first item with the ID and stops.
            for (int i = 0; i < Count; i++)
            {
                C lItem = this[i];
                if (lItem.ID == itemId)
                {
                    lRemoved = Remove(new[] { lItem });
                    break;
                }
            }
            return lRemoved;
        }

        public bool Remove(C item)
        {
            return Remove(new[] { item });
        }


        /// <summary>
        /// Returns true when at least one entity was found and removed; entities not in the list
        /// are ignored.
        /// </summary>
        public bool Remove(C[] items)
        {
            bool removed = false;
            foreach (C item in items)
            {
                int index = IndexOf(item);
                if (index != -1)
                {
                    RemoveAt(index);
                    removed = true;
                }
            }
            return removed;
        }

        /// <summary>
        /// Deletes the first item with the ID on the server right away and stops.
        /// </summary>
        public void Delete(Guid itemId)
        {
            for (int i = 0; i < Count; i++)
            {
                C v = this[i];
                if (v.ID == itemId)
                {
                    Delete(new[] { v });
                    return;
                }
            }
        }

        public void Delete(C item)
        {
            try
            {
                // A ConfigException found as the base exception is rethrown unwrapped; other
                // errors are rethrown as they are.
                Delete(new C[] { item });
            }
            catch (Exception ex)
            {
                if (ex.GetBaseException() is ConfigException)
                {
                    throw ex.GetBaseException();
                }
                throw;
            }
        }

        void IEntityCollection.Delete(IEntity item)
        {
            try
            {
                Delete((C)item);
            }
            catch (Exception ex)
            {
                if (ex.GetBaseException() is ConfigException)
                {
                    throw ex.GetBaseException();
                }
                throw;
            }
        }

        void IEntityCollection.Delete(IEnumerable<IEntity> items)
        {
            // Resolves to the private IEnumerable overload, which converts each item with as C.
            Delete(items);
        }

        private void Delete(IEnumerable aItems)
        {
            Delete(aItems.Cast<object>().Select(lEntity => lEntity as C).ToList());
        }

        /// <summary>
        /// Deletes on the server at once. Delete criteria are sent for every saved (non-new)
        /// entity. When the first entity's criteria do not support batch delete, the saved entities
        /// themselves are sent too. New entities only leave memory.
        /// </summary>
        public void Delete(IList<C> aItems)
        {
            List<C> lItemsToAdd = new List<C>();
            if (aItems.Count > 0)
            {
                List<Entity<C>.EntityCriteria> lEntityCriteria = aItems.
                    Where(aEntity => !(aEntity.IsNew)).
                    Select(aEntity => aEntity.GetDeleteCriteria()).
                    ToList();

                if (!(aItems[0].GetDeleteCriteria().SupportsBatchDelete))
                {
                    lItemsToAdd = aItems.Where(lEntity => !lEntity.IsNew).ToList();
                }
                try
                {
                    // When the command fails, the exception propagates before Erase, so the
                    // entities stay in the collection.
                    DeleteCommand<T, C> lResultCmd =
                    DataPortal.Execute(
                        GetDeleteCommand(lEntityCriteria, lItemsToAdd, GetWhereInfos()));



                    // The server reports the total record count after the delete, and the paging
                    // state takes it over.
                    mPagingState.TotalRecords = lResultCmd.TotalRecordCount;

                    Logger.Log(this, Level.DEBUG, "Delete complete. Total records affected:  {0}", lResultCmd.TotalRecordsAffected);
                }
                catch (DataPortalException ex)
                {
                    if (ex.GetBaseException() is ConfigException)
                    {
                        throw ex.GetBaseException();
                    }
                    throw;
                }
            }

            // Erase removes them without delete tracking, so a later Save does not try to delete
            // them again.
            Erase(aItems);

        }

        public bool Contains(Guid itemId)
        {
            bool contained = false;
            // Linear scan by ID that stops at the first match.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].ID == itemId)
                {
                    contained = true;
                    break;
                }
            }
            return contained;
        }

        public override T Save()
        {
            // Saving without an argument continues past failing records; failures are collected in
            // FailedRecords.
            return Save(true);
        }

        /// <summary>
        /// The flag lives only for this call and is reset in finally. Portal errors are searched
        /// through the inner-exception chain, and the first ConfigException or
        /// CallRecordingException found is thrown by itself. A validation failure is thrown again
        /// with every entity's broken rules as "Property : Description" joined by " ,". The text of
        /// each entity is appended straight after the previous one, with no separator.
        /// </summary>
        public T Save(bool continueOnError)
        {
            mContinueOnError = continueOnError;
            try
            {
                return base.Save();
            }
            catch (DataPortalException ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", GetType()?.ToString() + " : Save", ex);
                Exception exception = ex;
                while (exception.InnerException != null)
                {
                    exception = exception.InnerException;
                    if (exception is ConfigException || exception is CallRecording.CallRecordingException)
                    {
                        throw exception;
                    }
                }

                throw;
            }
            catch (Csla.Validation.ValidationException va_ex)
            {
                StringBuilder errorBuilder = new StringBuilder();
                foreach (IEntity entity in this)
                {
                    var myRules =
                        entity.BrokenRulesCollection.Select(
                            r => r.Property + " : " + r.Description).ToArray();
                    var error = string.Join(" ,", myRules);
                    errorBuilder.Append(error);
                }

                throw new Csla.Validation.ValidationException(errorBuilder.ToString(), va_ex);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", GetType()?.ToString() + " : Save", ex);
                throw;
            }
            finally
            {
                mContinueOnError = false;
            }
        }

        public IEntityCollection SaveCollection()
        {
            // Returns the collection Save returns, which in CSLA can be a new instance; callers
            // should use it in place of this one.
            return (IEntityCollection)Save();
        }

        /// <summary>
        /// Reset at the start of each row import. After every mapped field the import checks the
        /// flag and, when it is set, stops with an ImportCSVValidationException carrying the
        /// string.
        /// </summary>
        protected string mBrokenRuleString = "";
        protected bool mExitImportForBrokenRule = false;

        /// <summary>
        /// Builds an OR of ID equality clauses, one for each current item, and loads only when
        /// there are items. This collection's filters are added after that load, so they apply only
        /// to later loads of the returned collection. The order list is the same object, and the
        /// page index is copied.
        /// </summary>
        public T Reload()
        {
            T collection = new T();
            foreach (C entity in this.Cast<C>())
            {
                collection.Where(Entity<C>.Properties.ID, entity.ID,
                                 CriteriaOperator.Equals, CombinationOperator.Or);
            }

            if (Count > 0)
            {
                collection.Load();
            }

            collection.Where(GetWhereInfos());
            collection.mOrderbyInfoList = this.mOrderbyInfoList;
            collection.mPagingState.CurrentPage = this.PageIndex;

            return collection;
        }

        public ReadOnlyCollection<OrderByInfo> GetOrderBy()
        {
            // Read-only view; empty when no ordering is set.
            return (mOrderbyInfoList ?? new List<OrderByInfo>()).AsReadOnly();
        }

        public T ClearWhere()
        {
            mWhereInfos.Clear();
            return this as T;
        }

        public T ClearOrderBy()
        {
            mOrderbyInfoList = null;
            return this as T;
        }

        /// <summary>
        /// Created empty on first read; DataPortal_Update replaces it with the command's failures
        /// after each save attempt.
        /// </summary>
        public List<FailedRecord> FailedRecords
        {
            get
            {
                return mFailedRecords ?? (mFailedRecords = new List<FailedRecord>());
            }
            set
            {
                mFailedRecords = value;
            }
        }
        private List<FailedRecord> mFailedRecords;

        public C Find(string name)
        {
            // Compares names without regard to case or culture. Find(Predicate) scans the whole
            // list, so the last match is returned.
            return Find(delegate (C child)
            {
                return string.Equals(child.Name, name, StringComparison.InvariantCultureIgnoreCase);
            });
        }
        //------------------------------------------------------------------------------
        // GetDelegate():
        //------------------------------------------------------------------------------
        public Predicate<C> GetDelegate(C newchild, List<IPropertyInfo> keys)
        {
            Predicate<C> predicate =
                delegate (C child)
                {
                    bool result = false;
                    try
                    {
                        foreach (var p in keys)
                        {
                            var p1 = child.GetType().GetProperty(p.Name);
                            // Get the matching property of the new child.
                            var p2 = newchild.GetType().GetProperty(p.Name);
                            var value1 =
                                p1.GetValue(child, null);
                            // Get the value of the matching new child property.
                            var value2 =
                                p2.GetValue(newchild, null);
                            // Do any string case matching at this point.
                            result =
                                string.
                                    Equals(value1.ToString(), value2.ToString(),
                                           StringComparison.CurrentCultureIgnoreCase);
                            if (!result)
                            {
                                break;
                            }


                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Error: Property [" + keys + "] not found for object of type [" + child.GetType() +
                                            "] Stack: " + e.StackTrace, e.InnerException);
                    }
                    return result;
                };
            return predicate;
        }

        //------------------------------------------------------------------------------
        // Find(newChild):
        //------------------------------------------------------------------------------
        public C Find(C newchild, string[] keys)
        {
            Predicate<C> predicate =
                delegate (C child)
                {
                    bool result = false;
                    try
                    {
                        foreach (string key in keys)
                        {
                            PropertyInfo childProperty = child.GetType().GetProperty(key);
                            // Get the matching property of the new child.
                            PropertyInfo newChildProperty = newchild.GetType().GetProperty(key);
                            object childValue =
                                childProperty.GetValue(child, null);
                            // Get the value of the matching new child property.
                            object newChildValue =
                                newChildProperty.GetValue(newchild, null);
                            // Do any string case matching at this point.
                            if (childValue.ToString().ToLower() ==
                                newChildValue.ToString().ToLower())
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Error: Property [" + keys + "] not found for object of type [" + child.GetType() +
                                            "] Stack: " + e.StackTrace, e.InnerException);
                    }
                    return result;
                };
            return Find(predicate);
        }

        //------------------------------------------------------------------------------
        // Find(predicate):
        //------------------------------------------------------------------------------
        public C Find(Predicate<C> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }
            C found = null;
            for (int i = 0; i < Count; i++)
            {
                if (match(this[i]))
                {
                    found = this[i];
                }
            }
            return found;
        }

        /// <summary>
        /// Returns a list of all the objects that match a predicate in a collection.
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public List<C> FindAll(Predicate<C> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }
            List<C> foundItems = new List<C>();
            for (int i = 0; i < Count; i++)
            {
                if (match(this[i]))
                {
                    foundItems.Add(this[i]);
                }
            }
            return foundItems;
        }

        /// <summary>
        /// These page properties only forward to the paging state that the last Load, Fetch, update
        /// or delete left behind.
        /// </summary>
        public bool HasMorePages { get { return mPagingState.HasMorePages(); } }

        public bool IsPaged
        {
            get
            {
                return mPagingState.IsPaged();
            }
        }

        public int PageIndex
        {
            get
            {
                return mPagingState.CurrentPage;
            }
            set
            {
                mPagingState.CurrentPage = value;
            }
        }

        public int TotalNumberOfRecords
        {
            get
            {
                return mPagingState.TotalRecords;
            }
            set
            {
                mPagingState.TotalRecords = value;
            }
        }



        /// <summary>
        /// Imports an entire set of CSV devices
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="fileName"></param>
        /// <param name="delimiter"></param>
        /// <param name="duplicateAction"></param>
        /// <param name="associatedSite"></param>
        /// <param name="fileContentsHeaderRow"></param>
        /// <returns>A set of devices created through a upload CSV</returns>
        public ImportCSVResponse ImportFromCSV(string[] headers, string fileName, char delimiter, ImportDuplicatesAction duplicateAction, Guid associatedSite, bool fileContentsHeaderRow)
        {
            return ImportFromCSV(headers, fileName, delimiter, duplicateAction, new string[] { }, associatedSite, fileContentsHeaderRow);
        }

        public ImportCSVResponse ImportFromCSV(string[] headers, string fileName,
                                               char delimiter, ImportDuplicatesAction duplicateAction, DigitPattern node, Guid associatedSite, bool fileContentsHeaderRow)
        {
            mRootNode = node;
            return ImportFromCSV(headers, fileName, delimiter, duplicateAction, new string[] { }, associatedSite, fileContentsHeaderRow);
        }

        public ImportCSVResponse ImportFromCSV(string[] headers, string fileName,
                                               char delimiter, ImportDuplicatesAction duplicateAction, string[] keys, Guid associatedSite, bool fileContentsHeaderRow)
        {
            // The whole file is read into memory and compressed before it is put into the command.
            if(!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }
            byte[] lData = Framework.IO.Compressor.Compress(ReadAllBytes(fileName));

            T lCollection = new T();
            OnBeforeCSVImport(lCollection);

            CsvImportCommand<T, C> lCommand;

            if (keys.Length > 0)
            {
                lCommand =
                    new CsvImportCommand<T, C>(headers, lData, delimiter,
                                               duplicateAction, lCollection, keys, 
                                               false);
                
            }
            else
            {
                lCommand = mRootNode == null ? new CsvImportCommand<T, C>(headers, lData, delimiter, duplicateAction, lCollection, fileContentsHeaderRow) :
                                          new CsvImportCommand<T, C>(headers, lData, delimiter, duplicateAction, lCollection, mRootNode, fileContentsHeaderRow);
            }
            // The site travels with the command; the result is the response of the executed
            // command.
            lCommand.AssociatedSite = associatedSite;
            return DataPortal.Execute(lCommand).Response;

        }

        /// <summary>
        /// Reads all bytes in the specified FileStream into an array. 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] ReadAllBytes(string path)
        {
            byte[] buffer;

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                int offset = 0;
                long len = fs.Length;

                if (len > Int32.MaxValue)
                {
                    throw new IOException("File too long");
                }

                int count = (int)len;

                buffer = new byte[count];

                while (count > 0)
                {
                    int n = fs.Read(buffer, offset, count);

                    if (n == 0)
                    {
                        throw new InvalidOperationException("End of file reached before expected");
                    }

                    offset += n;
                    count -= n;
                }
            }
            return buffer;
        }


        public ImportCSVResponse ImportFromCSV(string[] headers, TextReader csvReader,
            char delimiter, ImportDuplicatesAction duplicateAction, Guid associatedSite, bool fileContainsHeaderRow)
        {
            return ImportFromCSV(headers, csvReader, delimiter, duplicateAction, new string[] { }, associatedSite, fileContainsHeaderRow);
        }

        public ImportCSVResponse ImportFromCSV(string[] headers, TextReader csvReader,
            char delimiter, ImportDuplicatesAction duplicateAction, DigitPattern node, Guid associatedSite, bool fileContainsHeaderRow)
        {
            return ImportFromCSV(headers, csvReader, delimiter, duplicateAction, new string[] { }, node, associatedSite, fileContainsHeaderRow);
        }

        //Copies the imported queue's values onto the matched queue; the agent group member columns are handled as members.
        private C CopyQueueEntityValuesFrom(C child, C match, List<string> headers)
        {
            QueueBase queBaseMatch = match as QueueBase;
            List<string> lHeaders = headers.ToList();

            //Headers that describe agent group members rather than queue properties.
            Dictionary<int, string> memberFields = new Dictionary<int, string>() { { 1, "Agent Group Member 1" }, { 2, "Agent Group Member 2" }, { 3, "Agent Group Member 3" }, { 4, "Agent Group Member 4" } };

            //Copy every header property that is not a member header onto the match
            foreach (string propName in lHeaders)
            {
                if (!CollectionUtil.Contains(memberFields, propName))
                {
                    PropertyInfo prop = child.GetType().GetProperties().Where(prop1 => prop1.Name == propName).FirstOrDefault();

                    if (prop != null)
                    {
                        object valueToCopy = prop.GetValue(child, null);
                        PropertyInfo newprop = queBaseMatch.GetType().GetProperty(propName);
                        if (newprop != null && newprop.CanWrite && prop.CanRead)
                        {
                            newprop.SetValue(queBaseMatch, valueToCopy, null);
                        }
                    }
                }
            }

            if (headers.Where(item => memberFields.ContainsValue(item)).Any())
            {
                AgentGroupCollection currentAgentCollection = (child as QueueBase).CSVAgentGroupMembers;
                int arrayPos = 0;
                foreach (AgentGroup csvAgentGroup in currentAgentCollection)
                {
                    queBaseMatch.AddCSVMemberAt(arrayPos++, csvAgentGroup);
                }
            }

            child = match;

            return child;
        }

        //Copy over the relevant properties
        public C CopyEntityValuesFrom(C child, C match, string[] headers)
        {
            List<string> lHeaders = headers.Select(h => h.ToLower()).ToList();
            match.Validate();
            if (!match.IsValid)
            {
                if (match.BrokenRulesCollection.Any(rule => rule.Severity == Csla.Validation.RuleSeverity.Error))
                {
                    Logger.Log(this, Level.ERROR, string.Format("{0}  Device name: {1} ",  Resources.CSVImportExistingItemRules, match.Name));
                }
            }

            if (child is QueueBase)
            {
                child = CopyQueueEntityValuesFrom(child, match, headers.ToList());
            }
            else
            {
                PropertyInfo[] childProps = child.GetType().GetProperties();
                foreach (PropertyInfo prop in childProps)
                {
                    PropertyInfo newprop = match.GetType().GetProperty(prop.Name);
                    //Charge bands of rates are copied separately below
                    if (newprop != null && !lHeaders.Contains(newprop.Name.ToLower()) && prop.CanWrite && newprop.CanRead &&
                        !(child is Rate && newprop.Name.ToLower().Equals(Rate.Properties.ChargeBands.Name.ToLower())))
                    {
                        object valueToCopy = newprop.GetValue(match, null);
                        prop.SetValue(child, valueToCopy, null);
                    }
                }
            }
            //Rates carry their charge bands as hierarchical data.
            if (child as Rate != null)
            {

                // Bands are paired by position through the child's count, so the match needs at
                // least as many bands. Each child band is replaced by the match's band with the
                // header values written onto it, and it keeps the match's id.
                ChargeBandCollection cbc = (child as Rate).ChargeBands;
                ChargeBandCollection cbm = (match as Rate).ChargeBands;
                //works fine in situations where you have the same lengths in both the values imported and the ones being fully managed;
                for (int i = 0; i < cbc.Count; i++)
                {
                    cbc[i] = CopyEntityValuesForCharBand(cbc[i], cbm[i], headers);
                    cbc[i].SetId(cbm[i].ID);
                }
            }

            //Handle the membership table writes for agents/workgroups.
            AgentGroup agentGroupChild = child as AgentGroup;
            // For agent groups, members of the existing group are added to the imported group when
            // their ID is not there yet, so a CSV import adds members and removes none.
            if (agentGroupChild != null)
            {
                foreach (Employee employee in (match as AgentGroup).CSVEmployeeMembers)
                {
                    EmployeeCollection currGroup = agentGroupChild.CSVEmployeeMembers;
                    var cmpId = employee.ID;

                    if (!(currGroup.Any(d => d.ID == cmpId)))
                        agentGroupChild.CSVEmployeeMembers.Add(employee);
                }
            }

            //Copy properties over for the match...
            if (child as Agent != null)
            {
                PropertyInfo[] matchProps = match.GetType().GetProperties();
                foreach (PropertyInfo prop in matchProps)
                {
                    PropertyInfo matchProp = child.GetType().GetProperty(prop.Name);
                    if (matchProp != null && lHeaders.Contains(prop.Name.ToLower()))
                    {
                        object valueToCopy = matchProp.GetValue(child, null);
                        prop.SetValue(match, valueToCopy, null);
                    }
                }
                return match;
            }
            return child;
        }

        /// <summary>
        /// Writes the values of the header columns from the imported band onto the existing band
        /// and returns that band, which then takes the imported band's place.
        /// </summary>
        public ChargeBand CopyEntityValuesForCharBand(ChargeBand child, ChargeBand match, string[] headers)
        {
            List<string> lHeaders = headers.Select(h => h.ToLower()).ToList();

            foreach (PropertyInfo prop in child.GetType().GetProperties())
            {
                PropertyInfo newprop = match.GetType().GetProperty(prop.Name);
                if (lHeaders.Contains(newprop.Name.ToLower()) && prop.CanWrite && newprop.CanRead)
                {
                    object valueToCopy = newprop.GetValue(child, null);

                    prop.SetValue(match, valueToCopy, null);
                }
            }
            return match;
        }

        public ImportCSVResponse ImportFromCSV(string[] headers, TextReader csvReader,
                                               char delimiter, ImportDuplicatesAction duplicateAction, string[] keys, Guid associatedSite, bool fileContainsHeaderRow)
        {
            return ImportFromCSV(headers, csvReader, delimiter, duplicateAction, keys, null, associatedSite, fileContainsHeaderRow);

        }

        public ImportCSVResponse ImportFromCSV(string[] headers, TextReader csvReader, 
            char delimiter, ImportDuplicatesAction duplicateAction, string[] keys, DigitPattern digitPatternNode, Guid associatedSite, bool fileContainsHeaderRow)
        {

            // The assignment both stores the site in mCSVMultiTenantSite, where it stays after the
            // import, and gives it to AssociatedSiteSwap for the duration of the using block.
            using (new AssociatedSiteSwap(mCSVMultiTenantSite = associatedSite))
            {
                return ImportFromCSV(ImportRowsFromCSV(headers, csvReader, delimiter, fileContainsHeaderRow), headers, duplicateAction, keys, digitPatternNode);
            }
        }

        /// <summary>
        /// Imports a properly parsed CSV rows into the entity CSV returns an ImportCSVResponse in the form of IDataMessage to the enduser
        /// </summary>
        /// <param name="rowsToImport"></param>
        /// <param name="headers"></param>
        /// <param name="duplicateAction"></param>
        /// <param name="keys"> </param>
        /// <param name="digitPatternNode"> </param>
        /// <returns></returns>
        private ImportCSVResponse ImportFromCSV(List<List<Pair<string, string>>> rowsToImport, string[] headers, ImportDuplicatesAction duplicateAction, string[] keys, DigitPattern digitPatternNode)
        {
           
            int lImportedCount = 0;
            List<ImportFailure> lFailures = new List<ImportFailure>();
            ImportCSVResponse response = new ImportCSVResponse();
            mBrokenRuleString = "";
            mExitImportForBrokenRule = false;

            //Initialize/reset the transient collections used by the import.
            DigitPatternCollection.CsvImportNewRates = RateCollection.GetAll().Clone();
            DigitPatternCollection.CsvImportNewCallTypes = CallTypeCollection.GetAll().Clone();

            //Subscribe to allow for injection of pre entity import work
            OnBeforeCSVImport();

            List<C> entitiesToBeImported = new List<C>();

            try
            {
                foreach (List<Pair<string, string>> rowObject in rowsToImport)
                {
                    C currentEntity = CreateEntity(Guid.NewGuid());

                    foreach (Pair<string, string> memberPair in rowObject)
                    {
                        // The index of the pair within its row, that is the column position, is
                        // what ImportFailure and the error texts receive as the line.
                        int currentLine = rowObject.IndexOf(memberPair);
                        string field = memberPair.First;
                        string fieldValue = memberPair.Second;
                        //handle special characters for digit patterns.
                        if (digitPatternNode!=null)
                        {
                            AssertDigitPatternHasAllowedCharacters(field, fieldValue, currentLine);
                        }

                        //Handler for populating secondary and tertiary transient parts of the entity.
                        if (!HandleChildTypeEntities(currentEntity, fieldValue, lFailures, currentLine, field))
                        {
                            try
                            {
                                MapPropertyValue(currentEntity, field, fieldValue); //This sets the values of fields based on the corresponding csv header
                                // The lookup cache is cleared after every field so that the next
                                // foreign-key resolution reads current data.
                                LookUpManager.Reset(); //Ensures the lookupmanager will have up to date information 
                                // A Reporting column with no keys given makes Reporting the key
                                // for all later matching.
                                if (keys.Length == 0 && field.ToLower().Equals("reporting"))
                                {
                                    keys = new[] { "Reporting" };
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only ImportException is recorded for the field, and the row
                                // continues; any other error ends the import.
                                if (ex is ImportException)
                                {
                                    lFailures.Add(new ImportFailure(currentLine, field, fieldValue, ex));
                                }
                                else
                                {
                                    //but for unhandled errors, we should bail.
                                    throw ex;
                                }
                            }
                            if(mExitImportForBrokenRule)
                            {
                                throw new ImportCSVValidationException(mBrokenRuleString);
                            }
                        }
                    }

                    // Rows that fail this check are dropped quietly and are not counted as
                    // failures.
                    if (!ImportIsAllowedForEntity(currentEntity))
                    {
                        continue;
                    }
                    entitiesToBeImported.Add(currentEntity);
                }
            }
            catch (Exception importEx)
            {
                // Validation stops are rethrown with the collected broken-rule text; an
                // ImportException is rethrown together with every failure recorded so far.
                if (importEx is ImportCSVValidationException)
                {
                    throw new ImportCSVValidationException(mBrokenRuleString);
                }
                if (importEx is ImportException)
                {
                    throw new ImportException(lFailures, importEx);
                }
                throw importEx;
            }

            // Any recorded failure cancels the whole import, so nothing is added when even one
            // field failed.
            if (lFailures.Count > 0)
            {
                throw new ImportException(lFailures);
            }

            EntityCollection<T, C> entities = new T();


            // Builds a scratch copy of the imported entities and checks each one in two passes.
            // The first match found, which normally is the entity itself, is erased from the copy.
            // A second match means another row has the same key, and the method returns at once
            // with zero imported records and the 1-based row position.
            if (duplicateAction == ImportDuplicatesAction.UndoImportWhenDuplicateExist)
            {
                //retain current collection state
                foreach (C currentEntity in entitiesToBeImported)
                {
                    entities.Add(currentEntity);
                }
                //loop through all the entities and look for ones that exist more than once in the current collection
                keys = GetUniqueKeys(keys, headers);
                for (int i = 0; i < entitiesToBeImported.Count; i++)
                {
                    C entityToImport = entitiesToBeImported[i];
                    for (int pass = 0; pass < 2; pass++)
                    {
                        C match;

                        if (keys.Length > 0)
                        {
                            match = Find(entityToImport, keys) ??
                                    entities.Find(entityToImport, keys);
                        }
                        else
                        {
                            match = Find(entityToImport.Name) ??
                                    entities.Find(entityToImport.Name);
                        }
                        if (match == null)
                        {
                            //move on to the next entity
                            break;
                        }
                        if (pass == 0)
                        {
                            entities.Erase(match);
                        }
                        else
                        {
                            response.NumberOfImportedRecords = 0;
                            response.DuplicateLineNumber = (i + 1);
                            response.DuplicateLocation = "file";
                            return response;
                        }

                    }
                }
            }
            else if(duplicateAction == ImportDuplicatesAction.TreatDupAsLookup)
            {
                //Merge the members of agent groups that appear more than once in the file into the first occurrence
                List<IPropertyInfo> mandatoryFields = GetMandatoryCSVFields();
                List<Guid> duplicateItems = new List<Guid>();
                for (int i = 0; i < entitiesToBeImported.Count; i++)
                {
                    C child = entitiesToBeImported[i];
                    if (!duplicateItems.Contains(child.ID))
                    {
                        Predicate<C> isDuplicate = GetDelegate(child, mandatoryFields);
                        List<C> duplicates = entitiesToBeImported.FindAll(isDuplicate);
                        if (duplicates.Any())
                        {
                            foreach (C entityTobemerged in duplicates.FindAll(item => item.ID != child.ID))
                            {
                                AgentGroup groupToBeMerged = entityTobemerged as AgentGroup;
                                if (groupToBeMerged != null)
                                {
                                    foreach (IEntity empMember in groupToBeMerged.CSVEmployeeMembers)
                                    {
                                        (child as AgentGroup).CSVEmployeeMembers.Add(empMember);
                                    }

                                    duplicateItems.Add(entityTobemerged.ID);
                                }
                            }
                        }
                    }
                }
                if (duplicateItems.Count>0)
                {
                    //marks all duplicate objects for removal
                    entitiesToBeImported.RemoveAll(item => duplicateItems.Contains(item.ID));
                }
            }
            // For digit patterns imported under a node, only that node's children count as
            // existing entities; otherwise all saved entities are loaded inside the site swap.
            EntityCollection<T, C> lookup = new T();
            //Either allow to persist to the database or isolate the entities to those within the sites digitpattern tree.
            if(lookup is DigitPatternCollection && digitPatternNode != null)
            {
                //This entity provided the lookup collection to save against IF loading this way.
                lookup.AddAll(digitPatternNode.Children);
            }
            else
            {
                //load the entire lookup collection (forget sites)
                using (new AssociatedSiteSwap(mCSVMultiTenantSite))
                {
                    lookup = GetAll();
                }
            }


            //Gets the keys to match OR the keys that were passed in with the "MediaServerRefId" appended into the list (if not present) if a Mandatory Key that should be checked in ImportReplace command
            List<string> fieldsToMatch = GetFieldsToMatch(duplicateAction, lookup, keys);

            for (int i = 0; i < entitiesToBeImported.Count; i++)
            {
                C child = entitiesToBeImported[i];
                bool skip = false;
                C match;

                // Keyed imports match on fieldsToMatch. Without keys matching is by name, and any
                // media server field GetFieldsToMatch added is not used.
                if (keys.Length > 0)
                {
                    match = Find(child, fieldsToMatch.ToArray()) ?? lookup.Find(child, fieldsToMatch.ToArray());
                }
                else
                {
                    match = Find(child.Name) ?? lookup.Find(child.Name);
                }


                if (match != null)
                {
                    // A duplicate already saved stops the loop. Entities before it have already
                    // been added and counted, and the response reports their number together with
                    // the row position.
                    if (duplicateAction == ImportDuplicatesAction.UndoImportWhenDuplicateExist)
                    {
                        response.DuplicateLineNumber = (i + 1);
                        response.DuplicateLocation = "server";
                        break;
                    }

                    if (duplicateAction == ImportDuplicatesAction.Skip)
                    {
                        skip = true;
                    }
                    else if (duplicateAction == ImportDuplicatesAction.ReplaceOnImport || duplicateAction == ImportDuplicatesAction.TreatDupAsLookup)
                    {
                        // The imported entity takes the existing one's ID, so saving updates that
                        // record. An existing copy already in this collection is erased so that
                        // the Add below does not hold both.
                        child = CopyEntityValuesFrom(child, match, headers);

                        child.SetId(match.ID);

                        child.Validate();
                        if (Contains(match.ID))
                        {
                            Erase(match.ID);
                        }
                    }

                }
                if (!skip)
                {
                    lImportedCount++;
                    // Each added entity gets the client's associated site when its type has a
                    // SiteRefId property.
                    AssignSiteIfTenanting(child,ClientContext.AssociatedSite);
                    Add(child);
                }
            }
            response.NumberOfImportedRecords = lImportedCount;
            return response;
        }

        /// <summary>
        /// The headers are compared exactly as given, case and spaces included, so only a header
        /// spelled MediaServerRefId adds the key.
        /// </summary>
        private string [] GetUniqueKeys(string[] keys, string[] headers)
        {
            string matchKey = "MediaServerRefId";
            List<string> newKeys = keys.ToList();
            List<string> newHeaders = headers.ToList();
            if(!newKeys.Contains(matchKey) && newHeaders.Contains(matchKey))
            {
                newKeys.Add(matchKey);
            }
            return newKeys.ToArray();
            
        }

        /// <summary>
        /// Returns true when the field was consumed as a rate or charge-band value, so the caller
        /// skips normal mapping. Most parse errors are recorded as failures, but an interval of
        /// zero or less throws ImportException, which ends the row import.
        /// </summary>
        private static bool HandleChildTypeEntities(C child, string fieldValue, List<ImportFailure> failures,  int currentLine, string field)
        {
            bool retVal = false;
            string lField = field.ToLower();
            //Secondary and Tertiary entities on digit patterns... will vaguely maintain the value type objects reference policy. 
            if (child is DigitPattern)
            {
                // A rate named in the file is reused from the transient list when it exists,
                // case-insensitive, or else created and added there. It must validate before the
                // digit pattern takes it.
                if (lField.Equals(Rate.Properties.Name.Name.ToLower()))
                {
                    try
                    {
                        retVal = true;
                        Rate newRate = DigitPatternCollection.CsvImportNewRates.Find(fieldValue);
                        if (newRate == null)
                        {
                            newRate = Entity<Rate>.New();
                            newRate.Name = fieldValue;
                            DigitPatternCollection.CsvImportNewRates.Add(newRate);
                        }

                        newRate.Validate();
                        if (!newRate.IsValid)
                        {
                            throw new ImportCSVValidationException("Cannot create a new rate");
                        }

                        (child as DigitPattern).SetRate(newRate);
                    }
                    catch (Exception ex)
                    {
                        failures.Add(new ImportFailure(currentLine, field, fieldValue, ex));
                    }
                }

                // This and the following rate columns write to the pattern's current rate, so they
                // depend on a rate being set by an earlier Name column. Any exception here, such
                // as from a missing rate, is recorded as a failure for the field.
                if (lField.Equals(Rate.Properties.CostBoundaryCostSurcharge.Name.ToLower()))
                {
                    try
                    {
                        fieldValue = Helper.GetStringFromCurrency(fieldValue);
                        retVal = true;
                        (child as DigitPattern).GetRate().CostBoundaryCostSurcharge = Decimal.Parse(fieldValue);
                    }
                    catch (Exception ex)
                    {
                        failures.Add(new ImportFailure(currentLine, field, fieldValue, ex));
                    }
                }

                if (lField.Equals(Rate.Properties.SurchargePerCall.Name.ToLower()))
                {
                    try
                    {
                        fieldValue = Helper.GetStringFromCurrency(fieldValue);
                        retVal = true;
                        (child as DigitPattern).GetRate().SurchargePerCall = Decimal.Parse(fieldValue);
                    }
                    catch (Exception ex)
                    {
                        failures.Add(new ImportFailure(currentLine, field, fieldValue, ex));
                    }
                }

                if (lField.Equals(Rate.Properties.RoundToCostInterval.Name.ToLower()))
                {
                    try
                    {
                        retVal = true;
                        (child as DigitPattern).GetRate().RoundToCostInterval = Boolean.Parse(fieldValue);
                    }
                    catch (Exception ex)
                    {
                        failures.Add(new ImportFailure(currentLine, field, fieldValue, ex));
                    }
                }

                if (lField.Equals(Rate.Properties.CostBoundaryDuration.Name.ToLower()))
                {
                    retVal = true;
                    // A duration of zero or less, including text that parses to zero, throws
                    // ImportException instead of being recorded.
                    TimeSpan lTimeSpan = Helper.GetSupportedTimeSpanFromString(fieldValue);
                    if (lTimeSpan.TotalSeconds > 0)
                    {
                        (child as DigitPattern).GetRate().CostBoundaryDuration = lTimeSpan;
                    }
                    else
                    {
                        throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidInterval, Resources.CostBoundaryDuration, currentLine));
                    }
                }

                if (lField.Equals(Rate.Properties.CostBoundaryPercentSurcharge.Name.ToLower()))
                {
                    try
                    {
                        retVal = true;
                        (child as DigitPattern).GetRate().CostBoundaryPercentSurcharge = Decimal.Parse(fieldValue);
                    }
                    catch (Exception ex)
                    {
                        failures.Add(new ImportFailure(currentLine, field, fieldValue, ex));
                    }
                }
            }

            //This handles rates for ALL entity types that have chargebands in tandem with the DigitPattern type.
            if ((child is Rate) && lField.Equals(Rate.Properties.CostBoundaryDuration.Name.ToLower()))
            {
                retVal = true;
                TimeSpan lTimeSpan = Helper.GetSupportedTimeSpanFromString(fieldValue);
                if (lTimeSpan.TotalSeconds > 0)
                {
                    (child as Rate).CostBoundaryDuration = lTimeSpan;
                }
                else
                {
                    throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidInterval, Resources.CostBoundaryDuration, currentLine));
                }
            }


            // Charge-band columns are recognized by lower-cased name. Each value is written to
            // every band of the rate, so all bands get the same value. A digit pattern without a
            // rate consumes the field with no effect.
            if (new[] { "costperminute", "costinterval", ChargeBand.Properties.FirstCost.Name, ChargeBand.Properties.FirstCostInterval.Name, ChargeBand.Properties.SubsequentCostIncrement.Name, ChargeBand.Properties.SubsequentCostInterval.Name }.Select(h => h.ToLower()).Contains(lField))
            {
                if (child is Rate || child is DigitPattern)
                {
                    ChargeBandCollection lBandList = new ChargeBandCollection();
                    if (child is Rate)
                    {
                        lBandList = (child as Rate).GetChargeBands();
                    }
                    else if (child is DigitPattern)
                    {
                        Rate lDigitRate = (child as DigitPattern).GetRate();
                        if (lDigitRate != null)
                        {
                            lBandList = lDigitRate.GetChargeBands();
                        }
                    }


                    if (lField.Equals("costperminute"))
                    {
                        // Currency text is turned into a plain number before the conversion, so a
                        // malformed value fails with the charge-band message for this column.
                        fieldValue = Helper.GetStringFromCurrency(fieldValue);
                        retVal = true;
                        foreach (ChargeBand chargeBand in lBandList.Cast<ChargeBand>())
                        {
                            try
                            {
                                chargeBand.CostPerMinute = Convert.ToDecimal(fieldValue);
                            }
                            catch (FormatException inEx)
                            {
                                Logger.Log(Level.ERROR, inEx.Message);
                                throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidCostPerMinute, currentLine));
                            }

                        }
                    }
                    if (lField.Equals("costinterval"))
                    {
                        retVal = true;
                        foreach (ChargeBand chargeBand in lBandList.Cast<ChargeBand>())
                        {
                            TimeSpan lTimeSpan = Helper.GetSupportedTimeSpanFromString(fieldValue);
                            if (lTimeSpan.TotalSeconds > 0)
                            {
                                chargeBand.CostInterval = lTimeSpan;
                            }
                            else
                            {
                                throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidInterval, Resources.CostInterval, currentLine));
                            }
                        }
                    }
                    if (lField.Equals(ChargeBand.Properties.FirstCost.Name.ToLower()))
                    {
                        fieldValue = Helper.GetStringFromCurrency(fieldValue);
                        retVal = true;
                        foreach (ChargeBand chargeBand in lBandList.Cast<ChargeBand>())
                        {
                            try
                            {
                                chargeBand.FirstCost = Convert.ToDecimal(fieldValue);
                            }
                            catch (FormatException inEx)
                            {
                                Logger.Log(Level.ERROR, inEx.Message);
                                throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidFirstCost, currentLine));
                            }
                        }
                    }
                    if (lField.Equals(ChargeBand.Properties.FirstCostInterval.Name.ToLower()))
                    {
                        retVal = true;
                        foreach (ChargeBand chargeBand in lBandList.Cast<ChargeBand>())
                        {
                            TimeSpan lTimeSpan = Helper.GetSupportedTimeSpanFromString(fieldValue);
                            if (lTimeSpan.TotalSeconds > 0)
                            {
                                chargeBand.FirstCostInterval = lTimeSpan;
                            }
                            else
                            {
                                throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidInterval, Resources.FirstCostInterval, currentLine));
                            }
                        }
                    }
                    if (lField.Equals(ChargeBand.Properties.SubsequentCostIncrement.Name.ToLower()))
                    {
                        retVal = true;
                        fieldValue = Helper.GetStringFromCurrency(fieldValue);
                        foreach (ChargeBand chargeBand in lBandList.Cast<ChargeBand>())
                        {
                            try
                            {
                                chargeBand.SubsequentCostIncrement = Convert.ToDecimal(fieldValue);
                            }
                            catch (FormatException inEx)
                            {
                                Logger.Log(Level.ERROR, inEx.Message);
                                throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidSubsequentCostIncrement, currentLine));
                            }
                        }
                    }
                    if (lField.Equals(ChargeBand.Properties.SubsequentCostInterval.Name.ToLower()))
                    {
                        retVal = true;
                        foreach (ChargeBand chargeBand in lBandList.Cast<ChargeBand>())
                        {
                            TimeSpan lTimeSpan = Helper.GetSupportedTimeSpanFromString(fieldValue);
                            if (lTimeSpan.TotalSeconds > 0)
                            {
                                chargeBand.SubsequentCostInterval = lTimeSpan;
                            }
                            else
                            {
                                throw new ImportException(string.Format(Resources.ErrorImportCSVChargeBandInvalidInterval, Resources.SubsequentCostIncrement, currentLine));
                            }
                        }
                    }
                }
            }
            return retVal;
        }


        private static bool ImportIsAllowedForEntity(C child)
        {
            // Only agents are restricted: they are imported only when their media server type is a
            // voice node type; every other entity type passes.
            return !(child is Agent) ||
                   MediaServerCollection.VoiceNodeTypes.Contains(((Agent)(object)child).MediaServerType);
        }

        private static void AssertDigitPatternHasAllowedCharacters(string field, string fieldValue, int currentLine)
        {
            // Checked only for the column named pattern, in any case. For example, "9XX5" passes
            // and "9-5" is rejected; char.IsDigit also accepts Unicode digits from other scripts.
            if (field.ToLower().Equals("pattern"))
            {
                //Digit patterns can only contain digits, and the "x" and "X" characters.
                if (fieldValue.ToCharArray().Any(ascciValueOfCharecter => !char.IsDigit(ascciValueOfCharecter) && ascciValueOfCharecter != 'X' && ascciValueOfCharecter != 'x'))
                {
                    throw new ImportException(string.Format(Resources.
                    	ErrorImportCSVInvalidCharecterForDigitPattern, currentLine));
                }
            }
        }
        /// <summary>
        /// Reads the rows of a csv file, pairing each value with the header of its column
        /// </summary>
        /// <param name="headers">string of lowercase keywords for fields</param>
        /// <param name="csvReader"></param>
        /// <param name="delimiter"></param>
        /// <param name="fileContainsHeaderRow">Indicates whether to remove the first array of strings from the file. This allows a user to ignore the headers.</param>
        /// <returns>A list of rows, each a list of header and value pairs in the order of the headers</returns>
        private static List<List<Framework.Common.Collections.Pair<string, string>>> ImportRowsFromCSV(string[] headers, TextReader csvReader, char delimiter, bool fileContainsHeaderRow)
        {
            List<List<Framework.Common.Collections.Pair<string, string>>> objectStack
                = new List<List<Framework.Common.Collections.Pair<string, string>>>();
            using (CsvReader csv = new CsvReader(csvReader, false, delimiter))
            {
                IDataReader lDataReader = csv;
                int headerIndex = 0;
                while (lDataReader.Read())
                {
                    //discard the first row... if this file includes a header
                    if (fileContainsHeaderRow)
                    {
                        if(headerIndex++ <= 0)
                            continue;
                    }

                    if (headers.Length != lDataReader.FieldCount)
                    {
                        Logger.Log(Level.ERROR,
                                   string.Format(Resources.ErrorImportCSVUnequalColumnNumbers, headers.Length,
                                                 lDataReader.FieldCount));
                        throw new ImportException(string.Format(Resources.ErrorImportCSVUnequalColumnNumbers,
                                                                headers.Length, lDataReader.FieldCount));
                    }

                    List<Pair<string, string>> lCSVRow = new List<Pair<string, string>>();

                    for (int pos = 0; pos < headers.Length; pos++)
                    {
                        //removes any blank spaces from objects that shouldn't have them.
                        string field = headers[pos].Replace(" ", "");
                        string fieldValue = lDataReader[pos].ToString().Trim();
                        lCSVRow.Add(new Framework.Common.Collections.Pair<string, string>(field, fieldValue));
                    }
                    objectStack.Add(lCSVRow);
                }

            }
            return objectStack;
        }
        /// <summary>
        /// Gets a combined list of fields that can be checked from the current collection plus any provided keys when the user uploads a CSV.
        /// </summary>
        /// <param name="action">A reference to the class's ImportDuplicatesAction Enum.  (ie. ImportDuplicatesAction.TreatDupAsLookup == 2)</param>
        /// <param name="lookup">The collection whose mandatory CSV fields are checked</param>
        /// <param name="keys">An array of keys to ensure are always in the list (ie. "MediaServerRefId")</param>
        /// <returns>Returns a list of keys to match against</returns>
        private static List<string> GetFieldsToMatch(ImportDuplicatesAction action, EntityCollection<T, C> lookup, string[] keys)
        {
            // keys is appended to instead of fieldsToMatch, otherwise this would cause the import to fail every time for entities
            List<string> fieldsToMatch = keys.ToList();

            if (action == ImportDuplicatesAction.UndoImportWhenDuplicateExist || action == ImportDuplicatesAction.ReplaceOnImport)
            {
                //Usually will return MediaserverrefId on most every entity this is derived from. (all?)
                IPropertyInfo mediaServerProperty = lookup.GetMandatoryCSVFields().
                                                        FirstOrDefault(item => item.Name.ToUpper().
                                                                        Contains("MEDIASERVERREFID"));
                //now we relaxed the appending the entire list to the key criteria and instead just key off the mediaserver and the match options this app need.
                IEnumerable<string> keyDoesNotContainMedservrefId = fieldsToMatch.Where(item => item.ToUpper() == "MEDIASERVERREFID");
                if (mediaServerProperty != null && keyDoesNotContainMedservrefId.IsNullOrEmpty())
                {
                    if (!fieldsToMatch.Contains(mediaServerProperty.Name))
                    {
                        fieldsToMatch.Add(mediaServerProperty.Name);
                    }
                    Logger.Log(Level.DEBUG,
                               @"CSV Import: Checking for Dups: Media Server is " +
                               "a mandatory field; Media Server is not in the matching fields list. Adding Media Server Ref Id to matching fields list" +
                               " in order to check for duplicates in the file/db.");

                }
            }

            return fieldsToMatch;
        }


        /// <summary>
        /// Allows for assignment of the associated site if the attribute is assigned to scope the device to the associated site when it does not appear in the CSV.
        /// </summary>
        /// <param name="entity">Type of entity that has an attribute/setting for employee</param>
        /// <param name="associatedSite">site to assign to that entity</param>
        private static void AssignSiteIfTenanting(C entity, Guid associatedSite)
        {
            if (associatedSite != Guid.Empty)
            {
                string sitePropertyName = Employee.Properties.SiteRefId.Name;
                PropertyInfo prop = entity.GetType().GetProperties().Where(prop1 => prop1.Name == sitePropertyName).FirstOrDefault();
                if (prop != null)
                {
                    prop.SetValue(entity, associatedSite, null);
                }
            }
        }
        private static void AssignSiteIfTenanting(C entity) 
        {
            AssignSiteIfTenanting(entity, ClientContext.AssociatedSite);
        }

        bool IEqualityComparer<C>.Equals(C x, C y)
        {
            // Equality and hash both use only the ID, so two different instances with the same ID
            // count as the same.
            return x.ID == y.ID;
        }

        int IEqualityComparer<C>.GetHashCode(C obj)
        {
            return obj.ID.GetHashCode();
        }

        public IEntity GetByIndex(int index)
        {
            return this[index];
        }
        public void AddAll(IEnumerable<IEntity> collection)
        {
            // Each element goes through Add(IEntity), so there is no null check and no parent
            // restore, and an element that is not a C throws.
            collection.ForEach(Add);
        }
        IEntityCollection IEntityCollection.Reload()
        {
            return Reload();
        }
        IEntityCollection IEntityCollection.Load()
        {
            return Load();
        }
        IEntityCollection IEntityCollection.Load(int pageIndex, int pageSize)
        {
            return Load(pageIndex, pageSize);
        }

        /// <summary>
        /// Cloning is done by the CSLA base class; fields marked NonSerialized are not carried into
        /// the copy.
        /// </summary>
        IEntityCollection IEntityCollection.Clone()
        {
            return (IEntityCollection)Clone();
        }
        IEntityCollection IEntityCollection.OrderBy(IPropertyInfo propertyInfo)
        {
            return OrderBy(propertyInfo);
        }
        IEntityCollection IEntityCollection.OrderBy(IPropertyInfo propertyInfo, ListSortDirection sortDirection)
        {
            return OrderBy(propertyInfo, sortDirection);
        }
        IEntityCollection IEntityCollection.OrderBy(OrderByInfo orderByInfo)
        {
            return OrderBy(orderByInfo);
        }


        /// <summary>
        /// Read by ActUnderNoChanges and MarkOld; the constructor sets it to true.
        /// </summary>
        public bool RaisePropertyChangedEventOnChildren { get; set; }

        bool IEntityCollection.RaiseListChangedEvents
        {
            get
            {
                return RaiseListChangedEvents;
            }
            set
            {
                RaiseListChangedEvents = value;
            }
        }

        IEntityCollection IEntityCollection.OrderBy(IEnumerable<OrderByInfo> orderByInfoList)
        {
            return OrderBy(orderByInfoList);
        }
        bool IEntityCollection.Remove(IEntity[] aItems)
        {
            return Remove(aItems.Cast<C>().ToArray());
        }
        IEntityCollection IEntityCollection.ClearWhere()
        {
            return ClearWhere();
        }
        IEntityCollection IEntityCollection.ClearOrderBy()
        {
            return ClearOrderBy();
        }
        void IEntityCollection.Erase(IEntity item)
        {
            Erase((C)item);
        }

        void IEntityCollection.Erase(IEntity[] aEntities)
        {
            Erase(aEntities.Cast<C>().ToArray());
        }

        public int IndexOf(IEntity item)
        {
            return base.IndexOf((C)item);
        }

        public void Insert(int index, IEntity item)
        {
            base.Insert(index, (C) item);
        }

        bool IEntityCollection.Swap(IEntity item)
        {
            return Swap((C)item);
        }

        bool IEntityCollection.Swap(IEntity item, bool raiseListChangeEvents)
        {
            return Swap((C)item, raiseListChangeEvents);
        }
        IEntity IEntityCollection.GetByID(Guid id)
        {
            // Linear scan returning the first entity with the ID, or null.
            foreach (IEntity lEntity in this)
            {
                if (lEntity.ID == id)
                {
                    return lEntity;
                }
            }
            return null;
        }
        bool IEntityCollection.IsDirty
        {
            get { return IsDirty; }
        }
        IPropertyInfo IEntityCollection.GetChildPropertyInfoByName(String propertyName)
        {
            return GetChildPropertyInfoByName(propertyName);
        }
        IDictionary<String, IPropertyInfo> IEntityCollection.GetAllChildPropertyInfos()
        {

            return GetAllChildPropertyInfos();
        }
        public static IPropertyInfo GetChildPropertyInfoByName(String propertyName)
        {
            // Static property lookups on C's registered properties, which the interface members
            // above expose.
            return Entity<C>.Properties.GetBy(propertyName);
        }
        public static IDictionary<String, IPropertyInfo> GetAllChildPropertyInfos()
        {
            return Entity<C>.Properties.GetAll();
        }

        /// <summary>
        /// Reads by index each time, so a list changed during enumeration gives no error but may
        /// skip or repeat items. A foreach over the collection itself gets its typed items.
        /// </summary>
        IEnumerator<IEntity> IEnumerable<IEntity>.GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }
        IEntityCollection IEntityCollection.BeginWhereGroup(CombinationOperator combinationOperator)
        {
            return BeginWhereGroup(combinationOperator);
        }
        IEntityCollection IEntityCollection.BeginWhereGroup()
        {
            return BeginWhereGroup();
        }
        IEntityCollection IEntityCollection.EndWhereGroup()
        {
            return EndWhereGroup();
        }
        IEntityCollection IEntityCollection.WhereMembership(IEntityMembership membership, bool returnNonMembers)
        {
            return WhereMembership(membership, returnNonMembers);
        }
        IEntityCollection IEntityCollection.Where(IPropertyInfo propertyInfo, object value, CriteriaOperator criteriaOperator)
        {
            return Where(propertyInfo, new List<object>() { value }, criteriaOperator, CombinationOperator.And);
        }
        IEntityCollection IEntityCollection.Where(IPropertyInfo propertyInfo, object value, CriteriaOperator criteriaOperator, CombinationOperator combinationOperator)
        {
            return Where(propertyInfo, new List<object>() { value }, criteriaOperator, combinationOperator);
        }
        IEntityCollection IEntityCollection.Where<K>(PropertyInfo<K> propertyInfo, K value)
        {
            return Where(propertyInfo, value);
        }

        IEntityCollection IEntityCollection.Where(IEnumerable<WhereInfo> whereInfos)
        {
            return Where(whereInfos);
        }
        /// <summary>
        /// Converts an Entity Collection into a ObservableCollection that pulls live data from the object (ie. No Stale Data)
        /// </summary>
        /// <param name="context">The context of the thread that is accesing the data; for Mono Applications (ie. Sockets) This can be null </param>
        /// <returns>A live data set for an ObservableCollection object</returns>
        public IObservableCollection<C> ToLiveObservable(SynchronizationContext context = null)
        {
            // Wraps this collection as T, so it must be of that concrete type; the context may be
            // null.
            return ObservableEntityCollection<T, C>.CreateFrom(this as T, context);
        }
        /// <summary>
        /// Replaces the handler for this concrete collection type only. Handlers already attached
        /// stay on the old object, so later add and remove calls on EntityDataChanged reach only
        /// the new one.
        /// </summary>
        public static void SetInternalNotifyHandler(INotifyDataChanged entityDataChangedSource)
        {
            EntityCollection<T, C>.mStaticEntityChangeHandler = entityDataChangedSource;
        }
    }
}
