/*
 * Sends a mail message through an SMTP server on a background task and reports the outcome as a
 * Task<bool>. A TaskCompletionSource bridges the send. Completion sets true. A fault logs every
 * inner exception, then either retries once with the server's default sender address or sets
 * false.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Reactive.Subjects;
using Rebex.Mail;
using Rebex.Mime.Headers;
using System.Threading.Tasks;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Common.WorkflowExtensions;


namespace Elderix.Routing.Common
{
    public class EmailExtension : IEmailExtension
    {

        /// <summary>
        /// Used only to tag log lines, so set it before calling Send for those lines to name the
        /// conversation.
        /// </summary>
        public string ConversationId { get; set; }

        public Task<bool> Send(MailMessage message, SMTPServer smtpServer, bool retryOnFault = true)
        {
            var tcs = new TaskCompletionSource<bool>();

            Task.Run(()=> { smtpServer.SendMail(message); })
                .ContinueWith((t) =>
                {
                    switch (t.Status)
                    {
                        case TaskStatus.RanToCompletion:
                            Logger.Log(Level.Debug, "[{0}] Send mail activity completed.", ConversationId);
                            tcs.SetResult(true);
                            break;

                        case TaskStatus.Faulted:
                            Logger.Log(Level.Exception, "[{0}] Send mail has faulted: [{1}]. This likely means that the To or From fields are set incorrectly. See the previous log line which should display what values are being used for these fields.",ConversationId, t.Status);

                            if (t.Exception != null)
                            {
                                foreach (Exception ex in t.Exception.Flatten().InnerExceptions)
                                {
                                    Logger.Log(Level.Exception, ex.Message);
                                }
                            }

                            // Retries only when the server has a default sender and this call is
                            // not already the retry. The recursive call passes false, so there is
                            // at most one retry, and its result becomes this call's result. The
                            // retry changes From on the caller's own message object, keeping the
                            // original display name.
                            if (!string.IsNullOrEmpty(smtpServer.FromEmailAddress) & retryOnFault)
                            {
                                this.ConversationLog(Level.Warning, ConversationId, "The from address of the email activity was invalid [{0}]. Defaulting to the default email of the smtp selected for this email activity [{1}]", message.From[0].Address, smtpServer.FromEmailAddress);
                                message.From = new MailAddress(smtpServer.FromEmailAddress, message.From[0].DisplayName);
                                Send(message, smtpServer, false).ContinueWith(r => tcs.SetResult(r.Result));
                                return;
                            }
                           
                            tcs.SetResult(false);
                            break;
                    }
                });

            return tcs.Task;
        }
    }
}
