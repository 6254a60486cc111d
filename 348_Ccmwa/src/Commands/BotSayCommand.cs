using System;
using System.Linq;
using Ccmwa.Models;

namespace Ccmwa.Commands
{
    /// <summary>
    /// A bot says a message in a room as one of the room's users (an SMS sender, SmsMessageCommand;
    /// a failed send, SmsMessageFailedCommand): botsay user room messageId message. The room keeps
    /// the message, with the id as its SmsId in an SMS room.
    /// </summary>
    [Command("botsay", "A bot says a message in a room as a user", "botsay user room messageId msg", "bot")]
    public class BotSayCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (!callingUser.IsBot)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.TheCallingUserMustBeABot);
            }
            if (args.Length < 4)
            {
                throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.InvalidNumberOfArgumentsProvidedReceivedX, String.Join(",", args)));
            }

            ChatUser user = context.Repository.VerifyUser(args[0]);
            ChatRoom room = context.Repository.VerifyUserRoom(context.Cache, user, args[1]);
            string content = String.Join(" ", args.Skip(3)).Trim();

            var message = new ChatMessage
            {
                Id = args[2],
                Content = content,
                When = DateTimeOffset.UtcNow,
                User = user,
                Room = room,
                SmsId = room.IsSmsRoom ? args[2] : null
            };
            room.Messages.Add(message);
            context.Repository.CommitChanges();
            context.NotificationService.AddMessage(user, room, message);
        }
    }
}
