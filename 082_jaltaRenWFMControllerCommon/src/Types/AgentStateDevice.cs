/*
 * Holds one agent's current available and event state as sbyte codes, on top of the identity
 * fields inherited from AgentDevice. AgentDeviceMgr keys these objects by Guid. Both states read 0
 * until they are set, and either can be overwritten at any time.
 */
using System;
using jaltaRen.WFM.Controller.Common.Types;


namespace jaltaRen.WFM.Controller.Common.Types
{
    public class AgentStateDevice : AgentDevice
    {
        private sbyte m_AvailableState;
        private sbyte m_EventState;

        public AgentStateDevice(Guid agent, Guid nodePKey, string displayName, string reporting)
            : base(agent, nodePKey, displayName, reporting) { }

        public sbyte AvailableState
        {
            get { return m_AvailableState; }
            set { m_AvailableState = value; }
        }

        public sbyte EventState
        {
            get { return m_EventState; }
            set { m_EventState = value; }
        }
    }
}
