/*
 * Maps a "plugins" configuration section onto typed objects for the .NET configuration system. The
 * section holds a pluginTypes collection and a variables collection. Each pluginTypes entry is
 * keyed by its type attribute and carries an optional base directory and a list of plugins; each
 * variables entry is a name/value pair keyed by name. Each collection tells the configuration
 * runtime how to create its elements and which attribute is the key, so the string indexers look
 * entries up by that key. The properties read their values through the base indexer, so they only
 * expose what the file held.
 */
using System.Configuration;

namespace jaltaRen.Framework.Common.PluginFramework
{
    #region PluginSection

    internal class PluginsSection : ConfigurationSection
    {
        private const string cPluginTypesElementName = "pluginTypes";
        private const string cVariablesElementName = "variables";

        /// <summary>
        /// The attribute name must match the element name in the config file; the getter casts what
        /// the configuration runtime built for that property.
        /// </summary>
        [ConfigurationProperty(cPluginTypesElementName)]
        public PluginTypesElementCollection PluginTypes
        {
            get { return (PluginTypesElementCollection)base[cPluginTypesElementName]; }
        }

        [ConfigurationProperty(cVariablesElementName)]
        public VariableElementCollection Variables
        {
            get { return (VariableElementCollection)base[cVariablesElementName]; }
        }
    }

    #endregion

    #region PluginTypes

    internal class PluginTypeElement : ConfigurationElement
    {
        private const string cTypeAttribute = "type";
        private const string cBaseDirAttribute = "baseDirectory";
        private const string cPluginAttribute = "plugins";

        [ConfigurationProperty(cTypeAttribute, IsRequired = true, IsKey = true)]
        public string Type
        {
            get { return (string)base[cTypeAttribute]; }
        }

        /// <summary>
        /// Defaults to the empty string, and Path.Combine with an empty first part returns the
        /// plugin location unchanged.
        /// </summary>
        [ConfigurationProperty(cBaseDirAttribute, IsRequired = false, DefaultValue = "")]
        public string BaseDirectory
        {
            get { return (string)base[cBaseDirAttribute]; }
        }

        /// <summary>
        /// Marked as the default collection, so its child elements are read directly from the
        /// pluginType element.
        /// </summary>
        [ConfigurationProperty(cPluginAttribute, IsRequired = true, IsDefaultCollection = true)]
        public PluginElementCollection Plugins
        {
            get { return (PluginElementCollection)base[cPluginAttribute]; }
        }
    }

    /// <summary>
    /// BasicMap with AddItemName "pluginType" means each child is written as a pluginType element
    /// rather than with add/remove/clear syntax.
    /// </summary>
    [ConfigurationCollection(typeof(PluginTypeElement), CollectionType = ConfigurationElementCollectionType.BasicMap, AddItemName = "pluginType")]
    internal class PluginTypesElementCollection : ConfigurationElementCollection
    {
        public PluginTypeElement this[int aIndex]
        {
            get { return (PluginTypeElement)BaseGet(aIndex); }
        }

        /// <summary>
        /// Hides the base string indexer; BaseGet returns null when no entry has that type key,
        /// which the loader treats as "no plugins".
        /// </summary>
        public new PluginTypeElement this[string aPluginKey]
        {
            get { return (PluginTypeElement)BaseGet(aPluginKey); }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new PluginTypeElement();
        }

        protected override object GetElementKey(ConfigurationElement aElement)
        {
            return ((PluginTypeElement)aElement).Type;
        }
    }

    #endregion

    #region Variables

    internal class VariableElement : ConfigurationElement
    {
        private const string cNameAttribute = "name";
        private const string cValueAttribute = "value";

        [ConfigurationProperty(cNameAttribute, IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)base[cNameAttribute]; }
        }

        [ConfigurationProperty(cValueAttribute, IsRequired = true)]
        public string Value
        {
            get { return (string)base[cValueAttribute]; }
        }
    }

    /// <summary>
    /// Each child is written as a variable element, in the same way as pluginType entries.
    /// </summary>
    [ConfigurationCollection(typeof(VariableElement), CollectionType = ConfigurationElementCollectionType.BasicMap, AddItemName = "variable")]
    internal class VariableElementCollection : ConfigurationElementCollection
    {
        public VariableElement this[int aIndex]
        {
            get { return (VariableElement)BaseGet(aIndex); }
        }

        /// <summary>
        /// Looks up by variable name and returns null when none matches.
        /// </summary>
        public new VariableElement this[string aPluginKey]
        {
            get { return (VariableElement)BaseGet(aPluginKey); }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new VariableElement();
        }

        protected override object GetElementKey(ConfigurationElement aElement)
        {
            // The loader copies these into a case-insensitive dictionary, so names differing only
            // by case end up as one entry holding the later value.
            return ((VariableElement)aElement).Name;
        }
    }

    #endregion
}
