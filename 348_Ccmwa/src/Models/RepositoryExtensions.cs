using System;
using Ccmwa.Properties;
using Ccmwa.Services;

namespace Ccmwa.Models
{
    /// <summary>
    /// Look-ups the commands make before they act: each throws the user's error message when the
    /// user or room is not there.
    /// </summary>
    public static class RepositoryExtensions
    {
        public static ChatUser VerifyUserId(this IJabbrRepository repository, string userId)
        {
            ChatUser user = repository.GetUserById(userId);
            if (user == null)
            {
                throw new InvalidOperationException(Properties.Resources.YoureNotLoggedIn);
            }
            return user;
        }

        public static ChatUser VerifyUser(this IJabbrRepository repository, string userName)
        {
            userName = ChatService.NormalizeUserName(userName);
            ChatUser user = repository.GetUserByName(userName);
            if (user == null)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.UnableToFindUserX, userName));
            }
            return user;
        }

        public static ChatRoom VerifyRoom(this IJabbrRepository repository, string roomName, bool mustBeOpen = true)
        {
            if (String.IsNullOrWhiteSpace(roomName))
            {
                throw new InvalidOperationException(Properties.Resources.RoomNameCannotBeBlank);
            }
            ChatRoom room = repository.GetRoomByName(roomName);
            if (room == null)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.UnableToFindRoomX, roomName));
            }
            if (room.Closed && mustBeOpen)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.TheRoomXIsClosed, roomName));
            }
            return room;
        }

        public static ChatRoom VerifyUserRoom(this IJabbrRepository repository, ICache cache, ChatUser user, string roomName)
        {
            if (String.IsNullOrEmpty(roomName))
            {
                throw new InvalidOperationException(Properties.Resources.UseJoinRoomToJoinARoom);
            }
            ChatRoom room = repository.VerifyRoom(roomName);
            if (!repository.IsUserInRoom(cache, user, room))
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.YoureNotInXUseJoinXToJoinIt, roomName));
            }
            return room;
        }
    }
}
