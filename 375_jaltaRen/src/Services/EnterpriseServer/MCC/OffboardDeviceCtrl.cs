/*
 * Turns offboard device-control messages into conversation events for the employee behind an agent
 * or extension. Each subclass picks an event type in its constructor through the Event property,
 * then mostly just logs before calling the shared Handle. The shared Handle resolves the media
 * server, then the agent or extension, then the employee, and raises the event against the
 * employee's SIP address. The set-MKB subclass adds a gate before the shared path that can store a
 * pending code or drop the request. Handle reads the event type chosen during construction.
 */
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;

using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.Services.EnterpriseServer.Offboard;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Device Control Command for Offboard Conversation devices
    /// </summary>
    public class OffBoardDeviceCtrlCommand : MCCRouterCommand
    {
        private OffboardDeviceControlMsg mMessage;
        /// <summary>
        /// This is the event type reported by the shared Handle. It stays at its default unless set
        /// through Event, which each subclass does in its constructor.
        /// </summary>
        private EventType eventType;

        /// <summary>
        /// The Offboard device control message
        /// </summary>
        public OffboardDeviceControlMsg Message
        {
            get { return mMessage; }
        }

        public EventType Event
        {
            get { return eventType; }
            set { eventType = value; }
        }

        public OffBoardDeviceCtrlCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
        }

        public override void Handle()
        {
            // Message.Node is turned into a string key for the media lookup, and the same string
            // is reused for the agent and extension lookups below.
            MediaServer mediaServer = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMedia(mMessage.Node.ToString());
            // When the media is unknown or is not an offboard type, Handle returns without logging
            // or raising anything.
            if (mediaServer != null &&
                MediaTypeHelper.IsOffboardMedia(mediaServer.NodeType))
            {
                // Both lookups use the node and the message ID. The agent is found by reporting DN
                // and the extension by the same ID, and either one is enough to go on.
                Agent agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(mMessage.Node.ToString(), mMessage.ID);
                Extn ext = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetExtn(mMessage.Node.ToString(), mMessage.ID);

                if (agent == null &&
                    ext == null)
                {
                    Logger.Log(Level.Error, "Unable to locate agent/extension with ID[{0}]. {1} failed.", mMessage.ID.ToString(), eventType.ToString());
                    return;
                }

                // An agent match wins and its own Employee is used. The extension's EmployeePKey
                // is consulted only when no agent was found.
                Employee employee = null;
                if (agent != null)
                {
                    employee = agent.Employee;
                }
                else if (ext != null)
                {
                    employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetEmployee(ext.EmployeePKey);
                }

                // Without an employee there is no SIP address to credit the event to, so the
                // request ends here with an error.
                if (employee == null)
                {
                    Logger.Log(Level.Error, "Offboard Agent {0} on media {1} does not have an associated employee. Conversation data cannot be generated and credited.", mMessage.ID, mediaServer.ID);
                    return;
                }

                // A null or empty SIP address also stops the request. It is logged only as a
                // warning because the device itself was found.
                if (String.IsNullOrEmpty(employee.SipAddress))
                {
                    Logger.Log(Level.Warn, "No SIP address programmed for employee {0}.", employee.ID);
                    return;
                }

                // The employee's SIP address becomes the TerminalDN device, stamped with the
                // current UTC time and the media server's ID. No second device and no message ID
                // are given, and the message's Code and Groups pass through unchanged.
                GenerateConversationEvent(new DeviceId(DeviceType.TerminalDN, employee.SipAddress),
                                          null,
                                          eventType,
                                          EventCause.NONE,
                                          DateTime.UtcNow,
                                          String.Empty,
                                          mediaServer.ID,
                                          "",
                                          mMessage.Code,
                                          mMessage.Groups);
            }
        }
    }

    /// <summary>
    /// Sets an MKB code for an offboard agent, reported as awsGroupOutService, and checks
    /// overloaded codes before the shared path runs.
    /// </summary>
    public class OffboardAgentSetMKBCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentSetMKBCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            Event = EventType.awsGroupOutService;
            Logger.Log(Level.Verbose, "New OffboardAgentSetMKBCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentSetMKBCommand AgentID[{0}] Media[{1}]",
                Message.ID,
                Message.Node);

            // This agent lookup is separate from the one in the shared Handle and is used only for
            // the overloaded-code check.
            var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(Message.Node.ToString(), Message.ID);
            MKBCode code = null;

            if (!String.IsNullOrEmpty(Message.Code))
            {
                // Code carries the primary key of the MKB code device. A non-GUID value makes
                // Guid.Parse throw, and a device of another type leaves code null, which skips the
                // check.
                code = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(Guid.Parse(Message.Code)) as MKBCode;
            }

            // If we are trying to set a new overloaded group while another overload group is pending log-out, prevent the new message from going through
            if ((code != null) &&
                (agent != null) &&
                agent.IsMKB &&
                (agent.MKBCode != null))
            {
                // Moving from an overloaded code to a normal one stores the new code as pending on
                // the agent. The request then continues, because the next test fails for a normal
                // code.
                if (agent.MKBCode.IsOverloadedCode && !code.IsOverloadedCode)
                {
                    agent.MKBCodeInPending = code;
                }

                // An overloaded code is dropped unless the employee is a system MKB employee. For
                // example, take an agent on normal code X asked for overloaded code Y with
                // IsSysMKB false: nothing is stored and no event is raised. With IsSysMKB true,
                // the request falls through to the shared Handle.
                if (code.IsOverloadedCode && agent.Employee != null && !agent.Employee.IsSysMKB)
                {
                    Logger.Log(Level.Verbose, "Handling OffboardAgentSetMKBCommand - Skipping SetMKB to Overloaded for agentID[{0}] Media[{1}].",
                        Message.ID,
                        Message.Node);

                    return;
                }
            }

            // This is reached when code, agent, IsMKB or the current MKB code is missing, or when
            // the overloaded-code rule lets the request through.
            base.Handle();
        }
    }

    public class OffboardAgentRemMKBCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentRemMKBCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            // awsGroupOutServiceOff is the matching off event for the set-MKB command.
            Event = EventType.awsGroupOutServiceOff;
            Logger.Log(Level.Verbose, "New OffboardAgentRemMKBCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentRemMKBCommand AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }

    public class OffboardAgentSetDNDCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentSetDNDCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            // This command and the DNDOff, JoinACDGroup, LeaveACDGroup and WorkTimerOff commands
            // below follow one pattern. The constructor picks the event, and Handle only logs
            // before the shared path.
            Event = EventType.DND;
            Logger.Log(Level.Verbose, "New OffboardAgentSetDNDCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentSetDNDCommand AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }

    public class OffboardAgentRemDNDCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentRemDNDCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            Event = EventType.DNDOff;
            Logger.Log(Level.Verbose, "New OffboardAgentRemDNDCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentRemDNDCommand AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }

    public class OffboardAgentJoinGroupCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentJoinGroupCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            Event = EventType.JoinACDGroup;
            Logger.Log(Level.Verbose, "New OffboardAgentJoinGroupCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentJoinGroupCommand AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }

    public class OffboardAgentLeaveGroupCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentLeaveGroupCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            Event = EventType.LeaveACDGroup;
            Logger.Log(Level.Verbose, "New OffboardAgentLeaveGroupCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentLeaveGroupCommand AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }

    /// <summary>
    /// Work Timer command
    /// </summary>
    public class OffboardAgentCancelWorkTimer : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentCancelWorkTimer(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            Event = EventType.WorkTimerOff;
            Logger.Log(Level.Verbose, "New OffboardAgentCancelWorkTimer received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentCancelWorkTimer AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }

    /// <summary>
    /// In Service Off Command command
    /// </summary>
    public class OffboardAgentLogoutCommand : OffBoardDeviceCtrlCommand
    {
        public OffboardAgentLogoutCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            // Logging out an offboard agent is reported as InServiceOff through the same lookup
            // chain. A missing employee or SIP address stops it just as it stops the other
            // commands.
            Event = EventType.InServiceOff;
            Logger.Log(Level.Verbose, "New OffboardAgentLogoutCommand received: AgentID[{0}] MediaID[{1}]", Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling OffboardAgentLogoutCommand AgentID[{0}] Media[{1}]", Message.ID, Message.Node);
            base.Handle();
        }
    }
}
