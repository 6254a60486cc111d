using System.Collections.Generic;
using System.Reflection;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    /// <summary>
    /// A record type's properties that its property-name enum names, searched by name.
    /// </summary>
    public interface IIndexRecordProperties : IEnumerable<PropertyInfo>
    {
    }
}
