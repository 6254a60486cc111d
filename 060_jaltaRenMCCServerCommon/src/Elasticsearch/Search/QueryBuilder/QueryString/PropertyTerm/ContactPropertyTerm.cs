/*
 * Classifies contact property terms, which are lowercased on conversion: 'id' in any case is the
 * id, 'custom' is the only collection property, and no term is nested.
 */
using jaltaRen.MCC.Server.Common.Models;
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal class ContactPropertyTerm : PropertyTermBase<ContactPropertyTerm>
    {
        public override bool IsId()
        {
            return mString.Equals(ContactPropertyName.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsNestedProperty()
        {
            return false;
        }

        public override bool IsCollectionProperty()
        {
            const string collectionProperty = "custom";

            return mString == collectionProperty;
        }
    }
}
