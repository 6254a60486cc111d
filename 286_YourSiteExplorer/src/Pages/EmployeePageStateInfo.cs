/*
 * Holds page state for the employee page: the agents associated with the employee keyed by media
 * server ID, plus an associated account code and extension. ResetState sets these back to an empty
 * dictionary and nulls. ID always returns Guid.Empty, because m_id is never assigned after its
 * initializer.
 */
#region using
using System;
using System.Collections.Generic;
using bo = jaltaRen.Configuration.BusinessObjects;
using com = jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using ci = jaltaRen.Framework.Common.Interfaces;
using boMedia = jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.Properties;

#endregion

namespace YourSiteExplorer.Pages
{
    public class EmployeePageStateInfo : IPageStateInfo, ci.IUniqueID
    {
        #region private members
        private System.Guid m_id = System.Guid.Empty;
        #endregion


        #region public properties
        public System.Collections.Generic.Dictionary<System.Guid, jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent> AssociatedAgentsByMediaServer
        {
            get
            {
                // The getter recreates the dictionary if a caller set it to null, so readers never
                // get null back; the setter stores whatever is passed, including null.
                if (m_associatedAgentsByMediaServer == null)
                {
                    m_associatedAgentsByMediaServer = new Dictionary<Guid, boMedia.Agent>();
                }
                return m_associatedAgentsByMediaServer;
            }
            set
            {
                m_associatedAgentsByMediaServer = value;
            }
        }
        private Dictionary<System.Guid, jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent> m_associatedAgentsByMediaServer = new Dictionary<System.Guid, boMedia.Agent>();

        public bo.AccountCode AssociatedAccountCode
        {
            get { return m_associatedAccountCode; }
            set { m_associatedAccountCode = value; }
        }
        private bo.AccountCode m_associatedAccountCode;
        public bo.Extension AssociatedExtension
        {
            get { return m_associatedExtension; }
            set { m_associatedExtension = value; }
        }
        private bo.Extension m_associatedExtension;

        #endregion

        #region IPageStateInfo Members

        public void ResetState()
        {
            // Replaces the dictionary with a new one rather than clearing it, so a dictionary
            // handed out earlier keeps its entries.
            m_associatedAgentsByMediaServer = new Dictionary<Guid, boMedia.Agent>();
            m_associatedExtension = null;
            m_associatedAccountCode = null;
        }

        #endregion

        #region IUniqueID Members

        public Guid ID
        {
            get
            {
                return m_id;
            }
        }

        #endregion
    }
}
