/*
 * Describes the 8.X callback request activity. Its element name stays the same as in 7.X, while
 * its CLR namespace and prefixes change and a sap2010 presentation namespace is declared. The 6.X
 * and 7.X constructors run first, so the property set they built is kept, and this constructor
 * only records one Update per property, each mapping a field to itself. All of these mappings use
 * pass-through transforms except Bookmark, which uses the 8.X bookmark reference transform. No
 * ChildrenToProcess override is declared, so the 7.X version with Bookmark applies.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
	[PFXmlVersion("8.X")]
	[PFXmlName("CallbackRequestActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
	[PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class CallbackrequestActivitySchema8000 : CallbackrequestActivitySchema7000
	{
		public CallbackrequestActivitySchema8000()
		{
			// Every mapping here uses the same property on both sides, so a 7.X element is carried
			// into 8.X field by field. Properties missing from this list get no 8.X mapping from
			// this constructor.
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.ID, CallbackrequestActivitySchema6000.ID, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.SystemName, CallbackrequestActivitySchema7000.SystemName, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.DisplayName, CallbackrequestActivitySchema7000.DisplayName, Transformations.PassThroughValue);
			// Bookmark is the one property not passed through unchanged. Its transform is taken
			// from Constants8X by explicit qualification.
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.Bookmark, CallbackrequestActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			// MediaRecord, Bookmark and AnnotationText are declared in 7.X but had no Update
			// there; they receive their first mapping here.
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.MediaRecord, CallbackrequestActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.Timeout, CallbackrequestActivitySchema7000.Timeout, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.LastModifiedOn, CallbackrequestActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.LastModifiedBy, CallbackrequestActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.CreatedOn, CallbackrequestActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.CreatedBy, CallbackrequestActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
			// Each of the three Guid properties uses PassThroughGuid with a lambda that returns
			// Guid.Empty, the same as in 7.X.
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.SubroutineId, CallbackrequestActivitySchema7000.SubroutineId, Transformations.PassThroughGuid((c) => Guid.Empty));
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.SubroutineName, CallbackrequestActivitySchema7000.SubroutineName, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.OutboundSubroutineId, CallbackrequestActivitySchema7000.OutboundSubroutineId, Transformations.PassThroughGuid((c) => Guid.Empty));
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.OutboundSubroutineName, CallbackrequestActivitySchema7000.OutboundSubroutineName, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.DestinationRefId, CallbackrequestActivitySchema6000.DestinationRefId, Transformations.PassThroughGuid((c) => Guid.Empty));
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.DestinationType, CallbackrequestActivitySchema6000.DestinationType, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema6000.Destination, CallbackrequestActivitySchema6000.Destination, Transformations.PassThroughValue);
			this.Update<CallbackrequestActivitySchema8000>(CallbackrequestActivitySchema7000.AnnotationText, CallbackrequestActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
		}
	}
}
