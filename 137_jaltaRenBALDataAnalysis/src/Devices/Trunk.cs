using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.CallAccounting;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class Trunk : Device
    {
        /// <summary>
        /// True if trunk is exclusively vmail trunk
        /// </summary>
        private bool m_voiceMailTrunk;
        /// <summary>
        /// TrunkGroups that contain this trunk
        /// </summary>
        List<TrunkGrp> m_TrunkGroups;
        /// <summary>
        /// True if trunk is exclusively vmail trunk
        /// </summary>
        public bool VoiceMailTrunk
        {
            get
            {
                return m_voiceMailTrunk;
            }
        }
        /// <summary>
        /// TrunkGroups that contain this trunk
        /// </summary>
        public List<TrunkGrp> TrunkGroups
        {
            get
            {
                return m_TrunkGroups;
            }
        }
        /// <summary>
        /// True if the first trunkgroup this trunk is a member of is
        /// flagged as being intraswitch, or if the trunk is one of the
        /// reserved intraswitch IDs.  If there are no trunk groups
        /// will return false.
        /// </summary>
        public bool IsIntraSwitch
        {
            get
            {
                // initialize to false
                bool RetVal = false;

                TrunkGrp tg = null;

                // this should be containing 1 trunkGroup
                if (m_TrunkGroups.Count > 0)
                {
                    tg = m_TrunkGroups[0];

                }

                if (tg != null)
                {
                    // set the return value
                    RetVal = tg.IsIntraSwitch;
                }
                // These fixed IDs count as intraswitch whatever flag is set on the trunk group.
                if ("999" == ID || "9999" == ID || "X9999" == ID || "X999" == ID)
                    RetVal = true; //if RTA is 999 - set this as intraswitch
                return RetVal;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pKey">Key in config DB for config data   eg. tblConfig_SwitchClusterDevice</param>
        /// <param name="mediaServer">Media server the device is on</param>
        /// <param name="iD">mediaServer Assigned ID </param>
        /// <param name="name">Friendily name of Device</param>
        /// <param name="deviceMgr">Device manager the device belongs to</param>
        public Trunk(Guid pKey, MediaServer mediaServer, String iD, String name, jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr deviceMgr)
            : base(DeviceTypes.Trunk, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_TrunkGroups = new List<TrunkGrp>();
        }
        /// <summary>
        /// Loads device configuration from DB
        /// </summary>
        /// <returns>True on success</returns>
        public override bool Load()
        {
            bool retVal;
            retVal = base.Load();

            DSYourSite.tblConfig_TrunkRow tr = Global.YoursiteDS.tblConfig_Trunk.FindByPkey(PKey);

            if (tr != null)
            {
                // The group list is rebuilt only when the config row exists. Otherwise the groups
                // from the last load are kept.
                m_TrunkGroups.Clear();
                DSYourSite.tblConfig_TrunkGroupMembersRow[] memberRows = tr.GettblConfig_TrunkGroupMembersRows();
                for (int index = 0; index < memberRows.Length; ++index)
                {
                    // The cast throws if the pkey resolves to a device that is not a TrunkGrp.
                    // Unlike QueueGrp.Load, nothing here catches that.
                    TrunkGrp tg = (TrunkGrp)DeviceManager.GetDeviceByPkey(memberRows[index].FKTrunkGroup);

                    // if trunkGroup isn't instantiated yet, then try to get the DBRow for it and create one
                    if (tg == null)
                    {
                        DSYourSite.tblConfig_TrunkGroupRow tgRow = Global.YoursiteDS.tblConfig_TrunkGroup.FindByPkey(memberRows[index].FKTrunkGroup);

                        if (tgRow != null)
                        {
                            // A group with no node is created under an empty node name.
                            var nodeName = tgRow.IsFKNodeNull() ? String.Empty : tgRow.tblEnterpriseConfig_NodeRow.NodeID.ToString();
                            
                            tg = DeviceManager.GetCreateTrunkGrp(nodeName, tgRow.Reporting); // add TrunkGroup if it doesn't exist
                        }
                    }

                    if (tg != null)
                    {
                        m_TrunkGroups.Add(tg);
                    }
                }
            }
            // When VoiceMailTrunks is null, the flag keeps its previous value instead of being
            // reset.
            if (Global.VoiceMailTrunks!=null)
                m_voiceMailTrunk = Global.VoiceMailTrunks.Contains(MakeKey());
            return retVal;
        }
    }
}
