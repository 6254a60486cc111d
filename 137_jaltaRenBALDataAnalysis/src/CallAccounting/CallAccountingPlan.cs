/*
 * Abstract call-accounting plan that holds a name, a device statistics manager, digit-pattern
 * roots for outbound, inbound and internal calls, an outbound digit tree, and per-DNIS rate and
 * call-type lookups. The constructor creates both DNIS dictionaries empty, and subclasses fill
 * them and the pattern roots. buildDigitTree flattens a pattern hierarchy into the tree, and the
 * two DNIS getters resolve a DNIS record by its key.
 */
using System;
using System.Collections.Generic;
using jaltaRen.DigitTree;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Framework.Common;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
	public abstract class CallAccountingPlan : CAEntityBase
	{
		#region Fields(Protected)

		protected DigitNode<DigitPattern> m_OutboundTree;
		protected DigitPattern m_OutboundPatternRoot;
		protected DigitPattern m_InboundPatternRoot;
		protected DigitPattern m_InternalPatternRoot;
		protected Dictionary<System.Guid, Rate> m_DNISRateLookup;
		protected Dictionary<System.Guid, CallType> m_DNISCallTypeLookup;
		protected string m_Name;
        protected StatisticMgr m_DeviceMgr;
		protected int m_MinDurationToCost;
		#endregion

		#region Properties(Public)

		public string Name
		{
			get { return m_Name; }
		}

		public DigitNode<DigitPattern> OutboundTree
		{
			get { return m_OutboundTree; }
		}

		public DigitPattern OutboundPatternRoot
		{
			get { return m_OutboundPatternRoot; }
		}

		public DigitPattern InboundPatternRoot
		{
			get { return m_InboundPatternRoot; }
		}

		public DigitPattern InternalPatternRoot
		{
			get { return m_InternalPatternRoot; }
		}

		public int MinDurationToCost
		{
			get { return m_MinDurationToCost; }
		}
		#endregion

		#region Methods(Protected)

		protected CallAccountingPlan(System.Guid pkey, string name, StatisticMgr deviceMgr)
		{
			m_PKey = pkey;
			m_Name = name;
            m_DeviceMgr = deviceMgr;
			m_DNISCallTypeLookup = new Dictionary<Guid, CallType>();
			m_DNISRateLookup = new Dictionary<Guid, Rate>();
		}

		/// <summary>
		/// Walks the hierarchy depth-first, upper-casing and joining patterns along the path. A
		/// leaf is inserted under its full prefix and returns true. A child that has children
		/// returns false and is then inserted under its own joined pattern after its descendants.
		/// Example: aPattern "9" with one childless child "1" inserts "91". The root's own Pattern
		/// is not added; the caller supplies it in aPattern.
		/// </summary>
		protected bool buildDigitTree(DigitNode<DigitPattern> digitNode, DigitPattern digitPattern, string aPattern)
		{
			string pattern = aPattern.ToUpperInvariant();
			List<DigitPattern> children = digitPattern.GetChildren();
			bool leafNode = false;

			if (children.Count > 0)
			{
				for (int i = 0; i < children.Count; i++)
				{
					if (!buildDigitTree(digitNode, children[i], pattern + children[i].Pattern.ToUpperInvariant()))
					{
						digitNode.Insert(pattern + children[i].Pattern.ToUpperInvariant(), children[i]);
					}
				}
			}
			else
			{
				digitNode.Insert(pattern, digitPattern);
				leafNode = true;
			}
			return leafNode;
		}

		#endregion

		#region Methods(Public)
		/// <summary>
		/// Returns null for a null DNIS or for a key with no entry, so callers must handle a
		/// missing rate.
		/// </summary>
		public Rate GetDNISRate(DNISDigits dnis)
		{
			if (dnis == null || !m_DNISRateLookup.ContainsKey(dnis.PKey))
				return null;

			return m_DNISRateLookup[dnis.PKey];
		}

		public CallType GetDNISCallType(DNISDigits dnis)
		{
			if (dnis == null || !m_DNISCallTypeLookup.ContainsKey(dnis.PKey))
				return null;

			return m_DNISCallTypeLookup[dnis.PKey];
		}
		#endregion
	}
}
