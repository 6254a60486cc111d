/*
 * Base for commands that act on behalf of a verified user: the ICommand entry point resolves the
 * caller's id through the repository and only then calls the subclass's four-argument Execute,
 * logging and rethrowing any failure.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using Ccmwa.Common;
using Ccmwa.Models;

namespace Ccmwa.Commands
{
    public abstract class UserCommand : ICommand
    {
        public abstract void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args);

        /// <summary>
        /// Explicit implementation, so a call made through ICommand cannot skip user verification.
        /// </summary>
        void ICommand.Execute(CommandContext context, CallerContext callerContext, string[] args)
        {
            try {
                string message = string.IsNullOrWhiteSpace(callerContext.UserId)
                    ?
                    "The UserCommand is about to try and verify a user without a userid available in the callerContext."
                    :
                    "The UserCommand will verify a user for the Id {0}";

                Logger.Log(this, Level.Debug, message, callerContext.UserId);

                // Find the user
                var callingUser = context.Repository.VerifyUserId(
                    callerContext.UserId);

                Execute(context, callerContext, callingUser, args);
            }
            catch (Exception ex) {
                //log the exception
                string arguments = string.Empty;
                // Null args are logged as an empty string; {"set","hi"} logs as "set hi".
                if(args != null) arguments = string.Join(" ", args);
                Logger.Log(this, Level.Error, "Exception happened on command [{0}]", arguments);
                // The bare throw after logging keeps the original stack trace.
                Logger.Log(ex);

                //rethrow the exception
                throw;
            }
        }
    }
}
