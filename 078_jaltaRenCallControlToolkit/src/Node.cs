using System;

namespace jaltaRen.CallControl.Toolkit
{
	/// <summary>
	/// Immutable to callers; the setters are internal so only the toolkit can update node details.
	/// </summary>
	public class Node
	{
		#region Properties - public
		
		/// <summary>
		/// Gets the IP address of an enterprise node.
		/// </summary>
		public string IPAddress
		{
			get
			{
				return iPAddress;
			}
			internal set
			{
				iPAddress = value;
			}
		}

		/// <summary>
		/// Gets the "primary key" identifier of an enterprise node.
		/// </summary>
		public Guid Pkey
		{
			get
			{
				return pkey;
			}
			internal set
			{
				pkey = value;
			}
		}

		/// <summary>
		/// Gets the node identifer of an enterprise node.
		/// </summary>
		public int NodeID
		{
			get
			{
				return nodeID;
			}
			internal set
			{
				nodeID = value;
			}
		}

		/// <summary>
		/// Gets the name of an enterprise node.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			internal set
			{
				name = value;
			}
		}

		/// <summary>
		/// Gets whether the node is configured for hot-desking.
		/// </summary>
		public bool IsHotDesking
		{
			get
			{
				return isHotDesking;
			}
			internal set
			{
				isHotDesking = value;
			}
		}

		/// <summary>
		/// Gets the minimum timestamp into a node's media data traffic that has been received, in local time.
		/// </summary>
		public DateTime MediaTime
		{
			// Media traffic has no timestamp of its own and reports the ACD time.
			get
			{
				return AcdTime;
			}
		}

		/// <summary>
		/// Gets the minimum timestamp into a node's ACD data traffic that has been received, in local time.
		/// </summary>
		public DateTime AcdTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the minimum timestamp into a node's SMDR data traffic that has been received, in local time.
		/// </summary>
		public DateTime SmdrTime
		{
			get;
			internal set;
		}

		#endregion

		#region Fields

		string iPAddress = string.Empty,
			name = string.Empty;
		int nodeID;
		Guid pkey = Guid.Empty;
		bool isHotDesking;

		#endregion

		#region Constructor

		internal Node(string IPAddress, Guid Pkey, int NodeID, string Name, bool IsHotDesking)
		{
			this.iPAddress = IPAddress;
			this.pkey = Pkey;
			this.nodeID = NodeID;
			this.name = Name;
			this.isHotDesking = IsHotDesking;

			// MinValue means no ACD or SMDR traffic has been received yet.
			this.AcdTime = DateTime.MinValue;
			this.SmdrTime = DateTime.MinValue;
		}

		#endregion
	}
}
