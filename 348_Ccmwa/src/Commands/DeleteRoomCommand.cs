/*
 * Handles the admin command that removes a room by name. It requires exactly one argument and
 * looks the room up. When the room exists, it first closes the room if it is still open and then
 * deletes it through the chat service. An unknown room name ends the command quietly, with no
 * error and no change.
 */
using System;
using System.Linq;
using Ccmwa.Models;
using jaltaRen.Framework.Common.Logging;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("deleteroom", "Deletes a room and all messages in it", "room", "room")]
    public class DeleteRoomCommand : AdminCommand
    {
        public override void ExecuteAdminOperation(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length != 1)
            {
                throw new InvalidOperationException(String.Format(Properties.Resources.InvalidNumberOfArgumentsProvidedReceivedX, String.Join(",", args)));
            }

            Logger.Log(Level.Debug, "Handling DeleteRoom command for room {0}", args[0]);

            var room = context.Repository.GetRoomByName(args[0]);

            if (room != null)
            {
                if (!room.Closed)
                {
                    context.Service.CloseRoom(callingUser, room);
                }

                context.Service.DeleteRoom(callingUser, room);
            }
        }
    }
}
