/*
 * Describes the 6.X queue condition element as a schema: each static XmlProperty pairs an XML name
 * with a default value, and the constructor registers the type through Add. ChildrenToProcess adds
 * the Parent element to the base set of children, so Parent's content is visited along with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Lookup;
using jaltaRen.Common;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{    
    [PFXmlVersion("6.X")]
    [PFXmlName("QueueCondition", "clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueConditionSchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty xName = Constants6X.Properties.Name;
        /// <summary>
        /// StatType's default is the enum name AGENTS_AVAILABLE in text form, and the 7.X schema's
        /// IsMatch tests StatType against the same enum's names.
        /// </summary>
        public static XmlProperty StatType = XmlProperty.Generate("StatType", eQueueStatType.AGENTS_AVAILABLE.ToString());
        public static XmlProperty QueueConditionId = XmlProperty.Generate("QueueConditionId", Guid.Empty.ToString());
        public static XmlProperty Operator = XmlProperty.Generate("Operator", "Equal");
        public static XmlProperty ValueToEvaluate = XmlProperty.Generate("ValueToEvaluate", "0");
        public static XmlProperty OrderedIndex = XmlProperty.Generate("OrderedIndex", "1");
        public static XmlProperty GroupingData = XmlProperty.Generate("GroupingData", "Or");
        public static XmlProperty DecisionType = XmlProperty.Generate("DecisionType", "Or");
        /// <summary>
        /// Parent is the only property generated with the ParentQualifiedElement format, and the
        /// 7.X PreProcess treats it as an element, checking HasChildNodes and calling RemoveChild,
        /// not as an attribute.
        /// </summary>
        public static XmlProperty Parent = XmlProperty.Generate("Parent", "", XmlNodeFormat.ParentQualifiedElement);

        public QueueConditionSchema6000()
        {
            Add<QueueConditionSchema6000>();
        }

        /// <summary>
        /// Union removes duplicates, so the Parent node is listed once even if the base children
        /// already include it.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context)
                .Union(new List<XmlNode>()
                {
                    Parent[converted]
                });
        }
    }
}
