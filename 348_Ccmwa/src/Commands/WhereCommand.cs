/*
 * Looks up a user by the first argument and sends that user's room list through the notification
 * service; any further arguments are ignored.
 */
using System;
using System.ComponentModel.Composition;
using Ccmwa.Common;
using Ccmwa.Models;
using System.Web;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("where", "List the rooms that user is in.", "nickname", "user")]
    public class WhereCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Properties.Resources.WhoAreYouTryingToLocate);
            }

            // The nickname is HTML-decoded first, so "a&amp;b" is looked up as "a&b".
            var name = HttpUtility.HtmlDecode(args[0]);
            var user = context.Repository.VerifyUser(name);
            context.NotificationService.ListRooms(user);
        }
    }
}
