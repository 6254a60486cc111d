/*
 * Posts a failed-SMS message into a room as coming from a named user. If that user is not a member
 * of the room, they are joined first.
 */
using Ccmwa.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ccmwa.Commands
{
    [Command("smsmessagefailed", "An SMS message", "smsmessagefailed roomName user msg", "user")]
    public class SmsMessageFailedCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // At least a room name and a user name are needed; the error lists the received
            // arguments joined with commas.
            if (args.Length < 2)
            {
                throw new InvalidOperationException(string.Format(Ccmwa.Properties.Resources.InvalidNumberOfArgumentsProvidedReceivedX, string.Join(",", args)));
            }

            string roomName = args[0];
            string userName = args[1];
            
            // Rooms are matched by name whether open or closed; only a missing room is rejected.
            ChatRoom room = context.Repository.GetRoomByName(roomName);

            if (room == null)
            {
                throw new InvalidOperationException("Room no longer exists.");
            }

            ChatUser user = context.Repository.GetUserByName(userName);
            ChatRoom joinedRoom = context.Repository.GetRoomByName(room.Name);

            if (!joinedRoom.Users.Contains(user))
            {
                // The join passes the room's own invite code, so a locked room can still be
                // entered. "/user" names the user to join.
                var joinDetails = new List<string>()
                                  {
                                        room.Name,
                                        joinedRoom.InviteCode,
                                        "/user",
                                        userName,
                                  };
                new JoinCommand().Execute(context, callerContext, callingUser, joinDetails.ToArray());
            }

            // Everything after the first two arguments becomes the message. Example:
            // ["r1","u1","not","delivered"] gives "not delivered", while exactly two arguments
            // give an empty message.
            var commandArgs = args.Skip(2);
            string msg = string.Join(" ", commandArgs).Trim();
            // BotSayCommand receives the user name, room name, a new Guid string and the message,
            // in that order.
            new BotSayCommand().Execute(context, callerContext, callingUser, new List<string>() { userName, room.Name, Guid.NewGuid().ToString(), msg }.ToArray());
        }
    }
}
