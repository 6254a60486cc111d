/*
 * With no arguments, lists all users; with a nickname, normalizes it, looks the user up by name
 * and shows that user's details.
 */
using System;
using Ccmwa.Common;
using Ccmwa.Models;
using Ccmwa.Properties;
using Ccmwa.Services;
using System.ComponentModel.Composition;

namespace Ccmwa.Commands {
    [Command("who", "Show a list of all users, Use [name] to show specific information about that user.", "[nickname]", "global")]
    public class WhoCommand : UserCommand {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args) {
            if (args.Length == 0) {
                context.NotificationService.ListUsers();
            }
            else {
                string name = ChatService.NormalizeUserName(args[0]);
                var user = context.Repository.GetUserByName(name);

                // No match fails with an error message built from the normalized name, not the raw
                // argument.
                if (user == null) {
                    throw new InvalidOperationException(string.Format(Properties.Resources.WeDidntFindAnyoneWithTheUsernameX, name));
                }

                context.NotificationService.ShowUserInfo(user);
            }
        }
    }
}
