/*
 * Service contract for starting chats by contact ID or username, switching chat notification on or
 * off, and listing sessions with their participants as ContactInfo.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace Elderix.Communicator.API
{
	[ServiceContract]
	public interface IChatService
	{
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void StartChatById(String contactId);

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void StartChatByUsername(String username);

		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SetChatNotification(bool enabled);

		/// <summary>
		/// No FaultContract is declared on these two, so ServiceError is not part of their
		/// contract.
		/// </summary>
		[OperationContract]
		IList<String> GetChatSessions();

		[OperationContract]
		IList<ContactInfo> GetChatSessionParticipants(String sessionId);
	}
}
