// Stand-in for small named helpers of the providers' engines (served by no registry), as the
// providers' fragments call them: the engine's keyed map, which the string and settings caches of
// 130 (QuickBooks), 186 (AdInsights) and 328 (SAP) hold their named maps in, and the base of 001's
// object pair, which keeps the two objects it is given. Only the members called.
using System.Collections.Generic;

namespace App.QuickBooks.Requests
{
    public class KeyValueMap<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

namespace AdInsightsPaging
{
    public class LookupTable<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

namespace App.SapSchemaGenerator
{
    public class RecordMap<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

namespace App.ObjectPairs
{
    public abstract class ObjectPairBase
    {
        protected readonly object First;
        protected readonly object Second;

        protected ObjectPairBase(object first, object second) { First = first; Second = second; }
    }
}
