/*
 * Sends a decline-session notification for a room. It changes nothing in the repository.
 */
using Ccmwa.Models;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("decline", "Leave the current room. Use [room] to leave a specific room.", "[room]", "room")]
    public class DeclineSession : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            ChatRoom room = null;
            // Without arguments it uses the caller's current room, checked through the cache.
            // Otherwise it uses the HTML-decoded first argument, which may name a closed room.
            if (args.Length == 0)
            {
                room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);
            }
            else
            {
                string roomName = HttpUtility.HtmlDecode(args[0]);
                room = context.Repository.VerifyRoom(roomName, mustBeOpen: false);
            }
            context.NotificationService.DeclineSession(callingUser, room);
        }
    }
}
