/*
 * Raises a support request for the caller's current room. Bot callers can name another user with
 * /user and pass /initialMessage text. A single argument names a destination queue, which must
 * resolve to a valid bot user; that user's id is sent instead. The room must exist and be open
 * before RequestSupport is notified.
 */
using Ccmwa.Models;
using Ccmwa.Services;
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.BaseServices;

namespace Ccmwa.Commands
{
    [Command("support", "request support help for the current room.", "[queue]", "room")]
    public class SupportCommand : UserCommand
    {
        public const string UserCommand = "/user";
        public const string InitialMessageCommand = "/initialMessage";

        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
		{
			var activeUser = callingUser;
			var roomName = callerContext.RoomName;
			var initialMessage = string.Empty;

            // log it for debugging
            Logger.Log(Level.Debug, "Support requested for {0}", roomName);

            if (String.IsNullOrWhiteSpace(roomName))
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.NoRoomSpecified);
            }

			// Allows bots to send a specific ActiveUser
			if (callingUser.IsBot)
			{
				// For non-bot callers /user and /initialMessage are ignored, so the request is
				// always made on their own behalf with an empty initial message.
				var userName = CommandHelper.GetCommandValue(args, UserCommand);
				if (!String.IsNullOrEmpty(userName))
				{
					activeUser = context.Repository.GetUserByName(userName);
				}
				initialMessage = CommandHelper.GetCommandValueMultipleWords(args, InitialMessageCommand);
			}

			string destinationQueueId = String.Empty;
            // Only an argument list of exactly one element is read as a queue. With zero
            // arguments, or several as in the /user form, destinationQueueId stays empty. A blank
            // single argument throws SupportDestinationUnknown.
            if (args.Length == 1)
            {
				destinationQueueId = args[0].Trim();
				if (!String.IsNullOrEmpty(destinationQueueId))
				{
					ChatUser destination = context.Service.GetValidBotUserAsDestination(destinationQueueId);
					if (destination != null)
					{
						destinationQueueId = destination.Id;
					}
					else
					{
						throw new InvalidOperationException(Ccmwa.Properties.Resources.SupportDestinationUnknown);
					}
				}
				else
				{
					throw new InvalidOperationException(Ccmwa.Properties.Resources.SupportDestinationUnknown);
				}
			}

            // Check to make sure the room exists and is opened otherwise throw and don't continue
			ChatRoom checkRoom = context.Repository.VerifyRoom(roomName, mustBeOpen: true);

			context.NotificationService.RequestSupport(activeUser, checkRoom, destinationQueueId, checkRoom.IsSmsRoom, initialMessage);
		}
    }
}
