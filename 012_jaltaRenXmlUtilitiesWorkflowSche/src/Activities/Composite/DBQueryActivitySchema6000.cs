/*
 * Describes the 6.X database query activity element: the shared 6.X properties from Constants6X
 * plus four of its own for the data provider and the read and write definitions.
 * DBQueryActivitySchema7000 derives from this class. It removes what Constants7X lists as removed
 * and maps the rest forward, so these fields are the source side of the 7.X mappings.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("6.X")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlName("ActivityDecisionDB", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class DBQueryActivitySchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;

        public static XmlProperty Name = Constants6X.Properties.Name;

        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

        public static XmlProperty Description = Constants6X.Properties.Description;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        /// <summary>
        /// The default is Guid.Empty formatted as text.
        /// </summary>
        public static XmlProperty DataProviderId = XmlProperty.Generate("DataProviderId", Guid.Empty.ToString());

        /// <summary>
        /// The default is XamlConstants.Null rather than an empty string.
        /// </summary>
        public static XmlProperty DataProviderName = XmlProperty.Generate("DataProviderName", XamlConstants.Null);

        /// <summary>
        /// These two use the parent-qualified element format. For that reason the 7.X and 8.X
        /// schemas carry them with PassThroughNode instead of PassThroughValue.
        /// </summary>
        public static XmlProperty QueryDefinition = XmlProperty.Generate("QueryDefinition", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty WriteDefinition = XmlProperty.Generate("WriteDefinition", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public DBQueryActivitySchema6000()
        {
            // Nothing is removed or mapped, because the class derives directly from PFXmlSchema.
            Add<DBQueryActivitySchema6000>();
        }
    }
}
