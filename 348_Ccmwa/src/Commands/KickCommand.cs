/*
 * Removes a named user from the caller's current room, then notifies clients and commits the
 * change.
 */
using System;
using System.Linq;
using Ccmwa.Models;
using System.Web;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("kick", "Kick a user from the room. Note, this is only valid for owners of the room.", "user", "user")]
    public class KickCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Properties.Resources.WhoAreYouTryingToKick);
            }
            var targetRoom = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);
            // The command is refused when only one user is online in the room. This runs before
            // the target name is resolved, so a lone user gets that message even for an unknown
            // name.
            if (context.Repository.GetOnlineUsers(targetRoom).Count() == 1)
            {
                throw new InvalidOperationException(Properties.Resources.YoureTheOnlyPersonInHere);
            }
            var targetUsername = HttpUtility.HtmlDecode(args[0]);
            var targetUser = context.Repository.VerifyUser(targetUsername);
            // The service kick runs first, then the notification, and the commit comes last. An
            // exception from KickUser therefore leaves nothing notified or committed.
            context.Service.KickUser(callingUser, targetUser, targetRoom);
            context.NotificationService.KickUser(targetUser, targetRoom);
            context.Repository.CommitChanges();
        }
    }
}
