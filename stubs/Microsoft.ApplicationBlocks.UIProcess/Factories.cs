// Stand-in for Microsoft.ApplicationBlocks.UIProcess: the factories that make the state persistence
// of a navigation graph (one provider a graph, the one its tasks save and load through) and objects
// of a type named in the configuration.
using System;
using System.Collections.Generic;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    public static class StatePersistenceFactory
    {
        private static readonly Dictionary<string, IStatePersistence> sProviders =
            new Dictionary<string, IStatePersistence>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The state persistence of the graph: its statePersist type, else the
        /// configuration's statePersistence type, else the in-memory store.</summary>
        public static IStatePersistence Create(string navigationGraph)
        {
            lock (sProviders)
            {
                IStatePersistence provider;
                if (!sProviders.TryGetValue(navigationGraph, out provider))
                {
                    UIPConfiguration config = UIPConfiguration.Current;
                    NavigationGraphSettings graph = config.GetGraph(navigationGraph);
                    string persistType = string.IsNullOrEmpty(graph.StatePersistType) ? config.StatePersistType : graph.StatePersistType;
                    provider = string.IsNullOrEmpty(persistType)
                        ? MemoryStatePersistence.Instance
                        : (IStatePersistence)Activator.CreateInstance(UIPConfiguration.GetType(persistType));
                    sProviders[navigationGraph] = provider;
                }
                return provider;
            }
        }
    }

    public static class GenericFactory
    {
        /// <summary>A new object of the named type ("Namespace.Type, Assembly").</summary>
        public static object Create(string typeName)
        {
            return Activator.CreateInstance(UIPConfiguration.GetType(typeName));
        }
    }
}
