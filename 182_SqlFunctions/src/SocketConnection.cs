using System;
using System.Net.Sockets;

namespace SqlFunctions
{
	/// <summary>
	/// Relays channel events for one named channel to the owning server, keyed by ChannelId.
	/// </summary>
	internal sealed class SocketConnection : IStateHandler, ICloneable
	{
		private SocketServer server = null;
		private int handshakeFilter = 0;
		protected internal bool Suspended = false;
		protected internal string ChannelId = null;

		internal SocketConnection(SocketServer manager, Socket socket, object owner, string name) : base(null, socket, owner)
		{
			this.server = manager;
			// When filtering is on, the first received packet is checked once.
			handshakeFilter = (FilterHandshake?16:0);
			ChannelId = name;
		}

		public override void SetSuspended(bool B)
		{
			Suspended = B;
		}

		public override bool IsSuspended()
		{
			return Suspended;
		}

		public void DispatchPacket(StreamWrapper2 M)
		{
			ProcessStream(M);
		}

		public override void OnChannelError(int iRequestID, string sText)
		{
			this.server.RemoveConnection(ChannelId, iRequestID, sText);
		}

		public override void OnChannelClose()
		{
			this.server.DropConnection(ChannelId);
		}

		/// <summary>
		/// Only the first packet is examined; a matching 4-byte header is swallowed and every later
		/// packet is forwarded. The check reads data[0..3], so a first packet shorter than four
		/// bytes throws.
		/// </summary>
		public override void OnPacketReceived(byte[] data, bool carry)
		{
			if (handshakeFilter > 0 && data[0] == 20 && data[1] == 0 && data[2] == 0 && data[3] == 12)
			{
				handshakeFilter = 0;
			}
			else
			{
				handshakeFilter = 0;
				this.server.SendBytes(ChannelId, data, carry);
			}
		}

		public override void OnChannelStatus(int iRequestID, string sText)
		{
			this.server.CloseConnection(ChannelId, iRequestID, sText);
		}

		public override void OnChannelMessage(int iRequestID, string sText)
		{
			this.server.NotifyError(ChannelId, iRequestID, sText);
		}

		public override void OnKeyboardInteractive(byte[] pszHostKey, string sAlgorithm, string sKeyFingerprint, string sSignature, bool[] bAccept)
		{
			this.server.DispatchPacket(ChannelId, pszHostKey, sAlgorithm, sKeyFingerprint, sSignature, bAccept);
		}

		public override void OnBanner(string sMessage)
		{
			this.server.SendToHandler(ChannelId, sMessage);
		}

		/// <summary>
		/// Cloning always throws error 702.
		/// </summary>
		public object Clone()
		{
			throw new Asn1Exception(702, "Clone is not supported by Connection.");
		}
	}
}
