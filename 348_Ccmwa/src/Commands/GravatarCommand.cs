/*
 * Stores a hash of the given email as the caller's avatar hash, then notifies clients and commits
 * the change.
 */
using System;
using System.Linq;
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Properties;
using Ccmwa.Services;

namespace Ccmwa.Commands
{
    [Command("gravatar", "Set your gravatar.", "email", "user")]
    public class GravatarCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            string email = String.Join(" ", args);
            if (String.IsNullOrWhiteSpace(email))
            {
                throw new InvalidOperationException(Properties.Resources.EmailWasNotSpecified);
            }

            string hash = email.ToLowerInvariant().ToMD5();
            callingUser.Hash = hash;
            context.NotificationService.ChangeGravatar(callingUser);
            context.Repository.CommitChanges();
        }
    }
}
