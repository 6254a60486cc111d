/*
 * Ends a support session for the caller's current room. It reads an optional second argument that
 * marks the session as junk or no-reply, and closes the room if it is private. It then either
 * persists the flag and sends a routed end-session notification, or sends a plain end-session
 * notification. Finally it logs the caller out by running LogOutCommand with the first argument.
 * If VerifyRoom returns no room, the command only logs at debug level and stops.
 */
using Ccmwa.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("endsession", "Completes a support request for this room. If the room is private it is closed", "room", "room")]
    public class EndSessionCommand : UserCommand
    {
        public const string JunkCommand = "/junk";
        public const string NoReplyCommand = "/noreply";
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // Only args[1] is inspected, and args[0] is passed to LogOutCommand at the end.
            // "/junk" and "/noreply" are matched case-insensitively. Any other value at index 1
            // leaves both flags false and takes the plain EndSession path.
            bool wasJunked = false;
            bool wasNoReplied = false;

            if (args.Length > 1)
            {
                string option = args[1];
                if (option.Equals(JunkCommand, StringComparison.InvariantCultureIgnoreCase))
                {
                    wasJunked = true;
                }
                else if (option.Equals(NoReplyCommand, StringComparison.InvariantCultureIgnoreCase))
                {
                    wasNoReplied = true;
                }
            }

            string roomName = callerContext.RoomName;
            ChatRoom room = context.Repository.VerifyRoom(roomName, mustBeOpen: false);
            if (room == null)
            {
                Logger.Log(Level.Debug, String.Format(Ccmwa.Properties.Resources.XTriedToCloseRoomXButItWasAlreadyClosed, "EndSessionCommand", roomName));
                return;
            }
			// The users are snapshotted before CloseRoom, so the later notifications go to the
			// members present at this point, whatever CloseRoom does to room.Users.
			var users = room.Users.ToList();


            if (room.Private)
            {                
                context.Service.CloseRoom(callingUser, room);
                context.NotificationService.CloseRoom(users, room);
            }

            if (wasJunked)
            {
                room.WasJunked = true;
                // The flag is committed before EndSessionRouter runs, so the stored room already
                // carries it when notifications go out.
                context.Repository.CommitChanges();
                context.NotificationService.EndSessionRouter(users, null, callingUser.Id, room, false);
            }
            else if (wasNoReplied)
            {
                room.WasNoReplied = true;
                context.Repository.CommitChanges();
                context.NotificationService.EndSessionRouter(users, null, callingUser.Id, room, false);
            }
			else
			{
				context.NotificationService.EndSession(users, room, callingUser.Id);
			}

			// With no arguments an empty string is passed, so LogOutCommand always receives a
			// one-element array.
			var logoutArgs = new List<string>() { args.Length > 0 ? args[0] : string.Empty };
			new LogOutCommand().Execute(context, callerContext, callingUser, logoutArgs.ToArray());
        }
    }
}
