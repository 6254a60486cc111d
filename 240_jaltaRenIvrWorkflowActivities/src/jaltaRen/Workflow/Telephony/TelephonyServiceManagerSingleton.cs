using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Hands the activities' telephony requests to the port of the request's device; a callflow's
    /// port is registered when the host sets TelephonyWorkflowBase.Port.
    /// </summary>
    public sealed class TelephonyServiceManagerSingleton
    {
        private static readonly TelephonyServiceManagerSingleton s_instance = new TelephonyServiceManagerSingleton();

        private readonly Dictionary<IDeviceID, ICommandProcessor> m_ports = new Dictionary<IDeviceID, ICommandProcessor>();

        private readonly Dictionary<IDeviceID, Guid> m_workflows = new Dictionary<IDeviceID, Guid>();

        private TelephonyServiceManagerSingleton()
        {
        }

        public static TelephonyServiceManagerSingleton Instance
        {
            get { return s_instance; }
        }

        internal void RegisterPort(IPort port)
        {
            if (port == null || port.DeviceID == null)
            {
                return;
            }

            lock (m_ports)
            {
                m_ports[port.DeviceID] = port;
            }
        }

        /// <summary>
        /// The registered port of a device; null when none is registered.
        /// </summary>
        internal IPort GetPort(IDeviceID deviceId)
        {
            ICommandProcessor port = null;
            lock (m_ports)
            {
                if (deviceId != null)
                {
                    m_ports.TryGetValue(deviceId, out port);
                }
            }
            return port as IPort;
        }

        /// <summary>
        /// The port's answer; null when no port of the request's device is registered.
        /// </summary>
        /// <summary>
        /// Makes the workflow instance the one that the device's line events go to (a subroutine
        /// while it runs, then its caller again).
        /// </summary>
        public void RegisterWorkflow(IDeviceID deviceId, Guid workflowInstanceId)
        {
            if (deviceId == null)
            {
                return;
            }

            lock (m_workflows)
            {
                m_workflows[deviceId] = workflowInstanceId;
            }
        }

        /// <summary>
        /// The workflow instance that the device's line events go to; Guid.Empty when none is
        /// registered.
        /// </summary>
        public Guid GetWorkflowInstanceId(IDeviceID deviceId)
        {
            Guid instanceId = Guid.Empty;
            lock (m_workflows)
            {
                if (deviceId != null)
                {
                    m_workflows.TryGetValue(deviceId, out instanceId);
                }
            }
            return instanceId;
        }

        public TelephonyResponse ExecuteCommand(TelephonyRequest request)
        {
            ICommandProcessor port;
            lock (m_ports)
            {
                if (request.DeviceID == null || !m_ports.TryGetValue(request.DeviceID, out port))
                {
                    return null;
                }
            }

            return port.ExecuteCommand(request);
        }
    }
}
