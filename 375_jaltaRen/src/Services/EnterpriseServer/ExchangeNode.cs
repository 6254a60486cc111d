/*
 * Handles the midnight rollover for a media server node that builds on the SMDR node. After the
 * base rollover it tells the node's statistics media that the day has changed. For an MCC media
 * server that is not 24-hour enabled, it then sends a logout device-control message for each agent
 * still logged in. It keeps a single alarm container, creating it once and resetting it
 * afterwards.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using System.Security.Principal;

namespace jaltaRen.Services.EnterpriseServer
{
    public class ExchangeNode : SmdrNode
    {
        /// <summary>
        /// Router proxy passed in at construction; in this class it is only stored.
        /// </summary>
        private MCCRouterProxy mRouterProxy;

        public ExchangeNode(DSYourSite dsYourSite, Guid pkey, EnterpriseServer enterpriseServer, MCCRouterProxy routerProxy)
            : base(dsYourSite, pkey, enterpriseServer)
        {
            mRouterProxy = routerProxy;
        }

        public override void ProcessAtMidnight()
        {
            base.ProcessAtMidnight();

            IStatisticsMedia media = MyEnterpriseServer.BALStateMachine.GetMediaServer(Id);
            if (media != null)
            {
                Logger.Log(Level.Detail, "{0} media {1} is moving to a new day {2} based on Enterprise Server system time", Type, Id, CurrentDay.ToString("yyyy/MM/dd"));
                media.ACDDateChanged();
                MCCMediaServer mccMedia = media as MCCMediaServer;
                if (mccMedia != null)
                {
                    foreach (Agent agent in media.Agents.Values)
                    {
                        if (agent.LoggedIn)
                        {
                            // When 24-hour mode is on, no message is sent. When it is off, every
                            // logged-in agent of this media gets its own logout message, tagged
                            // with the reason text given last.
                            if (!mccMedia.Is24HourEnabled)
                            {
                                MyEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(new DeviceCtrlMsg(agent.PKey, string.Empty, string.Empty, DeviceCtrlActionType.AgentLogout, null), 0, string.Empty, "24HourDisabledLogout");
                            }
                        }
                    }
                }
            }
        }

        protected override void InitAlarms()
        {
            if (this.Alarms == null)
            {
                // Created only on the first call; later calls reset the same instance instead of
                // replacing it.
                this.Alarms = new AlarmsData();
            }
            else
            {
                this.Alarms.Reset();
            }
        }
    }
}
