/*
 * Declares the COM contract for acting on single messages, together with the event interface that
 * reports results. The actions are account codes, forced forwarding, hold and retrieve, pickup,
 * reply, junk, no-reply-needed and transfers. Every action returns void, so its outcome reaches
 * the caller only as an On…Return event. Each such event carries the node ID, reporting string,
 * message ID and return code. Callers pass the message ID as a string, but the events report it as
 * Int32. Each message action exists in a pkey form and in a node ID plus reporting form.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
	[Guid("33d0e4ac-334d-49f8-a6ac-670e3db504a4"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMccActionEvents
	{
		void OnCreditAccountCodeReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
		
		void OnForceForwardReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
			
		void OnHoldReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
		
		/// <summary>
		/// The only Return event with no node ID, reporting string or message ID; it carries just a
		/// return code.
		/// </summary>
		void OnPingExchangeServerReturn(System.Int32 returnCode);

		void OnRemoveHoldReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
			
		void OnPickReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
			
		void OnSendReplyReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
		
		void OnSetJunkReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
			
		void OnSetNoReplyNeededReturn(System.Int32 nodeID, System.String reporting, System.Int32 messageID, System.Int32 returnCode);
			
		/// <summary>
		/// The transfer results also echo the destination. Agent and queue transfers send it as a
		/// reporting string, and the e-mail transfer sends it as an address.
		/// </summary>
		void OnTransferToAgentReturn(System.Int32 nodeID, System.String reporting, System.String destinationReporting, System.Int32 messageID, System.Int32 returnCode);

		void OnTransferToEmailAddressReturn(System.Int32 nodeID, System.String reporting, System.String destinationAddress, System.Int32 messageID, System.Int32 returnCode);
			
		void OnTransferToQueueReturn(System.Int32 nodeID, System.String reporting, System.String destinationReporting, System.Int32 messageID, System.Int32 returnCode);
			
		/// <summary>
		/// Has no return code, unlike the Return events, and its first parameter is named node
		/// rather than nodeID.
		/// </summary>
		void OnMessageDeleted(System.Int32 node, System.String reporting, System.Int32 messageID);
	}



	[Guid("b74bf4bd-0898-4386-9d7d-30043413376a"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMccActions
	{
		/// <summary>
		/// In the pkey form, one key string names the owning device, and messageID is passed as
		/// text.
		/// </summary>
		void SetAccountCodeByPkey(System.String pkey, System.String messageID, System.String code);

		void ForceForwardByPkey(System.String pkey, System.String messageID);
		
		void HoldByPkey(System.String pkey, System.String messageID);

		void RetrieveByPkey(System.String pkey, System.String messageID); // RemoveHold

		void PickupByPkey(System.String pkey, System.String messageID);
		
		void SendReplyByPkey(System.String pkey, System.String messageID);
		
		void SetJunkByPkey(System.String pkey, System.String messageID);
		
		void SetNoReplyNeededByPkey(System.String pkey, System.String messageID);
		
		/// <summary>
		/// Here the destination agent or queue is also a pkey. TransferToAgent and TransferToQueue
		/// below take a node ID plus reporting pair for it instead.
		/// </summary>
		void TransferToAgentByPkey(System.String pkey, System.String messageID, System.String toAgentPkey);
		
		void TransferToEmailAddressByPkey(System.String pkey, System.String messageID, System.String emailAddress);
		
		void TransferToQueueByPkey(System.String pkey, System.String messageID, System.String toQueuePkey);

		//_____OR_____//

		void SetAccountCode(System.Int32 nodeID, System.String reporting, System.String messageID, System.String code);

		void ForceForward(System.Int32 nodeID, System.String reporting, System.String messageID);
		
		void Hold(System.Int32 nodeID, System.String reporting, System.String messageID);

		void Retrieve(System.Int32 nodeID, System.String reporting, System.String messageID); // RemoveHold

		void Pickup(System.Int32 nodeID, System.String reporting, System.String messageID);
		
		void SendReply(System.Int32 nodeID, System.String reporting, System.String messageID);
		
		void SetJunk(System.Int32 nodeID, System.String reporting, System.String messageID);
		
		void SetNoReplyNeeded(System.Int32 nodeID, System.String reporting, System.String messageID);
		
		void TransferToAgent(System.Int32 nodeID, System.String reporting, System.String messageID, System.Int32 toAgentNodeID, System.String toAgentReporting);
		
		void TransferToEmailAddress(System.Int32 nodeID, System.String reporting, System.String messageID, System.String emailAddress);
		
		void TransferToQueue(System.Int32 nodeID, System.String reporting, System.String messageID, System.Int32 toQueueNodeID, System.String toQueueReporting);

		/// <summary>
		/// Ping takes only a node ID, while PingWrapper takes no arguments.
		/// </summary>
		void Ping(System.Int32 nodeID);

		void PingWrapper();
	}
}
