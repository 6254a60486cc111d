/*
 * Revokes a user's access to a room, with the user name first and the room name second. Both names
 * are HTML-decoded. The user is resolved before the room argument is checked, and VerifyRoom is
 * called with mustBeOpen: false so closed rooms can be targeted.
 */
using Ccmwa.Models;
using System;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("unallow", "Revoke a user's permission to a private room. Only works if you're an owner of that room.", "user room", "room")]
    public class UnAllowCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichUserDoYouWantToRevokePersmissionsFrom);
            }

            string nick = HttpUtility.HtmlDecode(args[0]);
            ChatUser targetUser = context.Repository.VerifyUser(nick);

            if (args.Length == 1)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichRoom);
            }

            string roomName = HttpUtility.HtmlDecode(args[1]);
            ChatRoom targetRoom = context.Repository.VerifyRoom(roomName, mustBeOpen: false);

            // The service change runs with the caller for its checks, then the target is notified,
            // then everything is committed.
            context.Service.UnallowUser(callingUser, targetUser, targetRoom);
            context.NotificationService.UnallowUser(targetUser, targetRoom);
            context.Repository.CommitChanges();
        }
    }
}
