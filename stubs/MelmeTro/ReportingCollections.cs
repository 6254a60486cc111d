// Stand-in for the few named types of 279's provider assembly that its reporting fragments
// (App/Reporting/Requests: ColumnBinding, SchemaNode, StringIndex) declare fields of, served by no
// registry: the column base and the result row a binding refers to, the list of a schema node's
// children and the map of names the string index keeps. The fragments call no member of them.
using System.Collections.Generic;

namespace App.Reporting.Requests
{
    public abstract class ColumnBase
    {
    }

    public interface IResultRow
    {
    }

    public class NameMap<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

namespace EvdeFen.Sql
{
    public class ChildList<T> : List<T>
    {
    }
}
