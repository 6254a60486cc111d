using System;

using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;

namespace jaltaRen.WinForms.Monitors.VisualQ
{
	/// <summary>
	/// BinaryFormatter needs this, and the object held in Destination must be serializable too.
	/// </summary>
	[Serializable]
	public class CallTransfer
	{
		#region Properties

		public string ConversationId { get; set; }

		public Guid FromQueue { get; set; }

		/// <summary>
		/// Extension number or queue id or Ivr id.
		/// </summary>
		public object Destination { get; set; }

		/// <summary>
		/// Queue/Interface/Etension.
		/// </summary>
		public NodeTypes NodeType { get; set; }

		public TransferDestinationType DestinationType { get; set; }

		public int SourceQueuedCallsGridControl { get; set; }

	#endregion
	}

}
