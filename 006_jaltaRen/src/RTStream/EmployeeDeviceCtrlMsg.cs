/*
 * Device control request aimed at an employee. The employee key is stored in the base device-key
 * field, so DevicePkey and EmployeePkey return the same Guid, and the agent key is kept alongside
 * it.
 */
using System;

using jaltaRen.RTStream;

namespace jaltaRen.RTStream
{
    public class EmployeeDeviceCtrlMsg : DeviceCtrlMsg
    {
        protected Guid m_agentPkey;

        public EmployeeDeviceCtrlMsg(short seqNumber, Guid empPkey, Guid agentPkey, string extension, string code, DeviceCtrlActionType action, string misc, string caller = null)
            : base(seqNumber, empPkey, extension, code, action, caller)
        {
            m_type = (byte)ClientMsgType.EmployeeDeviceCtrl;
            m_agentPkey = agentPkey;
            m_misc = misc;
        }

        /// <summary>
        /// Misc ends up null here, not empty. A sixth string argument binds to this overload as
        /// caller rather than to misc, because C# prefers the overload that needs no default value.
        /// </summary>
        public EmployeeDeviceCtrlMsg(Guid empPkey, Guid agentPkey, string extension, string code, DeviceCtrlActionType action, string caller = null)
            : this(empPkey, agentPkey, extension, code, action, null, caller) { }

        public EmployeeDeviceCtrlMsg(Guid empPkey, Guid agentPkey, string extension, string code, DeviceCtrlActionType action, string misc, string caller = null)
            : this(-1, empPkey, agentPkey, extension, code, action, misc, caller) { }

        public Guid EmployeePkey
        {
            get { return m_devicePkey; }
        }

        public Guid AgentPkey
        {
            get { return m_agentPkey; }
        }
    }
}
