/*
 * Generic server base that wraps a Server listener and keeps one BaseClient<T> per connection,
 * keyed by the handler's Handle. Start subscribes to the listener's events and then starts it,
 * while Stop stops it, closes every client and unsubscribes. Listener events go to overridable On*
 * hooks or, for data and errors, to the client found by handle. Entries reach m_clients only from
 * subclass code, since nothing here adds any. A host drives traffic by calling PulseClients, which
 * handles queued messages and flushes each client's output under the shared lock.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Net.Sockets
{
	public abstract class BaseServer<T>
	{
        protected Server m_listener;
        /// <summary>
        /// Keyed by ClientHandler.Handle and guarded by m_syncObject.
        /// </summary>
        protected Dictionary<long, BaseClient<T>> m_clients;
        protected int m_outBufferSize;
        protected object m_syncObject;

        protected BaseServer(int outBufferSize)
		{
			// The listener is built with 5024 whatever outBufferSize is.
			m_listener = new Server(5024);
            m_clients = new Dictionary<long, BaseClient<T>>();
            m_outBufferSize = outBufferSize;
			m_syncObject = new object();
		}

        /// <summary>
        /// The parameterless form passes 5024 as the out buffer size.
        /// </summary>
        protected BaseServer() : this(5024)
		{
		}

		public int ClientCount
        {
			get { return m_clients.Keys.Count; }
		}

		public string Host
        {
			get { return m_listener.Host; }
		}

		public int Port
        {
			get { return m_listener.Port; }
		}

		public string BoundHost
        {
			// Empty while not listening.
			get { return IsListening ? m_listener.BoundHost : String.Empty; }
		}

		public bool IsListening
        {
			get { return m_listener != null && m_listener.IsListenning; }
		}

		public void Start(int port)
		{
			Start(String.Empty, port);
		}

		public void Start(string host, int port)
		{
			lock(m_syncObject)
			{
				// Subscribing before starting means events raised while the listener starts are
				// not missed.
				RegisterForListenerEvents();
				m_listener.Start(host, port);
			}
		}

		public void Stop()
		{
			lock(m_syncObject)
			{
				// The listener is stopped first, then clients are closed and the map cleared, and
				// events are unsubscribed last.
				m_listener.Stop();
				DisconnectAllClients();
				DeregisterListenerEvents();
			}
		}

		public int NumberOfConnectedClients
        {
			get { return m_clients.Count; }
		}

		public int OutBufferSize
        {
			get { return m_outBufferSize; }
		}

		public virtual void Broadcast(byte[] data, int size)
		{
			lock(m_syncObject)
			{
				// Each client only appends to its out buffer, flushing early once past its
				// threshold; the rest goes out on the next PulseClients.
				foreach(BaseClient<T> client in m_clients.Values)
				{
					client.Send(data, size);
				}
			}
		}

		public virtual void PulseClients()
		{
			lock(m_syncObject)
			{
				// The server lock is held across every pulse, so disconnect and overflow handling
				// waits until all clients have been pulsed.
				foreach(BaseClient<T> client in m_clients.Values)
				{
					client.Pulse();
				}
			}
		}

		protected virtual void OnServerStarted()
        {
		}

		protected virtual void OnServerStopped()
        {
		}

		protected virtual void OnServerError(int code, string message)
        {
		}

		protected virtual void OnClientConnected(ClientHandler clientHandler)
        {
		}

		protected virtual void OnClientDisconnected(ClientHandler clientHandler)
		{
			lock(m_syncObject)
			{
				// An unknown handle is ignored, so disconnects for clients never registered do
				// nothing.
				if(m_clients.ContainsKey(clientHandler.Handle))
				{
					m_clients.Remove(clientHandler.Handle);
				}
			}
		}

		protected virtual void OnClientSendBufferOverflowed(ClientHandler clientHandler)
		{
			lock(m_syncObject)
			{
				if(m_clients.ContainsKey(clientHandler.Handle))
				{
					m_clients.Remove(clientHandler.Handle);
				}
			}

			// Closed after the lock is released; the entry is removed first so no more data is
			// routed to it.
			clientHandler.Close();
		}

		protected BaseClient<T> GetClient(long handle)
		{
			lock(m_syncObject)
			{
				// Null for an unknown handle, which the data and error handlers treat as nothing
				// to deliver.
				return m_clients.ContainsKey(handle) ? m_clients[handle] : null;
			}
		}

		protected void DisconnectAllClients()
        {
			try
			{
                // Takes no lock of its own; Stop calls it while holding m_syncObject.
                foreach (BaseClient<T> client in m_clients.Values)
				{
					client.ClientHandler.Close();
				}
			}
			finally
			{
                // The map is cleared even if a Close throws part way through.
                m_clients.Clear();
			}
		}

		private void RegisterForListenerEvents()
		{
			// Each call adds one more subscription; DeregisterListenerEvents removes them with
			// equal delegates to the same methods.
			m_listener.ServerStarted += new Server.StartedEvent(server_ServerStarted);
			m_listener.ServerStopped += new Server.StoppedEvent(server_ServerStopped);
			m_listener.ServerError += new Server.ErrorEvent(server_ServerError);
			m_listener.ClientConnected += new Server.ClientConnectedEvent(server_ClientConnected);
			m_listener.ClientDisconnected += new Server.ClientDisonnectedEvent(server_ClientDisconnected);
			m_listener.ClientSendBufferOverflowed += new Server.ClientSendBufferOverflowedEvent(server_ClientSendBufferOverflowed);
			m_listener.ClientDataReceived += new Server.ClientDataReceivedEvent(server_ClientDataReceived);
			m_listener.ClientError += new Server.ClientErrorEvent(server_ClientError);
		}

		private void DeregisterListenerEvents()
		{
			m_listener.ServerStarted -= new Server.StartedEvent(server_ServerStarted);
			m_listener.ServerStopped -= new Server.StoppedEvent(server_ServerStopped);
			m_listener.ServerError -= new Server.ErrorEvent(server_ServerError);
			m_listener.ClientConnected -= new Server.ClientConnectedEvent(server_ClientConnected);
			m_listener.ClientDisconnected -= new Server.ClientDisonnectedEvent(server_ClientDisconnected);
			m_listener.ClientSendBufferOverflowed -= new Server.ClientSendBufferOverflowedEvent(server_ClientSendBufferOverflowed);
			m_listener.ClientDataReceived -= new Server.ClientDataReceivedEvent(server_ClientDataReceived);
			m_listener.ClientError -= new Server.ClientErrorEvent(server_ClientError);
		}

		private void server_ServerStarted(object sender, EventArgs args)
		{
			// Server-level hooks run under the lock, while client event hooks lock only where they
			// touch m_clients.
			lock(m_syncObject)
			{
				OnServerStarted();
			}
		}

		private void server_ServerStopped(object sender, EventArgs args)
		{
			lock(m_syncObject)
			{
				OnServerStopped();
			}
		}

		private void server_ServerError(object sender, ErrorEventArgs args)
		{
			lock(m_syncObject)
			{
				// The error code is passed on as an int here, but as ErrorCode to clients.
				OnServerError((int)args.ErrorCode, args.Message);
			}
		}

		private void server_ClientConnected(object sender, EventArgs args)
		{
			OnClientConnected(sender as ClientHandler);
		}

		private void server_ClientDisconnected(object sender, EventArgs args)
		{
			OnClientDisconnected(sender as ClientHandler);
		}

		private void server_ClientSendBufferOverflowed(object sender, EventArgs args)
		{
			OnClientSendBufferOverflowed(sender as ClientHandler);
		}

		private void server_ClientDataReceived(object sender, DataEventArgs args)
		{
			ClientHandler handler = sender as ClientHandler;
			// The lookup locks only briefly; OnDataReceived then runs outside the server lock,
			// serialised only by the client's own lock.
			BaseClient<T> client = GetClient(handler.Handle);
			if (client == null)
				return;

			// Data for a handle with no registered client never reaches here and is dropped.
			client.OnDataReceived(args.Data, args.Length);
		}

		private void server_ClientError(object sender, ErrorEventArgs args)
		{
			ClientHandler handler = sender as ClientHandler;
			BaseClient<T> client = GetClient(handler.Handle);
			if (client == null)
				return;

			client.OnSocketError(args.ErrorCode, args.Message);
		}
	}
}
