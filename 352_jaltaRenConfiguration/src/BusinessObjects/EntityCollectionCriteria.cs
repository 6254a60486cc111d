/*
 * Describes how to fetch a collection of entities: EntityCollectionCriteria carries the entity
 * type, its property map, a filter list, ordering, paging values, a priority sort and a culture.
 * Filters are a flat sequence of WhereInfo entries, where BeginGroup and EndGroup markers bracket
 * a nested group. Each entry carries its own combination operator. PagingState works out page
 * counts and whether more pages follow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using Csla.Core;
using System.Globalization;
using jaltaRen.Common;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class EntityCollectionCriteria : CriteriaBase
    {
        /// <summary>
        /// Filters and ordering are passed as null here, not as empty sequences, so readers of
        /// WhereInfos and OrderByInfos must allow for null.
        /// </summary>
        public EntityCollectionCriteria(Type aEntityType, IDictionary<string, IPropertyInfo> aProperties) : this(aEntityType, aProperties, null, null) {}

        public EntityCollectionCriteria(Type aEntityType, IDictionary<string, IPropertyInfo> aProperties, IEnumerable<WhereInfo> aWhereInfos, IEnumerable<OrderByInfo> aOrderBy) : base(aEntityType)
        {
            WhereInfos = aWhereInfos;
            OrderByInfos = aOrderBy;
            // Each new criteria object gets a fresh PrioritySort with an empty id list, so it is
            // not null until a caller replaces it.
            PrioritySort = new PrioritySort();
            Properties = aProperties;
        }

        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public IEnumerable<WhereInfo> WhereInfos { get; set; }
        public string TableName { get; set; }
        public PrioritySort PrioritySort { get; set; }
        public IEnumerable<OrderByInfo> OrderByInfos { get; set; }
        /// <summary>
        /// Only the constructor sets Properties, so the map stays the same instance for the life of
        /// the criteria.
        /// </summary>
        public IDictionary<string, IPropertyInfo> Properties { get; private set; }
        public bool AddUnique { get; set; }
        public CultureInfo CultureInfo { get; set; }
    }

    [Serializable]
    public class OrderByInfo
    {
        public IPropertyInfo PropertyInfo;
        public ListSortDirection SortDirection;

        public OrderByInfo(IPropertyInfo propertyInfo, ListSortDirection direction)
        {
            PropertyInfo = propertyInfo;
            SortDirection = direction;
        }
    }

    [Serializable]
    public class WhereInfo
    {
        public WhereInfo(IPropertyInfo aPropertyInfo, object aParameter) : this(aPropertyInfo, aParameter, CombinationOperator.And) { }

        /// <summary>
        /// A single value is wrapped in a one-element list and compared with Equals. For example,
        /// new WhereInfo(p, 5) gives Parameters {5}, Equals and And.
        /// </summary>
        public WhereInfo(IPropertyInfo aPropertyInfo, object aParameter, CombinationOperator aOperator) : this(aPropertyInfo, new List<object> {aParameter}, DataProviders.CriteriaOperator.Equals, aOperator) {}

        public WhereInfo(IPropertyInfo aPropertyInfo, IEnumerable<object> aParameters, DataProviders.CriteriaOperator aComparisonOperator) : this(aPropertyInfo, aParameters, aComparisonOperator, CombinationOperator.And) {}

        public WhereInfo(IPropertyInfo aPropertyInfo, IEnumerable<object> aParameters, DataProviders.CriteriaOperator aComparisonOperator, CombinationOperator aCombinationOperator)
        {
            CombinationOperator = aCombinationOperator;
            PropertyInfo = aPropertyInfo;
            ComparisonOperator = aComparisonOperator;
            Parameters = aParameters;
        }

        public IPropertyInfo PropertyInfo { get; set; }
        public DataProviders.CriteriaOperator ComparisonOperator { get; set; }
        public IEnumerable<object> Parameters { get; set; }
        public CombinationOperator CombinationOperator { get; set; }

        public static WhereInfo BeginGroup()
        {
            return BeginGroup(CombinationOperator.And);
        }

        public static WhereInfo EndGroup()
        {
            return EndGroup(CombinationOperator.And);
        }

        public static WhereInfo EndGroup(CombinationOperator aOperator)
        {
            // Group markers carry no parameters, and only the comparison operator marks them as a
            // group boundary.
            return new WhereInfo(new PropertyInfo<string>(""), new List<object>(), DataProviders.CriteriaOperator.EndGroup, aOperator);
        }

        public static WhereInfo BeginGroup(CombinationOperator aOperator)
        {
            return new WhereInfo(new PropertyInfo<string>(""), new List<object>(), DataProviders.CriteriaOperator.BeginGroup, aOperator);
        }
    }

    [Serializable]
    public struct PagingState
    {
        public int CurrentPage { get; set; }

        public int PageSize { get; set; }

        public int TotalRecords { get; set; }

        public int TotalPages()
        {
            // A page size of zero or less means everything fits on one page, so this returns 1
            // even when TotalRecords is 0.
            if (PageSize <= 0)
                return 1;

            // The count rounds up: 25 records with PageSize 10 gives 2.5, so 3 pages. Zero records
            // with a positive size gives 0.
            return (int) System.Math.Ceiling(TotalRecords/(double) PageSize);
        }

        public bool HasMorePages()
        {
            // A CurrentPage of 0 counts as unpaged and never has more pages. With 3 total pages,
            // page 2 returns true and page 3 returns false.
            return CurrentPage > 0 && CurrentPage < TotalPages();
        }

        public bool IsPaged()
        {
            return CurrentPage > 0;
        }
    }

    [Serializable]
    public class PrioritySort
    {
        public PrioritySort()
        {
            EntityIds = new List<Guid>();
        }

        public ListSortDirection SortDirection { get; set; }
        public List<Guid> EntityIds { get; private set; }

    }
}
