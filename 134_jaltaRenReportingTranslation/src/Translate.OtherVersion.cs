using System;
using System.Collections.Generic;
using CallDirection = jaltaRen.Lookup.CallDirection;

namespace jaltaRen.Reporting.Translation
{
    // Members of Translate that read stored-code enums of another version (their numbers are
    // unknown here), moved out of Translate.cs unchanged.
    public static partial class Translate
    {
        /// <summary>
        /// The switch picks a resource key first and the lookup happens once, after the switch. A
        /// value that matches no event gets the marker with the raw number.
        /// </summary>
        public static string GetEventTypeString(int value)
        {
            string resourceString = null;

            switch (value)
            {
                // these are voice events 
                case (int)EventTypes.LCEventInQueue:
                    resourceString = "LCEventInQueue";
                    break;
                case (int)EventTypes.LCEventRinging:
                    resourceString = "LCEventRinging";
                    break;
                case (int)EventTypes.LCEventAnswerACD:
                    resourceString = "LCEventAnswerACD";
                    break;
                case (int)EventTypes.LCEventAnswerNonACD:
                    resourceString = "LCEventAnswerNonACD";
                    break;
                case (int)EventTypes.LCEventHold:
                    resourceString = "LCEventHold";
                    break;
                case (int)EventTypes.LCEventHoldRetrieve:
                    resourceString = "LCEventHoldRetrieve";
                    break;
                case (int)EventTypes.LCEventHoldAbandon:
                    resourceString = "LCEventHoldAbandon";
                    break;
                case (int)EventTypes.LCEventHangUp:
                    resourceString = "LCEventHangUp";
                    break;
                case (int)EventTypes.LCEventSetAccountCode:
                    resourceString = "LCEventSetAccountCode";
                    break;
                case (int)EventTypes.LCEventIVREnter:
                    resourceString = "LCEventIVREnter";
                    break;
                case (int)EventTypes.LCEventIVRExit:
                    resourceString = "LCEventIVRExit";
                    break;
                case (int)EventTypes.LCEventCallNote:
                    resourceString = "LCEventCallNote";
                    break;
                case (int)EventTypes.LCEventRecording:
                    resourceString = "LCEventRecording";
                    break;
                case (int)EventTypes.LCEventLogout:
                    resourceString = "LCEventLogout";
                    break;
                case (int)EventTypes.LCEventStartWorkTimer:
                    resourceString = "LCEventStartWorkTimer";
                    break;
                case (int)EventTypes.LCEventFinishWorkTimer:
                    resourceString = "LCEventFinishWorkTimer";
                    break;
                case (int)EventTypes.LCEventIdle:
                    resourceString = "LCEventIdle";
                    break;
                case (int)EventTypes.LCEventOutbound:
                    resourceString = "LCEventOutbound";
                    break;
                case (int)EventTypes.LCEventConferenceStart:
                    resourceString = "LCEventConferenceStart";
                    break;
                case (int)EventTypes.LCEventRequeue:
                    resourceString = "LCEventRequeue";
                    break;
                case (int)EventTypes.LCEventMultiEvent:
                    resourceString = "LCEventMultiEvent";
                    break;
                case (int)EventTypes.LCEventUnknown:
                    resourceString = "LCEventUnknown";
                    break;
                case (int)EventTypes.LCEventMitaiExtCallReceived:
                    resourceString = "LCEventMitaiExtCallReceived";
                    break;
                case (int)EventTypes.LCEventSegmentComplete:
                    resourceString = "LCEventSegmentComplete";
                    break;
                case (int)EventTypes.LCEventAbandoned:
                    resourceString = "LCEventAbandoned";
                    break;
                case (int)EventTypes.LCEventTransfered:
                    resourceString = "LCEventTransfered";
                    break;
                case (int)EventTypes.LCEventInterflowed:
                    resourceString = "LCEventInterflowed";
                    break;
                case (int)EventTypes.LCEventInterflowedAbandoned:
                    resourceString = "LCEventInterflowedAbandoned";
                    break;
                case (int)EventTypes.LCEventQueueUnavailable:
                    resourceString = "LCEventQueueUnavailable";
                    break;
                case (int)EventTypes.LCEventSetMakeBusy:
                    resourceString = "LCEventSetMakeBusy";
                    break;
                case (int)EventTypes.LCEventRemoveMakeBusy:
                    resourceString = "LCEventRemoveMakeBusy";
                    break;
                case (int)EventTypes.LCEventConferenceEnd:
                    resourceString = "LCEventConferenceEnd";
                    break;
                case (int)EventTypes.LCEventClassificationCode:
                    resourceString = "LCEventClassificationCode";
                    break;
                case (int)EventTypes.LCEventCallEnd:
                    resourceString = "LCEventCallEnd";
                    break;
                case (int)EventTypes.LCEventMiTaiCallDelivered:
                    resourceString = "LCEventMiTaiCallDelivered";
                    break;
                case (int)EventTypes.LCEventMitaiExtnCallDiverted:
                    resourceString = "LCEventMitaiExtnCallDiverted";
                    break;
                // These event codes use resource keys whose names differ from the enum members.
                // Renaming the resource keys requires changing these strings as well.
                case (int)EventTypes.LCEventCallWaitingCompleted:
                    resourceString = "MiTaiCallWaiting";
                    break;
                case (int)EventTypes.LCEventCallDistributed:
                    resourceString = "MiTaiCallDistributed";
                    break;
                case (int)EventTypes.LCEventInterflownTo:
                    resourceString = "LCEventInterflownTo";
                    break;
                // This key also differs from the event name, MitaiEstablishedCall instead of
                // LCEventEstablishCall.
                case (int)EventTypes.LCEventEstablishCall:
                    resourceString = "MitaiEstablishedCall";
                    break;
            }

            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Resource Name for devicetype = " + value;
            }
            else
            {
                resourceString = Properties.Resources.ResourceManager.GetString(resourceString);
            }

            return resourceString;
        }

        /// <summary>
        /// Only Incoming and Outgoing have text. Any other value, or a direction whose resource is
        /// missing, gives the marker.
        /// </summary>
        public static string GetCallDirectionString(int value)
        {
            string resourceString = null;

            if (value == (int)CallDirection.Incoming)
            {
                resourceString = Properties.Resources.ResourceManager.GetString("IncomingCallDirection");
            }
            else if (value == (int)CallDirection.Outgoing)
            {
                resourceString = Properties.Resources.ResourceManager.GetString("OutgoingCallDirection");
            }

            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Resource Name for devicetype = " + value;
            }

            return resourceString;
        }


        /// <summary>
        /// Translates a CDRSegmentType. The null test after the switch covers both unknown codes
        /// and missing resources.
        /// </summary>
        public static string GetCallType(int value)
        {
            string resourceString = null;

            switch (value)
            {
                case (int)CDRSegmentType.Unknown:           // Unknown
                    resourceString = Properties.Resources.ResourceManager.GetString("UnknownCallType");
                    break;
                case (int)CDRSegmentType.InternalOutbound:
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalOutboundCall");
                    break;
                case (int)CDRSegmentType.InternalNonACDAnswered:  // Internal Non AcD 
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalNonACDAnswered");
                    break;
                case (int)CDRSegmentType.InternalNonACDAbandoned:// Internal Non AcD Appandoned
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalNonACDAbandoned");
                    break;
                case (int)CDRSegmentType.InternalACDAnswered:  // Internal ACd Answered
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalACDAnswered");
                    break;
                case (int)CDRSegmentType.InternalACDAbandoned:  // Internal ACD Abandoned
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalACDAbandoned");
                    break;
                case (int)CDRSegmentType.InternalACDInterflowed:
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalACDInterflowed");
                    break;
                case (int)CDRSegmentType.InternalACDRequeued:  //Internal ACD Requeued
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalACDRequeued");
                    break;
                case (int)CDRSegmentType.InternalACDUnavailable:  // Internal ACD Unavailable
                    resourceString = Properties.Resources.ResourceManager.GetString("InternalACDUnavailable");
                    break;
                case (int)CDRSegmentType.LocalOutbound:
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalOutboundCall");
                    break;
                case (int)CDRSegmentType.LocalNonACDAnswered:  // Local Non ACD
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalNonACDAnswered");
                    break;
                case (int)CDRSegmentType.LocalNonACDAbandoned:// Local Non ACD Appandoned
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalNonACDAbandoned");
                    break;
                case (int)CDRSegmentType.LocalACDAnswered:  // Local ACD Answered
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalACDAnswered");
                    break;
                case (int)CDRSegmentType.LocalACDAbandoned:  // Local ACD Abandoned
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalACDAbandoned");
                    break;
                case (int)CDRSegmentType.LocalACDInterflowed:
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalACDInterflowed");
                    break;
                case (int)CDRSegmentType.LocalACDRequeued:  // Local ACD Requeued
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalACDRequeued");
                    break;
                case (int)CDRSegmentType.LocalACDUnavailable:  // Local ACD Unavailable
                    resourceString = Properties.Resources.ResourceManager.GetString("LocalACDUnavailable");
                    break;
                case (int)CDRSegmentType.LongDistanceCall:      // Long Distance
                    resourceString = Properties.Resources.ResourceManager.GetString("LongDistanceCall");
                    break;
            }

            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Call type = " + value;
            }

            return resourceString;
        }


        public static string GetDeviceTypeString(int value)
        {
            string resourceString = null;

            switch (value)
            {

                // A voice node gets an empty string, not the missing marker. The null test below
                // only catches codes that match no case. A case label must be a constant, and two
                // case labels with the same value fail to compile, so this constant must differ
                // from every MediaResourceTypes value used below.
                case Constants.DEVICE_TYPE_VOICE_NODE:
                    resourceString = string.Empty;
                    break;

                // these are rows in the LnkSetting table
                case (int)MediaResourceTypes.AccountCode: 
                    resourceString = Properties.Resources.ResourceManager.GetString("AccountCode");
                    break;
                case (int)MediaResourceTypes.Agent:
                    resourceString = Properties.Resources.ResourceManager.GetString("Agent");
                    break;
                case (int)MediaResourceTypes.AgentGroup:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeIsAgentGroup");
                    break;
                case (int)MediaResourceTypes.AutoNumberIdentification:
                    resourceString = Properties.Resources.ResourceManager.GetString("ANI");
                    break;
                case (int)MediaResourceTypes.DigitsNumberIdentification:
                    resourceString = Properties.Resources.ResourceManager.GetString("DNIS");
                    break;
                case (int)MediaResourceTypes.Employee:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeEmployee");
                    break;
                case (int)MediaResourceTypes.EmployeeGroup:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeIsEmployeeGroup");
                    break;
                case (int)MediaResourceTypes.Extension:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeExtension");
                    break;
                case (int)MediaResourceTypes.Queue:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeQueue");
                    break;
                case (int)MediaResourceTypes.QueueGroup:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeIsQueueGroup");
                    break;
                case (int)MediaResourceTypes.Trunk:
                    resourceString = Properties.Resources.ResourceManager.GetString("Trunk");
                    break;
                // site level
                case (int)MediaResourceTypes.Site:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeIsSite");
                    break;
                case (int)MediaResourceTypes.EMailWebChatMediaServer:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeIsMediaServer");
                    break;
                // An empty string here is a deliberate blank. It is not null, so it skips the
                // missing marker below.
                case (int)MediaResourceTypes.OutboundGroup:
                    resourceString = string.Empty; // not implemented
                    break;
                case (int)MediaResourceTypes.AccountCodeGroup:
                    resourceString = Properties.Resources.ResourceManager.GetString("DeviceTypeIsAccountCodeGrp");
                    break;
                case (int)MediaResourceTypes.Port:
                    resourceString = Properties.Resources.ResourceManager.GetString("Port");
                    break;
                case (int)MediaResourceTypes.HuntGroup:
                    resourceString = Properties.Resources.ResourceManager.GetString("HuntGroup");
                    break;
            }

            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Resource Name for devicetype = " + value;
            }

            return resourceString;
        }

        /// <summary>
        /// Translates a FraudResult cause. The result is tested against the empty string, not null,
        /// before the marker is used.
        /// </summary>
        public static string GetTollFraudByType(int value)
        {
            string resourceString = string.Empty;

            switch (value)
            {
                case (int)FraudResult.None:
                    resourceString = string.Empty;
                    break;
                case (int)FraudResult.TrunkOutboundCall:
                    resourceString = Properties.Resources.ResourceManager.GetString("UnauthorizedTrunkOutboundCall");
                    break;
                case (int)FraudResult.Country:
                    resourceString = Properties.Resources.ResourceManager.GetString("UnauthorizedCountry");
                    break;
                case (int)FraudResult.Area:
                    resourceString = Properties.Resources.ResourceManager.GetString("UnauthorizedNPA");
                    break;
                case (int)FraudResult.Error:
                    resourceString = Properties.Resources.ResourceManager.GetString("SMDRDataCollectionError");
                    break;
                case (int)FraudResult.Cost:
                    resourceString = Properties.Resources.ResourceManager.GetString("CostAboveMaxAllowed");
                    break;
                case (int)FraudResult.NumberNotAllowed:
                    resourceString = Properties.Resources.ResourceManager.GetString("NumberNotAllowed");
                    break;
            }

            if (resourceString == string.Empty)
            {
                resourceString = "**MISSING Resource : Resource Name for devicetype = " + value;
            }

            return resourceString;
        }

        /// <summary>
        /// Only MakeBusy and DND reason types have text.
        /// </summary>
        public static string GetReasonTypeByValue(int value)
        {
            string resourceString = string.Empty;

            switch (value)
            {
                case (int)ReasonCodeTypes.MakeBusy:
                    resourceString = Properties.Resources.ResourceManager.GetString("MakeBusyReasonType");
                    break;
                case (int)ReasonCodeTypes.DND:
                    resourceString = Properties.Resources.ResourceManager.GetString("DNDReasonType");
                    break;
            }

            if (resourceString == string.Empty)
            {
                resourceString = "**MISSING Resource : Resource Name for devicetype = " + value;
            }

            return resourceString;
        }


        /// <summary>
        /// The state picks a resource key first. IsNullOrEmpty then replaces both a null lookup and
        /// an empty resource with the marker.
        /// </summary>
        public static string GetReportState(int aState)
        {
            string resourceId = string.Empty;
            string resourceString = string.Empty;

            switch (aState)
            {
                case (int)ScheduledReportState.NotApplicable:
                    resourceId = "NotApplicable";
                    break;
                case (int)ScheduledReportState.Pending:
                    resourceId = "Pending";
                    break;
                case (int)ScheduledReportState.Processing:
                    resourceId = "Processing";
                    break;
                case (int)ScheduledReportState.Complete:
                    resourceId = "Complete";
                    break;
                case (int)ScheduledReportState.Failed:
                    resourceId = "Failed";
                    break;
                case (int)ScheduledReportState.Deleted:
                    resourceId = "Deleted";
                    break;
                case (int)ScheduledReportState.NoData:
                    resourceId = "NoData";
                    break;
                case (int)ScheduledReportState.NotAvailableForNode:
                    resourceId = "NotAvailableForNode";
                    break;
                case (int)ScheduledReportState.SentToClient:
                    resourceId = "SentToClient";
                    break;
                case (int)ScheduledReportState.DataLimitExceeded:
                    resourceId = "DataLimitExceeded";
                    break;
                case (int)ScheduledReportState.EmailFailedNoEmailAddress:
                    resourceId = "FailedNoEmailAddress";
                    break;
            }
            resourceString = Properties.Resources.ResourceManager.GetString(resourceId);
            if (string.IsNullOrEmpty(resourceString))
            {
                resourceString = "**MISSING Resource : Resource Name for devicetype = " + aState;
            }

            return resourceString;
        }

        /// <summary>
        /// Both arguments arrive as text. A string that int.TryParse cannot read leaves its result
        /// at 0.
        /// </summary>
        public static string TranslateActivity(string period, string value)
        {
            int iPeriod;
            int iVal;
            int.TryParse(period, out iPeriod);
            int.TryParse(value, out iVal);
            
            // This test runs before the period tests, so Weekly and Monthly never receive a 0. A
            // value that will not parse, such as a non-numeric label, also reaches this branch,
            // and the raw value string is then looked up as a resource name.
            if (iVal == 0) // Not applicable
            {
                return Properties.Resources.ResourceManager.GetString(value);
            }
            if (iPeriod == (int)ReportPeriod.Weekly)
            {
                // return day of the week
                return GetDayOfWeekString(iVal);
            }
            if (iPeriod == (int)ReportPeriod.Monthly)
            {
                return GetMonthString(iVal);
            }

            // Any period other than Weekly or Monthly ends here with a nonzero value. The marker
            // echoes both raw strings so the failing pair can be seen in the report.
            return ("**MISSING Resource : Can't TranslateActivity(" + period + ", " + value + ")");
        }

        /// <summary>
        /// Several server types share one caption. NEGVTServer and ICP3300Server both show 3300ICP,
        /// and both IVR routing types show IVRRouting.
        /// </summary>
        public static string GetMediaServerType(int value)
        {
            string resourceString = null;

            switch (value)
            {
                case (int)ServerType.InterflowServer:
                    resourceString = "MCCOpenMedia";
                    break;
                case (int)ServerType.EmailServer:
                    resourceString = "MCCEmail";
                    break;
                case (int)ServerType.IVRRoutingServer:
                    resourceString = "IVRRouting";
                    break;
                case (int)ServerType.ChatServer:
                    resourceString = "MCCWebChat";
                    break;
                case (int)ServerType.NEGVTServer:
                    resourceString = "3300ICP";
                    break;
                case (int)ServerType.ICP3300Server:
                    resourceString = "3300ICP";
                    break;
                case (int)ServerType.FaxServer:
                    resourceString = "MCCFax";
                    break;
                case (int)ServerType.WFSRelay:
                    resourceString = "WFSMediaServer";
                    break;
                case (int)ServerType.Mitai5000Server:
                    resourceString = "Elderix5000"; // outbound
                    break;
                case (int)ServerType.MicrosoftLync:
                    resourceString = "MicrosoftLync";
                    break;
                    
                case (int)ServerType.IVRRoutingServerWfo:
                    resourceString = "IVRRouting";
                    break;
                case (int)ServerType.SmsServer:
                    resourceString = "MCCSms";
                    break;
                case (int)ServerType.SipServer:
                    resourceString = "SIP";
                    break;
            }
            
            // The lookup runs only when a key was chosen. The null test after it then covers both
            // an unknown server type and a key with no resource.
            if (resourceString != null)
            {
                resourceString = Properties.Resources.ResourceManager.GetString(resourceString);
            }
            if (resourceString == null)
            {
                resourceString = "**MISSING Resource : Media Server Type = " + value;
            }
            
            return resourceString;
        }

        /// <summary>
        /// Accepts either a numeric code or an older text name for the same detail. A null or empty
        /// value returns an empty string, not the missing marker, so blank cells stay blank.
        /// </summary>
        public static string GetCDRDetailsByValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            string resourceValue = string.Empty;
            int typeValue = -1;

            // 2.X
            if (int.TryParse(value, out typeValue))
            {

                switch (typeValue)
                {
                    case (int)CDRDetailsType.Answered_No_Reply:
                        resourceValue = "CDRDetailsAnswered_No_Reply";
                        break;
                    case (int)CDRDetailsType.Answered_With_Reply:
                        resourceValue = "CDRDetailsAnswered_With_Reply";
                        break;
                    case (int)CDRDetailsType.Interflowed_To:
                        resourceValue = "CDRDetailsInterflowedTo";
                        break;
                    case (int)CDRDetailsType.Interflowed_From:
                        resourceValue = "CDRDetailsInterflowedFrom";
                        break;
                    case (int)CDRDetailsType.UnAvailable_Routed_To:
                        resourceValue = "CDRDetailsUnAvailableRoutedTo";
                        break;
                    case (int)CDRDetailsType.UnAvailable_Routed_From:
                        resourceValue = "CDRDetailsUnAvailableRoutedFrom";
                        break;
                    case (int)CDRDetailsType.Transfer_To:
                        resourceValue = "CDRDetailsTransferTo";
                        break;
                    case (int)CDRDetailsType.Transfer_From:
                        resourceValue = "CDRDetailsTransferFrom";
                        break;
                    case (int)CDRDetailsType.Ringing_New_Case:
                        resourceValue = "CDRDetailsRinging_NewCase";
                        break;
                    case (int)CDRDetailsType.Ringing_Continuing_Case:
                        resourceValue = "CDRDetailsRinging_ContinuingCase";
                        break;
                    case (int)CDRDetailsType.Ringing_New_Message:
                        resourceValue = "CDRDetailsRinging_NewMsg";
                        break;
                    case (int)CDRDetailsType.Ringing_Continuing_Message:
                        resourceValue = "CDRDetailsRinging_ContinuingMsg";
                        break;
                    case (int)CDRDetailsType.Answered_JunkMail:
                        resourceValue = "CDRDetailsAnswered_JunkMail";
                        break;
                    case (int)CDRDetailsType.Ringing_Agent_ReQueued:
                        resourceValue = "CDRDetailsRinging_Agent_ReQueued";
                        break;
                    case (int)CDRDetailsType.Ringing_Agent_ForceForward:
                        resourceValue = "CDRDetailsRinging_Agent_ForceForward";
                        break;
                    case (int)CDRDetailsType.Ringing_System_ForceForward:
                        resourceValue = "CDRDetailsRinging_System_ForceForward";
                        break;
                    case (int)CDRDetailsType.Transfer_From_BySystem:
                        resourceValue = "CDRDetailsTransferFrom_BySystem";
                        break;
                    case (int)CDRDetailsType.RoutingFailure:
                        resourceValue = "CDRDetailsRoutingFailure";
                        break;
                    case (int)CDRDetailsType.DeletedFromQueue:
                        resourceValue = "CDRDetailsDeletedFromQueue";
                        break;
                    case (int)CDRDetailsType.Abandoned:
                        resourceValue = "CDRDetailsAbandoned";
                        break;
                    case (int)CDRDetailsType.Unknown:
                        resourceValue = "CDRDetailsUnknown";
                        break;
                    case (int)CDRDetailsType.Redirected:
                        resourceValue = "CDRDetailsRedirected";
                        break;
                    case (int)CDRDetailsType.DeliveredToPreferredAgent:
                        resourceValue = "CDRDetailsDeliveredToPreferredAgent";
                        break;
                    case (int)CDRDetailsType.Delivered:
                        resourceValue = "CDRDetailsACD_Delivered";
                        break;
                    case (int)CDRDetailsType.NonAcdDelivered:
                        resourceValue = "CDRDetailsNonAcdDelivered";
                        break;
                    case (int)CDRDetailsType.Picked:
                        resourceValue = "CDRDetailsPicked";
                        break;
                    case (int)CDRDetailsType.Queued:
                        resourceValue = "CDRDetailsQueued";
                        break;
                    case (int)CDRDetailsType.Ringing_Abandon:
                        resourceValue = "CDRDetailsRinging_Abandon";
                        break;
                    case (int)CDRDetailsType.Declined:
                        resourceValue = "CDRDetailsDeclined";
                        break;
                    case (int)CDRDetailsType.FailedToEstablish:
                        resourceValue = "CDRDetailsFailedToEstablish";
                        break;
                    case (int)CDRDetailsType.Timeout:
                        resourceValue = "CDRDetailsTimeout";
                        break;
                    case (int)CDRDetailsType.System:
                        resourceValue = "CDRDetailsSystem";
                        break;
                    case (int)CDRDetailsType.TransferToMailbox:
                        resourceValue = "CDRDetailsTransferToMailbox";
                        break;
                }
            }
            else // older string value , handle exceptional case when we don't  have integer value 
            {
                // The older names are matched case-sensitively by the switch, so "queued" does not
                // match "Queued". Several older names differ from the enum member names, for
                // example "InterflowedTo" and Interflowed_To, and both spellings must lead to the
                // same key.
                switch (value)
                {
                    case "Answered_No_Reply":
                        resourceValue = "CDRDetailsAnswered_No_Reply";
                        break;
                    case "Answered_With_Reply":
                        resourceValue = "CDRDetailsAnswered_With_Reply";
                        break;
                    case "InterflowedTo":
                        resourceValue = "CDRDetailsInterflowedTo";
                        break;
                    case "InterflowedFrom":
                        resourceValue = "CDRDetailsInterflowedFrom";
                        break;
                    case "UnAvailableRoutedTo":
                        resourceValue = "CDRDetailsUnAvailableRoutedTo";
                        break;
                    case "UnAvailableRoutedFrom":
                        resourceValue = "CDRDetailsUnAvailableRoutedFrom";
                        break;
                    case "TransferTo":
                        resourceValue = "CDRDetailsTransferTo";
                        break;
                    case "TransferFrom":
                        resourceValue = "CDRDetailsTransferFrom";
                        break;
                    case "Ringing_NewCase":
                        resourceValue = "CDRDetailsRinging_NewCase";
                        break;
                    case "Ringing_ContinuingCase":
                        resourceValue = "CDRDetailsRinging_ContinuingCase";
                        break;
                    case "Ringing_NewMsg":
                        resourceValue = "CDRDetailsRinging_NewMsg";
                        break;
                    case "Ringing_ContinuingMsg":
                        resourceValue = "CDRDetailsRinging_ContinuingMsg";
                        break;
                    // This older name maps to its own key, CDRDetailsAnswered_No_Reply_Spam. The
                    // numeric Answered_JunkMail code maps to CDRDetailsAnswered_JunkMail, so the
                    // two keys are separate resources.
                    case "Answered_No_Reply_Spam":
                        resourceValue = "CDRDetailsAnswered_No_Reply_Spam";
                        break;
                    case "Ringing_Agent_ReQueued":
                        resourceValue = "CDRDetailsRinging_Agent_ReQueued";
                        break;
                    case "Ringing_Agent_ForceForward":
                        resourceValue = "CDRDetailsRinging_Agent_ForceForward";
                        break;
                    case "Ringing_System_ForceForward":
                        resourceValue = "CDRDetailsRinging_System_ForceForward";
                        break;
                    case "TransferFrom_BySystem":
                        resourceValue = "CDRDetailsTransferFrom_BySystem";
                        break;
                    case "RoutingFailure":
                        resourceValue = "CDRDetailsRoutingFailure";
                        break;
                    case "DeletedFromQueue":
                        resourceValue = "CDRDetailsDeletedFromQueue";
                        break;
                    case "Abandoned":
                        resourceValue = "CDRDetailsAbandoned";
                        break;
                    case "Unknown":
                        resourceValue = "CDRDetailsUnknown";
                        break;
                    case "Redirected":
                        resourceValue = "CDRDetailsRedirected";
                        break;
                    case "DeliveredToPreferredAgent":
                        resourceValue = "CDRDetailsDeliveredToPreferredAgent";
                        break;
                    case "ACD_Delivered":
                        resourceValue = "CDRDetailsACD_Delivered";
                        break;
                    case "NonAcdDelivered":
                        resourceValue = "CDRDetailsNonAcdDelivered";
                        break;
                    case "Picked":
                        resourceValue = "CDRDetailsPicked";
                        break;
                    case "Queued":
                        resourceValue = "CDRDetailsQueued";
                        break;
                    case "Ringing_Abandon":
                        resourceValue = "CDRDetailsRinging_Abandon";
                        break;
                    case "Declined":
                        resourceValue = "CDRDetailsDeclined";
                        break;
                    case "FailedToEstablish":
                        resourceValue = "CDRDetailsFailedToEstablish";
                        break;
                    case "Timeout":
                        resourceValue = "CDRDetailsTimeout";
                        break;
                    case "System":
                        resourceValue = "CDRDetailsSystem";
                        break;
                }
            }

            // do the resource string lookup
            resourceValue = Properties.Resources.ResourceManager.GetString(resourceValue);
            if (resourceValue == null)
            {
                // The marker repeats the caller's original string, not the parsed number, so a
                // legacy text value shows up as it was received.
                resourceValue = "**MISSING Resource : CDR Details = " + value;
            }

            return resourceValue;
        }

        /// <summary>
        /// Translates a ReportingDisposition. A case whose resource is missing gives the marker
        /// with the numeric value.
        /// </summary>
        public static string GetCDRCauseByValue(int value)
        {
            string resourceValue = string.Empty;

            switch (value)
            {
                case (int)ReportingDisposition.Unknown:
                    resourceValue = "CDRDispositionUnknown";
                    break;
                case (int)ReportingDisposition.Queued:
                    resourceValue = "CDRDispositionQueued";
                    break;

                case (int)ReportingDisposition.AgentDecline:
                    resourceValue = "CDRDispositionAgentDecline";
                    break;

                case (int)ReportingDisposition.Interflow:
                    resourceValue = "CDRDispositionInterflow";
                    break;

                case (int)ReportingDisposition.Requeue:
                    resourceValue = "CDRDispositionRequeue";
                    break;

                case (int)ReportingDisposition.Unavailable:
                    resourceValue = "CDRDispositionUnavailable";
                    break;

                case (int)ReportingDisposition.AgentAnswer:
                    resourceValue = "CDRDispositionAgentAnswer";
                    break;

                case (int)ReportingDisposition.EmailPark:
                    resourceValue = "CDRDispositionEmailPark";
                    break;

                case (int)ReportingDisposition.AccountCode:
                    resourceValue = "CDRDispositionAccountCode";
                    break;

                case (int)ReportingDisposition.Transfer:
                    resourceValue = "CDRDispositionTransfer";
                    break;

                case (int)ReportingDisposition.Complete:
                    resourceValue = "CDRDispositionComplete";
                    break;

                case (int)ReportingDisposition.Abandon:
                    resourceValue = "CDRDispositionAbandon";
                    break;

                case (int)ReportingDisposition.Worktimer:
                    resourceValue = "CDRDispositionWorkTimer";
                    break;

                case (int)ReportingDisposition.Failed:
                    resourceValue = "CDRDispositionFailed";
                    break;

                case (int)ReportingDisposition.Conference:
                    resourceValue = "CDRDispositionConference";
                    break;

                case (int)ReportingDisposition.Outbound:
                    resourceValue = "CDRDispositionOutbound";
                    break;

                case (int)ReportingDisposition.Hold:
                    resourceValue = "CDRDispositionHold";
                    break;
            }

            resourceValue = Properties.Resources.ResourceManager.GetString(resourceValue);

            if (resourceValue == null)
            {
                resourceValue = "**MISSING Resource : CDR Cause = " + value;
            }

            return resourceValue;
        }


        /// <summary>
        /// Unknown deliberately shares the voice caption, so records without a family read as
        /// voice.
        /// </summary>
        public static string GetNodeFamilyByValue(int value)
        {
            string resourceValue = null;

            switch (value)
            {
                case (int)NodeFamilyType.Unknown:
                case (int)NodeFamilyType.Voice:
                    resourceValue = "VoiceNodeFamily";
                    break;
                case (int)NodeFamilyType.Email:
                    resourceValue = "EmailNodeFamily";
                    break;
                case (int)NodeFamilyType.OpenMedia:
                    resourceValue = "OpenMediaNodeFamily";
                    break;
                case (int)NodeFamilyType.Chat:
                    resourceValue = "ChatNodeFamily";
                    break;
                case (int)NodeFamilyType.SMS:
                    resourceValue = "SMSNodeFamily";
                    break;
                case (int)NodeFamilyType.VWM:
                    resourceValue = "VWMNodeFamily";
                    break;
            }

            if (resourceValue != null)
            {
                resourceValue = Properties.Resources.ResourceManager.GetString(resourceValue);
            }

            if (resourceValue == null)
            {
                resourceValue = "**MISSING Resource : Node Family Type = " + value;
            }

            return resourceValue;
        }

        /// <summary>
        /// Handles a smaller set of server types than GetMediaServerType. Interflow,
        /// IVRRoutingServer, WFSRelay and SIP types get the marker here.
        /// </summary>
        public static string GetNodeType(int aNodeTypeId)
        {
            string resourceValue = null;

            switch (aNodeTypeId)
            {
                case (int)ServerType.MicrosoftLync:
                    resourceValue = "MicrosoftLync";
                    break;
                case (int)ServerType.EmailServer:
                    resourceValue = "MCCEmail";
                    break;
                case (int)ServerType.ChatServer: 
                    resourceValue = "MCCWebChat";
                    break;
                case (int)ServerType.NEGVTServer:
                case (int)ServerType.ICP3300Server:
                    resourceValue = "3300ICP";
                    break;
                case (int)ServerType.FaxServer:
                    resourceValue = "MCCFax";
                    break;
                case (int)ServerType.Mitai5000Server:
                    resourceValue = "Elderix5000"; // outbound
                    break;
                case (int)ServerType.IVRRoutingServerWfo:
                    resourceValue = "IVRRouting"; 
                    break;
                case (int)ServerType.SmsServer:
                    resourceValue = "MCCSms";  
                    break;
            }

            if (resourceValue != null)
            {
                resourceValue = Properties.Resources.ResourceManager.GetString(resourceValue);
            }

            if (resourceValue == null)
            {
                resourceValue = "**MISSING Resource : Media Server Type = " + aNodeTypeId;
            }

            return resourceValue;
        }

        /// <summary>
        /// Rewrites the name only for a MakeBusy reason with a non-empty reporting number in "-4"
        /// to "0". Every other input, including other reason types, returns reasonCodeName
        /// unchanged, and that may be null.
        /// </summary>
        public static string GetTranslatedSystemReasonCode(int reasonType, string reportingNumber, string reasonCodeName)
        {
            string reasonCode = reasonCodeName;

            if (!string.IsNullOrEmpty(reportingNumber))
            {
                if (SysCodeType.MakeBusy == reasonType)
                {
                    // The match is on the exact string. Text such as " -1", "+0" or "-01" is not
                    // parsed as a number, so it falls through and keeps the caller's name.
                    switch (reportingNumber)
                    {
                        case "-4":
                            reasonCode = Properties.Resources.ResourceManager.GetString("MakeBusyOverloaded");
                            break;
                        case "-3":
                            reasonCode = Properties.Resources.ResourceManager.GetString("MakeBusyContactCenterWorkTimer");
                            break;
                        case "-2":
                            reasonCode = Properties.Resources.ResourceManager.GetString("MakeBusyReseizeTimer");
                            break;
                        case "-1":
                            reasonCode = Properties.Resources.ResourceManager.GetString("MakeBusySystemMakeBusyCode");
                            break;
                        case "0":
                            reasonCode = Properties.Resources.ResourceManager.GetString("MakeBusyNoMakeBusyCode");
                            break;
                    }
                }
            }

            return reasonCode;
        }

        /// <summary>
        /// Only Weekly and Monthly periods replace the interval, with a day name or a month name.
        /// Any other period returns displayInterval exactly as passed in.
        /// </summary>
        public static string GetActivityPeriod(int reportPeriod,int value, string displayInterval)
        {
            if (reportPeriod == (int)ReportPeriod.Weekly)
            {
                displayInterval = Translate.GetDayOfWeekString((int)value);
            }
            else if (reportPeriod == (int)ReportPeriod.Monthly)
            {
                displayInterval = Translate.GetMonthString((int)value);
            }

            return displayInterval;
        }


        /// <summary>
        /// Builds one entry per ReportingDisposition member, keyed by its integer value.
        /// Dictionary.Add throws ArgumentException on a repeated key, so two enum members that
        /// share a value would make this method fail.
        /// </summary>
        public static Dictionary<int, string> GetCDRCauseOptions()
        {
            Dictionary<int, string> disposOpt = new Dictionary<int, string>();

            // Enum.GetValues returns the members sorted by their underlying value, not in
            // declaration order.
            Array causeList = System.Enum.GetValues(typeof(ReportingDisposition));
            foreach (var members in causeList)
            {
                // Each caption goes through GetCDRCauseByValue, so a member without a case or a
                // resource is listed with the missing marker rather than left out.
                disposOpt.Add((int)members, GetCDRCauseByValue((int)members));
            }

            return disposOpt;
        }

        /// <summary>
        /// Only NodeFamilyType.Voice reads the value as a CDRSegmentType call type. Every other
        /// family, including Unknown, reads it as a ReportingDisposition. GetNodeFamilyByValue
        /// shows Unknown as a voice family, so the two methods group Unknown differently.
        /// </summary>
        public static string GetCauseByNodeFamily(int nodeFamily, int value)
        {
            if ((int)NodeFamilyType.Voice == nodeFamily)
            {
                return Translate.GetCallType(value);
            }

            return GetCDRCauseByValue(value);
        }
    }
}
