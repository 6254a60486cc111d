/*
 * Describes the 6.X ActivityBranchPatternsReportable XML element. The attributes give its element
 * name, CLR namespace and namespace prefixes, and the static fields list the properties it
 * carries. PFXmlMadeObsoleteBy points to BranchDigitPatternSchema7000, whose ConvertObsolete
 * overloads turn one of these elements into a 7.X BranchPattern node.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    [PFXmlMadeObsoleteBy(typeof(BranchDigitPatternSchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityBranchPatternsReportable", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    public class ActivityBranchPatternsReportableSchema6000 : PFXmlSchema
    {
        public ActivityBranchPatternsReportableSchema6000()
        {
            // Add is called with no property list, so what gets registered comes from the type
            // argument; the static fields below are the XmlProperty members that type declares.
            Add<ActivityBranchPatternsReportableSchema6000>();
        }
        /// <summary>
        /// Each field reuses the shared instance from Constants6X, and the 7.X converter uses these
        /// same objects as indexers, e.g. ID[obsolete] in ConvertObsolete.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
        public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
        public static XmlProperty Condition = Constants6X.Properties.Condition;
    }
}
