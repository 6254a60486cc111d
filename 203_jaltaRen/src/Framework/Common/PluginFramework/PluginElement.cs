/*
 * Reads plugin entries from configuration. Each entry has a required type attribute and an
 * optional location. The collection adds them under the element name "plugin" and keys each entry
 * by its type string.
 */
using System;
using System.Configuration;

namespace jaltaRen.Framework.Common.PluginFramework
{
    internal class PluginElement : ConfigurationElement
    {
        private const string cTypeAttribute = "type";
        private const string cLocationAttribute = "location";

        [ConfigurationProperty(cTypeAttribute, IsRequired = true, IsKey = true)]
        public string Type
        {
            get
            {
                return (string)this[cTypeAttribute];
            }
        }


        /// <summary>
        /// Empty string when the attribute is absent.
        /// </summary>
        [ConfigurationProperty(cLocationAttribute, IsRequired = false, DefaultValue = "")]
        public string Location
        {
            get
            {
                return (string)this[cLocationAttribute];               
            }
        }
    }

    [ConfigurationCollection(typeof(PluginElement), AddItemName = "plugin",
        CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class PluginElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Positional access in configuration order.
        /// </summary>
        public PluginElement this[int aIndex]
        {
            get
            {
                return (PluginElement)BaseGet(aIndex);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new PluginElement();
        }

        /// <summary>
        /// The type string is the collection key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement aElement)
        {
            return ((PluginElement)(aElement)).Type;
        }

    }
}
