/*
 * Holds one queue's identity on a given node, filled from a queue configuration row, and formats
 * it as node-reporting text.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using QueueType = jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType;
namespace jaltaRen.MitaiProxyServer
{
    public class MitaiQueue
    {
        protected int m_node;
        protected string m_reporting;
        protected string m_name;
        protected string m_dialable;
        /// <summary>
        /// True only when the row is active, real-time and enabled for MiTAI; it is protected, so
        /// subclasses can read it.
        /// </summary>
        protected bool m_bConfiguredForMitaiMonitoring;
        protected QueueType m_queueType;

        /// <summary>
        /// Only the node is set here; ID, Name, Dialable and QueueType stay null or default until
        /// LoadAttributes runs.
        /// </summary>
        public MitaiQueue(int node)
        {
            m_node = node;
        }

        public int Node
        {
            get
            {
                return m_node;
            }
        }

        public string ID
        {
            get
            {
                return m_reporting;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public string Dialable
        {
            get
            {
                return m_dialable;
            }
        }

        public QueueType QueueType
        {
            get
            {
                return m_queueType;
            }
        }

        /// <summary>
        /// Virtual, so subclasses can read more columns; QueueType is a direct cast of the row's
        /// integer value.
        /// </summary>
        public virtual void LoadAttributes(DSYourSite.tblConfig_QueueRow queueRow)
        {
            m_reporting = queueRow.Reporting;
            m_name = queueRow.Name;
            m_dialable = queueRow.Dialable; 
            m_queueType = (QueueType)queueRow.QueueType;
            m_bConfiguredForMitaiMonitoring = queueRow.isActive && queueRow.IsRealTime && queueRow.IsEnabledForMitai;
        }

        /// <summary>
        /// For example, node 3 with reporting P100 gives 3-P100.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}-{1}", m_node, m_reporting);
        }
    }
}
