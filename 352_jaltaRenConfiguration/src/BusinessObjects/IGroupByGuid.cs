/*
 * Groups members by Guid. The members of an IGroupByGuid must implement IGroupedByGuid<D>, which
 * carries a GroupingID, a settable OrderedIndex and grouping data of type D.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface IGroupByGuid<T, D> where T : IGroupedByGuid<D>
    {
        IList<T> Members { get; }
        GuidGroupingContainer Groupings { get; }
    }

    public interface IGroupedByGuid<D>
    {
        Guid GroupingID { get; }
        int OrderedIndex { get; set; }
        D GroupingData { get; set; }
    }
}
