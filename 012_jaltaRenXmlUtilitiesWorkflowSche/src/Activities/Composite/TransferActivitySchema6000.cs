/*
 * Declares the 6.X transfer activity schema: the ActivityTransfer element, its namespaces
 * (including sys for mscorlib types) and its properties with their default strings. The
 * constructor only calls Add for this type. No removal, mapping or matching logic is defined here.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ActivityTransfer", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlVersion("6.X")]
    [PFXmlNamespace("x",    "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys",  "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class TransferActivitySchema6000 : PFXmlSchema
    {
        public TransferActivitySchema6000()
        {
            Add<TransferActivitySchema6000>();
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

        /// <summary>
        /// Destination defaults to an empty string, while DestinationRefId and TransferPromptRefID
        /// default to Guid.Empty written as text.
        /// </summary>
        public static XmlProperty Destination = XmlProperty.Generate("Destination", String.Empty);
        /// <summary>
        /// false.ToString() yields "False", so the boolean defaults here and on CampOnBusy and
        /// IsReportable are capitalized .NET boolean text.
        /// </summary>
        public static XmlProperty ExternalTransfer = XmlProperty.Generate("ExternalTransfer", false.ToString());
        public static XmlProperty DestinationType = XmlProperty.Generate("DestinationType", "Queue");
        public static XmlProperty DestinationRefId = XmlProperty.Generate("DestinationRefId", Guid.Empty.ToString());
        public static XmlProperty TransferPromptRefID = XmlProperty.Generate("TransferPromptRefID", Guid.Empty.ToString());
        public static XmlProperty TransferType = XmlProperty.Generate("TransferType", "Blind");
        public static XmlProperty CampOnBusy = XmlProperty.Generate("CampOnBusy", false.ToString());
        /// <summary>
        /// Defaults to "10", not the "10000" used by the 6.X listen Timeout, so the two Timeout
        /// properties carry different defaults.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "10");
        public static XmlProperty IsReportable = XmlProperty.Generate("IsReportable", false.ToString());
    }
}
