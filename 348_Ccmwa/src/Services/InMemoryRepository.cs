using System;
using System.Collections.Generic;
using System.Linq;
using Ccmwa.Models;
using Ccmwa.Services;

namespace Ccmwa.Repositories
{
    /// <summary>
    /// IJabbrRepository held in memory for the life of the site: the chat store the callers name
    /// has no schema or connection here. Users and rooms are the same objects the commands change,
    /// so CommitChanges has nothing to write.
    /// </summary>
    public class InMemoryRepository : IJabbrRepository
    {
        private readonly List<ChatUser> mUsers = new List<ChatUser>();
        private readonly List<ChatRoom> mRooms = new List<ChatRoom>();
        private readonly object mLock = new object();

        public IQueryable<ChatUser> Users
        {
            get { lock (mLock) return mUsers.ToList().AsQueryable(); }
        }

        public IQueryable<ChatRoom> Rooms
        {
            get { lock (mLock) return mRooms.ToList().AsQueryable(); }
        }

        public void Add(ChatUser user)
        {
            lock (mLock)
            {
                user.Key = mUsers.Count == 0 ? 1 : mUsers.Max(u => u.Key) + 1;
                mUsers.Add(user);
            }
        }

        public void Add(ChatRoom room)
        {
            lock (mLock)
            {
                room.Key = mRooms.Count == 0 ? 1 : mRooms.Max(r => r.Key) + 1;
                mRooms.Add(room);
            }
        }

        public void Remove(ChatRoom room)
        {
            lock (mLock) mRooms.Remove(room);
        }

        public ChatUser GetUserById(string userId)
        {
            return Users.FirstOrDefault(u => String.Equals(u.Id, userId, StringComparison.OrdinalIgnoreCase));
        }

        public ChatUser GetUserByName(string userName)
        {
            return Users.FirstOrDefault(u => String.Equals(u.Name, userName, StringComparison.OrdinalIgnoreCase));
        }

        public ChatUser GetUserByClientId(string clientId)
        {
            return Users.FirstOrDefault(u => u.ClientIds.Contains(clientId));
        }

        public ChatRoom GetRoomByName(string roomName)
        {
            return Rooms.FirstOrDefault(r => String.Equals(r.Name, roomName, StringComparison.OrdinalIgnoreCase));
        }

        public ChatRoom GetRoomBySmsNumbers(string smsNumbers)
        {
            return Rooms.FirstOrDefault(r => !r.Closed && r.SmsNumbers == smsNumbers);
        }

        public IQueryable<ChatUser> GetOnlineUsers(ChatRoom room)
        {
            return room.Users.Where(u => u.Status != UserStatus.Offline).ToList().AsQueryable();
        }

        public bool IsUserInRoom(ICache cache, ChatUser user, ChatRoom room)
        {
            bool? cached = cache.IsUserInRoom(user, room);
            if (cached == null)
            {
                cached = room.Users.Contains(user);
                cache.SetUserInRoom(user, room, cached.Value);
            }
            return cached.Value;
        }

        public void CommitChanges()
        {
        }
    }
}
