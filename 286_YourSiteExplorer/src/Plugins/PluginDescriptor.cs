using System;
using System.Collections.Generic;
using YourSiteExplorer.Plugins.Attributes;

namespace YourSiteExplorer.Plugins
{
    /// <summary>
    /// Wraps one plugin instance found by the hosting engine: its type, its meta data, the types it
    /// depends on (from its PluginDependency attributes) and whether it is started. The dependency
    /// checks are made against the descriptors the hosting engine found.
    /// </summary>
    public class PluginDescriptor
    {
        internal bool m_isStarted;
        internal bool m_isUnloaded;

        private readonly Type m_type;
        private readonly IPlugin m_plugin;
        private readonly PluginMetaData m_metaData;
        private readonly List<Type> m_dependencies = new List<Type>();

        public PluginDescriptor(Type type, IPlugin plugin)
        {
            m_type = type;
            m_plugin = plugin;
            m_metaData = new PluginMetaData(type);
            foreach (PluginDependencyAttribute attribute in type.GetCustomAttributes(typeof(PluginDependencyAttribute), false))
            {
                m_dependencies.Add(attribute.Type);
            }
        }

        public Type Type
        {
            get { return m_type; }
        }

        public IPlugin Plugin
        {
            get { return m_plugin; }
        }

        public PluginMetaData MetaData
        {
            get { return m_metaData; }
        }

        public List<Type> Dependencies
        {
            get { return m_dependencies; }
        }

        public bool IsStarted
        {
            get { return m_isStarted; }
        }

        public bool IsUninstalled
        {
            get { return m_isUnloaded; }
        }

        /// <summary>
        /// True when a type this plugin depends on has no descriptor.
        /// </summary>
        public bool IsMissingDependency
        {
            get { return m_dependencies.Exists(t => Find(t) == null); }
        }

        /// <summary>
        /// True when this plugin's type is reached again by following its dependencies.
        /// </summary>
        public bool IsCircularlyDependent
        {
            get { return DependsOn(this, new List<PluginDescriptor>()); }
        }

        public bool IsDependentOnTypeThatIsMissingDependency
        {
            get { return AllDependencies().Exists(d => d.IsMissingDependency); }
        }

        public bool IsDependentOnTypeThatIsCircularlyDependent
        {
            get { return AllDependencies().Exists(d => d != this && d.IsCircularlyDependent); }
        }

        private static PluginDescriptor Find(Type type)
        {
            List<PluginDescriptor> descriptors = PluginHostingEngine.Instance.PluginDescriptors;
            return descriptors == null ? null : descriptors.Find(d => Object.Equals(d.Type, type));
        }

        private bool DependsOn(PluginDescriptor target, List<PluginDescriptor> visited)
        {
            foreach (Type type in m_dependencies)
            {
                PluginDescriptor d = Find(type);
                if (d == null || visited.Contains(d)) continue;
                if (d == target) return true;
                visited.Add(d);
                if (d.DependsOn(target, visited)) return true;
            }
            return false;
        }

        private List<PluginDescriptor> AllDependencies()
        {
            List<PluginDescriptor> found = new List<PluginDescriptor>();
            Queue<PluginDescriptor> next = new Queue<PluginDescriptor>();
            next.Enqueue(this);
            while (next.Count > 0)
            {
                foreach (Type type in next.Dequeue().m_dependencies)
                {
                    PluginDescriptor d = Find(type);
                    if (d != null && !found.Contains(d))
                    {
                        found.Add(d);
                        next.Enqueue(d);
                    }
                }
            }
            return found;
        }
    }
}
