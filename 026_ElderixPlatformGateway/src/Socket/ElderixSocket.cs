/*
 * Abstract base for a client connection to one host and port, built on a jaltaRen socket Client
 * that the constructor creates. Init must run before Connect, because Init attaches the handlers
 * for the client's Error, Connected, Disconnected and DataReceived events, and Disconnect detaches
 * them again before closing. Socket errors and disconnects both end in HandleDisconnect, which
 * raises SocketDisconnected. Subclasses supply SendCommand and the data-received handler, pass
 * received text to HandleMsgReceived to raise MessageReceived, and own mIsFreeSwitchReady.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;
using System;
using System.Net;
using Elderix.PlatformGateway.Common;

namespace Elderix.PlatformGateway.Socket
{
    public abstract class ElderixSocket : IElderixSocket
    {
        #region Protectced Members
        /// <summary>
        /// Created once in the constructor and not replaced here, so IsConnected and
        /// GetLocalEndPoint read it without a null check.
        /// </summary>
        protected jaltaRen.Net.Sockets.Client mClientSocket;
        protected int mPort;
        protected string mHost;
        protected bool mResettingConnection;
        #endregion

        #region Protected Methods
        public abstract void SendCommand(CmdBase cmd);

        protected abstract void mClientSocket_DataReceived(object sender, DataEventArgs args);
        #endregion

        #region Public Properties
        public bool IsConnected
        {
            get { return this.mClientSocket.IsConnected; }
        }
        public bool IsFreeSwitchReady
        {
            get { return mIsFreeSwitchReady; }
        }
        #endregion

        #region Protected Members
        protected bool mIsFreeSwitchReady;
        #endregion

        #region Events
        /// <summary>
        /// Each event starts with a no-op handler that code outside this class cannot remove, so
        /// the null checks in the Handle methods always pass and raising works with no subscribers.
        /// </summary>
        public event MessageHandler MessageReceived = new MessageHandler((a) => { return; });
        public event SocketDisconnected SocketDisconnected = new SocketDisconnected(() => { });
        public event FSCommandTimedOut FSCommandTimedOut = new FSCommandTimedOut(() => { });
        #endregion

        #region Constructor
        /// <summary>
        /// Host and port are stored unchecked; an empty host or a non-positive port only fails
        /// later, in Connect.
        /// </summary>
        public ElderixSocket(string host, int port)
        {
            mPort = port;
            mHost = host;
            mClientSocket = new jaltaRen.Net.Sockets.Client(mHost, mPort);
        }
        #endregion

        #region IElderixSocket Methods
        /// <summary>
        /// Calling Init twice attaches every handler twice, so each client event would then be
        /// handled twice.
        /// </summary>
        public virtual void Init()
        {
            this.mClientSocket.Error += new jaltaRen.Net.Sockets.Client.ErrorEvent(mClientSocket_Error);
            this.mClientSocket.Connected += new jaltaRen.Net.Sockets.Client.ConnectedEvent(mClientSocket_Connected);
            this.mClientSocket.Disconnected += new jaltaRen.Net.Sockets.Client.DisconnectedEvent(mClientSocket_Disconnected);
            this.mClientSocket.DataReceived += new jaltaRen.Net.Sockets.Client.DataReceivedEvent(mClientSocket_DataReceived);
        }

        public virtual void Connect()
        {
            // For example, port 0 or a null host throws InvalidOperationException before any
            // connection attempt.
            if (mPort <= 0 || string.IsNullOrEmpty(mHost))
            {
                throw new InvalidOperationException("Failed to Connect - HostName and/or Port not set.");
            }

            this.mClientSocket.Connect(true);
        }

        public virtual void Disconnect()
        {
            // Handlers come off before the close, so a Disconnected event the client raises during
            // it does not reach HandleDisconnect, and SocketDisconnected is not fired for a
            // requested close.
            this.mClientSocket.Error -= new jaltaRen.Net.Sockets.Client.ErrorEvent(mClientSocket_Error);
            this.mClientSocket.Connected -= new jaltaRen.Net.Sockets.Client.ConnectedEvent(mClientSocket_Connected);
            this.mClientSocket.Disconnected -= new jaltaRen.Net.Sockets.Client.DisconnectedEvent(mClientSocket_Disconnected);
            this.mClientSocket.DataReceived -= new jaltaRen.Net.Sockets.Client.DataReceivedEvent(mClientSocket_DataReceived);

            this.mClientSocket.Disconnect();
        }

        public IPEndPoint GetLocalEndPoint()
        {
            IPEndPoint ep = null;

            // Returns null while not connected; IPAddress.Parse throws FormatException if the
            // client's local address text is not a valid IP address.
            if (mClientSocket.IsConnected)
            {
                ep = new IPEndPoint(IPAddress.Parse(mClientSocket.LocalIPAddress), mClientSocket.LocalPort);
            }
            return ep;

        }

        #endregion

        #region Protected Methods
        protected virtual void mClientSocket_Disconnected(object sender, EventArgs args)
        {
            Logger.Log(this, Level.Warn, "{0} - Received Socket Disconnected.", this);
            HandleDisconnect();
        }

        protected virtual void mClientSocket_Connected(object sender, EventArgs args)
        {
            Logger.Log(this, Level.Info, "{0} - Received Socket Connected.", this);
        }

        /// <summary>
        /// Errors are treated like a lost connection, so subscribers can receive SocketDisconnected
        /// from this path as well as from a Disconnected event.
        /// </summary>
        protected virtual void mClientSocket_Error(object sender, ErrorEventArgs args)
        {
            Logger.Log(this, Level.Error, "{0} - Received Socket Error: [{1}] - [{2}]", this, args.ErrorCode, args.Message);
            HandleDisconnect();
        }

        protected virtual void HandleDisconnect()
        {
            if (this.SocketDisconnected != null)
            {
                this.SocketDisconnected();
            }
        }

        protected virtual void HandleMsgReceived(string msg)
        {
            try
            {
                // Null or empty messages are dropped, and an exception from any subscriber is
                // logged here instead of escaping to the subclass handler that called this.
                if (this.MessageReceived != null && !string.IsNullOrEmpty(msg))
                {
                    this.MessageReceived(msg);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        protected virtual void HandleFSCommandTimedOut()
        {
            if (this.FSCommandTimedOut != null)
            {
                this.FSCommandTimedOut();
            }
        }



        #endregion
    }
}
