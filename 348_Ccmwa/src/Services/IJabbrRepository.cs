using System;
using System.Linq;
using Ccmwa.Models;

namespace Ccmwa.Services
{
    /// <summary>
    /// The chat store: users and rooms, looked up by the commands and changed through IChatService.
    /// </summary>
    public interface IJabbrRepository
    {
        IQueryable<ChatUser> Users { get; }
        IQueryable<ChatRoom> Rooms { get; }

        void Add(ChatUser user);
        void Add(ChatRoom room);
        void Remove(ChatRoom room);

        ChatUser GetUserById(string userId);
        ChatUser GetUserByName(string userName);
        ChatUser GetUserByClientId(string clientId);
        ChatRoom GetRoomByName(string roomName);
        ChatRoom GetRoomBySmsNumbers(string smsNumbers);
        IQueryable<ChatUser> GetOnlineUsers(ChatRoom room);
        bool IsUserInRoom(ICache cache, ChatUser user, ChatRoom room);

        void CommitChanges();
    }
}
