/*
 * Sets the topic of the caller's current room from all arguments joined by spaces, or clears it
 * when the result is blank.
 */
using Ccmwa.Models;
using Ccmwa.Services;
using System;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("topic", "Set the room topic. Exclude [topic] to clear the room's topic.", "[topic]", "room")]
    public class TopicCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            string topic = String.Join(" ", args).Trim();

            // Validation runs on the joined text, before a blank topic is turned into null.
            ChatService.ValidateTopic(topic);

            topic = String.IsNullOrWhiteSpace(topic) ? null : topic;
            
            ChatRoom room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);

            context.Service.ChangeTopic(callingUser, room, topic);

            context.NotificationService.ChangeTopic(callingUser, room);
        }
    }
}
