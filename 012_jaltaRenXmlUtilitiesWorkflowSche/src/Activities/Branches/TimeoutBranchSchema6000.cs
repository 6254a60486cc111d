/*
 * Declares the 6.X timeout branch element, which an attribute marks as superseded by
 * BranchActivitySchema7000. Its twelve properties are static XmlProperty fields indexed by node.
 * BranchActivitySchema7000 reads ID, Name, FriendlyName, the four created/modified values and
 * IsReportable through these fields when converting. Condition, Description, IsDirty and
 * MaskBranchResult stay unread there, so they do not reach the converted Branch.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    /// <summary>
    /// Utility class for serializing ActivityBranchTimeoutBase.
    /// </summary>
    [PFXmlMadeObsoleteBy(typeof(BranchActivitySchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityBranchTimeoutBase", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class TimeoutBranchSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Initializes a new instance of ActivityBranchTimeoutBase Schema.
        /// </summary>
        public TimeoutBranchSchema6000()
        {
            // Registers the schema by its own type, as every branch schema constructor here does.
            this.Add<TimeoutBranchSchema6000>();
        }

        /// <summary>
        /// Properties of the activity.
        /// </summary>
        public static XmlProperty
            ID = Constants6X.Properties.ID,
            Name = Constants6X.Properties.Name,
            FriendlyName = Constants6X.Properties.FriendlyName,
            Description = Constants6X.Properties.Description,
            IsDirty = Constants6X.Properties.IsDirty,
            LastModifiedOn = Constants6X.Properties.LastModifiedOn,
            CreatedOn = Constants6X.Properties.CreatedOn,
            LastModifiedBy = Constants6X.Properties.LastModifiedBy,
            CreatedBy = Constants6X.Properties.CreatedBy,
            IsReportable = Constants6X.Properties.IsReportable,
            MaskBranchResult = Constants6X.Properties.MaskBranchResult,
            Condition = Constants6X.Properties.Condition;
    }
} // jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
