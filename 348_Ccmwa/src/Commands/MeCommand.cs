using System;
using System.Linq;
using Ccmwa.Models;

namespace Ccmwa.Commands
{
    [Command("me", "Type /me 'does anything'", "note", "user")]
    public class MeCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // The room is verified before the arguments, so a caller outside the room gets the
            // room error even with no text.
            var room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);

            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.YouWhat);
            }

            // We are using string.Join when there really is only one string in the collection
            //  Just to chat consistency for when whispers are used
            string message = String.Join(" ", args);
            context.NotificationService.OnSelfMessage(room, callingUser, message);
        }
    }
}
