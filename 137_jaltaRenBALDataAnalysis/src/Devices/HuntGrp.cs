/*
 * Holds a hunt group's type and member extensions, which Load rebuilds from the cached hunt group
 * row and its member rows. Members are resolved to extension devices through the device manager
 * and kept keyed by each extension's MakeKey value.
 */
using jaltaRen.BAL.DataAnalysis.Interfaces;
using System;
using System.Collections.Generic;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class HuntGrp : Device
    {
        /// <summary>
        /// Live member map; the Extns property hands out this same instance, so callers see each
        /// reload.
        /// </summary>
        protected Dictionary<string, Extn> m_Extns;

        public Dictionary<string, Extn> Extns
        {
            get { return m_Extns; }
        }

        public HuntGroupType HuntGroupType { get; private set; }

        public HuntGrp(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.HuntGroup, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_Extns = new Dictionary<string, Extn>();
        }

        /// <summary>
        /// Returns false when loading fails; failures are also logged.
        /// </summary>
        public override bool Load()
        {
            try
            {
                // If no row matches PKey, reading r.Type throws, and the catch reports failure
                // with false.
                DSYourSite.tblConfig_HuntGroupRow r = Global.YoursiteDS.tblConfig_HuntGroup.FindByPkey(PKey);
                HuntGroupType = (HuntGroupType)r.Type;

                // Cleared only after the type is read, so a missing row leaves the earlier members
                // in place.
                m_Extns.Clear();

                foreach (DSYourSite.tblConfig_HuntGroupMembersRow mr in r.GettblConfig_HuntGroupMembersRows())
                {
                    // Member keys that resolve to no device, or to a device that is not an Extn,
                    // are skipped.
                    Extn extn = DeviceManager.GetDeviceByPkey(mr.FKExtension) as Extn;
                    if (extn != null)
                    {
                        string key = extn.MakeKey();

                        // A second member with the same key makes Add throw, which ends the load
                        // with false and a partly filled map.
                        m_Extns.Add(key, extn);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                return false;
            }

            return true;
        }
    }
}
