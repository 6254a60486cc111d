using System;
using System.Collections.Generic;
using System.Data;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.CallAccounting;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class TrunkGrp : Device
    {
        /// <summary>
        /// Let's you access all the trunks contained in this trunk group
        /// </summary>
        public Dictionary<String, Trunk> Trunks
        {
            get;
            private set;
        }
        /// <summary>
        /// DetailCarrierPlan that has been assigned to this TrunkGroup's media
        /// </summary>
        public CarrierPlan CarrierPlan
        {
            get;
            set;
        }
        /// <summary>
        /// True if the trunkGroup is intraswitch
        /// </summary>
        public bool IsIntraSwitch
        {
            get;
            set;
        }
        /// <summary>
        /// True if call costing is able to be turned on
        /// for this trunk group
        /// </summary>
        public bool IsCostingEnabled
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pKey">Key in config DB for config data   eg. tblConfig_SwitchClusterDevice</param>
        /// <param name="mediaServer">Media server the device is on</param>
        /// <param name="iD">mediaServer Assigned ID </param>
        /// <param name="name">Friendily name of Device</param>
        /// <param name="deviceMgr">Device manager the device belongs to</param>
        public TrunkGrp(Guid pKey, MediaServer mediaServer, String iD, String name, jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr deviceMgr)
            : base(DeviceTypes.TrunkGroup, pKey, mediaServer, iD, name, deviceMgr)
        {
            Trunks = new Dictionary<string, Trunk>();
            IsCostingEnabled = true;
        }
        /// <summary>
        /// Loads device configuration from DB
        /// </summary>
        /// <returns>Always false</returns>
        public override bool Load()
        {
            try
            {
                DSYourSite.tblConfig_TrunkGroupRow tgRow = Global.YoursiteDS.tblConfig_TrunkGroup.FindByPkey(PKey);

                if (tgRow != null)
                {
                    IsIntraSwitch = tgRow.CallCosting_IsIntraSwitch;
                    // Costing defaults to enabled in the constructor. Only a config row can turn
                    // it off.
                    IsCostingEnabled = !tgRow.CallCosting_DoNotCostCalls;
                    try
                    {
                        // A carrier plan failure is logged on its own, so trunk membership still
                        // loads.
                        if (!tgRow.IsCallCosting_OutboundCarrierPlanNull())
                        {
                            CarrierPlan = DeviceManager.GetCarrierPlan(tgRow.CallCosting_OutboundCarrierPlan);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
                    }
                }

                Trunks.Clear();

                // create Trunks list associated with TrunkGrp
                foreach (DSYourSite.tblConfig_TrunkGroupMembersRow dr in Global.YoursiteDS.tblConfig_TrunkGroupMembers.Select(String.Format("'{0}' = FKTrunkGroup", PKey)))
                {
                    Trunk tt = DeviceManager.GetDeviceByPkey(dr.FKTrunk) as Trunk;

                    if (tt!=null)
                    {
                        try
                        {
                            // Only a null key is caught here. A duplicate key throws
                            // ArgumentException, which reaches the outer catch and stops loading
                            // the remaining members.
                            Trunks.Add(tt.MakeKey(), tt);
                        }
                        catch (ArgumentNullException ex)
                        {
                            Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
            // Load reports false even when it succeeds, so callers cannot rely on the return
            // value.
            return false;
        }
    }
}
