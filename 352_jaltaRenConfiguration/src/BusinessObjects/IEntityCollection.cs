using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;


using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Commands;

using Csla;
using Csla.Serialization;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla.Core;

using System.ServiceModel;
using System.IO;


using jaltaRen.Lookup;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Non-generic collection interface for entities, with fluent query building, paging, CSV
    /// import and membership filtering.
    /// </summary>
    public interface IEntityCollection : ICollection, IEnumerable, IEnumerable<IEntity> { /** Aggregated interface **/

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        bool IsDirty { get; } 

        /// <summary>
        /// Record total at the source, which can exceed Count when only one page is loaded.
        /// </summary>
        int TotalNumberOfRecords { get; }

        /// <summary>
        /// True while pages beyond the loaded one remain.
        /// </summary>
        bool HasMorePages { get; }

        /// <summary>
        /// Set to false during bulk changes to suppress a ListChanged event for every item.
        /// </summary>
        bool RaiseListChangedEvents { get; set; }

        /// <summary>
        /// Records that failed, for example during a save or an import, so the caller can report
        /// them.
        /// </summary>
        List<FailedRecord> FailedRecords { get; }

        PrioritySort PrioritySorting { get; }


        /// <summary>
        /// Runs the current where and order clauses again, replacing the loaded items.
        /// </summary>
        IEntityCollection Reload();

        IEntityCollection Load();

        /// <summary>
        /// pageIndex and pageSize select one page; TotalNumberOfRecords and HasMorePages then
        /// describe the full result.
        /// </summary>
        IEntityCollection Load(int pageIndex, int pageSize);


        /// <summary>
        /// Clears the where clause.
        /// </summary>
        /// <remarks>
        /// Typically this is used in the middle of constructing a query, if the effect of the previous where clause is not desired.
        /// </remarks>
        IEntityCollection ClearWhere();

        /// <summary>
        /// Wheres the specified where infos.
        /// </summary>
        /// <param name="whereInfos">The where infos.</param>
        /// <returns></returns>
        IEntityCollection Where(IEnumerable<WhereInfo> whereInfos);

        /// <summary>
        /// Gets the where infos.
        /// </summary>
        /// <returns></returns>
        IEnumerable<WhereInfo> GetWhereInfos();

        /// <summary>
        /// Wheres the specified property info.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="value">The value.</param>
        /// <param name="criteriaOperator">The criteria operator.</param>
        /// <param name="combinationOperator">The combination operator.</param>
        IEntityCollection Where(IPropertyInfo propertyInfo, object value, CriteriaOperator criteriaOperator);
        IEntityCollection Where(IPropertyInfo propertyInfo, object value, CriteriaOperator criteriaOperator, CombinationOperator combinationOperator);


        /// <summary>
        /// Wheres the specified property info.
        /// </summary>
        /// <typeparam name="K"></typeparam>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="value">The value.</param>
        IEntityCollection Where<K>(PropertyInfo<K> propertyInfo, K value);



          /// <summary>
        /// Begins a new where group.
        /// </summary>
        /// <param name="combinationOperator">The combination operator.</param>
        IEntityCollection BeginWhereGroup(CombinationOperator combinationOperator);

        /// <summary>
        /// Begins a new where group.
        /// </summary>
        IEntityCollection BeginWhereGroup();


        /// <summary>
        /// Ends the current where group.
        /// </summary>
        IEntityCollection EndWhereGroup();




        /// <summary>
        /// Clears the OrderBy clause.
        /// </summary>
        /// <remarks>
        /// Typically this is used in the middle of constructing a query, if the effect of the existing OrderBy Clause is not desired.
        /// </remarks>
        IEntityCollection ClearOrderBy();

        /// <summary>
        /// Sets the collection's OrderBy clause to query by the given <see cref="IPropertyInfo"/>.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        IEntityCollection OrderBy(IPropertyInfo propertyInfo);

        /// <summary>
        /// Sets the collections OrderBy clause to query by the given <see cref="IPropertyInfo"/> sorting by ascending or descending.
        /// </summary>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="sortDirection">The sort direction.</param>
        IEntityCollection OrderBy(IPropertyInfo propertyInfo, ListSortDirection sortDirection);


        /// <summary>
        /// Sets the collection's OrderBy clause to query by the given <see cref="OrderByInfo"/> object.
        /// </summary>
        /// <param name="orderByInfo">The order by info.</param>
        IEntityCollection OrderBy(OrderByInfo orderByInfo);

        /// <summary>
        /// Sets the collection's OrderBy clause to query by the given collection of <see cref="IPropertyInfo"/> objects.
        /// </summary>
        /// <param name="orderByInfoList">The order by info list.</param>
        IEntityCollection OrderBy(IEnumerable<OrderByInfo> orderByInfoList);

        /// <summary>
        /// Gets the Collections OrderBy Clause.
        /// </summary>
        /// <returns></returns>
        ReadOnlyCollection<OrderByInfo> GetOrderBy();





        /// <summary>
        /// Saves the collection.
        /// </summary>
        IEntityCollection SaveCollection();


        /// <summary>
        /// Returns a clone of this entity collection
        /// </summary>
        IEntityCollection Clone();


        /// <summary>
        /// Items marked deleted but not yet saved; SaveCollection acts on them.
        /// </summary>
        ReadOnlyCollection<IEntity> GetDeletedItems();


        /// <summary>
        /// Looks up an item by its ID among the loaded items.
        /// </summary>
        IEntity GetByID(Guid id);
        bool Contains(Guid id);
        bool Remove(Guid id);
        /// <summary>
        /// Takes an array so that several items can be removed in one call; returns whether any
        /// were removed.
        /// </summary>
        bool Remove(IEntity[] items);
        /// <summary>
        /// Delete, Remove and Erase are separate operations with separate overloads; do not
        /// substitute one for another.
        /// </summary>
        void Delete(Guid id);
        void Delete(IEntity item);
        void Delete(IEnumerable<IEntity> items);
        void DeleteAll();
        void Erase(Guid itemId);
        void Erase(IEntity item);
        void Erase(IEntity[] items);
        void EraseAll();



        /// <summary>
        /// Pass raiseListChangeEvents as false to avoid a ListChanged event when several items are
        /// swapped in turn.
        /// </summary>
        bool Swap(IEntity item, bool raiseListChangeEvents);

        bool Swap(IEntity item);

        /// <summary>
        /// Return value reports how the import went; duplicateAction controls what happens to rows
        /// that already exist.
        /// </summary>
        ImportCSVResponse ImportFromCSV(String[] headers, System.IO.TextReader csvReader, char delimiter, ImportDuplicatesAction duplicateAction, Guid associatedSite, bool fileContentsHeaderRow);

        ImportCSVResponse ImportFromCSV(String[] headers, String fileName, char delimiter, ImportDuplicatesAction duplicateAction, Guid associatedSite, bool fileContentsHeaderRow);

        /// <summary>
        /// keys names the columns used to detect duplicate rows.
        /// </summary>
        ImportCSVResponse ImportFromCSV(String[] headers, System.IO.TextReader csvReader, char delimiter, ImportDuplicatesAction duplicateAction, String[] keys, Guid associatedSite, bool fileContentsHeaderRow);

        ImportCSVResponse ImportFromCSV(String[] headers, String fileName, char delimiter, ImportDuplicatesAction duplicateAction, String[] keys, Guid associatedSite, bool fileContentsHeaderRow);

        /// <summary>
        /// rootNode gives the digit-pattern root under which the imported rows are placed.
        /// </summary>
        ImportCSVResponse ImportFromCSV(String[] headers, string fileName, char delimiter, ImportDuplicatesAction duplicateAction, CallAccounting.DigitPattern rootNode, Guid associatedSite, bool fileContentsHeaderRow);

        /// <summary>
        /// These columns must be present in every CSV import.
        /// </summary>
        List<IPropertyInfo> GetMandatoryCSVFields();

        int IndexOf(IEntity item);
        void Insert(int index, IEntity item);
        void RemoveAt(int index);
        /// <summary>
        /// Index-based access mirrors IList for callers that only hold this interface.
        /// </summary>
        IEntity GetByIndex(int index);
        void Add(IEntity item);
        void AddAll(IEnumerable<IEntity> collection);
        void Clear();
        bool Contains(IEntity item);
        void CopyTo(IEntity[] array, int arrayIndex);
        bool Remove(IEntity item);

        /// <summary>
        /// Projects the loaded items to id and name pairs.
        /// </summary>
        IList<LookupValue> LoadLookupValuesList();

        IPropertyInfo GetChildPropertyInfoByName(string propertyName);

        IDictionary<string, IPropertyInfo> GetAllChildPropertyInfos();

        /// <summary>
        /// With returnNonMembers true, the filter keeps entities outside the membership instead of
        /// members.
        /// </summary>
        IEntityCollection WhereMembership(IEntityMembership membership, bool returnNonMembers);

        void FixAll();
    }
}
