/*
 * Returns the scheduled jobs as a list of WorkItemData.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Tools;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class GetAllScheduledVADataJobsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Private Members
        private List<WorkItemData> m_jobs;
        #endregion

        #region Public Properties
        public List<WorkItemData> Jobs
        {
            // Creates an empty list on the first read when none is set, so callers can Add without
            // checking for null. Setting null clears it, and the next read creates a new empty
            // list.
            get 
            {
                if (m_jobs == null)
                {
                    m_jobs = new List<WorkItemData>();
                }
                return m_jobs;
            }
            set { m_jobs = value; }
        }

        #endregion
        #region Constructors
        public GetAllScheduledVADataJobsResponse():
            base()
        {
        }
        #endregion
    }
}
