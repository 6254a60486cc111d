/*
 * Builds a caller's whole chat setup in one command. It checks the name and the optional fourth
 * argument against the notification service, then resolves the queue argument to a queue ID and a
 * media server reference. It then runs the nick, create-session and support commands in that
 * order. The user found after the nick step is passed to the session and support steps. The media
 * server reference is passed to both the nick and session steps, so each later step depends on the
 * earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Commands
{
    [Command("createsupersession", "Create a user, session, and support request.", "[username] [password] or [oldpassword] [newpassword], [queuename] [topic]", "multi")]
    public class CreateSuperSessionCommand : ICommand
    {
        /// <summary>
        /// Supplies the chat and SMS queues used to resolve the queue argument; it is dereferenced
        /// without a null check, so it must be set before Execute runs.
        /// </summary>
        public IDeviceConfiguration DeviceConfiguration { get; set; }

        public void Execute(CommandContext context, CallerContext callerContext, string[] args)
        {           
            // Three or four arguments are accepted; the fourth is optional and is checked and
            // passed on only when present.
            if (args.Length < 3 || args.Length > 4)
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.InvalidNumberOfArgumentsProvidedReceivedX, string.Join(",", args)));
            }
            // The name is URL-decoded and then HTML-decoded before the check, and a blank name
            // skips the check entirely.
            var name = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(args[0]));
            if (!string.IsNullOrWhiteSpace(name) && context.NotificationService.isNotWhiteListed(name))
            {
                throw new InvalidOperationException(string.Format(Properties.Resources.InvalidInput + " {0}", name));
            }
            if (args.Length == 4)
            {
                // This value is URL-decoded twice before HTML-decoding, so "a%2540b" becomes
                // "a%40b" and then "a@b" before the check.
                var email = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(HttpUtility.UrlDecode(args[3])));
                if (!string.IsNullOrWhiteSpace(email) && context.NotificationService.isNotWhiteListed(email))
                {
                    throw new InvalidOperationException(string.Format(Properties.Resources.InvalidInput + " {0}", email));
                }
            }

            string nickArg;
            Guid queueId;
            var queueString = args[2]; 
            nickArg = string.Empty;
            var deviceConfiguration = DeviceConfiguration;            

            // A non-GUID queue argument is matched with IsFuzzyIdNameOrReportingMatch, and a GUID
            // is matched by exact ID; in both branches the first hit wins and nickArg stays empty
            // when nothing matches.
            if (!Guid.TryParse(args[2], out queueId))
            {
                var fuzzyQueue = deviceConfiguration.GetChatAndSmsQueues()
                    .Query(queues => queues.FirstOrDefault(q => q.IsFuzzyIdNameOrReportingMatch(queueString)));
                if (fuzzyQueue != null)
                {
                    nickArg = fuzzyQueue.MediaServerRefId.ToString();
                    queueId = fuzzyQueue.ID;
                }
            }
            else
            {
                var exactQueue = deviceConfiguration.GetChatAndSmsQueues()
                    .Query(queues => queues.FirstOrDefault(q => q.ID.Equals(queueId)));
                if (exactQueue != null)
                {
                    nickArg = exactQueue.MediaServerRefId.ToString();
                }
            }

            // When TryParse fails and no fuzzy match is found, queueId is still Guid.Empty, so
            // this check fails and the command stops with ArgumentException before any user is
            // created.
            var validateQueueId = deviceConfiguration.GetChatAndSmsQueues()
                .Query(queues => queues.Any(q => q.ID.Equals(queueId)));
            if (!validateQueueId)
            {
                throw new ArgumentException(Properties.Resources.InvalidQueueId);
            }


            // The URL-decoded second argument is passed twice, followed by the "/safe" and
            // "/identity" switches with the URL-decoded name and "/mediaServerid" with the queue's
            // media server reference.
            var createUserArgs = new List<string> { HttpUtility.UrlDecode(args[1]), HttpUtility.UrlDecode(args[1]), "/safe", "/identity", HttpUtility.UrlDecode(args[0]), "/mediaServerid", nickArg};

            var nick = new NickCommand();
            nick.Execute(context, callerContext, createUserArgs.ToArray());

            // The new user is looked up by the caller's client ID rather than by name; when none
            // is found, the failure is logged and a generic retry message is thrown, so no session
            // or support request is made.
            var user = context.Repository.GetUserByClientId(callerContext.ClientId);
            if (user == null)
            {
                Logger.Log(this, Level.Info, "Could not get the new user created for [{0}] using the callerContext.ClientId [{1}].", new object[] { args[1], callerContext.ClientId });
                throw new Exception(Properties.Resources.ThereWasAProblemCreatingYourChatSessionPleaseTryAgain);
            }


            // The session arguments are the optional URL-decoded fourth argument followed by the
            // media server switch, for example ["x", "/mediaServerid", "42"] with four arguments
            // or ["/mediaServerid", "42"] with three.
            var sessionArgs = new List<string>();
            if (args.Length == 4)
            {
                sessionArgs.Add(HttpUtility.UrlDecode(args[3]));
            }
            sessionArgs.Add("/mediaServerid");
            sessionArgs.Add(nickArg.ToString());
            var ses = new CreateSessionCommand();
            ses.Execute(context, callerContext, user, sessionArgs.ToArray());

            // The support request always gets the resolved queue ID as a string, so a queue given
            // by name is sent as the matching queue's GUID.
            var supportArgs = new List<string> { queueId.ToString() };
            var sup = new SupportCommand();
            sup.Execute(context, callerContext, user, supportArgs.ToArray());
        }        
    }
}
