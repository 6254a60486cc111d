/*
 * Implements the chat service's user and room operations over an injected repository and cache.
 * Users are created with normalized, de-duplicated names and optional hashed passwords; rooms are
 * then created, joined, left, locked and moderated by changing both sides of each user-room
 * relation. Each moderating method runs its permission checks first and throws
 * InvalidOperationException with a resource message, so nothing changes when a check fails.
 * Kicking, unallowing and deleting all go through LeaveRoom, which with JoinRoom is where the
 * cache is written. Static validators for names, country codes and text lengths let callers check
 * input before acting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Ccmwa.Models;
using Ccmwa.Properties;

namespace Ccmwa.Services
{
    /// <summary>
    /// IChatService over the chat store: owners (and admins) manage their rooms, private rooms
    /// admit their allowed users or the invite code, and each join or leave keeps the cache's
    /// user-in-room entry in step.
    /// </summary>
    public class ChatService : IChatService
    {
        /// <summary>
        /// Upper bounds in characters, enforced by ValidateLength; a value of exactly this length
        /// passes.
        /// </summary>
        private const int NoteMaxLength = 140;
        private const int TopicMaxLength = 80;
        private const int WelcomeMaxLength = 200;

        /// <summary>
        /// Tracks who is in which room; written only by JoinRoom and LeaveRoom.
        /// </summary>
        private readonly ICache mCache;
        /// <summary>
        /// Holds users and rooms; name lookups, adds and removes all go through it.
        /// </summary>
        private readonly IJabbrRepository mRepository;

        public ChatService(ICache cache, IJabbrRepository repository)
        {
            mCache = cache;
            mRepository = repository;
        }

        #region Users

        public ChatUser AddUser(string userName, string clientId, string userAgent, string password, bool isSms, bool isSafeNick, string mediaServerId)
        {
            string name = NormalizeUserName(userName);
            if (mRepository.GetUserByName(name) != null)
            {
                if (!isSafeNick)
                {
                    throw new InvalidOperationException(String.Format(Properties.Resources.UsernameXAlreadyTakenPleasePickANewOneUsingNickNickname, name));
                }
                // A safe nick never fails on a taken name: it gets the first free numbered form.
                int suffix = 2;
                while (mRepository.GetUserByName(name + suffix) != null) suffix++;
                name = name + suffix;
            }

            // Identity starts equal to the final name, and Id is a fresh GUID in hyphenated "d"
            // form.
            var user = new ChatUser
            {
                Id = Guid.NewGuid().ToString("d"),
                Name = name,
                Identity = name,
                HashedPassword = String.IsNullOrEmpty(password) ? null : HashPassword(password),
                IsSms = isSms,
                MediaServerId = mediaServerId
            };
            mRepository.Add(user);
            // Runs after Add, so the stored user object gets its active status, time and client
            // id.
            UpdateActivity(user, clientId, userAgent);
            return user;
        }

        /// <summary>
        /// VerifyUser's result is used without a null check, so it must return a user or throw. A
        /// null password is hashed as the empty string, and a user with no stored hash always
        /// fails.
        /// </summary>
        public ChatUser AuthenticateUser(string userName, string password)
        {
            ChatUser user = mRepository.VerifyUser(userName);
            if (user.HashedPassword == null || user.HashedPassword != HashPassword(password ?? String.Empty))
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.UnableToClaimXWithThePasswordThatWasSpecifiedPleaseReCheckYourPassword, user.Name));
            }
            return user;
        }

        public void UpdateActivity(ChatUser user, string clientId, string userAgent)
        {
            user.Status = UserStatus.Active;
            user.LastActivity = DateTime.UtcNow;
            user.UserAgent = userAgent;
            // Empty ids are skipped and an id is never added twice, so ClientIds stays a list of
            // distinct non-empty ids.
            if (!String.IsNullOrEmpty(clientId) && !user.ClientIds.Contains(clientId))
            {
                user.ClientIds.Add(clientId);
            }
        }

        public void ChangeIdentity(ChatUser user, string identity)
        {
            // Ordinal, case-sensitive comparison: changing "Bob" to "bob" counts as a change.
            if (user.Identity == identity)
            {
                throw new InvalidOperationException(Properties.Resources.ThatsAlreadyYourIdentity);
            }
            user.Identity = identity;
        }

        /// <summary>
        /// A support destination is a bot user (a queue), named by its id or its name.
        /// </summary>
        public ChatUser GetValidBotUserAsDestination(string destination)
        {
            // Matches id or name ignoring case; the first bot in repository order wins, and null
            // comes back when none matches.
            return mRepository.Users.FirstOrDefault(u => u.IsBot &&
                (String.Equals(u.Id, destination, StringComparison.OrdinalIgnoreCase) ||
                 String.Equals(u.Name, destination, StringComparison.OrdinalIgnoreCase)));
        }

        #endregion

        #region Rooms

        public ChatRoom AddRoom(ChatUser user, string roomName, bool isSession, bool isSms, string topic, string smsNumbers, string mediaServerId)
        {
            if (String.IsNullOrWhiteSpace(roomName))
            {
                throw new InvalidOperationException(Properties.Resources.RoomNameCannotBeBlank);
            }
            var room = new ChatRoom
            {
                Name = roomName,
                Creator = user,
                IsSession = isSession,
                IsSmsRoom = isSms,
                Topic = String.IsNullOrWhiteSpace(topic) ? null : topic,
                SmsNumbers = String.IsNullOrEmpty(smsNumbers) ? null : smsNumbers,
                MediaServerId = mediaServerId
            };
            // The creator becomes the first owner, and both sides of the ownership relation are
            // set.
            room.Owners.Add(user);
            user.OwnedRooms.Add(room);
            mRepository.Add(room);
            return room;
        }

        public void JoinRoom(ChatUser user, ChatRoom room, string inviteCode, bool additional = false)
        {
            // Admins, owners and allowed users skip the code check. Anyone else must give a
            // non-empty code equal, ordinally, to the room's. A correct code adds them to
            // AllowedUsers for good, so later joins need no code.
            if (room.Private && !user.IsAdmin && !room.Owners.Contains(user) && !room.AllowedUsers.Contains(user))
            {
                if (String.IsNullOrEmpty(inviteCode) || inviteCode != room.InviteCode)
                {
                    throw new InvalidOperationException(String.Format(Properties.Resources.UnableToJoinXThisRoomIsLockedAndYouDontHavePermissionToEnterIfYouHaveAnInviteCodeMakeSureToEnterItInTheJoinCommand, room.Name));
                }
                room.AllowedUsers.Add(user);
                user.AllowedRooms.Add(room);
            }
            // Rejoining adds no duplicate membership, but the cache entry below is set on every
            // call.
            if (!room.Users.Contains(user))
            {
                room.Users.Add(user);
                user.Rooms.Add(room);
            }
            mCache.SetUserInRoom(user, room, true);
        }

        public void LeaveRoom(ChatUser user, ChatRoom room)
        {
            // Membership and the cache entry are dropped, but allowed and owner status stay, so
            // the user can rejoin a private room without a code.
            room.Users.Remove(user);
            user.Rooms.Remove(room);
            mCache.RemoveUserInRoom(user, room);
        }

        public void KickUser(ChatUser callingUser, ChatUser targetUser, ChatRoom room)
        {
            // Checks run in order: caller rights, self-kick, membership, admin protection, owner
            // protection. A non-creator owner cannot kick another owner; the creator or an admin
            // can. The kicked user keeps any allowance and may rejoin.
            EnsureOwnerOrAdmin(callingUser, room);
            if (targetUser == callingUser)
            {
                throw new InvalidOperationException(Properties.Resources.WhyWouldYouWantToKickYourself);
            }
            if (!room.Users.Contains(targetUser))
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.XIsntInY, targetUser.Name, room.Name));
            }
            if (targetUser.IsAdmin && !callingUser.IsAdmin)
            {
                throw new InvalidOperationException(Properties.Resources.YouCannotKickAnAdminOnlyAdminCanKickAdmin);
            }
            if (room.Owners.Contains(targetUser) && room.Creator != callingUser && !callingUser.IsAdmin)
            {
                throw new InvalidOperationException(Properties.Resources.OwnersCannotKickOtherOwnersOnlyTheRoomCreatorCanKickAnOwner);
            }
            LeaveRoom(targetUser, room);
        }

        public void UnallowUser(ChatUser callingUser, ChatUser targetUser, ChatRoom room)
        {
            // Unlike KickUser, the target need not be in the room, since the allowance is removed
            // either way.
            EnsureOwnerOrAdmin(callingUser, room);
            if (targetUser == callingUser)
            {
                throw new InvalidOperationException(Properties.Resources.WhyWouldYouWantToUnallowYourself);
            }
            if (targetUser.IsAdmin && !callingUser.IsAdmin)
            {
                throw new InvalidOperationException(Properties.Resources.YouCannotUnallowAnAdminOnlyAdminCanUnallowAdmin);
            }
            if (room.Owners.Contains(targetUser) && room.Creator != callingUser && !callingUser.IsAdmin)
            {
                throw new InvalidOperationException(Properties.Resources.OwnersCannotUnallowOtherOwnersOnlyTheRoomCreatorCanUnallowAnOwner);
            }
            room.AllowedUsers.Remove(targetUser);
            targetUser.AllowedRooms.Remove(room);
            // In a public room the target stays a member; only a private room ejects them.
            if (room.Private && room.Users.Contains(targetUser))
            {
                LeaveRoom(targetUser, room);
            }
        }

        public void RemoveOwner(ChatUser callingUser, ChatUser targetUser, ChatRoom room)
        {
            // Only the creator or an admin passes. Removing the creator from Owners leaves them as
            // Creator, and the creator checks in KickUser and UnallowUser still hold for them.
            if (room.Creator != callingUser && !callingUser.IsAdmin)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.YouAreNotTheCreatorOfX, room.Name));
            }
            room.Owners.Remove(targetUser);
            targetUser.OwnedRooms.Remove(room);
        }

        public void RemoveAdmin(ChatUser callingUser, ChatUser targetUser)
        {
            // Any admin can clear any user's admin flag, their own included.
            if (!callingUser.IsAdmin)
            {
                throw new InvalidOperationException(Properties.Resources.YouAreNotAnAdmin);
            }
            targetUser.IsAdmin = false;
        }

        /// <summary>
        /// Locking lets in those already in the room; anyone else needs the invite code.
        /// </summary>
        public void LockRoom(ChatUser user, ChatRoom room)
        {
            EnsureOwnerOrAdmin(user, room);
            room.Private = true;
            // The filtered members are copied to a list first, so the loop does not read
            // AllowedUsers through the lazy filter while adding to it.
            foreach (ChatUser roomUser in room.Users.Where(u => !room.AllowedUsers.Contains(u)).ToList())
            {
                room.AllowedUsers.Add(roomUser);
                roomUser.AllowedRooms.Add(room);
            }
        }

        public void SetInviteCode(ChatUser user, ChatRoom room, string inviteCode)
        {
            EnsureOwnerOrAdmin(user, room);
            // A code can only be set once the room is private, so LockRoom must come first.
            if (!room.Private)
            {
                throw new InvalidOperationException(Properties.Resources.OnlyPrivateRoomsCanHaveInviteCodes);
            }
            room.InviteCode = inviteCode;
        }

        public void CloseRoom(ChatUser user, ChatRoom room)
        {
            EnsureOwnerOrAdmin(user, room);
            // Only the flag changes; current members are not removed here.
            room.Closed = true;
        }

        public void OpenRoom(ChatUser user, ChatRoom room)
        {
            EnsureOwnerOrAdmin(user, room);
            room.Closed = false;
        }

        public void DeleteRoom(ChatUser user, ChatRoom room)
        {
            if (!user.IsAdmin)
            {
                throw new InvalidOperationException(Properties.Resources.YouAreNotAnAdmin);
            }
            // Copied first because LeaveRoom removes from room.Users, and changing a collection
            // while enumerating it is not allowed.
            foreach (ChatUser roomUser in room.Users.ToList())
            {
                LeaveRoom(roomUser, room);
            }
            mRepository.Remove(room);
        }

        public void ChangeTopic(ChatUser user, ChatRoom room, string topic)
        {
            EnsureOwnerOrAdmin(user, room);
            // No length check here; ValidateTopic and ValidateWelcome are separate calls.
            room.Topic = topic;
        }

        public void ChangeWelcome(ChatUser user, ChatRoom room, string welcome)
        {
            EnsureOwnerOrAdmin(user, room);
            room.Welcome = welcome;
        }

        #endregion

        #region Rules the commands check before they act

        /// <summary>
        /// "@" before a nickname is optional.
        /// </summary>
        public static string NormalizeUserName(string userName)
        {
            // Trims whitespace first, then every leading "@": " @@bob " becomes "bob".
            return userName == null ? null : userName.Trim().TrimStart('@');
        }

        public static void ThrowEmailAddressIsRequired()
        {
            throw new InvalidOperationException(Properties.Resources.AnEmailAddressIsRequired);
        }

        public static void ValidateIsoCode(string isoCode)
        {
            // Collects the two-letter region code of every specific culture; a culture RegionInfo
            // rejects maps to null. Matching ignores case, so "us" matches "US".
            bool known = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => { try { return new RegionInfo(c.Name).TwoLetterISORegionName; } catch (ArgumentException) { return null; } })
                .Any(code => String.Equals(code, isoCode, StringComparison.OrdinalIgnoreCase));
            if (!known)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.SorryButTheCountryISOCodeYouRequestedDoesntExistPleaseReferToUrlForAProperListOfCountryISOCodes, isoCode));
            }
        }

        public static void ValidateNote(string note, string noteTypeName)
        {
            ValidateLength(note, noteTypeName, NoteMaxLength);
        }

        public static void ValidateTopic(string topic)
        {
            ValidateLength(topic, "topic", TopicMaxLength);
        }

        public static void ValidateWelcome(string welcome)
        {
            ValidateLength(welcome, "welcome", WelcomeMaxLength);
        }

        private static void ValidateLength(string value, string name, int maxLength)
        {
            // Null passes; Length counts UTF-16 code units, not visible characters.
            if (value != null && value.Length > maxLength)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.SorryButYourXIsTooLongCanPleaseKeepItUnderYCharacters, name, maxLength));
            }
        }

        private static void EnsureOwnerOrAdmin(ChatUser user, ChatRoom room)
        {
            // Admins pass for every room; others must be listed in Owners.
            if (!user.IsAdmin && !room.Owners.Contains(user))
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.YouAreNotAnOwnerOfRoomX, room.Name));
            }
        }

        private static string HashPassword(string password)
        {
            using (var sha = SHA256.Create())
            {
                // UTF-8 bytes go through SHA-256 and then Base64, giving a 44-character string.
                // The same input always gives the same string, which is what AuthenticateUser
                // compares.
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        #endregion
    }
}
