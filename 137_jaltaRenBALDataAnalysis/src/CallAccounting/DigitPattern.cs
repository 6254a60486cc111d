/*
 * Represents one node of a call-accounting digit-pattern tree. A node holds its digits, an
 * optional rate and call type, a toll-fraud flag and a flag that hides its digits in reports. Load
 * reads the node's row, resolves its parent, call type and rate through the statistic manager, and
 * links the node into its parent's children, so the tree grows as patterns load. GetDisplayDigits
 * walks from the root down to this node to rebuild a dialed string, leaving out hidden segments.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;


namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public class DigitPattern : CAEntityBase
    {
        private Rate m_Rate;
        private CallType m_CallType;

        private bool m_TollFraud;

        private bool m_HideInReports;

        private string m_Pattern;

        private DigitPattern m_Parent = null;
        /// <summary>
        /// Children are keyed by primary key, so a node is held at most once however many times it
        /// loads.
        /// </summary>
        private Dictionary<Guid, DigitPattern> m_Children;

        private Statistics.StatisticMgr m_DeviceMgr;

        public Rate Rate
        {
            get { return m_Rate; }
            set { m_Rate = value; }
        }

        public CallType CallType
        {
            get { return m_CallType; }
            set { m_CallType = value; }
        }

        public bool IsTollFraud
        {
            get { return m_TollFraud; }
            set { m_TollFraud = value; }
        }

        public bool HideInReports
        {
            get { return m_HideInReports; }
            set { m_HideInReports = value; }
        }
        public string Pattern
        {
            get { return m_Pattern; }
            set { m_Pattern = value; }
        }

        public DigitPattern Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public DigitPattern(Guid pkey, String pattern, Statistics.StatisticMgr deviceMgr)
        {
            m_PKey = pkey;
            m_Pattern = pattern;
            m_DeviceMgr = deviceMgr;
            m_Children = new Dictionary<Guid, DigitPattern>();
        }

        /// <summary>
        /// Sets the parent link only. The node is not added to the parent's children here; Load
        /// does that.
        /// </summary>
        public DigitPattern(Guid pkey, String pattern, DigitPattern parent, Statistics.StatisticMgr deviceMgr)
            : this(pkey, pattern, deviceMgr)
        {
            m_Parent = parent;
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the child map.
        /// </summary>
        public List<DigitPattern> GetChildren()
        {
            return new List<DigitPattern>(m_Children.Values);
        }

        /// <summary>
        /// Collects this node and its ancestors, then walks them root first, treating each
        /// pattern's length as the next segment of the routing digits. Example: a chain root "" →
        /// "9" (hidden) → "1416" with routing digits "914165551234". The root adds nothing, "9" is
        /// stripped without being printed, "1416" is printed and stripped, and "5551234" is
        /// appended, giving "14165551234". Only pattern lengths are used, not their contents.
        /// </summary>
        public string GetDisplayDigits(string routingDigits)
        {
            List<DigitPattern> parentDigitPatternList = new List<DigitPattern>();
            parentDigitPatternList.Add(this);
            DigitPattern parent = this;
            while (parent.Parent != null)
            {
                parent = parent.Parent;
                parentDigitPatternList.Add(parent);
            }

            string printDigits = string.Empty;
            int index = parentDigitPatternList.Count - 1;

            for (int i = index; i >= 0; i--)
            {
                // A segment longer than the digits left stops the walk, and the unconsumed digits
                // are appended unchanged.
                if (parentDigitPatternList[i].Pattern.Length > routingDigits.Length)
                {
                    break;
                }
                if (parentDigitPatternList[i].HideInReports == false)
                {
                    printDigits += routingDigits.Substring(0, parentDigitPatternList[i].Pattern.Length);
                }
                if (parentDigitPatternList[i].Pattern.Length > 0)
                {
                    routingDigits = routingDigits.Substring(parentDigitPatternList[i].Pattern.Length);
                }
            }
            return printDigits + routingDigits;
        }

        public bool Load()
        {
            bool loaded = false;

            try
            {
                var row = Devices.Global.YoursiteDS.tblConfig_CA_DigitPatterns.FindByPkey(PKey);

                if (row != null)
                {
                    // Reset on every load; only the property setter turns it on.
                    m_HideInReports = false;
                    m_Pattern = row.Pattern;
                    m_TollFraud = row.IsTollFraud;

                    // Each foreign key is nullable and is checked first, because reading a null
                    // column from a typed DataSet row throws. With no parent key, an earlier
                    // parent link is kept as is.
                    if (!row.IsFKParentNull())
                    {
                        m_Parent = m_DeviceMgr.GetCreateDigitPattern(row.FKParent);
                        m_Parent.AddToChildren(this);
                    }
                    if (!row.IsFKCallTypeNull())
                    {
                        m_CallType = m_DeviceMgr.GetCreateCallType(row.FKCallType);
                    }
                    if (!row.IsFKRateNull())
                    {
                        m_Rate = m_DeviceMgr.GetCreateRate(row.FKRate);
                    }
                    loaded = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.BULLET, "{0} {1}", e.Message, e.StackTrace);
            }
            return loaded;
        }

        private void AddToChildren(DigitPattern digitPattern)
        {
            if (!m_Children.ContainsKey(digitPattern.PKey))
            {
                m_Children.Add(digitPattern.PKey, digitPattern);
            }
        }
    }
}
