/*
 * Groups the voice media servers of one cluster and searches them for agents and extensions by
 * dialable number. Load rebuilds the server set from the cached node configuration table.
 * FindAgent and FindExtn only read that set, so they return null until Load has added a server
 * that holds the number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using DeviceType = jaltaRen.BAL.DeviceTypes;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class Cluster : Device
    {
        /// <summary>
        /// Media servers of this cluster keyed by their ID; filled only by Load.
        /// </summary>
        private readonly Dictionary<string, MediaServer> m_Medias;

        public Cluster(Guid pKey, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceType.Cluster, pKey, null, iD, name, deviceMgr)
        {
            m_Medias = new Dictionary<string, MediaServer>();
        }

        /// <summary>
        /// Returns true when loading succeeded, false otherwise.
        /// </summary>
        public override bool Load()
        {
            var retVal = false;

            try
            {
                // Cleared first so a reload drops servers that are no longer in the cluster; if
                // Add below throws on a duplicate ID, the catch returns false and the servers
                // added before it stay.
                m_Medias.Clear();
                foreach (DSYourSite.tblEnterpriseConfig_NodeRow r in (DSYourSite.tblEnterpriseConfig_NodeRow[])
                    Global.YoursiteDS.tblEnterpriseConfig_Node.Select(string.Format("FKClusterName = '{0}'", PKey)))
                {
                    // Keeps only current voice nodes, and leaves out management nodes even when
                    // they count as voice media.
                    if (!r.IsHistorical && MediaTypeHelper.IsVoiceMedia((NodeTypes)r.NodeType) && ((NodeTypes)r.NodeType != NodeTypes.ManagementNode))
                    {
                        MediaServer med = DeviceManager.GetMedia(r.NodeID.ToString());
                        // Nodes for which the device manager has no server are skipped without
                        // failing the load.
                        if (med != null)
                        {
                            m_Medias.Add(med.ID, med);
                        }
                    }
                }
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "{0} {1}", e.Message, e.StackTrace);
            }
            return retVal;
        }

        /// <summary>
        /// Scans the servers and returns the first agent found under dialable, or null when none
        /// has it; FindExtn works the same way over each server's Extns.
        /// </summary>
        public Agent FindAgent(string dialable)
        {
            Agent retVal = null;

            foreach (IMedia media in m_Medias.Values)
            {
                if (media.Agents.ContainsKey(dialable))
                {
                    retVal = media.Agents[dialable];
                    break;
                }
            }

            return retVal;
        }

        public Extn FindExtn(string dialable)
        {
            Extn retVal = null;

            foreach (IMedia media in m_Medias.Values)
            {
                if (media.Extns.ContainsKey(dialable))
                {
                    retVal = media.Extns[dialable];
                    break;
                }
            }

            return retVal;
        }
    }
}
