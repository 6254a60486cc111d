/*
 * Describes the 7.X validate-date-time activity element and its properties. Besides the shared
 * identity and audit fields, it declares a PastDatesAreValid flag and three branch properties.
 * ChildrenToProcess lists Bookmark and those branches so each is visited with the base children.
 * The constructor defines no mappings; ValidateDateTimeActivitySchema8000 adds them.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ValidateDateTimeActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ValidateDateTimeActivitySchema7000 : PFXmlSchema
    {
        public ValidateDateTimeActivitySchema7000()
        {
            Add<ValidateDateTimeActivitySchema7000>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps the base children first, then adds Bookmark, SuccessBranch,
            // FailureBranch and TimeoutBranch, dropping any node already present so none is
            // processed twice.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
                {
                    Bookmark[converted],
                    SuccessBranch[converted],
                    FailureBranch[converted],
                    TimeoutBranch[converted]
                }
            );
        }

        public static XmlProperty ID                =   Constants7X.Properties.ID;
        public static XmlProperty SystemName        =   Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName       =   Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark          =   Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout           =   Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord       =   Constants7X.Properties.MediaRecord;
        /// <summary>
        /// The audit fields come from Constants6X while the identity fields use Constants7X, so
        /// these are the same handles the 6.X schemas expose.
        /// </summary>
        public static XmlProperty LastModifiedOn    =   Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn         =   Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy    =   Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy         =   Constants6X.Properties.CreatedBy;

        /// <summary>
        /// Unlike the other properties, this one is generated with XmlNodeFormat.Attribute, and its
        /// default is the string "False". The 8.X schema reads it with PassThroughBool(false).
        /// </summary>
        public static XmlProperty PastDatesAreValid =   XmlProperty.Generate("PastDatesAreValid", "False", XmlNodeFormat.Attribute);
            
        public static XmlProperty SuccessBranch     =   Constants7X.Properties.SuccessBranch;
        public static XmlProperty FailureBranch     =   Constants7X.Properties.FailureBranch;
        public static XmlProperty TimeoutBranch     =   Constants7X.Properties.TimeoutBranch;
        
        public static XmlProperty AnnotationText    =   Constants7X.Properties.AnnotationText;
    }
}
