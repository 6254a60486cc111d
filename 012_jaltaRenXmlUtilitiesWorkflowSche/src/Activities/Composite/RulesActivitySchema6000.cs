/*
 * Describes the 6.X ActivityDecisionRules element. It combines shared identity and audit
 * properties from Constants6X.Properties with locally generated Timeout, RulesName and RuleIds
 * properties. RuleIds is the only property declared with a non-default XmlNodeFormat,
 * ParentQualifiedElement, and ChildrenToProcess adds its node to the base selection.
 * RulesActivitySchema7000 derives from this class and removes or remaps these properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite

{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityDecisionRules", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class RulesActivitySchema6000 : PFXmlSchema
    {
        public RulesActivitySchema6000()
        {
            Add<RulesActivitySchema6000>();
        }

        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        /// <summary>
        /// Timeout is generated with the string "3000"; the 7.X and 8.X rules schemas pass its
        /// value through unchanged.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");

        public static XmlProperty RulesName = XmlProperty.Generate("RulesName", string.Empty);
        /// <summary>
        /// The only property declared with ParentQualifiedElement, and the only one this class adds
        /// to the children to process.
        /// </summary>
        public static XmlProperty RuleIds = XmlProperty.Generate("RuleIds", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union appends the RuleIds node after the base children unless the base already
            // returned it.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { RuleIds[converted] });
        }
    }
}
