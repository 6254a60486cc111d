using System;
using System.Collections.Generic;
using System.Linq;
using Ccmwa.Models;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Ccmwa.ViewModels;


namespace Ccmwa.Services
{
  /// <summary>
  /// Most actions take the room by name plus an agent id. Completed takes the ChatRoom itself along
  /// with the reason, media type and whether the agent started it.
  /// </summary>
  public interface IAcdActions
  {
    /// <summary>
    /// Ringing method creates a new chat room, when a new request comes
    /// </summary>
    void Ringing(string caseId, string messageId, Guid mediaId, string fromAddress,
      string fromName, string toAddress, string toName);

    /// <summary>
    /// Accepted method broadcasts the notification to all the participants, 
    /// associates the real-time agent id with the acd agent id, and 
    /// updates the DB throught the repository object
    /// </summary>
    void Accepted( string room, Guid agentId );

    /// <summary>
    /// Declined method broadcasts the notification to all the participants and 
    /// updates the DB through the repository
    /// </summary>
    void Declined( string room, Guid agentId );
    
    /// <summary>
    /// Hold method updates the agent chat state with hold = true
    /// and  notifies the end-user with the information.
    /// </summary>
    void Hold( string room, Guid agentId );


    /// <summary>
    /// Removehold method instructs backend to updates the agent chat state with hold = false
    /// and  notifies the end-user with the information.
    /// </summary>
    void RemoveHold(string room, Guid agentId);

    /// <summary>
    /// Completed method broadcasts completion information to all particpants, 
    /// Removes the agent if it is in the agents list, and instructs backend to updates the DB through the repository instance of IChatRepository.
    /// </summary>
    void Completed(ChatRoom room, WorkItemCompletedReason reason, NodeTypes mediaType, Guid agentId, bool agentInitiated );

    /// <summary>
    /// TransferToAgent method broadcasts agent-to-agent transfer 
    /// between two agents, updates the agent chat state repository 
    /// with new assigned agent, and updates the DB.
    /// </summary>
    void TransferToAgent( string room, Guid fromAgentId, Guid toAgentId );

    /// <summary>
    /// TransferToQueue method instructs backend to updates the DB with 
    /// agent-to-queue transfer.
    /// </summary>
    void TransferToQueue( string room, Guid agentId, Guid toQueueId );

    // nonTrivial methods

    /// <summary>
    /// accepts information about a supportrequest placed on the queue and relays this data to agents listening in the queue group
    /// </summary>
    /// <param name="requestViewModel"></param>
    void RouterRinging(SupportRequestViewModel requestViewModel);

    /// <summary>
    /// accepts information about a message sent from a customer and relays it to def conversations
    /// the current agent is engaged in. relays and stores messages send from the customer if there 
    /// is no agent
    /// </summary>
    /// <param name="messageViewModel"></param>
    void RouterMessage(MessageViewModel messageViewModel);

    /// <summary>
    /// accepts information about a supportrequesst that is no longer in the queue and relays this
    /// data to agents listening in the queue group
    /// </summary>
    /// <param name="supportComplete"></param>
    void RouterComplete(SupportCompleteViewModel supportComplete);

    /// <summary>
    /// broadcast current chat rooms to all connected clients
    /// </summary>
    void BroadcastActiveChatRooms(IEnumerable<String> activeRoomGuids);
    /// <summary>
    /// Takes room ids as strings, the same as BroadcastActiveChatRooms, not as Guid values.
    /// </summary>
    void BroadcastAllChatRooms(IEnumerable<String> activeRoomGuids);
  }
}
