/*
 * Builds a list of a record type's public properties that are named after members of its
 * property-name enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    internal class IndexRecordPropertiesBase<TRecord,TPropertyName> : List<System.Reflection.PropertyInfo>, IIndexRecordProperties
        where TRecord : IndexRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        protected IndexRecordPropertiesBase()
        {
            // Names must match exactly and case-sensitively; unmatched properties and unmatched
            // enum members are both left out.
            AddRange(typeof(TRecord).GetProperties().Where(p => Enum.GetNames(typeof(TPropertyName)).Contains(p.Name)));
        }
    }
}
