/*
 * Describes the 6.X database-success branch element. Its XML name and namespaces come from the
 * attributes. Its properties are the shared 6.X ones from Constants6X plus MaskBranchResult and
 * Condition. Nothing here converts it. Instead, DBQueryActivitySchema7000.PreProcess finds a child
 * of this schema type under a 6.X query activity and deep-copies the first one into the 7.X
 * SuccessBranch.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlMadeObsoleteBy(typeof(BranchActivitySchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlName("ActivityBranchDBSuccess", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class ActivityBranchDBSuccessSchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;

        public static XmlProperty Name = Constants6X.Properties.Name;

        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

        public static XmlProperty Description = Constants6X.Properties.Description;

        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;

        public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;

        public static XmlProperty Condition = Constants6X.Properties.Condition;

        public ActivityBranchDBSuccessSchema6000()
        {
            // Only Add is called, with this type. No Remove or Update mappings are declared for
            // this element, so it has no forward mapping of its own.
            Add<ActivityBranchDBSuccessSchema6000>();
        }
    }
}
