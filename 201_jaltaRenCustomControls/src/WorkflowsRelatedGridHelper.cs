using System.Collections.Generic;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.CustomControls.Types;
using Syncfusion.Grouping;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// Search over the membership grids of the workflow pages (ports, hunt groups, media servers,
    /// queues): the grid's search runs on a clone of the membership collection.
    /// </summary>
    public static class WorkflowsRelatedGridHelper
    {
        /// <summary>
        /// The collection's own filter stays, and the search terms are added in one group after it
        /// (as the queue pages' search does); the grid's first sorted column orders the query.
        /// </summary>
        public static void PerformMembershipSearch(PerformSearchEventArgs e, ref IEntityCollection searchResultsCollection,
            GroupingFilteredList groupingFilteredList, IEntityCollection membershipCollection)
        {
            IEnumerable<WhereInfo> originalWhereInfos = membershipCollection.GetWhereInfos();

            // The search terms: each token Like each searched column, ORed in one group.
            searchResultsCollection = membershipCollection.Clone();
            searchResultsCollection.ClearWhere();
            searchResultsCollection.ClearOrderBy();
            searchResultsCollection.BeginWhereGroup(CombinationOperator.And);
            foreach (string column in e.ColumNames)
            {
                foreach (SearchStringToken token in e.TokenizedSearchString)
                {
                    searchResultsCollection.Where(searchResultsCollection.GetChildPropertyInfoByName(column), token.Token, CriteriaOperator.Like, CombinationOperator.Or);
                }
            }
            searchResultsCollection.EndWhereGroup();
            IEnumerable<WhereInfo> searchWhereInfos = searchResultsCollection.GetWhereInfos();
            searchResultsCollection.ClearWhere();
            searchResultsCollection.Where(originalWhereInfos);
            searchResultsCollection.BeginWhereGroup();
            searchResultsCollection.Where(searchWhereInfos);
            searchResultsCollection.EndWhereGroup();

            if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                SortColumnDescriptor descriptor = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];
                searchResultsCollection.ClearOrderBy();
                searchResultsCollection.OrderBy(searchResultsCollection.GetChildPropertyInfoByName(descriptor.Name), descriptor.SortDirection);
            }
        }
    }
}
