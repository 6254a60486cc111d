/*
 * Loads a subscriber call-accounting plan. It reads the same name, minimum costed duration,
 * pattern roots, outbound digit tree and per-DNIS call type and rate lookups as the carrier plan.
 * It adds pricing values: a fixed cost, a fixed-cost markup, a simple percent markup and a cost
 * ceiling. Load fills the inherited fields in place and must run before the plan is used.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public class SubscriberPlan : CallAccountingPlan
    {
        private Decimal m_CostCeiling;
        private Decimal m_FixedCostMarkup;
        /// <summary>
        /// Unlike the other pricing values, this is a double rather than a decimal, so combining it
        /// with them needs an explicit conversion.
        /// </summary>
        private Double m_SimplePercentMarkup;
        private Decimal m_FixedCost;

        public Decimal FixedCost
        {
            get { return m_FixedCost; }
            set { m_FixedCost = value; }
        }

        public Decimal FixedCostMarkup
        {
            get { return m_FixedCostMarkup; }
            set { m_FixedCostMarkup = value; }
        }

        public Decimal CostCeiling
        {
            get { return m_CostCeiling; }
            set { m_CostCeiling = value; }
        }

        public Double SimplePercentMarkup
        {
            get { return m_SimplePercentMarkup; }
            set { m_SimplePercentMarkup = value; }
        }

        public SubscriberPlan(Guid pkey, string name, Statistics.StatisticMgr deviceMgr)
            : base(pkey, name, deviceMgr)
        {
        }

        /// <summary>
        /// Returns true only when the row exists and all steps finish. An exception is logged and
        /// gives false, and fields set before the failure keep their new values.
        /// </summary>
        public bool Load()
        {
            try
            {
                var row = Devices.Global.YoursiteDS.tblConfig_CA_SubscriberPlan.FindByPkey(PKey);

                if (row != null)
                {
                    m_FixedCost = row.FixedCost;
                    m_CostCeiling = row.CostCeiling;
                    m_FixedCostMarkup = row.FixedCostMarkup;
                    m_MinDurationToCost = row.MinDurationToCost;
                    m_Name = row.Name;
                    m_SimplePercentMarkup = row.SimplePercentMarkup;

                    // The outbound root is read before the tree is built because it is the tree's
                    // starting node and its pattern seeds the build.
                    m_OutboundPatternRoot =
                        m_DeviceMgr.GetCreateDigitPattern(row.FKOutboundPatternRoot);

                    m_OutboundTree = new DigitTree.DigitNode<DigitPattern>();
                    buildDigitTree(m_OutboundTree,
                        m_OutboundPatternRoot,
                        m_OutboundPatternRoot.Pattern);

                    m_InboundPatternRoot =
                        m_DeviceMgr.GetCreateDigitPattern(row.FKInboundPatternRoot);

                    m_InternalPatternRoot =
                        m_DeviceMgr.GetCreateDigitPattern(row.FKInternalPatternRoot);

                    // Cache the dnis to call types and dnis to rates
                    DSYourSite.tblConfig_CA_SubscriberPlanDNISRatesRow[] spdrRows =
                        (DSYourSite.tblConfig_CA_SubscriberPlanDNISRatesRow[])
                            Devices.Global.YoursiteDS.tblConfig_CA_SubscriberPlanDNISRates
                                .Select(string.Format("FKSubscriberPlan = '{0}'", PKey));

                    // Cleared first, so a reload replaces the previous DNIS entries instead of
                    // adding to them.
                    m_DNISCallTypeLookup.Clear();
                    m_DNISRateLookup.Clear();

                    // Each row adds one DNIS key to both lookups, pointing at its call type and
                    // its rate.
                    for (int i = 0; i < spdrRows.Length; i++)
                    {
                        m_DNISCallTypeLookup.Add(spdrRows[i].FKDNIS,
                            m_DeviceMgr.GetCreateCallType(spdrRows[i].FKCallType));

                        m_DNISRateLookup.Add(spdrRows[i].FKDNIS,
                            m_DeviceMgr.GetCreateRate(spdrRows[i].FKRate));
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.BULLET, "{0} {1}", e.Message, e.StackTrace);
            }
            // Returns false when the row is missing or the load throws.
            return false;
        }
    }

}
