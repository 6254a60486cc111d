using System;
using System.Collections.Generic;

namespace Ccmwa.Models
{
    /// <summary>
    /// A chat room; a support session is a room too (IsSession), an SMS conversation a room with
    /// the numbers it joins (SmsNumbers). Key is the store's number (CacheExtensions keys on it).
    /// </summary>
    public class ChatRoom
    {
        public ChatRoom()
        {
            Users = new List<ChatUser>();
            Owners = new List<ChatUser>();
            AllowedUsers = new List<ChatUser>();
            SilentUsers = new List<ChatUser>();
            Messages = new List<ChatMessage>();
        }

        public int Key { get; set; }
        public string Name { get; set; }
        public string Topic { get; set; }
        public string Welcome { get; set; }
        public string InviteCode { get; set; }
        public string SmsNumbers { get; set; }
        public string MediaServerId { get; set; }
        public bool Private { get; set; }
        public bool Closed { get; set; }
        public bool IsSession { get; set; }
        public bool IsSmsRoom { get; set; }
        public bool WasJunked { get; set; }
        public bool WasNoReplied { get; set; }
        public DateTime? LastNudged { get; set; }
        public ChatUser Creator { get; set; }

        public ICollection<ChatUser> Users { get; private set; }
        public ICollection<ChatUser> Owners { get; private set; }
        public ICollection<ChatUser> AllowedUsers { get; private set; }
        public ICollection<ChatUser> SilentUsers { get; private set; }
        public ICollection<ChatMessage> Messages { get; private set; }
    }
}
