/*
 * Removes an agent from all of its groups with a single adaptor call. It runs after validation has
 * rejected a missing device or one on a disconnected PBX. The invoker DN sent with the request
 * defaults to the agent's own DN.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class AgentLeaveAllGroupsCommand : MitaiCommand
    {
        private string invokerDn;

        public AgentLeaveAllGroupsCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            string invokerDn, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
            InvokerDN = invokerDn;
        }

        /// <summary>
        /// A null or empty invoker falls back to the agent's DN when a device is set. The setter
        /// stores the raw value, so clearing it brings the fallback back.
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

            //We are ok 
            return null;
        }

        //Executes the leaveallgroup command on the device. 
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // No group list and no presence query follow, unlike the per-group join and leave
            // commands. The adaptor's code is returned as is.
            return Adaptor.AgentLeaveAllGroups(TargetDevice.Pbx.PbxHandle, TargetDevice.MonitorHandle, TargetDevice.DN,
                InvokerDN);
        }

        public override string ToString()
        {
            return string.Format("{0} for {1} (invoker {2})", base.ToString(), GetDeviceDescription(TargetDevice),
                InvokerDN);
        }
    }
}
