/*
 * Adds an agent device to agent groups through the adaptor, with one adaptor call per group DN.
 * Validation rejects a missing device, a disconnected PBX, and a null or empty group list.
 * ExecuteInternal then walks the list and may ask for the agent's group presence afterwards. Each
 * join request carries the invoker DN, which defaults to the agent's own DN.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class AgentJoinGroupsCommand : MitaiCommand
    {
        /// <summary>
        /// Holds the raw invoker value; callers read it through InvokerDN, which supplies the
        /// fallback.
        /// </summary>
        private string invokerDn;

        public AgentJoinGroupsCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            string[] groupDn, string invokerDn, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
            GroupDns = groupDn;
            InvokerDN = invokerDn;
        }

        private string[] GroupDns { get; set; }

        /// <summary>
        /// A null or empty invoker resolves to the agent's DN when a device is set. For example,
        /// agent 2001 with no invoker joins as invoker 2001.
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
            // Ensure that the device is valid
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
            // Every group is tried even after a failure, and a later failure overwrites an earlier
            // one. With groups A, B and C, if B fails with E1 and C with E2, the command returns
            // E2; if only B fails, it returns E1.
            foreach (var x in GroupDns)
            {
                var leaveReturnCode = Adaptor.AgentJoinGroup(TargetDevice.Pbx.PbxHandle, TargetDevice.MonitorHandle,
                    TargetDevice.DN, x, InvokerDN);
                if (leaveReturnCode != MITAI_RETURN_CODE.SX_OK)
                    returnCode = leaveReturnCode;
            }

            // The presence query runs only when the PBX asks for it, and its return code is
            // ignored, so it never changes the result.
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
