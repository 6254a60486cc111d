/*
 * Event data carrying one WallboardCommand, supplied through the constructor or the property; the
 * parameterless constructor leaves it null until it is set.
 */
using System;

using System.Runtime.Serialization;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.EnterpriseServices.Communications.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Types
{
	#region WallboardNetworkCommandEventArgs
	[Serializable()]
	[DataContract()]
	public class WallboardNetworkCommandEventArgs : EventArgs
	{
		WallboardCommand		m_wallboardCommand;

		#region Constructor
		public WallboardNetworkCommandEventArgs()
		{
		}

		public WallboardNetworkCommandEventArgs(WallboardCommand wallboardCommand)
		{
			m_wallboardCommand = wallboardCommand;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// This is the only data-contract member, so the command is the whole data-contract
		/// payload.
		/// </summary>
		[DataMember]
		public WallboardCommand WallboardCommand
		{
			get { return m_wallboardCommand; }
			set	{ m_wallboardCommand = value; }
		}
		#endregion
	}
	#endregion
}
