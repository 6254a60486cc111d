/*
 * Describes the 6.X ConditionQueue element: its name, target queue id, groupings, and the
 * parent-qualified QueueConditions and Expression elements. ConditionQueueSchema7000 derives from
 * this class. It turns QueueId into a typed queue reference and flattens the QueueConditions tree
 * into Members.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ConditionQueue", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Conditions;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ConditionQueueSchema6000 : PFXmlSchema
    {
        #region Constructor
        public ConditionQueueSchema6000()
        {
            this.Add<ConditionQueueSchema6000>();
        }
        #endregion

        #region Properties
        public static XmlProperty ConditionName = Constants6X.Properties.ConditionName;

        public static XmlProperty QueueId = XmlProperty.Generate("QueueId", Guid.Empty.ToString());

        public static XmlProperty Groupings = Constants6X.Properties.Groupings;

        /// <summary>
        /// QueueConditions holds QueueCondition elements nested at any depth.
        /// ConditionQueueSchema7000.PreProcess collects them by local name.
        /// </summary>
        public static XmlProperty QueueConditions = XmlProperty.Generate("QueueConditions", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty Expression = XmlProperty.Generate("Expression", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        #endregion
    }
}
