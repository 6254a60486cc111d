/*
 * Serializable record of an active entity: its name, ID and a focus flag.
 */
using System;

using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.ObjectModel.Profile
{
	[Serializable]
	public class ActiveEntity
	{
		#region Private Fields
		private string entityName;
		private System.Guid m_id;
		private bool m_focus;
		#endregion

		#region Public Properties

		public bool Focus
		{
			get { return m_focus; }
			set { m_focus = value; }
		}

		public System.Guid ID
		{
			get { return m_id; }
			set { m_id = value; }
		}

		public string EntityName
		{
			get { return entityName; }
			set { entityName = value; }
		}

		#endregion

		
		#region GetHashCode

		public override int GetHashCode()
		{
			return m_id.GetHashCode();
		}

        #endregion

        /// <summary>
        /// Equality and hash code use only ID. Two instances with different names or focus values
        /// are equal when their IDs match, which is how ActiveEntities drops duplicates.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ActiveEntity && m_id == ((ActiveEntity)obj).ID;
        }
	}
}
