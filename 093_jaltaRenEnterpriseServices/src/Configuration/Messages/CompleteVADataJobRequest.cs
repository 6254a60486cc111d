/*
 * Carries the WorkItemData of a VA data job in the completion request. The work item is the only
 * payload and stays null until it is assigned.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Tools;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class CompleteVADataJobRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Private Members
        private WorkItemData m_workItem;
        #endregion
        #region Public Properties
        /// <summary>
        /// Uses the same WorkItemData type that AquireVADataJobResponse returns.
        /// </summary>
        public WorkItemData WorkItem
        {
            get { return m_workItem; }
            set { m_workItem = value; }
        }
        #endregion
        #region Constructors
        public CompleteVADataJobRequest()
        {
        }
        #endregion
    }
}
