/*
 * Describes the 7.X callback request activity and how a 6.X callback element converts into it. Its
 * constructor runs after the 6.X constructor and removes the 6.X properties that 7.X drops. It
 * then adds this type and records Update mappings from 7.X properties to their 6.X sources,
 * renaming the callback plan fields to subroutine fields. Two outbound subroutine properties with
 * no 6.X source are added last. ChildrenToProcess extends the base list with the Bookmark node,
 * and CallbackrequestActivitySchema8000 builds on this class.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
	[PFXmlVersion("7.X")]
	[PFXmlName("CallbackRequestActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class CallbackrequestActivitySchema7000 : CallbackrequestActivitySchema6000
	{
		public CallbackrequestActivitySchema7000()
		{
			// Besides the shared RemovedIn7X set, the next four lines drop CallbackPlanName,
			// DestinationEntityChange, ReturnCode and CallbackPlanId. The first and last of these
			// still serve as sources for the Update calls further down.
			this.Remove<CallbackrequestActivitySchema7000>(XmlProperty.GetStaticXmlProperties<CallbackrequestActivitySchema6000>(this).Where(xp => Properties.RemovedIn7X.Contains(xp)));
			this.Remove<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.CallbackPlanName);
			this.Remove<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.DestinationEntityChange);
			this.Remove<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.ReturnCode);
			this.Remove<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.CallbackPlanId);
			this.Add<CallbackrequestActivitySchema7000>();

			// 6.X
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.ID, CallbackrequestActivitySchema6000.ID, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(SystemName, CallbackrequestActivitySchema6000.Name, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(DisplayName, CallbackrequestActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
			// Timeout is a 7.X property mapped onto itself; the 6.X base class declares no
			// counterpart for it.
			this.Update<CallbackrequestActivitySchema7000>(Timeout, Timeout, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.LastModifiedOn, CallbackrequestActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.LastModifiedBy, CallbackrequestActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.CreatedOn, CallbackrequestActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.CreatedBy, CallbackrequestActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
			// CallbackPlanId becomes SubroutineId. PassThroughGuid receives a lambda that ignores
			// its argument and returns Guid.Empty.
			this.Update<CallbackrequestActivitySchema7000>(SubroutineId, CallbackrequestActivitySchema6000.CallbackPlanId, Transformations.PassThroughGuid((c) => Guid.Empty));
			// The matching name moves from CallbackPlanName to SubroutineName as plain text.
			this.Update<CallbackrequestActivitySchema7000>(SubroutineName, CallbackrequestActivitySchema6000.CallbackPlanName, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.DestinationRefId, CallbackrequestActivitySchema6000.DestinationRefId, Transformations.PassThroughGuid((c) => Guid.Empty));
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.DestinationType, CallbackrequestActivitySchema6000.DestinationType, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema7000>(CallbackrequestActivitySchema6000.Destination, CallbackrequestActivitySchema6000.Destination, Transformations.PassThroughValue);

			// These two are added after the Update calls and with an explicit list, because they
			// have no 6.X source. The 8.X schema later maps each of them onto itself.
			this.Add<CallbackrequestActivitySchema7000>(new List<XmlProperty>() { OutboundSubroutineName, OutboundSubroutineId });
		}

		public static XmlProperty SystemName = Properties.SystemName;
		public static XmlProperty DisplayName = Properties.DisplayName;
		public static XmlProperty Bookmark = Properties.Bookmark;
		public static XmlProperty Timeout = Properties.Timeout;

		public static XmlProperty MediaRecord = Properties.MediaRecord;
		/// <summary>
		/// These defaults match those of the 6.X CallbackPlanName and CallbackPlanId that they
		/// replace: empty text and the string form of Guid.Empty.
		/// </summary>
		public static XmlProperty SubroutineName = XmlProperty.Generate("SubroutineName", String.Empty);
		public static XmlProperty SubroutineId = XmlProperty.Generate("SubroutineId", Guid.Empty.ToString());
		/// <summary>
		/// The outbound pair uses the same defaults as the subroutine pair above.
		/// </summary>
		public static XmlProperty OutboundSubroutineName = XmlProperty.Generate("OutboundSubroutineName", String.Empty);
		public static XmlProperty OutboundSubroutineId = XmlProperty.Generate("OutboundSubroutineId", Guid.Empty.ToString());
		public static XmlProperty AnnotationText = Properties.AnnotationText;

		public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
		{
			// Only Bookmark is added here. Condition and Activities are not appended, unlike in
			// BranchVariableCompareSchema7000.
			return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted] });
		}
	}
}
