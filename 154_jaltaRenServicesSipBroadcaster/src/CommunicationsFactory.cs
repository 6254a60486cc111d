namespace jaltaRen.Services.SipBroadcaster
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Net;
    using Communications;
    using Sip;
    using Framework.Common.Logging;
    using Framework.ContactCenterManagement.Realtime.Common.Messages.SipListener;
    using Microsoft.Rtc.Sip;
    using Properties;
    using Reporting;
    using static Utility;
    using System.Reactive.Linq;

    /// <summary>
    /// Creates, maintains and disposes of the real time server and connections to the real time clients
    /// </summary>

    public class CommunicationsFactory : IReporting
    {
        /// <summary>
        /// The real time server that controls communication with clients
        /// </summary>
        private RTServer mServer;

        private IDisposable mServerTimer;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationsFactory" /> class.
        /// </summary>

        public CommunicationsFactory()
        {
            // The RT server starts when the factory is built, so it begins listening the first
            // time the kernel resolves IReporting.
            this.SetupChannels(Dns.GetHostName(), Settings.Default.Port);
        }

        public void PublishSIPMessage(SipMessage message)
        {
            // Only audio-related messages are sent on; other messages are dropped here.
            if (!message.IsAudioMessage()) { return; }

            if (message is SipRequest)
            {
                this.HandleSipRequest(message);
            }
            else if (message is SipResponse)
            {
                this.HandleSipResponse(message);
            }
        }

        /// <summary>
        /// Initializes communication and creates the Real time server to relay communications to the real time clients
        /// </summary>
        /// <param name="host">Host name to use</param>
        /// <param name="port">Port to listen on</param>
        public void SetupChannels(string host, int port)
        {
            Logger.Log(Level.Debug, String.Format("Starting RT Server at [{0}:{1}]...", host, port));
            this.mServer = new RTServer();
            // The third argument is passed to the RT server as it stands.
            this.mServer.Load(host, port, 1000);
            this.mServer.Start();


            // We should not tie the reporting service as a pulse to the server. The server, in itself, should have listening thread.
            this.mServerTimer = Observable.Interval(TimeSpan.FromMilliseconds(250))
                .Subscribe(ticks =>
                    {
                        this.mServer.Pulse();
                    });
            Logger.Log(Level.Debug, String.Format("Started RT Server at [{0}:{1}].", host, port));
        }

        /// <summary>
        /// Closes down the real time server
        /// </summary>
        public void Stop()
        {
            if (this.mServer != null)
            {
                this.mServer.Stop();
            }
            if (this.mServerTimer != null)
            {
                this.mServerTimer.Dispose();
            }
        }

        private void SendMessage(SipMessage sip)
        {
            try
            {
                // While the server is not listening, messages are logged and dropped, never
                // queued.
                if (this.mServer.IsListening)
                {
                    this.mServer.Broadcast(new SipServerMessage
                                           {
                                               Message = sip.ToString()
                                           });
                }
                else
                {
                    Logger.Log(Level.Standard, "SendMessage - Failed to send SIP message to enterpriser server. RT server was not listening.");
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("SendMessage - Failed to send SIP message to enterpriser server through RT clients. Error -[{0}]", ex));
            }
        }

        private void HandleSipRequest(SipMessage message)
        {
            // Only these five request methods are sent on; all responses that pass the audio
            // filter are sent.
            var method = ((Request)message.Message).StandardMethod;
            if (method == Request.StandardMethodType.Invite || method == Request.StandardMethodType.Message || method == Request.StandardMethodType.Bye || method == Request.StandardMethodType.Refer || method == Request.StandardMethodType.Update)
            {
                // We are not embrace the other types of message right now. Increase the functionality
                //  base on the request from the enterprise server.
                this.SendMessage(message);
            }
        }

        private void HandleSipResponse(SipMessage message)
        {
            this.SendMessage(message);
        }
    }
}
