using System;
using Ccmwa.Models;

namespace Ccmwa.Commands
{
    /// <summary>
    /// Base for the commands only an admin may run.
    /// </summary>
    public abstract class AdminCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (!callingUser.IsAdmin)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.YouAreNotAnAdmin);
            }
            ExecuteAdminOperation(context, callerContext, callingUser, args);
        }

        public abstract void ExecuteAdminOperation(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args);
    }
}
