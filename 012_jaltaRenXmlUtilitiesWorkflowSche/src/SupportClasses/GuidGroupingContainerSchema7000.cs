/*
 * Converts GuidGroupingContainer to the 7.X–8.X Configuration form. The groupings array inside the
 * old container is rebuilt as a list, and the converted groupings node is added to the children
 * that get processed.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("GuidGroupingContainer", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("scg", "clr-namespace:System.Collections.Generic;assembly=mscorlib")]
    public class GuidGroupingContainerSchema7000 : GuidGroupingContainerSchema6000
    {
        /// <summary>
        /// Returns null when the old container has no GuidConditionGroupings node or that node is
        /// empty; otherwise only its first child is treated as the array and passed to
        /// ListSchema7000.ArrayToList with the shared ArraySchema6000 instance.
        /// </summary>
        static Func<XmlNode, XmlNode, XmlConversionContext, Object> Convert_Groupings =
            (oldContainer, newContainer, context) =>
            {
                XmlNode groupings = GuidConditionGroupings[oldContainer];
                if (groupings != null && groupings.HasChildNodes)
                {
                    return ListSchema7000.ArrayToList(groupings.FirstChild, PFXmlSchema.GetInstance<ArraySchema6000>(), context);
                }

                return null;
            };

        public GuidGroupingContainerSchema7000()
            : base()
        {
            // Unlike the three-argument Update calls elsewhere, no separate target property is
            // given here.
            Update<GuidGroupingContainerSchema7000>(GuidConditionGroupings, Convert_Groupings);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union removes duplicates, so if the base already yields the groupings node it
            // appears only once.
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode>()
                {
                    GuidConditionGroupings[converted]
                });
        }

        /// <summary>
        /// Empty override, so the base PreProcess is skipped.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
