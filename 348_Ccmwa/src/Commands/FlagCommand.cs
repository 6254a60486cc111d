/*
 * Sets or clears the caller's flag code, then sends the change to clients through the notification
 * service and commits it to the repository.
 */
using System;
using System.Linq;
using Ccmwa.Models;
using Ccmwa.Services;

namespace Ccmwa.Commands
{
    [Command("flag", "Show a small flag which represents your nationality. Eg. /flag US for a USA flag. ISO Reference Chart: http://en.wikipedia.org/wiki/ISO_3166-1_alpha-2 (Apologies to people with dual citizenship).", "Iso 3366-2 Code", "user")]
    public class FlagCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // With no arguments the flag is cleared. Otherwise only the first argument is used and
            // any further ones are ignored. It is lowercased, so "US" becomes "us", and passed to
            // ChatService.ValidateIsoCode before it is stored.
            if (args.Length == 0)
            {
                callingUser.Flag = null;
            }
            else
            {
                string flag = String.Join(" ", new[] { args[0] }).ToLowerInvariant();
                ChatService.ValidateIsoCode(flag);
                callingUser.Flag = flag;
            }

            context.NotificationService.ChangeFlag(callingUser);
            context.Repository.CommitChanges();
        }
    }
}
