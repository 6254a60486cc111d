/*
 * Creates a room from a command whose first argument is the room name. The remaining tokens are
 * "/"-prefixed options with optional values: lock with an invite code, topic, session, sms phone
 * number and media server id. After parsing, it rejects a name that is already taken and adds the
 * room through the chat service. It can then lock the room and set its invite code, and joins the
 * creator unless the creator is a bot. Changes are committed before the client notifications for
 * create, join and lock are sent.
 */
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("create", "Create a room.", "room", "room")]
    public class CreateCommand : UserCommand
    {
        /// <summary>
        /// Option markers are matched against whole argument tokens. Except where noted, they are
        /// compared ignoring case.
        /// </summary>
        public const string LockCommand = "/lock";
        public const string TopicCommand = "/topic";
        public const string SessionCommand = "/session";
        public const string SmsCommand = "/sms";
        public const string MediaServerIdCommand = "/mediaServerid";

        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.NoRoomSpecified);
            }
            // The room name is HTML-decoded, and a blank result is rejected the same way as a
            // missing one.
            string roomName = HttpUtility.HtmlDecode(args[0]);
            if (String.IsNullOrWhiteSpace(roomName))
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.NoRoomSpecified);
            }

            bool lockRoom = false;
            string inviteCode = "";

            bool useTopic = false;
            bool useSms = false;
            bool useMediaServerId = false;

            string topic = "";
            string phoneNumber = string.Empty;
            string mediaServerId = string.Empty;

            // The "/sms" check here is case-sensitive, unlike useSms below. This value is what
            // reaches AddRoom as the session flag and what the spaces check tests.
            bool isSession = args.Contains(SmsCommand);

            // Options are looked for only when something follows the room name.
            if (args.Length > 1)
            {
                lockRoom = args.Contains(LockCommand, StringComparer.InvariantCultureIgnoreCase);
                useTopic = args.Contains(TopicCommand, StringComparer.InvariantCultureIgnoreCase);
                useSms = args.Contains(SmsCommand, StringComparer.InvariantCultureIgnoreCase);
                useMediaServerId = args.Contains(MediaServerIdCommand, StringComparer.InvariantCultureIgnoreCase);

                if (useTopic)
                {
                    // The topic is every token after the first "/topic" up to the next "/"-token,
                    // joined with spaces and then URL-decoded. Example:
                    // ["lobby","/topic","Hello%20there","/lock"] gives "Hello there".
                    IEnumerable<string> topicArgs = args.SkipWhile(item => { return !item.Equals(TopicCommand, StringComparison.InvariantCultureIgnoreCase); }).Skip(1).TakeWhile(item => { return !item.StartsWith("/"); });
                    topic = string.Join(" ", topicArgs).Trim();
                    topic = HttpUtility.UrlDecode(topic);
                }

                if (lockRoom)
                {
                    // Only the single token right after "/lock" is taken. If it is missing or is
                    // another option, the code becomes empty. Example: ["r","/lock","/topic","x"]
                    // gives "".
                    inviteCode = args.SkipWhile(item => { return !item.Equals(LockCommand, StringComparison.InvariantCultureIgnoreCase); }).Skip(1).Take(1).FirstOrDefault();
                    inviteCode = string.IsNullOrEmpty(inviteCode) || inviteCode.StartsWith("/") ? "" : inviteCode.Trim();
                }

                if (useSms)
                {
                    IEnumerable<string> smsArgs = args.SkipWhile(item => { return !item.Equals(SmsCommand, StringComparison.InvariantCultureIgnoreCase); }).Skip(1).TakeWhile(item => { return !item.StartsWith("/"); });
                    // The phone number is every token after "/sms" up to the next option, joined
                    // with spaces.
                    phoneNumber = string.Join(" ", smsArgs).Trim();
                }

                if (useMediaServerId)
                {
                    IEnumerable<string> mediaServerIdArgs = args.SkipWhile(item => { return !item.Equals(MediaServerIdCommand, StringComparison.InvariantCultureIgnoreCase); }).Skip(1).TakeWhile(item => { return !item.StartsWith("/"); });
                    mediaServerId = string.Join(" ", mediaServerIdArgs).Trim();
                }

                // If extra tokens carry none of these markers, they are read as a room name with
                // spaces. For example, ["my","room"] throws. A case-insensitive "/sms" that
                // doesn't match the exact-case check does not pass this test.
                if (!lockRoom && !useTopic && !isSession && !useMediaServerId && !args.Contains(SessionCommand))
                {
                    // We don't support spaces in room names yet
                    throw new InvalidOperationException(Ccmwa.Properties.Resources.RoomNameCannotContainSpaces);
                }
            }

            ChatRoom room = context.Repository.GetRoomByName(roomName);

            // Any existing room with this name blocks creation, closed or not; for a closed room
            // the message gets a note that it is closed.
            if (room != null)
            {
                throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.TheRoomXAlreadyExistsAppend, roomName, (room.Closed ? Ccmwa.Properties.Resources.AppendButItsClosed : String.Empty)));
            }

            // "/session" is matched case-sensitively here. Besides going to AddRoom, it suppresses
            // the lock notification below.
            bool addSession = args.Contains(SessionCommand);

            room = context.Service.AddRoom(callingUser, roomName, addSession, isSession, topic, phoneNumber, mediaServerId);

            // A random code replaces a missing invite code. The code is computed even for unlocked
            // rooms and is always passed to JoinRoom.
            string code = String.IsNullOrEmpty(inviteCode) ? RandomUtils.NextInviteCode() : inviteCode;
            if (lockRoom)
            {
                context.Service.LockRoom(callingUser, room);
                context.Service.SetInviteCode(callingUser, room, code);
            }

            // Bots create rooms without joining them, and they get no join notification either.
            if (!callingUser.IsBot)
            {
                context.Service.JoinRoom(callingUser, room, code, additional: false);
            }

            context.Repository.CommitChanges();

            // One of these is expected to new up a room on the client
            context.NotificationService.CreateRoom(callingUser, room);
            if (!callingUser.IsBot)
            {
                context.NotificationService.JoinRoom(callingUser, callerContext.ClientId, room);
            }
            // Locked session rooms are locked in storage, but clients are not sent a lock
            // notification.
            if (lockRoom && !addSession)
            {
                context.NotificationService.LockRoom(callingUser, room);
            }
        }
    }
}
