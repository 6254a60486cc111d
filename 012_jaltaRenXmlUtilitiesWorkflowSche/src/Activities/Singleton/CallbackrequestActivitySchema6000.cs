/*
 * Declares the 6.X form of the incoming callback activity. Its attributes give the version tag,
 * the element name and three namespace declarations, including the vcm prefix. Shared fields come
 * from Constants6X Properties, while seven callback-specific properties are built with
 * XmlProperty.Generate from a name and a default text. CallbackrequestActivitySchema7000 inherits
 * these fields and either maps or removes them.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants6X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
	[PFXmlVersion("6.X")]
	[PFXmlName("ActivityIncomingCallback", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	[PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	public class CallbackrequestActivitySchema6000 : PFXmlSchema
	{
		public CallbackrequestActivitySchema6000()
		{
			// No property list is passed here. Subclass constructors run after this one and adjust
			// the resulting set.
			this.Add<CallbackrequestActivitySchema6000>();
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
		/// <summary>
		/// Generate's second argument is the default text. Both Id properties in this class use the
		/// string form of Guid.Empty.
		/// </summary>
		public static XmlProperty DestinationRefId = XmlProperty.Generate("DestinationRefId", Guid.Empty.ToString());
		public static XmlProperty CallbackPlanName = XmlProperty.Generate("CallbackPlanName", String.Empty);
		public static XmlProperty Destination = XmlProperty.Generate("Destination", String.Empty);
		public static XmlProperty DestinationEntityChange = XmlProperty.Generate("DestinationEntityChange", String.Empty);
		/// <summary>
		/// Unlike the other generated properties, DestinationType and ReturnCode default to
		/// Extension and DTMF_0 rather than to an empty string.
		/// </summary>
		public static XmlProperty DestinationType = XmlProperty.Generate("DestinationType", "Extension");
		public static XmlProperty ReturnCode = XmlProperty.Generate("ReturnCode", "DTMF_0");
		public static XmlProperty CallbackPlanId = XmlProperty.Generate("CallbackPlanId", Guid.Empty.ToString());
	}
}
