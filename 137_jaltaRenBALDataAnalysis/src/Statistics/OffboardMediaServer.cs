/*
 * A media server that, during Load, gathers the IP addresses of the front-end computers linked to
 * its node into SipEventSources before the base load runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class OffboardMediaServer : VoiceMediaServer
    {

        #region SipEventSources

        /// <summary>
        /// Null until Load runs; afterwards it holds a set of ComputerIP strings, which is empty
        /// when nothing matches.
        /// </summary>
        public HashSet<string> SipEventSources { get; private set; }

        public OffboardMediaServer(Guid pKey, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, iD, name, deviceMgr)
        {
        }

        public override bool Load()
        {
            SipEventSources = GetFrontEndSipList(PKey);
            return base.Load();
        }

        /// <summary>
        /// Makes two passes over the YoursiteDS tables. The first gathers FKComputer from each
        /// node-member row whose FKNode is pkey. The second adds ComputerIP for each computer row
        /// with AppTypeValue 32 whose Pkey is in that set. The HashSet drops repeated IPs, and the
        /// second pass is skipped when no members are found.
        /// </summary>
        public static HashSet<string> GetFrontEndSipList(Guid pkey)
        {
            var res = new HashSet<string>();
            var portalSettingIds = new HashSet<Guid>();
            foreach(var row in YoursiteDS.tblEnterpriseConfig_NodeMembers.Where(row => row.FKNode == pkey))
            {
                portalSettingIds.Add(row.FKComputer);
            }

                if (portalSettingIds.Count > 0)
                {
                    foreach(var row in YoursiteDS.tblEnterprise_Computer.Where(row => row.AppTypeValue== 32))
                    {
                        if (portalSettingIds.Contains(row.Pkey))
                        {
                            res.Add(row.ComputerIP);
                            if (Logger.ShouldLog(Level.VERBOSE))
                                Logger.Log(Level.VERBOSE, @"GetFrontEndSipList : For node {0} added FrontEnd Computer IP: {1}", pkey, row.ComputerIP);
                        }
                }
                }
            return res;
        }
    
        #endregion
    }
}
