/*
 * Logs a user out of the caller's client, either entirely or, when the first argument is
 * "contextroom", only for the caller context's room.
 */
using System;
using System.Linq;
using Ccmwa.Models;

namespace Ccmwa.Commands
{
    [Command("logout", "Logout from this client (chat cookie will be removed).", "", "user")]
    public class LogOutCommand : UserCommand
    {
        private const string mUserCommand = "/user";

        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {            
            var targetUser = callingUser;
            // A bot may log out another user named after "/user"; when that value is empty, the
            // bot itself is logged out.
            if (callingUser.IsBot)
            {
                var alternateUserName = CommandHelper.GetCommandValue(args, mUserCommand);
                if (!String.IsNullOrEmpty(alternateUserName))
                {
                    targetUser = context.Repository.GetUserByName(alternateUserName);
                }
            }

            // "contextroom" is recognised only as the first argument, so a bot sending "/user name
            // contextroom" takes the full logout path.
            if (args.Length != 0 && args[0] == "contextroom")
            {
                context.NotificationService.LogOut(targetUser, callerContext.ClientId, callerContext.RoomName);
            }
            else
            {
                context.NotificationService.LogOut(targetUser, callerContext.ClientId);
            }
        }
    }
}
