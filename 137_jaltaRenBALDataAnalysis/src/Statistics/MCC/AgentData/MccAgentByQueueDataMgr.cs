/*
 * Creates the per-interval statistics objects for one MCC agent paired with a queue. The
 * constructor throws a plain Exception for an agent device whose Type is not Agent or that is not
 * an MCCAgent. CreateIntervalData builds an MCCAgentByQueueIntervalData whenever the base manager
 * requests one.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    class MCCAgentByQueueDataMgr : DeviceByDeviceIntervalMgr
    {
        public override DataTypes Type
        {
            get { return DataTypes.MCCDeviceByDevice; }
        }

        public MCCAgentByQueueDataMgr(Device agent, Device queue)
            : base(agent, queue)
        {
            if (DeviceTypes.Agent != agent.Type)
            {
                throw new Exception("Agent Device passed in is not an Agent");
            }
            MCCAgent mccagent = agent as MCCAgent;
            if (mccagent == null)
            {
                throw new Exception("Cast to MCCAgent Device Failed");
            }
        }

        protected override IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
        {
            return new MCCAgentByQueueIntervalData(data, Device, ParentDevice);
        }
    }
}
