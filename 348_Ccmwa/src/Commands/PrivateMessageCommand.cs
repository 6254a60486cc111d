/*
 * Sends a private message from the caller to one named user. args[0] is the recipient and the
 * remaining arguments form the message. The text is run through TextTransform twice, a parse and
 * then a URL transform, before SendPrivateMessage. Every failed check throws
 * InvalidOperationException before anything is sent.
 */
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using System;
using System.Configuration;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("msg", "Send a private message to nickname. @ is optional.", "@nickname message", "user")]
    public class PrivateMessageCommand : UserCommand
    {
        /// <summary>
        /// Dereferenced in Execute, so it has to be assigned before the command runs.
        /// </summary>
        public ITextTransform TextTransform { get; set; }

        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // Counts every user in the repository, not only those in a room.
            if (context.Repository.Users.Count() == 1)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.YoureTheOnlyPersonInHere);
            }

            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhoAreYouTryingSendAPrivateMessageTo);
            }

            if (string.IsNullOrWhiteSpace(args[0]))
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhoAreYouTryingSendAPrivateMessageTo);
            }

            string targetName = HttpUtility.HtmlDecode(args[0]);

            ChatUser targetUser = context.Repository.VerifyUser(targetName);

            // Prevent user from messaging themselves
            if (targetUser == callingUser)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.YouCantPrivateMessageYourself);
            }

            string message = String.Join(" ", args.Skip(1)).Trim();

            if (String.IsNullOrEmpty(message))
            {
                throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.WhatDidYouWantToSayToX, targetUser.Name));
            }

            // The formatNewLines app setting is parsed with Boolean.Parse, so a missing or
            // non-boolean value throws here.
            message = TextTransform.Parse(message, Boolean.Parse(ConfigurationManager.AppSettings["formatNewLines"]));

            System.Collections.Generic.HashSet<string> urlsToVerify;

            // The second pass rewrites the already parsed text and returns it; only the rewritten
            // message is sent.
            message = TextTransform.TransformAndExtractUrls(message, out urlsToVerify);

            context.NotificationService.SendPrivateMessage(callingUser, targetUser, message);
        }
    }
}
