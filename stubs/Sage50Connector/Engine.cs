// Stand-in for the provider engine that the Sage 50 connector's operations (323) run in, served by no
// registry: the contract an operation implements (its manifest and its work on a request), the request
// context that collects the values an operation sets and writes them out as one row each time it
// outputs, and the engine's lookup table. Only the members the connector's files call.
using System;
using System.Collections.Generic;

namespace Sage50Connector
{
    public interface IOperation
    {
        string BuildManifest();
        void Process(RequestContext context);
    }

    public class RequestContext
    {
        private readonly Dictionary<string, string> current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public List<Dictionary<string, string>> Rows { get; } = new List<Dictionary<string, string>>();

        public void SetConstantParameterString(string name, string value) => current[name] = value;

        public void Output() => Rows.Add(new Dictionary<string, string>(current, StringComparer.OrdinalIgnoreCase));
    }

    public class LookupTable<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
