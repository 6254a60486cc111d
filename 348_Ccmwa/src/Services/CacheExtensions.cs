/*
 * Keeps a per-user, per-room flag in any ICache; all three helpers build the same key, so a set, a
 * read and a remove reach one entry.
 */
using System;
using Ccmwa.Models;

namespace Ccmwa.Services
{
    public static class CacheExtensions
    {
        public static bool? IsUserInRoom(this ICache cache, ChatUser user, ChatRoom room)
        {
            string key = CacheKeys.GetUserInRoom(user, room);
            // Null means no entry (never set, expired or removed), so callers can tell an unknown
            // state from a cached false.
            return (bool?)cache.Get(key);
        }

        public static void SetUserInRoom(this ICache cache, ChatUser user, ChatRoom room, bool value)
        {
            string key = CacheKeys.GetUserInRoom(user, room);
            // Kept for a year; with AspNetCache this window slides, so a flag that is read often
            // stays cached.
            cache.Set(key, value, TimeSpan.FromDays(365));
        }

        public static void RemoveUserInRoom(this ICache cache, ChatUser user, ChatRoom room)
        {
            cache.Remove(CacheKeys.GetUserInRoom(user, room));
        }

        static class CacheKeys
        {
            public static string GetUserInRoom(ChatUser user, ChatRoom room)
            {
                // For user key 5 and room key 9 this gives "UserInRoom5_9".
                return "UserInRoom" + user.Key.ToString() + "_" + room.Key.ToString();
            }
        }
    }
}
