/*
 * Describes the 6.X VariableCompareCondition element as static XmlProperty descriptors, each
 * pairing a name with a default, and registers the type through Add in the constructor.
 * ChildrenToProcess unions the Parent element into the base children so that its content is
 * processed with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("6.X")]
    [PFXmlName("VariableCompareCondition", "clr-namespace:jaltaRen.BusinessObjects.IntelligentQueue;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.BusinessObjects.IntelligentQueue;Assembly=jaltaRen.BusinessObjects")]
    public class VariableCompareConditionSchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty xName = Constants6X.Properties.Name;
        /// <summary>
        /// LastModified and Created default to empty strings, while ID, xName and LastModifiedBy
        /// reuse shared descriptors from Constants6X.Properties, so their defaults are set there.
        /// </summary>
        public static XmlProperty LastModified = XmlProperty.Generate("LastModified", string.Empty);
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty Created = XmlProperty.Generate("Created", string.Empty);
        public static XmlProperty DecisionType = XmlProperty.Generate("DecisionType", string.Empty);
        public static XmlProperty Operator = XmlProperty.Generate("Operator", string.Empty);
        /// <summary>
        /// The field is spelled VariableCompareConditionID, but the XML name it generates is
        /// "VariableCompareConditionId"; code uses the field name and documents use the XML name.
        /// </summary>
        public static XmlProperty VariableCompareConditionID = XmlProperty.Generate("VariableCompareConditionId", Guid.Empty.ToString());
        public static XmlProperty Variable = XmlProperty.Generate("Variable", Guid.Empty.ToString());
        public static XmlProperty GroupingData = XmlProperty.Generate("GroupingData", "Or");
        /// <summary>
        /// OrderedIndex defaults to "0" here, while the queue condition schemas use "1".
        /// </summary>
        public static XmlProperty OrderedIndex = XmlProperty.Generate("OrderedIndex", "0");
        public static XmlProperty SequenceNumber = XmlProperty.Generate("SequenceNumber", "0");
        public static XmlProperty ValueToEvaluate = XmlProperty.Generate("ValueToEvaluate", "0");
        /// <summary>
        /// Parent defaults to XamlConstants.Null, where the queue condition's Parent uses the empty
        /// string.
        /// </summary>
        public static XmlProperty Parent = XmlProperty.Generate("Parent", XamlConstants.Null, XmlNodeFormat.ParentQualifiedElement);

        public VariableCompareConditionSchema6000()
        {
            Add<VariableCompareConditionSchema6000>();
        }

        /// <summary>
        /// Union removes duplicates, so Parent appears once even if the base children already
        /// contain it.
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
