/*
 * Models call-accounting subscribers and the groups that contain them, both loaded from the cached
 * site dataset. A subscriber loads its plan and the voice extensions it owns, keyed by each
 * extension's MakeKey value. A group loads its member subscribers through the device manager and
 * sets each one's SubscriberGrp back-reference to itself. Members the manager cannot return are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class Subscriber : Device
    {
        private Dictionary<string, Extn> m_VoiceExtns;
        /// <summary>
        /// Set only by Load, and only when the subscriber row names a plan.
        /// </summary>
        private SubscriberPlan m_SubscriberPlan;

        #region Properties

        public Dictionary<string, Extn> VoiceExtns
        {
            get { return m_VoiceExtns; }
        }

        /// <summary>
        /// Assigned by SubscriberGrp.Load when this subscriber is put into that group.
        /// </summary>
        public SubscriberGrp SubscriberGrp
        {
            get;
            set;
        }

        public SubscriberPlan SubscriberPlan
        {
            get { return m_SubscriberPlan; }
        }

        #endregion

        #region Constructors

        public Subscriber(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.Subscriber, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_VoiceExtns = new Dictionary<string, Extn>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the subscriber plan and the voice Extns.
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // Starts true, so a missing dataset or subscriber row still counts as success; only an
            // exception returns false.
            bool retVal = true;
            try
            {
                // Without the dataset nothing is loaded, and the existing plan and extensions are
                // kept.
                if (Global.YoursiteDS != null)
                {
                    DSYourSite.tblConfig_CA_SubscriberRow sr = Global.YoursiteDS.tblConfig_CA_Subscriber.FindByPkey(PKey);
                    if (sr != null)
                    {
                        // A null plan key leaves m_SubscriberPlan as it was, including any plan
                        // from an earlier load.
                        if (!sr.IsFKSubscriberPlanNull())
                        {
                            m_SubscriberPlan = DeviceManager.GetSubscriberPlan(sr.FKSubscriberPlan);
                        }
                    }
                    else
                    {
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(Level.Debug,
                                "Can't Find Subscriber Row for Subscriber: {0}",
                                PKey);
                        }
                    }

                    // Cleared before the rebuild so that extensions removed from the subscriber
                    // disappear on reload.
                    m_VoiceExtns.Clear();
                    foreach (DataRow dr in Global.YoursiteDS.tblConfig_CA_SubscriberExtensionMembers.Select(string.Format("FKSubscriber = '{0}'", PKey)))
                    {
                        DSYourSite.tblConfig_CA_SubscriberExtensionMembersRow sem = (DSYourSite.tblConfig_CA_SubscriberExtensionMembersRow)dr;
                        DSYourSite.tblConfig_ExtensionRow er = Global.YoursiteDS.tblConfig_Extension.FindByPkey(sem.FKExtension);
                        if (er != null)
                        {
                            // Extensions on nodes that are not voice media are skipped without
                            // logging.
                            if (DeviceManager.IsVoiceMedia(er.tblEnterpriseConfig_NodeRow.NodeID.ToString()))
                            {
                                Extn extn = DeviceManager.GetExtn(er.tblEnterpriseConfig_NodeRow.NodeID.ToString(), er.Reporting);
                                if (extn != null)
                                {
                                    // An extension listed twice is kept once, instead of making
                                    // Add throw.
                                    if (!m_VoiceExtns.ContainsKey(extn.MakeKey()))
                                    {
                                        m_VoiceExtns.Add(extn.MakeKey(), extn);
                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.Warning,
                                        "Could not find Extn: {0}:{1} for Subscriber: {2}",
                                        er.FKNode, er.Reporting, ID);
                                }
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warning,
                                "Could not find Extn Row: {0} for Subscriber: {1}",
                                sem.FKExtension, ID);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retVal = false;
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            return retVal;
        }
        #endregion
    }

    public class SubscriberGrp : Device
    {
        private Dictionary<string, Subscriber> m_Subscribers;

        #region Properties

        public Dictionary<string, Subscriber> Subscribers
        {
            get { return m_Subscribers; }
        }
        #endregion

        #region Constructors

        public SubscriberGrp(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.SubscriberGroup, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_Subscribers = new Dictionary<string, Subscriber>();
        }

        #endregion

        #region Methods
        public override bool Load()
        {
            // Becomes true only when the whole member scan finishes without an unhandled
            // exception.
            bool retVal = false;

            try
            {
                m_Subscribers.Clear();
                // Selects the membership rows whose FKSubscriberGroup equals this group's PKey.
                // Each row's parent subscriber row supplies the Reporting value used to look up
                // the subscriber device.
                foreach (DSYourSite.tblConfig_CA_SubscriberGroup_MembersRow r in
                    (DSYourSite.tblConfig_CA_SubscriberGroup_MembersRow[])Global.YoursiteDS.tblConfig_CA_SubscriberGroup_Members.Select(
                    string.Format("'{0}' = FKSubscriberGroup", PKey)))
                {
                    DSYourSite.tblConfig_CA_SubscriberRow sr = r.tblConfig_CA_SubscriberRow;
                    Subscriber sub = DeviceManager.GetSubscriber(sr.Reporting);
                    if (sub != null)
                    {
                        // The back-reference is set before Add, so a subscriber whose ID is
                        // already present still points to this group.
                        sub.SubscriberGrp = this;
                        try
                        {
                            m_Subscribers.Add(sub.ID, sub);
                        }
                        catch (ArgumentException ane)
                        {
                            // A duplicate ID is logged and skipped so that the remaining members
                            // still load.
                            Logger.Log(Level.Error, "{0} {1}", ane.Message, ane.StackTrace);
                        }
                    }
                }

                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            return retVal;
        }
        #endregion
    }
}
