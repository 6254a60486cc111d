using System;
using System.Collections.Generic;

namespace Ccmwa.Models
{
    /// <summary>
    /// A chat participant: a customer, an agent (internal) or a queue bot. Key is the store's
    /// number (CacheExtensions keys on it); Id is the string the callers pass around.
    /// </summary>
    public class ChatUser
    {
        public ChatUser()
        {
            Rooms = new List<ChatRoom>();
            OwnedRooms = new List<ChatRoom>();
            AllowedRooms = new List<ChatRoom>();
            SilentRooms = new List<ChatRoom>();
            ClientIds = new List<string>();
        }

        public int Key { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Identity { get; set; }
        public string Hash { get; set; }
        public string Flag { get; set; }
        public string Note { get; set; }
        public string AfkNote { get; set; }
        public bool IsAfk { get; set; }
        public string HashedPassword { get; set; }
        public string MediaServerId { get; set; }
        public string UserAgent { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsBanned { get; set; }
        public bool IsBot { get; set; }
        public bool IsInternal { get; set; }
        public bool IsSms { get; set; }
        public UserStatus Status { get; set; }
        public DateTime LastActivity { get; set; }
        public DateTime? LastNudged { get; set; }

        /// <summary>
        /// The connections (SignalR client ids) the user is logged on with.
        /// </summary>
        public ICollection<string> ClientIds { get; private set; }
        public ICollection<ChatRoom> Rooms { get; private set; }
        public ICollection<ChatRoom> OwnedRooms { get; private set; }
        public ICollection<ChatRoom> AllowedRooms { get; private set; }
        public ICollection<ChatRoom> SilentRooms { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
