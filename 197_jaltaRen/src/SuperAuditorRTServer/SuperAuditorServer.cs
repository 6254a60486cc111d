/*
 * Specialises the real-time server for auditor clients. Each connection gets its own
 * SuperAuditorClientProxy. Server start kicks off an asynchronous load of the auditor manager and
 * stop stops it. Removing a client first hands its session back to the manager and releases it.
 * The temporary-stats reset runs per client over each session's statistics manager.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.SuperAuditor;
using jaltaRen.Net.Sockets;
using jaltaRen.RTServer;
using jaltaRen.RTStream;

namespace jaltaRen.SuperAuditorRTServer
{
    public class SuperAuditorServer : jaltaRen.RTServer.RTServer
    {
        public SuperAuditorServer() : base(new RealTimeMessageMgr())
        {
        }

        public override void Start()
        {
            base.Start();
            SuperAuditorMgr.GetInstance().AsyncLoad();
        }

        public override void Stop()
        {
            base.Stop();
            SuperAuditorMgr.GetInstance().Stop();
        }

        protected override void RemoveClient(ClientHandler clientSocket)
        {
            RTClientProxy clientProxy = GetClient(clientSocket.Handle);
            if (clientProxy != null && clientProxy.ClientType == ClientType.eSuperAuditor)
            {
                SuperAuditorClientProxy saClientProxy = clientProxy as SuperAuditorClientProxy;
                // The manager drops the session first. ReleaseSession then makes the proxy's
                // worker stop and dispose it once its current message finishes.
                SuperAuditorMgr.GetInstance().RemoveStaleSession(saClientProxy.Session);
                saClientProxy.ReleaseSession();
            }

            base.RemoveClient(clientSocket);
        }

        protected override RTClientProxy CreateClient(ClientHandler clientSocket)
        {
            return new SuperAuditorClientProxy(this, new ServerMessagePool(), clientSocket);
        }

        protected override void ResetTemporaryStats()
        {
            m_lock.AcquireReaderLock(m_lockTimeout);
            try
            {
                // Every client comes from CreateClient, so each value is a
                // SuperAuditorClientProxy. The reader lock holds the client set steady during the
                // loop.
                foreach (SuperAuditorClientProxy clientProxy in m_clients.Values)
                {
                    // Sessions that are zooming have CanResetTemporaryStats cleared by their proxy
                    // and are skipped.
                    if (clientProxy != null && clientProxy.Session != null && clientProxy.Session.CanResetTemporaryStats && clientProxy.Session.StatisticMgr != null)
                    {
                        base.ResetTemporaryStats(clientProxy.Session.StatisticMgr);
                    }
                }
            }
            finally
            {
                m_lock.ReleaseReaderLock();
            }
        }
    }
}
