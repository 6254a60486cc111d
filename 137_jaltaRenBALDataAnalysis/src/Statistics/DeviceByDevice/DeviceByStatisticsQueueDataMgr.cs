/*
 * Credits agent shift time to the agent-by-queue data of a statistics queue. A credit is applied
 * only when the queue includes the work timer and the credited state is Work; it goes to the
 * per-agent data fetched or created by the base manager. Every other case is traced to the log and
 * reports false.
 */
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class DeviceByStatisticsQueueDataMgr : DeviceByDeviceDataMgr
    {
        public Queue ParentQueue { get; private set; } 

        public DeviceByStatisticsQueueDataMgr(Queue queue) : base(queue)
        {
            ParentQueue = queue;
        }


        public override bool CreditAgentShift(Device device, EventArguments.AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            if (ParentQueue != null &&                
                ParentQueue.IncludeWorkTimer &&
                intervalArgs.StateCredited == AgentStates.Work)
            {
                // When the data for this device is not an AgentByQueueData, the cast yields null
                // and the method returns false.
                AgentByQueueData data = GetCreateData(device) as AgentByQueueData;
                if (data != null)
                {
                    return data.CreditAgentShift(intervalArgs);
                }
            }
            else
            {
                // The level check comes first so the message string is built only when trace
                // logging is on.
                if (Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, "Cannot credit agent shift for device: " + device);
                }
            }

            return false;
        }
       
    }
}
