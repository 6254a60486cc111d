using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Keeps one RecordedNode for each media server of the site configuration and hands out its
    /// call recorder (EnterpriseHelper starts it, loads it and pulses it; EnterpriseServer's
    /// recorder host asks it for a media server's recorder).
    /// </summary>
    internal class CallRecordingMgr
    {
        private readonly Dictionary<Guid, RecordedNode> m_nodes = new Dictionary<Guid, RecordedNode>();
        private bool m_started;

        internal void Load(DSYourSite ds)
        {
            lock (m_nodes)
            {
                foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in ds.tblEnterpriseConfig_Node.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;

                    RecordedNode node;
                    if (!m_nodes.TryGetValue(row.Pkey, out node))
                        m_nodes[row.Pkey] = node = new RecordedNode(row.Pkey);
                    node.Load(ds);
                }

                foreach (Guid gone in m_nodes.Keys.Where(k => ds.tblEnterpriseConfig_Node.FindByPkey(k) == null).ToList())
                {
                    (m_nodes[gone].Recorder as IDisposable)?.Dispose();
                    m_nodes.Remove(gone);
                }
            }
        }

        internal void Start()
        {
            m_started = true;
        }

        internal void Stop()
        {
            m_started = false;
        }

        /// <summary>
        /// Connects the recorders that are not connected yet (each node throttles its attempts).
        /// </summary>
        internal void Pulse()
        {
            if (!m_started)
                return;

            List<RecordedNode> nodes;
            lock (m_nodes)
                nodes = m_nodes.Values.ToList();

            foreach (RecordedNode node in nodes)
                node.Connect();
        }

        internal ICallRecorder GetRecorderFor(Guid aMediaServerId)
        {
            lock (m_nodes)
            {
                RecordedNode node;
                return m_nodes.TryGetValue(aMediaServerId, out node) ? node.Recorder : null;
            }
        }
    }
}
