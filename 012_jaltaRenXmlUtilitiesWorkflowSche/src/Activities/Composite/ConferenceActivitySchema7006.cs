using System;
using System.Collections.Generic;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Shares its element name and namespace prefixes with the 7005 schema; only the version range
    /// and the SwitchTimeout format set them apart.
    /// </summary>
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("ConferenceActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ConferenceActivitySchema7006 : ConferenceActivitySchema7005
    {
        /// <summary>
        /// The only property this schema adds; it is registered through the list passed to Add in
        /// the constructor.
        /// </summary>
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;

        public ConferenceActivitySchema7006()
        {
            // C# has already run the 7005 constructor, so Add for the 7005 type precedes this
            // call, which names the extra property declared here.
            Add<ConferenceActivitySchema7006>(new List<XmlProperty>() { SuccessBranch });

            // This class declares none of these fields again, so ID and
            // ConferenceActivitySchema7005.ID are the same static field; each Update names one
            // property as both target and source, and the transformation decides how its content
            // is carried.
            Update<ConferenceActivitySchema7006>(ID, ConferenceActivitySchema7005.ID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(SystemName, ConferenceActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(DisplayName, ConferenceActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Bookmark and the branch properties use PassThroughNode, carrying the element, while
            // the scalar properties use PassThroughValue.
            Update<ConferenceActivitySchema7006>(Bookmark, ConferenceActivitySchema7005.Bookmark, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(Timeout, ConferenceActivitySchema7005.Timeout, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(MediaRecord, ConferenceActivitySchema7005.MediaRecord, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(LastModifiedOn, ConferenceActivitySchema7005.LastModifiedOn, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(LastModifiedBy, ConferenceActivitySchema7005.LastModifiedBy, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(CreatedOn, ConferenceActivitySchema7005.CreatedOn, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(CreatedBy, ConferenceActivitySchema7005.CreatedBy, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(DestinationType, ConferenceActivitySchema7005.DestinationType, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(Destination, ConferenceActivitySchema7005.Destination, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(DestinationRefId, ConferenceActivitySchema7005.DestinationRefId, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(ExternalCall, ConferenceActivitySchema7005.ExternalCall, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(PreConnectPromptRefID, ConferenceActivitySchema7005.PreConnectPromptRefID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(ConnectingToCustomerPromptRefID, ConferenceActivitySchema7005.ConnectingToCustomerPromptRefID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema7006>(GreetingMsgToCustomerPromptRefID, ConferenceActivitySchema7005.GreetingMsgToCustomerPromptRefID, Transformations.PassThroughValue);
            // The lambda reads the stored integer as milliseconds, so 60000 becomes 00:01:00;
            // IntToTimeSpan also receives a 20-second TimeSpan as its first argument.
            Update<ConferenceActivitySchema7006>(SwitchTimeout, ConferenceActivitySchema7005.SwitchTimeout, Transformations.IntToTimeSpan(TimeSpan.FromSeconds(20), i => TimeSpan.FromMilliseconds(i)));
            Update<ConferenceActivitySchema7006>(DestinationBusyBranch, ConferenceActivitySchema7005.DestinationBusyBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(ClientDisconnectedBranch, ConferenceActivitySchema7005.ClientDisconnectedBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(AgentDisconnectedBranch, ConferenceActivitySchema7005.AgentDisconnectedBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(TimeoutBranch, ConferenceActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(InvalidBranch, ConferenceActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(FailureBranch, ConferenceActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema7006>(AnnotationText, ConferenceActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }

        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
            {
                int timeout = 0;
                TimeSpan checkTimeout;
                // The int test comes first because TimeSpan.TryParse also accepts a bare integer
                // as days: "60" would parse as 60.00:00:00, yet it belongs to 7005 and must give
                // false here. "00:01:00" fails the int test and parses as one minute, so it
                // matches.
                if (!int.TryParse(SwitchTimeout[node].Value, out timeout) && TimeSpan.TryParse(SwitchTimeout[node].Value, out checkTimeout))
                    return true; //there is a timespan, not an int, this IS match
            }

            return false;
        }
    }
}
