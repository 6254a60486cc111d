using System;
using Ccmwa.Models;

namespace Ccmwa.Services
{
    /// <summary>
    /// The changes the chat commands make to users and rooms, with the rules on who may make them.
    /// </summary>
    public interface IChatService
    {
        ChatUser AddUser(string userName, string clientId, string userAgent, string password, bool isSms, bool isSafeNick, string mediaServerId);
        ChatUser AuthenticateUser(string userName, string password);
        void UpdateActivity(ChatUser user, string clientId, string userAgent);
        void ChangeIdentity(ChatUser user, string identity);
        ChatUser GetValidBotUserAsDestination(string destination);

        ChatRoom AddRoom(ChatUser user, string roomName, bool isSession, bool isSms, string topic, string smsNumbers, string mediaServerId);
        void JoinRoom(ChatUser user, ChatRoom room, string inviteCode, bool additional = false);
        void LeaveRoom(ChatUser user, ChatRoom room);
        void KickUser(ChatUser callingUser, ChatUser targetUser, ChatRoom room);
        void UnallowUser(ChatUser callingUser, ChatUser targetUser, ChatRoom room);
        void RemoveOwner(ChatUser callingUser, ChatUser targetUser, ChatRoom room);
        void RemoveAdmin(ChatUser callingUser, ChatUser targetUser);
        void LockRoom(ChatUser user, ChatRoom room);
        void SetInviteCode(ChatUser user, ChatRoom room, string inviteCode);
        void CloseRoom(ChatUser user, ChatRoom room);
        void OpenRoom(ChatUser user, ChatRoom room);
        void DeleteRoom(ChatUser user, ChatRoom room);
        void ChangeTopic(ChatUser user, ChatRoom room, string topic);
        void ChangeWelcome(ChatUser user, ChatRoom room, string welcome);
    }
}
