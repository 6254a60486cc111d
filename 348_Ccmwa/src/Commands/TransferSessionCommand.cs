/*
 * Sends a transfer notification that moves a session room to an internal user, named by a
 * Guid-formatted id.
 */
using Ccmwa.Models;
using System;
using System.Linq;

namespace Ccmwa.Commands
{
    [Command("transfer", "Transfer to a different queue or agent", "[room]", "room")]
    public class TransferSessionCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            ChatRoom room = null;
            // With one argument, it uses the caller's current room and that argument is the
            // destination. With two or more, the first is a room name, which may name a closed
            // room, and the second is the destination; any further arguments are ignored.
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.InvalidArgumentsYouMustSpecifyARoomADestinationOrADestinationOnlyForACurrentRoom);
            }

            ChatUser destinationUser;
            if (args.Length == 1)
            {
                room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);

                string destination = args[0];
                Guid result = Guid.Empty;
                // The destination must parse as a Guid, or an invalid-destination error is thrown.
                // The parsed value itself is not used afterwards.
                if(Guid.TryParse(destination, out result))
                {
                    destinationUser = GetUserForDestination(context, destination);
                }
                else
                {
                    throw new InvalidOperationException(Ccmwa.Properties.Resources.InvalidDestination);
                }
            }
            else
            {
                string roomName = System.Web.HttpUtility.HtmlDecode(args[0]);
                room = context.Repository.VerifyRoom(roomName, mustBeOpen: false);

                string destination = args[1];
                Guid result = Guid.Empty;
                if (Guid.TryParse(destination, out result))
                {
                    destinationUser = GetUserForDestination(context, destination);
                }
                else
                {
                    throw new InvalidOperationException(Ccmwa.Properties.Resources.InvalidDestination);
                }
            }
            // destinationUser is null when no internal user matches, and it is passed on as is.
            context.NotificationService.TransferSession(callingUser, room, destinationUser);
        }

        /// <summary>
        /// Matches only users flagged internal. The Id is compared with the destination text as
        /// given, ignoring case, so that text must match the stored Id's format as well as its
        /// value.
        /// </summary>
        private ChatUser GetUserForDestination(CommandContext context, string destination)
        {
            return context.Repository.Users.Where(u => u.IsInternal && u.Id.Equals(destination, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
        }
    }
}
