/*
 * Describes the 6.X ActivityBranchPatterns element: the attributes give its element name and
 * namespaces, and the static fields give its properties. BranchDigitPatternSchema7000 derives from
 * this class and inherits these fields. Its constructor then drops, renames or passes them
 * through, so a change here also reaches the 7.X and 8.X schemas.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityBranchPatterns", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    public class BranchDigitPatternSchema6000 : PFXmlSchema
    {
        public BranchDigitPatternSchema6000()
        {
            // Registers properties for this type; subclasses call Add with their own type after
            // this constructor has already run.
            Add<BranchDigitPatternSchema6000>();
        }
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
        /// <summary>
        /// MaskBranchResult is declared here, but the 7.X subclass removes it again, so it has no
        /// 7.X or 8.X counterpart.
        /// </summary>
        public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
        public static XmlProperty Condition = Constants6X.Properties.Condition;
    }
}
