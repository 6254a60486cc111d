/*
 * Removes a user's ownership of a room, taking the user name and then the room name. The user is
 * verified before the room argument count is checked, so an unknown user is reported even when the
 * room name is missing.
 */
using Ccmwa.Models;
using System;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("removeowner", "Remove an owner from the specified room. Only works if you're the creator of that room.", "user room", "room")]
    public class RemoveOwnerCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichOwnerDoYouWantToRemove);
            }

            string targetName = HttpUtility.HtmlDecode(args[0]);
            ChatUser targetUser = context.Repository.VerifyUser(targetName);

            if (args.Length == 1)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichRoom);
            }

            string roomName = HttpUtility.HtmlDecode(args[1]);
            // Passes mustBeOpen: true, whereas UnAllowCommand passes false for the same kind of
            // lookup.
            ChatRoom targetRoom = context.Repository.VerifyRoom(roomName, mustBeOpen: true);

            // Runs the service change, then the notification, then the commit. If RemoveOwner
            // throws, nothing is committed by this method.
            context.Service.RemoveOwner(callingUser, targetUser, targetRoom);
            context.NotificationService.RemoveOwner(targetUser, targetRoom);
            context.Repository.CommitChanges();
        }
    }
}
