/*
 * Handles a routed duplicate-offer check, ANI and domain correction for calls delivered to this
 * agent's line, and an audit of the agent's lines. AuditLines first gathers the lines it judges
 * stale and only acts on them after enumeration ends. Each stale line's call is then removed from
 * the inbox, and the line is set idle using a synthetic event stamped with the media server's ACD
 * time in UTC. GetLastACDIdleTime seeds the last ACD idle time once and afterwards returns the
 * stored value.
 */
#pragma warning disable CCN0002 // Unused local variable
#pragma warning disable CCN0017 // Begin block should be on a new line.
#pragma warning disable CCN0019 // Use single return at the end of a method.
#pragma warning disable CCN0020 // Nested block should be on a new line.
#pragma warning disable CCN0021 // Whitespace should not be preceded by a semicolon.
#pragma warning disable CS8073
#pragma warning disable GCop132 // Potential ArgumentOutOfRangeException
#pragma warning disable GCop133 // Covered by analyzer
#pragma warning disable GCop132 // suppress locally detected warnings

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Framework.Common.Logging;

    using jaltaRen.CallControl.Events;

    using BAL.DataAnalysis.CallRecordLinking;
    using BAL.DataAnalysis.Event;
    using BAL.DataAnalysis.Statistics.Extension;
    using EventType = global::Elderix.PlatformGateway.Messaging.EventType;

    using global::Elderix.PlatformGateway.Messaging;
    using DeviceType = global::Elderix.PlatformGateway.Messaging.DeviceType;

    #endregion

    /// <summary>
    /// This class represents a specific agent entity. This class will be used 
    /// to connect the agent level observers to the agentEvent subject.
    /// </summary>
    public abstract partial class ConvAgent : Devices.Agent
    {
        /// <summary>
        /// Returns true only when the call's single recorded event was a RoutedNewCall Offered
        /// event with the same calling and called device IDs as the parsed event but a different
        /// global call ID.
        /// </summary>
        public static bool CheckForDuplicateOfferedEvent(ConvMetadata currCall, ConvEvent parsedEvent)
        {
            bool retVal = false;

            // Every device and call ID compared below is null-checked first, so a missing device
            // or ID yields false rather than an exception.
            if (currCall != null && currCall.LastEvent != null &&
                currCall.LastEvent.GetDeviceByType(DeviceType.Calling) != null && parsedEvent.GetDeviceByType(DeviceType.Calling) != null &&
                currCall.LastEvent.GetDeviceByType(DeviceType.Called) != null && parsedEvent.GetDeviceByType(DeviceType.Called) != null &&
                currCall.LastEvent.GlobalCallId != null && parsedEvent.GlobalCallId != null)
            {
                // Example: the call holds one Offered/RoutedNewCall event with calling A, called B
                // and call ID X; a parsed event with A, B and call ID Y gives true, while one with
                // call ID X gives false.
                retVal = currCall.LastEvent.EventCause == EventCause.RoutedNewCall &&
                            currCall.LastEvent.EventType == EventType.Offered &&
                            currCall.LastEvent.GetDeviceByType(DeviceType.Calling).ID == parsedEvent.GetDeviceByType(DeviceType.Calling).ID &&
                            currCall.LastEvent.GetDeviceByType(DeviceType.Called).ID == parsedEvent.GetDeviceByType(DeviceType.Called).ID &&
                            currCall.LastEvent.GlobalCallId != parsedEvent.GlobalCallId &&
                            currCall.Events.Count == 1;
            }

            return retVal;
        }

        /// <summary>
        /// Validates the domain at the Agent level by inspecting DeviceDomain value 
        /// for the Calling party.
        /// </summary>
        /// <param name="cEvent">The "sip Agent Device" state change event to process.</param>
        private void ValidateDomain(ConvEvent cEvent)
        {
            // Any exception from the metadata lookups below is logged and swallowed, so a failed
            // correction leaves the event unchanged and does not stop processing.
            try
            {
                if (cEvent.EventType == EventType.Delivered && cEvent.EventCause == EventCause.Call)
                {
                    var agentLine = cEvent.GetDeviceIdByType(DeviceType.Called);
                    var callerLine = cEvent.GetDeviceIdByType(DeviceType.Calling);
                    var calledDevice = cEvent.GetDeviceIdByType(DeviceType.Physical);
                    // Applies only when the called ID is this employee's line URI, the calling ID
                    // differs from the recorded ANI, and the calling ID equals the physical device
                    // ID.
                    if (agentLine != null && Employee.LineUri == agentLine.Id
                        && callerLine != null && cEvent.ConversationMetadata.ANI != callerLine.Id
                        && calledDevice != null && callerLine.Id == calledDevice.Id)
                    {
                        // The domain comes from the event's external flag and is written to the
                        // call, to its queue segment and to this agent's segment.
                        DeviceDomain domain = cEvent.IsExternal ? DeviceDomain.External : DeviceDomain.Internal;
                        cEvent.ConversationMetadata.UpdateCallInfo("PFANI", callerLine.Id, true, false);
                        cEvent.ConversationMetadata.SetDomain(domain);
                        var queue = cEvent.ConversationMetadata.GetQueueForDevice(this.Employee.ActiveVoiceAgent);
                        if (queue != null)
                        {
                            cEvent.ConversationMetadata.SetFinalANICallerForQueue(queue, callerLine.Id);
                            // Only the first segment recorded for the queue is updated.
                            var callSegInfos = cEvent.ConversationMetadata.CallSegmentInfos[queue.PKey].FirstOrDefault();
                            if (callSegInfos != null && callSegInfos.domain != domain)
                            {
                                callSegInfos.domain = domain;
                            }
                        }

                        // The ANI is overwritten only after the queue's final caller has been set,
                        // and the ANI inequality tested above stops a repeat event from running
                        // this correction again.
                        cEvent.ConversationMetadata.ANI = callerLine.Id;
                        if (cEvent.ConversationMetadata.CallSegmentInfos[this.PKey].FirstOrDefault() != null)
                        {
                            cEvent.ConversationMetadata.CallSegmentInfos[this.PKey].FirstOrDefault().domain = domain;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #region methods related to line audit

        /// <summary>
        /// A line whose key equals the given key is never audited, and a null key disables the
        /// key-based finished-call test.
        /// </summary>
        private void AuditLines(string key)
        {
            var lines = LinesEnumerable;
            // Count() enumerates the lines, and the count is only logged, never used to limit the
            // audit.
            if (lines != null && 
                lines.Count() > 10)
            {
                Logger.Log(Level.INFO, "ConvAgent::AuditLines() - agent {0} has {1} lines", ID, lines.Count());
            }

            List<LineInfo> badLines = null;
            // Each line that fails a test is added to badLines in the finally block, so a continue
            // in the try or catch still records it whenever shouldRemove was already true.
            foreach (AgnLineInfo line in LinesEnumerable)
            {
                bool shouldRemove = false;

                try
                {
                    if (line == null)
                    {
                        continue;
                    }

                    if (key != null && line.LineKey == key)
                    {
                        continue;
                    }

                    ConvMetadata call = line.CurrentcallMetadata;
                    // With no current call, or with a finished call that never carried the key,
                    // the line is removed unless a key is given and the parked call is still
                    // unfinished; in that case the duration check below still applies.
                    if (call == null || (key != null && call.IsFinished && !call.GlobalCallIDs.Contains(key)))
                    {
                        // A call could exist in CurrentcallMetadata or CurrentParkedCallMetadata
                        shouldRemove = true;
                        var parkedCall = line.CurrentParkedCallMetadata;
                        if (parkedCall != null && key != null && !parkedCall.IsFinished)
                        { 
                            shouldRemove = false;
                        } 
                        else 
                        {
                            continue;
                        }    
                    }
 
                    // A line whose state duration is invalid is removed even when its call is
                    // active.
                    if (!line.IsLineStateDurationValid)
                    {
                        shouldRemove = true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    continue;
                }
                finally
                {
                    if (shouldRemove)
                    {
                        if (badLines == null)
                        {
                            badLines = new List<LineInfo>();
                        }

                        badLines.Add(line);
                    }
                }
            }

            // Removal runs after the enumeration ends, so SetIdle can change the agent's lines
            // without disturbing the loop.
            if (badLines != null)
            {
                foreach (AgnLineInfo badLine in badLines)
                {
                    ConvMetadata call = badLine.CurrentcallMetadata;
                    Logger.Log(Level.INFO, "ConvAgent::AuditLines() - removing line for agent {0} with key {1} ", ID, key);
                    // The inbox item is cleared before the line goes idle; a null call removes
                    // nothing.
                    this.Inbox.ForceRemovalOfInboxItems(call);
                    // The synthetic event carries only a time, the media server's current ACD time
                    // in UTC.
                    ConvEvent cEvent = new ConvEvent(new ConversationEvent { Time = this.MediaServer.ACDTime.ToUniversalTime() }, this.DeviceManager, this.MediaServer.ID);
                    SetIdle(cEvent, badLine);
                }
            }
        }
        #endregion

        /// <summary>
        /// The first call stores and returns the given time while the stored value is still
        /// MinValue; for example a call with T1 returns T1, and a later call with T2 still returns
        /// T1.
        /// </summary>
        public override DateTime GetLastACDIdleTime(DateTime time)
        {
            // if the ConvAgent has never been ACD-Idle, copy the login time.
            // agent.LoginTime will be incorrect for Agent who is monitored after login, i.e Daily Stats processing after Bootup/Failover
            // update the LastACDIdleTime for all bootup/failover scenario as bootup wil have DailyStatsStore empty
            if (this.LastACDIdleTime == DateTime.MinValue)
            {
                this.LastACDIdleTime = time;
            }
            return this.LastACDIdleTime;
        }
    }
}
