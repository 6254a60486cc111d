/*
 * Revokes admin rights from the user named in args[0]. The service call runs first with the
 * caller, then the target is notified, and then the change is committed.
 */
using Ccmwa.Models;
using System;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("removeadmin", "", "", "")]
    public class RemoveAdminCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichAdminDoYouWantToRemove);
            }

            string targetName = HttpUtility.HtmlDecode(args[0]);
            // VerifyUser resolves the HTML-decoded name; a missing argument has already thrown
            // before any lookup.
            ChatUser targetUser = context.Repository.VerifyUser(targetName);

            context.Service.RemoveAdmin(callingUser, targetUser);
            context.NotificationService.RemoveAdmin(targetUser);
            context.Repository.CommitChanges();
        }
    }
}
