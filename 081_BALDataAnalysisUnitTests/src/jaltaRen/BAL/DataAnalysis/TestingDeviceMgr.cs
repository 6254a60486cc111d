/*
 * Test version of StatisticMgr: it builds a concrete Device for each DeviceTypes value and
 * registers each new instance in m_DeviceByPkey, replacing any older device under the same key.
 * Every time query (ACD, SMDR, per record) returns one shared, settable CurrentTime, so tests
 * control the clock for all media servers at once. The callback registration and generation
 * methods do nothing, and public wrappers expose the base AddANI, AddTrunk, AddQueue and
 * agent-adding methods so tests can populate the manager directly.
 */
using System;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;

namespace jaltaRen.BAL.DataAnalysis
{
    public class TestingDeviceMgr : StatisticMgr
    {

       

        #region callback methods
        public void TestUpdateSecondaryMediaForResilientAgent(Agent agent)
        {
        }

        /// <summary>
        /// Exposes the base agent registration so tests can add an agent without going through
        /// other setup.
        /// </summary>
        public void TestAddAgent(Agent agent)
        {
            this.AddAgentToMediaServersCollection(agent, "");
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The media server is looked up by name first, but only the Trunk, TrunkGroup, Agent,
        /// AgentGroup, Queue, VoiceExtension and DNIS types receive it; the Employee, Subscriber
        /// and group types get null instead, and some types are built without it at all.
        /// </summary>
        protected override Device CreateDevice(DeviceTypes type, Guid pKey, string mediaServer, string iD, string name, Guid? site)
        {
            Device ret = null;
            MediaServer ms = GetMedia(mediaServer);

            switch (type)
            {
                case DeviceTypes.Trunk:
                    ret = new Trunk(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.TrunkGroup:
                    ret = new TrunkGrp(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.Agent:
                    ret = Agent.CreateAgent(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.AgentGroup:
                    ret = new AgentGrp(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.Employee:
                    ret = new StatisticsEmployee(pKey, (MediaServer)null, iD, name, this);
                    break;

                case DeviceTypes.EmployeeGroup:
                    ret = new EmployeeGrp(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.Subscriber:
                    ret = new Subscriber(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.SubscriberGroup:
                    ret = new SubscriberGrp(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.Queue:
                    ret = new Queue(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.QueueGroup:
                    ret = new StatisticsQueueGrp(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.VoiceExtension:
                    ret = new VoiceExtn(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.AccountCode:
                    // Account codes always get Guid.Empty as their last argument, while make-busy
                    // codes below get the caller's site.
                    ret = new AccCode(pKey, iD, name, this, Guid.Empty);
                    break;

                case DeviceTypes.ANI:
                    ret = new ANIDigits(pKey, iD, name, this);
                    break;

                case DeviceTypes.DNIS:
                    ret = new DNISDigits(pKey, ms, iD, name, this);
                    break;

                case DeviceTypes.MakeBusyReasonCode:
                    ret = new MKBCode(pKey, iD, name, this, site);
                    break;

                case DeviceTypes.MediaServer:
                    ret = new MediaServer(pKey, mediaServer, name, this);
                    break;

                case DeviceTypes.PhoneNumber:
                    ret = new PhoneNumber(pKey, iD, name, this);
                    break;
                    
                case DeviceTypes.Cluster:
                    ret = new Cluster(pKey, iD, name, this);
                    break;

                case DeviceTypes.VXSwitch:
                case DeviceTypes.SERVICE:
                case DeviceTypes.Trace:
                case DeviceTypes.Media:
                case DeviceTypes.ACDCode:
                case DeviceTypes.VDN:
                case DeviceTypes.VDNGrp:
                case DeviceTypes.Routes:
                case DeviceTypes.RoutesGrp:
                case DeviceTypes.RouterDevice:
                case DeviceTypes.RouteTable:
                case DeviceTypes.RouterDeviceGrp:
                case DeviceTypes.RouterQueueGrp:
                case DeviceTypes.RouterQueue:
                case DeviceTypes.Supervisor:
                case DeviceTypes.CustomerSrvGrp:
                case DeviceTypes.CustomerSrv:
                // These listed types, and any unlisted value, log an error and fail a debug
                // assertion; ret stays null, so nothing is registered and null is returned.
                default:
                    Logger.Log(Level.ERROR, "Unknown Device Type: " + type.ToString());
                    Debug.Assert(false, "Unknown device type");
                    break;
                // CTIAppServer and Site fall through silently and return null without logging.
                case DeviceTypes.CTIAppServer:
                case DeviceTypes.Site:
                    break;
            }
            
            // Devices with an empty key are returned but never stored in the lookup.
            if (ret != null && ret.PKey != Guid.Empty)
            {
                Device existing = GetDeviceByPkey(ret.PKey);
                // If this exact instance is already stored, nothing changes. If another device
                // holds the key, it is removed first so that Add does not throw on the duplicate;
                // e.g. creating key K twice leaves only the second instance under K.
                if (existing != ret)
                {
                    if (existing != null)
                        m_DeviceByPkey.Remove(ret.PKey);
                    m_DeviceByPkey.Add(ret.PKey, ret);
                }
            }

            return ret;
        }

        


        #endregion

        public ConversationTracker CallTracker { get; set; }

        /// <summary>
        /// Set when the manager is constructed; it changes only through the setter or
        /// SetAllMediaServersTime.
        /// </summary>
        DateTime currentTime = DateTime.Now;
        public DateTime CurrentTime { 
            set { currentTime = value; }
            get { return currentTime; } 
        }
        /// <summary>
        /// The media name is ignored: every media server reports the same time.
        /// </summary>
        public DateTime GetACDTimeByMedia(string Media)
        {
            return CurrentTime;
        }
        public DateTime GetSMDRTimeByMedia(string Media)
        {
            return CurrentTime;
        }
        /// <summary>
        /// The record is ignored as well, so record timestamps never affect this value.
        /// </summary>
        public DateTime GetCurrentTime(IRecord record)
        {
            return CurrentTime;
        }

        public void SetAllMediaServersTime(DateTime time)
        {
            CurrentTime = time;
        }

        /// <summary>
        /// No-op: no callback creators are stored, so RaiseGenerateCallback has nothing to call.
        /// </summary>
        public void RegisterCallbackCreator(CreateCallbackHandler newDelegate)
        {
        }

        public void RaiseGenerateCallback(BaseRecord callbackRecord)
        {
        }

        /// <summary>
        /// The base. qualifier is needed because this method has the same name and signature;
        /// without it the call would recurse into itself.
        /// </summary>
        public void AddANI(Guid pKey, string iD, string name)
        {
            base.AddANI(pKey, iD, name);
        }

        public void AddTrunk(Guid pKey, string mediaServer, string iD, string name)
        {
            base.AddTrunk(pKey, mediaServer, iD, name);
        }

        public void AddQueue(Guid pKey, string mediaServer, string dial, string iD, string name)
        {
            base.AddQueue(pKey, mediaServer, dial, iD, name);
        }
    }
}
