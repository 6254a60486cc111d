/*
 * Sends an invitation from the caller to a named user for a named room. Both names are
 * HTML-decoded before lookup.
 */
using System;
using Ccmwa.Models;
using System.Web;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("invite", "Invite a user to join a room.", "user room", "room")]
    public class InviteCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Properties.Resources.WhoDoYouWantToInvite);
            }

            string userName = HttpUtility.HtmlDecode(args[0]);
            var targetUser = context.Repository.VerifyUser(userName);
            // The self-invite check runs before the room argument is checked. So inviting yourself
            // with no room named reports the self-invite rather than the missing room.
            if (targetUser == callingUser)
            {
                throw new InvalidOperationException(Properties.Resources.YouCantInviteYourself);
            }
            if (args.Length == 1)
            {
                throw new InvalidOperationException(Properties.Resources.InviteThemToWhichRoom);
            }
            string roomName = HttpUtility.HtmlDecode(args[1]);
            // The room is resolved with VerifyRoom's flag set to true, the same value JoinCommand
            // passes for internal users.
            var targetRoom = context.Repository.VerifyRoom(roomName, true);
            context.NotificationService.Invite(callingUser, targetUser, targetRoom);
        }
    }
}
