/*
 * Maps the logMediaTarget child elements of a logMedia block to LogMediaTarget objects, creating
 * one for each entry as a basic map.
 */
using System.Configuration;

namespace jaltaRen.Framework.Common.Logging
{
    [ConfigurationCollection(
        typeof(LogMediaTarget),
        AddItemName = "logMediaTarget",
        CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class LogMediaTargetCollection : ConfigurationElementCollection
    {
        protected override string ElementName
        {
            get
            {
                return "logMediaTarget";
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new LogMediaTarget();
        }
        /// <summary>
        /// The key comes from LogMediaTarget.Key. Two targets with the same file path or event
        /// source collide, and so does any pair whose media type is neither "textFile" nor
        /// "eventViewer".
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((LogMediaTarget)element).Key;
        }
    }
}
