/*
 * A CollectionBase subclass that adds only a parameterless constructor; items go through the
 * untyped base IList members.
 */
using System.Collections;
using System.Xml.Serialization;
using Visifire.Charts;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class ConditionalAttributesCollectionEx : CollectionBase
    {
        public ConditionalAttributesCollectionEx()
        {
        }
    }
}
