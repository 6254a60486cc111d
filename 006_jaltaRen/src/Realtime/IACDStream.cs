using System;
using System.Net;
using System.Net.Sockets;

namespace jaltaRen.Realtime
{
	/// <summary>
	///		A stream of events from the PBX
	/// </summary>
	public interface IACDStream
	{
		/// <summary>
		/// True between the Connected event and the Disconnected event.
		/// </summary>
		bool IsConnected { get;}

		/// <summary>
		///		Start listening for messages on the specified address and port..
		/// </summary>
		/// <param name="ip">Address to listen for controller connections.</param>
		/// <param name="port">Port to listen for controller connections.</param>
		/// <exception cref="SocketException"> for socket communications.</exception>
		void Open(IPAddress ip, int port);
		
		/// <summary>
		///		Close IACD stream.
		/// </summary>
		void Close();

		/// <summary>
		///		Connected event.
		/// </summary>
		event EventHandler Connected;
		
		/// <summary>
		/// Raised when the stream loses its connection or is closed. After this event, IsConnected
		/// reads false.
		/// </summary>
		event EventHandler Disconnected;		
	}
}
