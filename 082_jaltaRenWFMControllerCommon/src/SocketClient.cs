/*
 * Wraps one connected client handler for a server-side data collector and keeps a heartbeat
 * running for it. The constructor captures the handler's handle and remote end point.
 * StartHeartBeat starts a timer whose callback Pulse asks the server to send a heartbeat for that
 * handle every HeartBeatInterval seconds, and ResetHeartBeat pushes the next pulse back by a full
 * interval. Send, the timer methods, Dispose and Pulse catch and log their own exceptions instead
 * of throwing them.
 */
using System;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;

namespace jaltaRen.WFM.Controller.Common
{
    /// <summary>
    /// SocketClient maintains connection and issues requests to the CM server
    /// </summary>
    public class SocketClient : IDisposable
    {
        #region Data Members

        #region References

        private SocketServerRTDataCollector m_Server = null;
        private Timer m_HeartBeatTimer = null;
        #endregion

        private int m_HeartBeatInterval = 0;
        private System.Net.EndPoint m_RemoteEndPoint;
        protected ClientHandler m_Handler = null;
        /// <summary>
        /// Copied from the handler at construction, so Pulse can still name the connection after
        /// Dispose has cleared m_Handler.
        /// </summary>
        protected long m_Handle = -1;

        #endregion Data Members

        #region Properties

        public SocketServerRTDataCollector Server { get { return m_Server; } }

        public ClientHandler Handler { get { return m_Handler; } }
        public int HeartBeatInterval { get { return m_HeartBeatInterval; } }
        public System.Net.EndPoint RemoteEndPoint { get { return m_RemoteEndPoint; } }
        #endregion

        #region Constructor

        /// <summary>
        /// The handler is dereferenced here to read Handle and RemoteEndPoint, so it must not be
        /// null.
        /// </summary>
        public SocketClient(SocketServerRTDataCollector server, ClientHandler handler, int heartBeatInterval)
        {
            m_Server            = server;
            m_Handler           = handler;
            m_Handle            = handler.Handle;
            m_HeartBeatInterval = heartBeatInterval;
            m_RemoteEndPoint    = handler.RemoteEndPoint;
        }


        /// <summary>
        /// Sends a message through the client handler
        /// </summary>
        public void Send( string msg )
        {
            try
            {
                m_Handler.Send( msg );
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString( )) );
            }
        }
        #endregion Constructor

        #region Client HeartBeat
        /// <summary>
        /// Initialize a timer to send and maintain the HeartBeat
        /// </summary>
        public void StartHeartBeat()
        {
            try
            {
                // The interval is in seconds and the timer takes milliseconds, so 30 gives a first
                // pulse after 30000 ms and then one every 30000 ms. The AutoResetEvent is the
                // timer state and reaches Pulse as its sender argument.
                TimerCallback timerDelegate = new TimerCallback(Pulse);
                AutoResetEvent autoEvent = new AutoResetEvent(false);
                m_HeartBeatTimer = new Timer(timerDelegate, autoEvent, m_HeartBeatInterval * 1000, m_HeartBeatInterval * 1000);
            }
            catch ( Exception ex)
            {
                Logger.Log( Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString( )) );
            }
        }


        /// <summary>
        /// Restarts the countdown so the next pulse comes one full interval from now; before
        /// StartHeartBeat it does nothing.
        /// </summary>
        public void ResetHeartBeat()
        {
            try
            {
                if ( m_HeartBeatTimer != null )
                {
                    m_HeartBeatTimer.Change(m_HeartBeatInterval * 1000, m_HeartBeatInterval * 1000);
                }
            }
            catch ( Exception ex)
            {
                Logger.Log( Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString( )) );
            }
        }
        #endregion Client HeartBeat

        #region IDisposable Members

       public virtual void Dispose()
        {
            try
            {
                if( m_HeartBeatTimer != null )
                {
                    // The timer is disposed before the handler is closed, so no new pulses are
                    // scheduled for a closed connection.
                    m_HeartBeatTimer.Dispose();
                }

                m_Handler.Close();
                m_Handler = null;
            }
            catch( Exception ex)
            {
                Logger.Log( Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString( )) );
            }
        }

        #endregion

        /// <summary>
        /// Runs on a thread-pool thread for each timer tick; sender is the timer state from
        /// StartHeartBeat and is passed on to the server unchanged.
        /// </summary>
        protected virtual void Pulse( object sender )
        {
            try
            {
                m_Server.SendHeartbeatMessage(m_Handle, sender);
            }
            catch( Exception ex )
            {
                Logger.Log( Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString( )) );
            }
        }
    }
}
