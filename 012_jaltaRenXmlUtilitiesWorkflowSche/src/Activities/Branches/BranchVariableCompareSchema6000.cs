/*
 * Declares the 6.X form of the branch variable compare activity. The class attributes give its
 * version tag, its element name with its CLR namespace, and its namespace prefixes. Every static
 * XmlProperty field points at a shared Properties entry from Constants6X. The constructor calls
 * Add for its own type. BranchVariableCompareSchema7000 derives from this class and uses these
 * fields as the source side of its 6.X to 7.X mappings.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants6X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
	[PFXmlVersion("6.X")]
	[PFXmlName("ActivityBranchVariableCompare", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	public class BranchVariableCompareSchema6000 : PFXmlSchema
	{
		public BranchVariableCompareSchema6000()
		{
			// No property list is passed here. Subclass constructors run after this one completes,
			// so they can remove entries that this call has just added.
			this.Add<BranchVariableCompareSchema6000>();
		}

		public static XmlProperty ID = Properties.ID;
		public static XmlProperty Name = Properties.Name;
		public static XmlProperty FriendlyName = Properties.FriendlyName;
		public static XmlProperty Description = Properties.Description;
		public static XmlProperty IsDirty = Properties.IsDirty;
		public static XmlProperty LastModifiedOn = Properties.LastModifiedOn;
		public static XmlProperty CreatedOn = Properties.CreatedOn;
		public static XmlProperty LastModifiedBy = Properties.LastModifiedBy;
		public static XmlProperty CreatedBy = Properties.CreatedBy;
		public static XmlProperty IsReportable = Properties.IsReportable;
		public static XmlProperty MaskBranchResult = Properties.MaskBranchResult;
		public static XmlProperty Condition = Properties.Condition;
		public static XmlProperty HasWarnings = Properties.HasWarnings;
		public static XmlProperty HasErrors = Properties.HasErrors;
		public static XmlProperty Warnings = Properties.Warnings;
		public static XmlProperty Errors = Properties.Errors;
	}
}
