/*
 * Removes an agent device from each listed agent group, with one adaptor call per group DN, then
 * may refresh group presence. Validation rejects a missing device, a disconnected PBX, and a null
 * or empty group list. The last of these returns code -1 tagged with the client command tag.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class AgentLeaveGroupsCommand : MitaiCommand
    {
        private string invokerDn;

        public AgentLeaveGroupsCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            string[] groupDn, string invokerDn, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
            GroupDns = groupDn;
            InvokerDN = invokerDn;
        }

        private string[] GroupDns { get; set; }

        /// <summary>
        /// A null or empty invoker resolves to the agent's DN. For example, agent 2001 with no
        /// invoker leaves as invoker 2001; an explicit invoker is used as given.
        /// </summary>
        public string InvokerDN
        {
            get
            {
                if (string.IsNullOrEmpty(invokerDn) && TargetDevice != null)
                {
                    return TargetDevice.DN;
                }

                return invokerDn;
            }
            set { invokerDn = value; }
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            //Ensure that the device is valid
            if (TargetDevice == null)
                return GenerateInvalidDeviceReturn();

            if (IsDevicePbxDisconnected(TargetDevice))
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);

            //Check groups
            if (GroupDns == null || GroupDns.Length < 1)
                return new MiTAIEngine.MiTAIReturn(ClientCommandTag, -1);

            //We are ok 
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            var returnCode = MITAI_RETURN_CODE.SX_OK;
            // Continues through every group after a failure, and the last non-OK code wins.
            // Failures E1 on the first group and E2 on the third return E2, and a single failure
            // is returned as is.
            foreach (var x in GroupDns)
            {
                var leaveReturnCode = Adaptor.AgentLeaveGroup(TargetDevice.Pbx.PbxHandle, TargetDevice.MonitorHandle,
                    TargetDevice.DN, x, InvokerDN);
                if (leaveReturnCode != MITAI_RETURN_CODE.SX_OK)
                    returnCode = leaveReturnCode;
            }

            // Runs only when the PBX asks for it; its return code is ignored, so it never changes
            // the command's result.
            if (TargetDevice.Pbx.QueryPresenceAfterCommand)
                Adaptor.QueryAgentGroupPresence(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                    TargetDevice.MonitorHandle);
            return returnCode;
        }

        public override string ToString()
        {
            return string.Format("{0} for {1} (groups {2}, invoker {3})", base.ToString(),
                GetDeviceDescription(TargetDevice), TranslateToCommaSeparatedString(GroupDns), InvokerDN);
        }
    }
}
