/*
 * Posts the names of the users currently online in a named room.
 */
using System;
using System.Linq;
using Ccmwa.Models;
using System.Web;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("list", "Show a list of users in the room.", "room", "room")]
    public class ListCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Properties.Resources.ListUsersInWhichRoom);
            }
            string roomName = HttpUtility.HtmlDecode(args[0]);
            // The room is resolved with VerifyRoom's flag set to true. The names are a deferred
            // LINQ sequence, evaluated when the notification service enumerates them.
            var targetRoom = context.Repository.VerifyRoom(roomName, true);
            var users = context.Repository.GetOnlineUsers(targetRoom).Select(s => s.Name);            
            context.NotificationService.ListUsers(targetRoom, users);
        }
    }
}
