/*
 * Translates one parsed contact-center record (ALVOTOParser) into a DralelioRawReportingEvent for
 * reporting. The single static method first copies the fields shared by every record, turning null
 * strings into empty ones. It then switches on the record's FunctionCode to set class, type, cause
 * and feature fields, and some branches overwrite fields copied earlier. An unknown function code
 * yields null and an error log entry, while a recognized code gets the raw record text attached
 * last. Any exception is logged with the function code and record, and the method returns whatever
 * event object it had built by then.
 */
using System;
using System.Collections.Generic;
using Elderix.DraleLio.Reporting;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// Holds no state: every call builds a new event from its argument alone.
    /// </summary>
    public static class MCCToDralelioReportingEventTranslator
    {
        /// <summary>
        /// A function for converting the AlvoToParser object to DralelioRawReportingEvent object
        /// </summary>
        /// <param name="inputEvent">AlvoToParser object which needs to be converted</param>
        /// <returns>A proper DralelioRawReportingEvent object</returns>
        public static IDralelioRawReportingEvent ToDralelioRawReportingEvent(ALVOTOParser inputEvent)
        {
            // Created before the try block so the catch path can still return it; a failure midway
            // leaves it partly filled, and the caller receives that partial object rather than
            // null.
            IDralelioRawReportingEvent outputEvent = new DralelioRawReportingEvent();
            try
            {
                // Event Info
                outputEvent.EventTime = inputEvent.RecordTime;
                // ServerTime starts equal to EventTime; only the SETACCODE branch later separates
                // them, so for every other code both carry the record time.
                outputEvent.ServerTime = inputEvent.RecordTime;
                outputEvent.SequenceNumber = inputEvent.SeqNumber;
                outputEvent.NodeID = inputEvent.NodeID;
                // Queue events are reported against the queue DN and all others against the agent
                // DN; the QCOMPLETE transfer branches overwrite this again.
                outputEvent.MonitoredDN = inputEvent.IsQueueEvent ? inputEvent.Queue : inputEvent.Agent;

                // Each of these copies maps null or empty to string.Empty, so these fields hold no
                // null after this block unless a branch below assigns a raw value over them, as
                // CLIENTMSGDETAIL, QCOMPLETE and SETACCODE do for some fields.
                outputEvent.CausingName = string.IsNullOrEmpty(inputEvent.CausingName)
                    ? string.Empty
                    : inputEvent.CausingName; //Email Sender Name

                outputEvent.AgentDN = string.IsNullOrEmpty(inputEvent.Agent)
                    ? string.Empty
                    : inputEvent.Agent; //EMail AgentDN

                outputEvent.QueueDN = string.IsNullOrEmpty(inputEvent.Queue)
                    ? string.Empty
                    : inputEvent.Queue;   //EMail QueueDN

                outputEvent.QueueNumber = string.IsNullOrEmpty(inputEvent.QueueDialable)
                    ? string.Empty
                    : inputEvent.QueueDialable; //QueueDialable

                outputEvent.GlobalCallID = string.IsNullOrEmpty(inputEvent.MessageID)
                    ? string.Empty
                    : inputEvent.MessageID;   //messageID

                outputEvent.CallerNumber = string.IsNullOrEmpty(inputEvent.CallerID)
                    ? string.Empty
                    : inputEvent.CallerID; //EMail Sender Address

                // AnsBy is stored as its ToString() text; the JOINGRP/LEAVEGRP branch appends
                // group names to this same value instead of replacing it.
                outputEvent.GroupNumber = !String.IsNullOrEmpty(inputEvent.AnsBy.ToString()) ? inputEvent.AnsBy.ToString() : String.Empty;

                outputEvent.AcdAgentGroupNumber = string.IsNullOrEmpty(inputEvent.AgentGroup)
                    ? string.Empty
                    : inputEvent.AgentGroup; //AgentGroup

                outputEvent.QueueNumber = string.IsNullOrEmpty(inputEvent.QueueDialable)
                    ? string.Empty
                    : inputEvent.QueueDialable; //QueueDialable

                outputEvent.CaseID = string.IsNullOrEmpty(inputEvent.CaseID)
                    ? string.Empty
                    : inputEvent.CaseID; //CaseID

                // Handled statuses are stored as their ToString() text, while QCOMPLETE,
                // QACDDELIVERED and QACDCLEARED below branch on the typed CaseHandledStatus
                // itself.
                outputEvent.CaseHandleStatus = !String.IsNullOrEmpty(inputEvent.CaseHandledStatus.ToString()) ? inputEvent.CaseHandledStatus.ToString() : String.Empty;
                outputEvent.MsgHandleStatus = !String.IsNullOrEmpty(inputEvent.MsgHandledStatus.ToString()) ? inputEvent.MsgHandledStatus.ToString() : String.Empty;

                // Timestamps are copied as they are, without the empty-string mapping applied to
                // the text fields.
                outputEvent.QueuedAtTime = inputEvent.QueuedAtTime; //QueuedAtTime
                outputEvent.OriginalOfferedTime = inputEvent.OriginalOfferedTime; //OriginalOfferedTime
                outputEvent.AnsweredTime = inputEvent.AnsweredTime; //AnsweredTime
                outputEvent.LastID = string.IsNullOrEmpty(inputEvent.LastID) ? string.Empty : inputEvent.LastID; //LastID
                outputEvent.LastAgent = string.IsNullOrEmpty(inputEvent.LastAgent) ? string.Empty : inputEvent.LastAgent; //LastAgent
                // Device types go in as their ToString() names here; the QCOMPLETE transfer
                // branches instead put the numeric value into CalledName.
                outputEvent.LastHandledDeviceType = !String.IsNullOrEmpty(inputEvent.LastHandledDeviceType.ToString()) ? inputEvent.LastHandledDeviceType.ToString() : String.Empty;
                outputEvent.ToDevice = string.IsNullOrEmpty(inputEvent.ToDevice) ? string.Empty : inputEvent.ToDevice; //ToDevice
                outputEvent.ToDeviceType = !String.IsNullOrEmpty(inputEvent.ToDeviceType.ToString()) ? inputEvent.ToDeviceType.ToString() : String.Empty;
                outputEvent.FromName = string.IsNullOrEmpty(inputEvent.FromName) ? string.Empty : inputEvent.FromName; //FromName
                outputEvent.FromAddress = string.IsNullOrEmpty(inputEvent.FromAddress) ? string.Empty : inputEvent.FromAddress; //FromAddress
                outputEvent.ToName = string.IsNullOrEmpty(inputEvent.ToName) ? string.Empty : inputEvent.ToName; //ToName
                outputEvent.ToAddress = string.IsNullOrEmpty(inputEvent.ToAddress) ? string.Empty : inputEvent.ToAddress; //ToAddress
                outputEvent.Subject = string.IsNullOrEmpty(inputEvent.Subject) ? string.Empty : inputEvent.Subject; //Subject
                // The function code picks the event classification. Matching is exact,
                // case-sensitive string comparison, so for example "login" reaches the default
                // branch and produces null.
                switch (inputEvent.FunctionCode)
                {
                    // Only clears GlobalCallID; no Class, Type or Cause is assigned, so those keep
                    // whatever the new event object starts with.
                    case "CLIENTMSGDETAIL":
                        {
                            outputEvent.GlobalCallID = null; //messageID
                        }
                        break;

                    // Set and remove share one branch; FeatureState tells them apart, On for
                    // SETMKBSY and Off for REMMKBSY.
                    case "SETMKBSY":
                    case "REMMKBSY":
                        {
                            // Make-busy changes are reported as a work-mode change of the agent
                            // party; Code carries the make-busy code, empty when none is given.
                            outputEvent.Class = EventClass.PartyChanged;
                            outputEvent.Type = EventType.AgentPartyWorkModeChanged;
                            outputEvent.FeatureType = FeatureType.MakeBusy;
                            outputEvent.Code = string.IsNullOrEmpty(inputEvent.MakeBusyCode) ? string.Empty : inputEvent.MakeBusyCode;
                            outputEvent.FeatureState = inputEvent.FunctionCode == "SETMKBSY" ? FeatureState.On : FeatureState.Off;
                        }
                        break;

                    // Agent and queue variants (the Q prefix) are treated alike: SETDND and
                    // QSETDND give On, REMDND and QREMDND give Off.
                    case "SETDND":
                    case "REMDND":
                    case "QSETDND":
                    case "QREMDND":
                        {
                            outputEvent.Class = EventClass.PartyChanged;
                            outputEvent.Type = EventType.AgentPartyWorkModeChanged;
                            outputEvent.FeatureType = FeatureType.DoNotDisturb;
                            outputEvent.Code = string.IsNullOrEmpty(inputEvent.DNDCode) ? string.Empty : inputEvent.DNDCode;
                            outputEvent.FeatureState = (inputEvent.FunctionCode == "SETDND" || inputEvent.FunctionCode == "QSETDND") ? FeatureState.On : FeatureState.Off;
                        }
                        break;

                    // Login starts a session with the LoginLogout feature switched On.
                    case "LOGIN":
                        {
                            outputEvent.Class = EventClass.PartyChanged;
                            outputEvent.Type = EventType.AgentPartySessionStart;
                            outputEvent.FeatureType = FeatureType.LoginLogout;
                            outputEvent.FeatureState = FeatureState.On;
                        }
                        break;

                    // Unlike LOGIN, no FeatureState is set here; the session end is carried by the
                    // event Type alone.
                    case "LOGOUT":
                        {
                            outputEvent.Class = EventClass.PartyChanged;
                            outputEvent.Type = EventType.AgentPartySessionTerminated;
                            outputEvent.FeatureType = FeatureType.LoginLogout;
                        }
                        break;

                    // IsWorktimerActive follows the Type choice: true with WorkTimerStartedWt for
                    // SETWT, false with WorkTimerStoppedWt for REMWT.
                    case "SETWT":
                    case "REMWT":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = inputEvent.FunctionCode == "SETWT" ? EventType.WorkTimerStartedWt : EventType.WorkTimerStoppedWt;
                            outputEvent.IsWorktimerActive = inputEvent.FunctionCode == "SETWT";
                        }
                        break;
                    case "SETACCODE":
                        {
                            // Code is copied raw here, so it can be null, unlike the fields mapped
                            // to empty strings above.
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.AccountingCodeEntered;
                            outputEvent.Code = inputEvent.AccountCode;
                            // Order matters: ServerTime must take EventTime, which still holds the
                            // record time, before EventTime is replaced on the next line; swapped,
                            // both would end up as AccountCodeStart.
                            outputEvent.ServerTime = outputEvent.EventTime;
                            outputEvent.EventTime = inputEvent.AccountCodeStart;
                            outputEvent.CodeSetTime = inputEvent.AccountCodeStart;
                        }
                        break;

                    case "JOINGRP":
                    case "LEAVEGRP":
                        {
                            outputEvent.Class = EventClass.PartyChanged;
                            outputEvent.Type = EventType.AgentPartyGroupMembershipChanged;
                            outputEvent.FeatureType = inputEvent.FunctionCode == "JOINGRP" ? FeatureType.JoinGroup : FeatureType.LeaveGroup;
                            // With no group list the branch stops here, leaving GroupNumber as the
                            // AnsBy text set before the switch.
                            if (inputEvent.Groups == null)
                                break;
                            // Each group is appended with a trailing bar onto the existing value:
                            // if GroupNumber held "A" and Groups were "10" and "20", the result
                            // would be "A10|20|", with no separator between the prior text and the
                            // first group.
                            foreach (string group in inputEvent.Groups)
                                outputEvent.GroupNumber = outputEvent.GroupNumber + group + "|";
                        }
                        break;

                    case "QCOMPLETE":
                        {
                            // The typed status decides between an agent transfer, a system
                            // transfer and a plain connection removal.
                            switch (inputEvent.CaseHandledStatus)
                            {
                                // TransferFrom counts as an agent transfer only when the record's
                                // EventType is Transferred; a TransferFrom record with any other
                                // EventType falls through to the default branch and becomes a
                                // connection removal.
                                case MCCHandledStatus.TransferFrom when inputEvent.EventType == jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventDataType.Transferred:
                                    {
                                        outputEvent.Class = EventClass.PartyChangedWt;
                                        outputEvent.Type = EventType.ConnectionTransferred;
                                        outputEvent.Cause = EventCause.InterflowTransfer;
                                        outputEvent.MonitoredDN = inputEvent.Agent;
                                        outputEvent.QueueDN = inputEvent.Queue;
                                        // CalledName carries the integer value of the device type,
                                        // not its name; CalledNumber carries the target device
                                        // itself.
                                        outputEvent.CalledName = ((int)inputEvent.ToDeviceType).ToString();
                                        outputEvent.CalledNumber = inputEvent.ToDevice;
                                    }
                                    break;
                                // System transfers are reported against the queue and, unlike the
                                // agent transfer, leave QueueDN as copied before the switch.
                                case MCCHandledStatus.TransferFrom_BySystem:
                                    {
                                        outputEvent.Class = EventClass.CallMediaChanged;
                                        outputEvent.Type = EventType.ConnectionTransferred;
                                        outputEvent.Cause = EventCause.InterflowQAccecssCode;
                                        outputEvent.MonitoredDN = inputEvent.Queue;
                                        outputEvent.CalledName = ((int)inputEvent.ToDeviceType).ToString();
                                        outputEvent.CalledNumber = inputEvent.ToDevice;
                                    }
                                    break;
                                // Cause starts as Normal and is refined by status: NonAcdDelivered
                                // gives Overflow, Answered_No_Reply_Spam gives TimerOverflow,
                                // Noreply_ForceForward gives TimerDeflection; the breaks inside
                                // only leave the inner switch early.
                                default:
                                    {
                                        outputEvent.Class = EventClass.CallMediaChanged;
                                        outputEvent.Type = EventType.AgentPartyConnectionRemoved;
                                        outputEvent.Cause = EventCause.Normal;
                                        if (inputEvent.CaseHandledStatus == MCCHandledStatus.NonAcdDelivered)
                                        {
                                            outputEvent.Cause = EventCause.Overflow;
                                        }
                                        if (inputEvent.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam)
                                        {
                                            outputEvent.Cause = EventCause.TimerOverflow;
                                            break;
                                        }
                                        if (inputEvent.CaseHandledStatus != MCCHandledStatus.Answered_No_Reply_Spam && inputEvent.CaseHandledStatus == MCCHandledStatus.Noreply_ForceForward)
                                        {
                                            outputEvent.Cause = EventCause.TimerDeflection;
                                            break;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;

                    case "QACDDELIVERED":
                        {
                            outputEvent.Class = EventClass.CallMediaChanged;
                            outputEvent.Type = EventType.VirtualConnectionCreated;
                            // ForceForwarded is chosen only for Ringing_Agent_ForceForward; every
                            // other status yields Forwarded.
                            outputEvent.Cause = inputEvent.CaseHandledStatus != MCCHandledStatus.Ringing_Agent_ForceForward ? EventCause.Forwarded : EventCause.ForceForwarded;

                            // The parser type decides how queue identity fills the addressing
                            // fields, overwriting values copied before the switch; for parser
                            // types not listed here the earlier values stay.
                            if (inputEvent.ParserType == Framework.ContactCenterManagement.Interfaces.ParserTypes.AgentQueueView)
                            {
                                outputEvent.ToAddress = inputEvent.Queue;
                                outputEvent.ToName = inputEvent.QueueDialable;
                            }
                            // The queue-agent view swaps the two: dialable number as address,
                            // queue DN as name.
                            if (inputEvent.ParserType == Framework.ContactCenterManagement.Interfaces.ParserTypes.QueueAgentView)
                            {
                                outputEvent.ToAddress = inputEvent.QueueDialable;
                                outputEvent.ToName = inputEvent.Queue;
                            }
                            // The email view keeps the mail addresses and caller ID when present
                            // and otherwise falls back to the queue DN or the message ID.
                            if (inputEvent.ParserType == Framework.ContactCenterManagement.Interfaces.ParserTypes.QueueAgentEmailView)
                            {
                                outputEvent.ToAddress = !String.IsNullOrEmpty(inputEvent.ToAddress) ? inputEvent.ToAddress : inputEvent.Queue;
                                outputEvent.FromAddress = !String.IsNullOrEmpty(inputEvent.FromAddress) ? inputEvent.FromAddress : inputEvent.MessageID;
                                outputEvent.CallerNumber = !String.IsNullOrEmpty(inputEvent.CallerID) ? inputEvent.CallerID : inputEvent.MessageID;
                            }
                        }
                        break;
                    case "QACDCLEARED":
                        {
                            outputEvent.Class = EventClass.CallMediaChanged;
                            outputEvent.Type = EventType.VirtualConnectionRemoved;
                            outputEvent.Cause = EventCause.Deleted;
                            // Deleted is the starting cause; Picked turns it into Answered, and
                            // InterflowedFrom changes both Type and Cause. The two checks test
                            // different statuses, so at most one applies.
                            if (inputEvent.CaseHandledStatus == MCCHandledStatus.Picked)
                            {
                                outputEvent.Cause = EventCause.Answered;
                            }
                            if (inputEvent.CaseHandledStatus == MCCHandledStatus.InterflowedFrom)
                            {
                                outputEvent.Type = EventType.VirtualConnectionInterflowed;
                                outputEvent.Cause = EventCause.InterflowQueue;
                            }
                        }
                        break;
                    // From here on each code maps to a fixed Class, Type and Cause, independent of
                    // status or parser type, all under PartyChangedWt.
                    case "IDLE":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.AgentPartyConnectionRemoved;
                            outputEvent.Cause = EventCause.Normal;
                        }
                        break;
                    case "RINGACD":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.ConnectionDelivered;
                            outputEvent.Cause = EventCause.NewCall;
                        }
                        break;
                    case "ANSACD":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.ConnectionInfoUpdated;
                            outputEvent.Cause = EventCause.Emulated;
                        }
                        break;
                    case "HOLDACD":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.ConnectionHeld;
                            outputEvent.Cause = EventCause.Hold;
                        }
                        break;
                    case "HOLDRETRIEVE":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.ConnectionRetrieved;
                            outputEvent.Cause = EventCause.RetrieveOwnedCall;
                        }
                        break;
                    // REQUEUEACD and AGTDECLINED share the RedirectOnNoAnswer cause but differ in
                    // Type: the requeue adds a virtual connection, the decline clears the
                    // connection.
                    case "REQUEUEACD":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.VirtualConnectionAdded;
                            outputEvent.Cause = EventCause.RedirectOnNoAnswer;
                        }
                        break;
                    case "AGTDECLINED":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.ConnectionCleared;
                            outputEvent.Cause = EventCause.RedirectOnNoAnswer;
                        }
                        break;
                    case "EMAILPARK":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.SystemHoldCall;
                            outputEvent.Cause = EventCause.ConsultationCall;
                        }
                        break;
                    case "SYSFORCEFWDACD":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.InterflowAgentPartyInitiatingEvent;
                            outputEvent.Cause = EventCause.OutOfService;
                        }
                        break;
                    // Agent and customer responses share Class and Type and differ only in Cause.
                    case "AGENTRESPONSE":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.InfoEnteredUpdate;
                            outputEvent.Cause = EventCause.AgentsReply;
                            break;
                        }

                    case "CUSTOMERRESPONSE":
                        {
                            outputEvent.Class = EventClass.PartyChangedWt;
                            outputEvent.Type = EventType.InfoEnteredUpdate;
                            outputEvent.Cause = EventCause.CustomerFollowUp;
                            break;
                        }
                    default:
                        {
                            // Unknown codes discard the partly filled event and return null, so
                            // callers must handle a null result; the offending code is logged.
                            outputEvent = null;
                            Logger.Log(Level.ERROR, string.Format("FunctionCode {0} NOT SUPPORTED in ALVOTOParser !", inputEvent.FunctionCode));
                        }
                        break;
                }

                // RawEvent is attached only after the switch, so every recognized code gets it and
                // the null case is skipped; an exception before this point returns an event
                // without it.
                if (outputEvent != null)
                    outputEvent.RawEvent = inputEvent.Record;
            }
            catch (Exception e)
            {
                //  log the error
                string data = string.Format("ALVOTOParser.ToDralelioRawReportingEvent {0} {1} {2}", inputEvent.FunctionCode, inputEvent.Record, e.ToString());

                // Exceptions are logged with the function code, raw record and exception text and
                // are not rethrown; callers learn of the failure only through the log.
                Logger.Log(Level.ERROR, data);
            }
            return outputEvent;
        }
    }
}
