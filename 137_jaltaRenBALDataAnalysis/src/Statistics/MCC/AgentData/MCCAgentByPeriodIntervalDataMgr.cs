/*
 * Builds the per-interval statistics objects for a multimedia agent and picks the right concrete
 * class from the media type of the agent's media server. The two shift accessors wrap the base
 * manager's get-or-create calls and cast the result. CreateIntervalData is the factory hook those
 * calls reach when an interval does not exist yet.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public class MCCAgentByPeriodIntervalDataMgr : IntervalDataMgr
    {
        public MCCAgentByPeriodIntervalDataMgr(Agent agent)
            : base(agent)
        {
        }

        public MCCAgentByPeriodData GetCreateShiftInterval(System.DateTime time)
        {
            // The `as` cast returns null if the stored interval is not an MCCAgentByPeriodData, so
            // callers must check for null.
            return GetCreateInterval(time, false) as MCCAgentByPeriodData;
        }

        public MCCAgentByPeriodData GetCreatePreviousShiftInterval(System.DateTime time)
        {
            return GetCreatePreviousInterval(time) as MCCAgentByPeriodData;
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            // The base object is built first and kept only when there is no device, no media
            // server, or a node type not listed below.
            IntervalData intervalData = base.CreateIntervalData(date);
            
            IMedia media = null;
            if (this.Device != null)
            {
                media = this.Device.MediaServer;
            }

            if (media != null)
            {
                // Email gets its own class, and OpenMedia and SMS get classes that derive from the
                // chat class.
                switch (media.NodeType)
                {
                    case NodeTypes.MCCEmail:
                        intervalData = new MCCEmailAgentByPeriodData(this.Device as Agent, date);
                        break;
                    case NodeTypes.MCCOpenMedia:
                        intervalData = new MCCOpenMediaAgentByPeriodData(this.Device as Agent, date);
                        break;
                    case NodeTypes.MCCWebChat:
                        intervalData = new MCCChatAgentByPeriodData(this.Device as Agent, date);
                        break;
                    case NodeTypes.MCCSms:
                        intervalData = new MCCSMSAgentByPeriodData(this.Device as Agent, date);
                        break;
                    default:
                        break;
                }
            }
            return intervalData;
        }
    }
}
