/*
 * Holds one queue's settings for a node. The node ID is fixed at construction, and LoadAttributes
 * copies the reporting number, name, dialable number and queue type from a configuration row.
 * Callers set and clear the Valid flag. ToString joins the node and reporting number; for example,
 * node 3 with reporting "P100" gives "3-P100".
 */
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Services.Collector
{
    public class CollectorQueue
    {
        protected int m_node = -1;
        protected string m_reporting;
        protected string m_name;
        protected string m_dialable;
        /// <summary>
        /// Set by LoadAttributes and readable only by this class and derived classes.
        /// </summary>
        protected bool m_bConfiguredForMitaiMonitoring;
        protected QueueType m_queueType;
        protected bool m_bValid = false;

        public CollectorQueue(int node)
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

        public bool Valid
        {
            get
            {
                return m_bValid;
            }
            set
            {
                m_bValid = value;
            }
        }

        /// <summary>
        /// Virtual so that derived queue types can read further columns from the same row.
        /// </summary>
        public virtual void LoadAttributes(DSYourSite.tblConfig_QueueRow queueRow)
        {
            m_reporting = queueRow.Reporting;
            m_name = queueRow.Name;
            m_dialable = queueRow.Dialable;
            // A plain enum cast, so a numeric value with no matching QueueType member is kept as
            // is rather than rejected.
            m_queueType = (QueueType)queueRow.QueueType;
            // True only when the row is active, real-time and enabled for MiTAI together; any one
            // flag being false clears it.
            m_bConfiguredForMitaiMonitoring = queueRow.isActive && queueRow.IsRealTime && queueRow.IsEnabledForMitai;
        }

        public override string ToString()
        {
            return string.Format("{0}-{1}", m_node, m_reporting);
        }
    }
}
