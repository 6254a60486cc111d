/*
 * Property term for popularity searches: only IsId can be true, matching PopularityPropertyName.Id
 * case-insensitively. The nested and collection checks are always false, so pair-building never
 * expands it.
 */
using jaltaRen.MCC.Server.Common.Models;
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal class PopularityPropertyTerm : PropertyTermBase<PopularityPropertyTerm>
    {
        public override bool IsId()
        {
            return mString.Equals(PopularityPropertyName.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsNestedProperty()
        {
            return false;
        }

        public override bool IsCollectionProperty()
        {
            return false;
        }
    }
}
