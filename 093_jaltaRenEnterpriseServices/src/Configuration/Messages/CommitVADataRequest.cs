/*
 * Carries a DSVA change set to be committed, set through the constructor or the DataChangeSet
 * property. Unlike AquireVADataJobResponse, it holds the data set object directly rather than as
 * an XML string.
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
    public class CommitVADataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Private Member

        private DSVA m_dataChangeSet;

        #endregion
        #region Public Properties
        public DSVA DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { m_dataChangeSet = value; }
        }

        #endregion

        #region Constructors
        public CommitVADataRequest()
        {
        }

        /// <summary>
        /// Stores the given reference, null included.
        /// </summary>
        public CommitVADataRequest(DSVA changeSet)
        {
            m_dataChangeSet = changeSet;
        }
        #endregion
    }
}
