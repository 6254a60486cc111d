namespace jaltaRen.Application.Data.RealTime
{
	using System;
	using System.Net;

	/// <summary>
	/// Provide event args for the realtime connect event.
	/// </summary>
	public class ConnectedEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectedEventArgs"/> class.
		/// </summary>
		/// <param name="ipAddress">The ip address.</param>
		public ConnectedEventArgs(IPAddress ipAddress)
		{
			// Holds the address reported by the real-time client when the connected notification
			// was raised; it may be null if the client had none.
			IpAddress = ipAddress;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the ip address.
		/// </summary>
		/// <value>The ip address.</value>
		public IPAddress IpAddress { get; private set; }

		#endregion Properties
	}
}
