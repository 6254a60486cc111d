using System.Net;
using Elderix.PlatformGateway.Common;

namespace Elderix.PlatformGateway.Socket
{
	/// <summary>
	/// Raised when a command to FreeSWITCH times out
	/// </summary>
	public delegate void FSCommandTimedOut();

	/// <summary>
	///   Elderix Event Socket Interface
	/// </summary>
	public interface IElderixSocket
	{
		#region Properties

		/// <summary>
		///   Get indicates if connected to FreeSWITCH.
		/// </summary>
		bool IsConnected { get; }
		
		/// <summary>
		/// Indicates if the FreeSWITCH node is ready
		/// </summary>
		bool IsFreeSwitchReady { get; }

		#endregion

		#region Events

		/// <summary>
		///   Message Received Event
		/// </summary>
		event MessageHandler MessageReceived;
		
		/// <summary>
		/// Raised when the connection to FreeSWITCH is lost
		/// </summary>
		event SocketDisconnected SocketDisconnected;
		
		/// <summary>
		/// Raised when a command to FreeSWITCH times out
		/// </summary>
		event FSCommandTimedOut FSCommandTimedOut;

		#endregion

		#region Public Methods

		/// <summary>
		/// Initialize the socket.
		/// </summary>
		void Init();

		/// <summary>
		///   Connect the socket.
		/// </summary>
		void Connect();

		/// <summary>
		///   Disconnect the socket.
		/// </summary>
		void Disconnect();

		/// <summary>
		///   Send command
		/// </summary>
		/// <param name="cmd">ESL Command Object</param>
		void SendCommand(CmdBase cmd);

		/// <summary>
		///   Get the socket endpoint.
		/// </summary>
		IPEndPoint GetLocalEndPoint();

		#endregion
	}

	/// <summary>
	///   Elderix Event Socket Message Event
	/// </summary>
	public delegate void MessageHandler(string msg);

	/// <summary>
	/// Event socket disconnected event
	/// </summary>
	public delegate void SocketDisconnected();
}
