/*
 * Loads a carrier call-accounting plan from its configuration row. It fills the plan's inherited
 * fields in place: the name, the minimum costed duration, the three digit-pattern roots, an
 * outbound digit tree built from the outbound root, and per-DNIS call type and rate lookups.
 * Callers construct the plan and then call Load before using it.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public class CarrierPlan : CallAccountingPlan
    {
        public CarrierPlan(Guid pkey, string name, Statistics.StatisticMgr deviceMgr)
            : base(pkey, name, deviceMgr)
        {
        }

        /// <summary>
        /// Returns true only when the plan row is found and every step completes. An exception is
        /// logged and gives false, and any fields assigned before the failure keep their new
        /// values.
        /// </summary>
        public bool Load()
        {
            try
            {
                var row = Devices.Global.YoursiteDS.tblConfig_CA_CarrierPlan.FindByPkey(PKey);

                if (row != null)
                {
                    m_Name = row.Name;
                    m_MinDurationToCost = row.MinDurationToCost;

                    m_OutboundPatternRoot =
                        m_DeviceMgr.GetCreateDigitPattern(row.FKOutboundPatternRoot);

                    // A fresh tree is built on each call, so a reload doesn't mix with nodes from
                    // an earlier load. The outbound root has to be set first because it seeds the
                    // build.
                    m_OutboundTree = new DigitTree.DigitNode<DigitPattern>();
                    buildDigitTree(m_OutboundTree,
                        m_OutboundPatternRoot,
                        m_OutboundPatternRoot.Pattern);

                    m_InboundPatternRoot =
                        m_DeviceMgr.GetCreateDigitPattern(row.FKInboundPatternRoot);

                    m_InternalPatternRoot =
                        m_DeviceMgr.GetCreateDigitPattern(row.FKInternalPatternRoot);

                    DSYourSite.tblConfig_CA_CarrierPlanDNISRatesRow[] ccpRows =
                        (DSYourSite.tblConfig_CA_CarrierPlanDNISRatesRow[])
                            Devices.Global.YoursiteDS.tblConfig_CA_CarrierPlanDNISRates
                                .Select(string.Format("FKCarrier = '{0}'", PKey));

                    // Both lookups are cleared before refilling, so a second Load replaces the
                    // previous DNIS entries instead of adding to them.
                    m_DNISCallTypeLookup.Clear();
                    m_DNISRateLookup.Clear();

                    for (int i = 0; i < ccpRows.Length; i++)
                    {
                        m_DNISCallTypeLookup.Add(ccpRows[i].FKDNIS,
                            m_DeviceMgr.GetCreateCallType(ccpRows[i].FKCallType));

                        m_DNISRateLookup.Add(ccpRows[i].FKDNIS,
                            m_DeviceMgr.GetCreateRate(ccpRows[i].FKRate));
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.BULLET, "{0} {1}", e.Message, e.StackTrace);
            }
            // Returns false when the row is missing or the load fails.
            return false;
        }
    }
}
