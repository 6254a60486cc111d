/*
 * Describes three 6.X branch elements: ActivityBranchInvalidBase,
 * ActivityBranchDestinationBusyBase and ActivityBranchNormal. Each has the same twelve properties
 * taken from Constants6X. All three carry PFXmlMadeObsoleteBy pointing at
 * BranchActivitySchema7000, so upgrading any of them goes through that one 7.X schema rather than
 * a separate successor for each. They differ only in element name and CLR namespace: the first two
 * share the Branch namespace of one assembly, while the normal branch uses a Decisions.Branch
 * namespace in a different assembly.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    /// <summary>
    /// Marks the invalid-base branch as superseded by BranchActivitySchema7000.
    /// </summary>
    [PFXmlMadeObsoleteBy(typeof(BranchActivitySchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityBranchInvalidBase", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class InvalidBranchSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Each constructor registers only through its own type argument. None of the three classes
        /// derives from another, so a property added to one is not seen by the others.
        /// </summary>
        public InvalidBranchSchema6000()
        {
            Add<InvalidBranchSchema6000>();
        }
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        /// <summary>
        /// Unlike the 6.X branch-pattern schemas, these branches declare Description.
        /// </summary>
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
        public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
        public static XmlProperty Condition = Constants6X.Properties.Condition;
    }

    /// <summary>
    /// Busy-destination branch; it has the same property set and the same successor as the
    /// invalid-base branch.
    /// </summary>
    [PFXmlMadeObsoleteBy(typeof(BranchActivitySchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityBranchDestinationBusyBase", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class BusyBranchSchema6000 : PFXmlSchema
    {
        public BusyBranchSchema6000()
        {
            Add<BusyBranchSchema6000>();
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
        public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
        public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
        public static XmlProperty Condition = Constants6X.Properties.Condition;
    }

    /// <summary>
    /// Normal branch; its element name and CLR namespace refer to a different assembly from the
    /// other two.
    /// </summary>
    [PFXmlMadeObsoleteBy(typeof(BranchActivitySchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityBranchNormal", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class NormalModeBranchSchema6000 : PFXmlSchema
    {
        public NormalModeBranchSchema6000()
        {
            Add<NormalModeBranchSchema6000>();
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
        public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
        /// <summary>
        /// MaskBranchResult is declared on all three schemas, matching the 6.X branch-pattern
        /// schemas.
        /// </summary>
        public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
        public static XmlProperty Condition = Constants6X.Properties.Condition;
    }
}
