/*
 * Serializable value type that records a grid row's key, whether it is collapsed, and a Hashtable
 * for nested states. Because it is a struct, a copy read from a Hashtable is independent, so a
 * changed IsCollapsed must be stored back. The inner Hashtable reference, however, is shared by
 * every copy.
 */
namespace jaltaRen.WinForms.Monitors
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	using Xceed.Grid;

	[Serializable]
	public struct DetailGridState
	{
		private object m_pKey;
		private bool m_isCollapsed;
		private Hashtable m_detailGridStates;

		public DetailGridState(object key, bool isCollapsed, Hashtable columnStates, Hashtable detailGridStates)
		{
			this.m_pKey = key;
			this.m_isCollapsed = isCollapsed;
			this.m_detailGridStates = detailGridStates;
        }

		public DetailGridState(object key, bool isCollapsed, Hashtable columnStates)
		{
			this.m_pKey = key;
			this.m_isCollapsed = isCollapsed;
			this.m_detailGridStates = new Hashtable();
		}

		/// <summary>
		/// The key-only form starts collapsed and has an empty nested table.
		/// </summary>
		public DetailGridState(object key)
		{
			this.m_pKey = key;
			this.m_isCollapsed = true;
			this.m_detailGridStates = new Hashtable();
		}

		public object Pkey
		{
			get
			{
				return this.m_pKey;
			}
			set
			{
				this.m_pKey = value;
			}
		}

		public bool IsCollapsed
		{
			get
			{
				return this.m_isCollapsed;
			}
			set
			{
				this.m_isCollapsed = value;
			}
		}

		public Hashtable DetailGridStates
		{
			get
			{
				return this.m_detailGridStates;
			}
			set
			{
				this.m_detailGridStates = value;
			}
		}

	}
}
