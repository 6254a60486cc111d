using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ccmwa.Models;
using Ccmwa.Services;
using Microsoft.AspNet.SignalR;

namespace Ccmwa
{
    /// <summary>
    /// The chat hub: the one INotificationService, telling the connected chat clients what the
    /// commands did. A room's clients are the SignalR group named as the room; a user's are the
    /// connections (ChatUser.ClientIds) it logged on with.
    /// </summary>
    public class Chat : Hub, INotificationService
    {
        private static readonly Regex WhiteList = new Regex(@"^[\p{L}\p{M}\p{N}\s@.,'+_\-]*$");

        /// <summary>
        /// The agent handling a room: its internal user that is not a queue bot.
        /// </summary>
        public static ChatUser GetAgentInRoom(ChatRoom room)
        {
            return room.Users.FirstOrDefault(u => u.IsInternal && !u.IsBot);
        }

        private dynamic Room(ChatRoom room)
        {
            return Clients.Group(room.Name);
        }

        private dynamic User(ChatUser user)
        {
            return Clients.Clients(user.ClientIds.ToList());
        }

        public bool isNotWhiteListed(string input)
        {
            return !WhiteList.IsMatch(input);
        }

        public void LogOn(ChatUser user, string clientId)
        {
            foreach (ChatRoom room in user.Rooms)
            {
                Groups.Add(clientId, room.Name);
            }
            Clients.Client(clientId).logOn(user.Rooms.Select(r => r.Name).ToList());
        }

        public void LogOut(ChatUser user, string clientId)
        {
            User(user).logOut();
        }

        public void LogOut(ChatUser user, string clientId, string roomName)
        {
            Clients.Group(roomName).leave(user.Name, roomName);
            User(user).logOut();
        }

        public void OnUserCreated(ChatUser user)
        {
            User(user).userCreated(user.Id, user.Name);
        }

        public void OnUserNameChanged(ChatUser user, string oldUserName, string newUserName)
        {
            User(user).userNameChanged(oldUserName, newUserName);
            foreach (ChatRoom room in user.Rooms)
            {
                Room(room).changeUserName(oldUserName, newUserName, room.Name);
            }
        }

        public void ChangeFlag(ChatUser user)
        {
            foreach (ChatRoom room in user.Rooms) Room(room).flagChanged(user.Name, user.Flag, room.Name);
        }

        public void ChangeGravatar(ChatUser user)
        {
            foreach (ChatRoom room in user.Rooms) Room(room).changeGravatar(user.Name, user.Hash, room.Name);
        }

        public void ChangeNote(ChatUser user)
        {
            foreach (ChatRoom room in user.Rooms) Room(room).changeNote(user.Name, user.Note, room.Name);
        }

        public void ChangeAfk(ChatUser user)
        {
            foreach (ChatRoom room in user.Rooms) Room(room).changeAfk(user.Name, user.AfkNote, room.Name);
        }

        public void RemoveAdmin(ChatUser user)
        {
            User(user).removeAdmin();
        }

        public void ForceUpdate()
        {
            Clients.All.forceUpdate();
        }

        public void CreateRoom(ChatUser user, ChatRoom room)
        {
            User(user).roomCreated(room.Name, room.Topic);
        }

        public void JoinRoom(ChatUser user, string clientId, ChatRoom room)
        {
            foreach (string id in user.ClientIds.Union(new[] { clientId }).Where(id => id != null))
            {
                Groups.Add(id, room.Name);
            }
            Room(room).addUser(user.Name, user.IsInternal, room.Name);
            User(user).joinRoom(room.Name, room.Topic, room.Welcome);
        }

        public void LeaveRoom(ChatUser user, ChatRoom room, IEnumerable<ChatUser> usersToNotify)
        {
            foreach (ChatUser other in usersToNotify) User(other).leave(user.Name, room.Name);
            User(user).leave(user.Name, room.Name);
            foreach (string id in user.ClientIds) Groups.Remove(id, room.Name);
        }

        public void KickUser(ChatUser targetUser, ChatRoom room)
        {
            User(targetUser).kick(room.Name);
            foreach (string id in targetUser.ClientIds) Groups.Remove(id, room.Name);
            Room(room).leave(targetUser.Name, room.Name);
        }

        public void UnallowUser(ChatUser targetUser, ChatRoom room)
        {
            User(targetUser).unallowUser(room.Name);
        }

        public void RemoveOwner(ChatUser targetUser, ChatRoom room)
        {
            Room(room).removeOwner(targetUser.Name, room.Name);
        }

        public void Invite(ChatUser user, ChatUser targetUser, ChatRoom targetRoom)
        {
            User(targetUser).sendInvite(user.Name, targetRoom.Name);
        }

        public void LockRoom(ChatUser user, ChatRoom room)
        {
            Room(room).lockRoom(user.Name, room.Name);
        }

        public void CloseRoom(IEnumerable<ChatUser> users, ChatRoom room)
        {
            foreach (ChatUser user in users) User(user).roomClosed(room.Name);
        }

        public void UnCloseRoom(IEnumerable<ChatUser> users, ChatRoom room)
        {
            foreach (ChatUser user in users) User(user).roomUnClosed(room.Name);
        }

        public void ChangeTopic(ChatUser user, ChatRoom room)
        {
            Room(room).topicChanged(room.Name, room.Topic, user.Name);
        }

        public void ChangeWelcome(ChatUser user, ChatRoom room)
        {
            Room(room).welcomeChanged(room.Name, room.Welcome, user.Name);
        }

        public void PostNotification(ChatRoom room, ChatUser user, string message)
        {
            User(user).postNotification(room.Name, message);
        }

        public void OnSelfMessage(ChatRoom room, ChatUser user, string content)
        {
            Room(room).sendMeMessage(user.Name, content, room.Name);
        }

        public void AddMessage(ChatUser user, ChatRoom room, ChatMessage message)
        {
            Room(room).addMessage(new { message.Id, message.Content, message.When, User = user.Name }, room.Name);
        }

        public void SendPrivateMessage(ChatUser fromUser, ChatUser toUser, string message)
        {
            User(toUser).sendPrivateMessage(fromUser.Name, toUser.Name, message);
            User(fromUser).sendPrivateMessage(fromUser.Name, toUser.Name, message);
        }

        public void ListRooms(ChatUser user)
        {
            Clients.Caller.showUsersRoomList(user.Name, user.Rooms.Where(r => !r.Private).Select(r => r.Name).ToList());
        }

        public void ListUsers()
        {
            Clients.Caller.listUsers(Enumerable.Empty<string>());
        }

        public void ListUsers(ChatRoom room, IEnumerable<string> names)
        {
            Clients.Caller.showUsersInRoom(room.Name, names.ToList());
        }

        public void ShowUserInfo(ChatUser user)
        {
            Clients.Caller.showUserInfo(new { user.Name, user.Identity, user.Status, user.LastActivity, Rooms = user.Rooms.Where(r => !r.Private).Select(r => r.Name).ToList() });
        }

        public void ShowHelp()
        {
            Clients.Caller.showCommands();
        }

        public void RequestSupport(ChatUser user, ChatRoom room, string destination, bool isSms, string initialMessage)
        {
            Clients.Group(destination).supportRequested(user.Name, room.Name, isSms, initialMessage);
            Room(room).supportRequested(user.Name, room.Name, isSms, initialMessage);
        }

        public void HoldSession(ChatUser user, ChatRoom room)
        {
            Room(room).holdSession(user.Name, room.Name);
        }

        public void RemoveHoldSession(ChatUser user, ChatRoom room)
        {
            Room(room).removeHoldSession(user.Name, room.Name);
        }

        public void DeclineSession(ChatUser user, ChatRoom room)
        {
            Room(room).declineSession(user.Name, room.Name);
        }

        public void TransferSession(ChatUser user, ChatRoom room, ChatUser destination)
        {
            Room(room).transferSession(user.Name, room.Name, destination == null ? null : destination.Id);
        }

        public void EndSession(IEnumerable<ChatUser> users, ChatRoom room, string userId)
        {
            foreach (ChatUser user in users) User(user).endSession(room.Name, userId);
        }

        public void EndSessionRouter(IEnumerable<ChatUser> users, string reason, string userId, ChatRoom room, bool agentInitiated)
        {
            foreach (ChatUser user in users) User(user).endSession(room.Name, userId, reason, agentInitiated);
        }
    }
}
