using System;
using System.Collections.Generic;
using Ccmwa.Models;

namespace Ccmwa.Services
{
    /// <summary>
    /// What the chat commands tell the connected clients after they act. The Chat hub is the one
    /// implementation (Api/ChatController takes it as both).
    /// </summary>
    public interface INotificationService
    {
        void LogOn(ChatUser user, string clientId);
        void LogOut(ChatUser user, string clientId);
        void LogOut(ChatUser user, string clientId, string roomName);
        void OnUserCreated(ChatUser user);
        void OnUserNameChanged(ChatUser user, string oldUserName, string newUserName);
        void ChangeFlag(ChatUser user);
        void ChangeGravatar(ChatUser user);
        void ChangeNote(ChatUser user);
        void ChangeAfk(ChatUser user);
        void RemoveAdmin(ChatUser user);
        void ForceUpdate();
        bool isNotWhiteListed(string input);

        void CreateRoom(ChatUser user, ChatRoom room);
        void JoinRoom(ChatUser user, string clientId, ChatRoom room);
        void LeaveRoom(ChatUser user, ChatRoom room, IEnumerable<ChatUser> usersToNotify);
        void KickUser(ChatUser targetUser, ChatRoom room);
        void UnallowUser(ChatUser targetUser, ChatRoom room);
        void RemoveOwner(ChatUser targetUser, ChatRoom room);
        void Invite(ChatUser user, ChatUser targetUser, ChatRoom targetRoom);
        void LockRoom(ChatUser user, ChatRoom room);
        void CloseRoom(IEnumerable<ChatUser> users, ChatRoom room);
        void UnCloseRoom(IEnumerable<ChatUser> users, ChatRoom room);
        void ChangeTopic(ChatUser user, ChatRoom room);
        void ChangeWelcome(ChatUser user, ChatRoom room);
        void PostNotification(ChatRoom room, ChatUser user, string message);
        void OnSelfMessage(ChatRoom room, ChatUser user, string content);
        void AddMessage(ChatUser user, ChatRoom room, ChatMessage message);
        void SendPrivateMessage(ChatUser fromUser, ChatUser toUser, string message);
        void ListRooms(ChatUser user);
        void ListUsers();
        void ListUsers(ChatRoom room, IEnumerable<string> names);
        void ShowUserInfo(ChatUser user);
        void ShowHelp();

        void RequestSupport(ChatUser user, ChatRoom room, string destination, bool isSms, string initialMessage);
        void HoldSession(ChatUser user, ChatRoom room);
        void RemoveHoldSession(ChatUser user, ChatRoom room);
        void DeclineSession(ChatUser user, ChatRoom room);
        void TransferSession(ChatUser user, ChatRoom room, ChatUser destination);
        void EndSession(IEnumerable<ChatUser> users, ChatRoom room, string userId);
        void EndSessionRouter(IEnumerable<ChatUser> users, string reason, string userId, ChatRoom room, bool agentInitiated);
    }
}
