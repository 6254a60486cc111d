/*
 * Sends queued outgoing email on a background loop. Each pass searches the index for items in the
 * Outbox folder, sends the never-attempted ones and, at most once per retry interval, resends or
 * fails the ones that already had attempts. When a send reports rejected recipients,
 * ProcessInvalidAddressEmail splits the message in two. The original keeps the accepted
 * recipients, and a cloned copy in the Failed folder holds the rejected ones for an agent to edit.
 * The loop, the retry timestamp and the wake-up event are instance state shared by Start, Stop and
 * the processing methods.
 */
using Nest;
using Newtonsoft.Json.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MailAddress = Rebex.Mime.Headers.MailAddress;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Storage.Mailer
{
    public partial class Mailer : IMailer
    {
        #region members

        private readonly MailerConfiguration mMailerConfiguration;
        /// <summary>
        /// Lets Stop wake the loop out of its interval wait at once; because it auto-resets, a Set
        /// made while the loop is busy makes the next WaitOne return immediately.
        /// </summary>
        private readonly AutoResetEvent mResetEvent = new AutoResetEvent(false);
        private readonly ISearch mSearch;
        private readonly IEmail mEmail;
        private readonly IConfigProvider mConfigProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IHelper mHelper;
        private readonly EmailService.IEmailService mEmailService;
        /// <summary>
        /// Loop flag, set true by the worker thread in InternalStart and false by Stop.
        /// </summary>
        private bool mRunning;
        /// <summary>
        /// Time of the last failed-item retry batch; starting at MinValue makes the first pass with
        /// outbox items retry failed items at once.
        /// </summary>
        private DateTime mLastRetryAttempt = DateTime.MinValue;

        #endregion

        #region constructors

        /// <summary>
        /// Only stores the injected dependencies; no work starts until Start is called.
        /// </summary>
        public Mailer(
            MailerConfiguration mailerConfiguration,
            ISearch search,
            IEmail email,
            IConfigProvider configProvider,
            IMessageIndexController messageIndexController,
            ICaseIndexController caseIndexController,
            IHelper helper,
            EmailService.IEmailService emailService)
        {
            mMailerConfiguration = mailerConfiguration;
            mSearch = search;
            mEmail = email;
            mConfigProvider = configProvider;
            mMessageIndexController = messageIndexController;
            mCaseIndexController = caseIndexController;
            mHelper = helper;
            mEmailService = emailService;
        }

        #endregion

        #region IMailer

        public void Start()
        {
            // Runs InternalStart as a long-running task, so the blocking loop does not occupy a
            // pool thread; Start returns at once.
            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            // The flag is cleared before the event is set so that the woken loop sees false and
            // exits instead of running another pass.
            mRunning = false;
            mResetEvent.Set();
        }

        #endregion

        #region private methods

        private void InternalStart()
        {
            Logger.Log(this, Level.Low, "Mailer has started...");

            mRunning = true;
            while (mRunning)
            {
                // Outbox processing is skipped on any pass where the configured media server
                // collection is empty; the loop still waits and checks again.
                if (mConfigProvider.MultimediaMediaServers.Query<bool>(q => q.Any()))
                {
                    ProcessOutbox();
                }
                // Blocks for StandardInterval, or less if Stop sets the event.
                mResetEvent.WaitOne(mMailerConfiguration.StandardInterval);
            }
        }

        /// <summary>
        /// Process the outgoing emails. We will split these up into queries, 
        /// first we'll grab the new emails (which SendAttempts == 0) that we
        /// need to try and send, and then query the failed sends. The failed 
        /// sends are grouped; they can not be retried too soon, so we only
        /// retry once per configured retry interval.
        /// </summary>
        private void ProcessOutbox()
        {
            try
            {
                // Takes at most 3500 summary results from offset 0 in one query; further outbox
                // items are left for later passes.
                var allOutboxItems = mSearch.SearchQuery($"{PropertyName.Folder}:{FolderNames.Outbox}", 0, 3500, SearchType.Summary).ToArray();
                if (!allOutboxItems.Any())
                {
                    Logger.Log(this, Level.Debug, "Did not find any email items in the outbox.");
                    return;
                }

                // Process the new outbox items.
                ProcessNewOutboxItems(allOutboxItems.Where(o => o.SendAttempts == 0));

                // Process failed outbox items.
                if (DateTime.Now > mLastRetryAttempt.Add(mMailerConfiguration.FailedRetryInterval))
                {
                    mLastRetryAttempt = DateTime.Now;
                    // The retry batch is stamped before it runs, so a batch that throws still
                    // waits a full interval; e.g. with a 10-minute interval and a stamp at 12:00,
                    // failed items are next picked up on the first pass after 12:10.
                    ProcessFailedOutboxItems(allOutboxItems.Where(o => o.Folder == FolderNames.Outbox.ToString() && o.SendAttempts >= 1));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Process new outbox items.
        /// </summary>
        /// <param name="newOutboxItems">The new outbox items to process.</param>
        private void ProcessNewOutboxItems(IEnumerable<SearchResultsItem> newOutboxItems)
        {
            // Per-item failures are caught inside the loop so one bad item does not stop the rest;
            // this outer catch only covers the enumeration and logging.
            try
            {
                if (!newOutboxItems.Any())
                {
                    Logger.Log(this, Level.Debug, "Did not find any new email items in the outbox.");
                    return;
                }

                Logger.Log(this, Level.Low, $"Found {newOutboxItems.Count()} new email item(s) in the outbox.");
                newOutboxItems.ForEach(newOutboxItem =>
                {
                    // The conversation is built before the try, so a failure here is caught by the
                    // outer handler and ends processing of the remaining new items.
                    var conversation = new MessageConversation(newOutboxItem.Id, mMessageIndexController, mConfigProvider);
                    var filePath = conversation.GetFilePath(newOutboxItem.DateReceived);

                    try
                    {
                        // try to send email
                        SendMail(newOutboxItem, filePath);
                    }
                    catch (SmtpException SmtpEx)
                    {
                        // An SMTP failure is logged for every item; it leads to a split only when
                        // the server named specific rejected recipients.
                        Logger.Log(this, Level.Error, "Exception occured while processing new outbox item '{0}': {1}", newOutboxItem.Id, SmtpEx);

                        if (!SmtpEx.GetRejectedRecipients().Any())
                        {
                            // Leaves the lambda only, so the loop moves on to the next item.
                            return;
                        }

                        //We get into here only when a undelivered email is received due to a wrong address.
                        ProcessInvalidAddressEmail(conversation, SmtpEx.GetRejectedRecipients().Select(x => x.Address));
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is logged and the item stays in the outbox as it is.
                        Logger.Log(this, Level.Error, "Exception occured while processing new outbox item '{0}': {1}", newOutboxItem.Id, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Process failed outbox items. These are items which we have tried to 
        /// send but failed for some reason. We will try to send these emails 
        /// again, but will not try this too often as there can often
        /// be a reason for a failed send.
        /// </summary>
        /// <param name="failedOutboxItems">The failed outbox items to process.</param>
        private void ProcessFailedOutboxItems(IEnumerable<SearchResultsItem> failedOutboxItems)
        {
            try
            {
                if (!failedOutboxItems.Any())
                {
                    Logger.Log(this, Level.Debug, "Did not find any email items to retry sending in the outbox.");
                    return;
                }

                Logger.Log(this, Level.Low, $"Found {failedOutboxItems.Count()} email item(s) to retry sending in the outbox.");
                // Each item's SendAttempts comes from the index summary read at the start of this
                // pass.
                failedOutboxItems.ForEach(failedOutboxItem =>
                {
                    var conversation = new MessageConversation(failedOutboxItem.Id, mMessageIndexController, mConfigProvider);
                    var filePath = conversation.GetFilePath(failedOutboxItem.DateReceived);

                    try
                    {
                        // With MaxRetryAttempts of 3, items with 1 or 2 attempts are sent again
                        // and an item with 3 or more is moved to Failed without another send.
                        if (failedOutboxItem.SendAttempts >= mMailerConfiguration.MaxRetryAttempts)
                        {
                            Logger.Log(this, Level.Error, $"Reached max send attempts for {conversation.ConversationId}, setting to failed route with reason {FailedRouteReason.FailedSend}.");
                            // Only the folder and failure reason are set on the record, which
                            // moves the item out of the Outbox query.
                            mMessageIndexController.Update(new MsgRecord(failedOutboxItem.Id)
                            {
                                Folder = FolderNames.Failed.ToString(),
                                FailedRouteReason = FailedRouteReason.FailedSend.ToString()
                            });
                        }
                        else
                        {
                            SendMail(failedOutboxItem, filePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Exception occured while processing failed outbox item '{0}': {1}", failedOutboxItem.Id, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void UpdateEmail(RebexEmail email, MessageConversation conversation, List<MailAddress> To, List<MailAddress> BCC, List<MailAddress> CC)
        {
            // Does nothing when there is no loaded message; with a null conversation the
            // recipients change in memory only and are not written to any file.
            if (email != null && email.MailMessage != null)
            {
                // Update MailMessage recipients
                email.SetTo(To);
                email.SetBcc(BCC);
                email.SetCc(CC);

                if (conversation != null)
                {
                    // Save the message back to the file
                    email.Save(conversation.GetFilePath());
                }
            }
        }

        private void UpdateRecipientsProperties(RebexEmail email, MessageConversation conversation, Dictionary<PropertyName, string> properties, List<MailAddress> To, List<MailAddress> Bcc, List<MailAddress> Cc)
        {
            // Addresses lacking "@" are dropped, and semicolons are stripped from each value
            // because ";" is the list separator; e.g. "a@x" and "b@y" become "a@x;b@y".
            Func<List<MailAddress>, string> emailExtractor = (value) => string.Join(";", value.Where(t => t.Address.Contains("@")).Select(t => t.Address.Replace(";", "")));
            // Gives the display names of the same filtered recipients, in the same order as the
            // address list, so both lists line up by position.
            Func<List<MailAddress>, string> labelExtractor = (value) => string.Join(";", value.Where(t => t.Address.Contains("@")).Select(t => t.DisplayName.Replace(";", "")));

            if (properties != null && email != null && email.MailMessage != null)
            {
                // Only keys already in the dictionary are overwritten; a property the conversation
                // never had is not added.
                if (properties.ContainsKey(PropertyName.To))
                {
                    properties[PropertyName.To] = string.Join(";", emailExtractor(To));
                }
                if (properties.ContainsKey(PropertyName.ToNames))
                {
                    properties[PropertyName.ToNames] = string.Join(";", labelExtractor(To));
                }
                if (properties.ContainsKey(PropertyName.CombinedTo))
                {
                    var toList = new List<string>();
                    // Each entry reads "Name <address>" after stripping semicolons, and the Trim
                    // handles an empty name; e.g. name "Doe; Jane" with "jane@x" gives "Doe Jane
                    // <jane@x>", and no name gives "<jane@x>".
                    To.Where(t => t.Address.Contains("@")).ForEach(t => toList.Add($"{t.DisplayName.Replace(";", "")} <{t.Address.Replace(";", "")}>".Trim()));
                    // Combined values use "; " as separator, unlike the plain address and name
                    // lists.
                    properties[PropertyName.CombinedTo] = string.Join("; ", toList);
                }

                if (properties.ContainsKey(PropertyName.BccAddresses))
                {
                    properties[PropertyName.BccAddresses] = string.Join(";", emailExtractor(Bcc));
                }
                if (properties.ContainsKey(PropertyName.BccNames))
                {
                    properties[PropertyName.BccNames] = string.Join(";", labelExtractor(Bcc));
                }
                if (properties.ContainsKey(PropertyName.CombinedBcc))
                {
                    var bccList = new List<string>();
                    // Same "Name <address>" building as the To list, applied to Bcc.
                    Bcc.Where(t => t.Address.Contains("@")).ForEach(t => bccList.Add($"{t.DisplayName.Replace(";", "")} <{t.Address.Replace(";", "")}>".Trim()));
                    properties[PropertyName.CombinedBcc] = string.Join("; ", bccList);
                }

                if (properties.ContainsKey(PropertyName.CcAddresses))
                {
                    properties[PropertyName.CcAddresses] = string.Join(";", emailExtractor(Cc));
                }
                if (properties.ContainsKey(PropertyName.CcNames))
                {
                    properties[PropertyName.CcNames] = string.Join(";", labelExtractor(Cc));
                }
                if (properties.ContainsKey(PropertyName.CombinedCc))
                {
                    var ccList = new List<string>();
                    // Same "Name <address>" building as the To list, applied to Cc.
                    Cc.Where(t => t.Address.Contains("@")).ForEach(t => ccList.Add($"{t.DisplayName.Replace(";", "")} <{t.Address.Replace(";", "")}>".Trim()));
                    properties[PropertyName.CombinedCc] = string.Join("; ", ccList);
                }

                if (conversation != null)
                {
                    // Persists the whole dictionary, including any other values the caller changed
                    // in it.
                    conversation.UpdateProperties(properties);
                }
            }
        }

        private void ProcessInvalidAddressEmail(MessageConversation failedConversation, IEnumerable<string> rejectedRecipientsAddresses)
        {
            try
            {
                //create a copy of the email and save it to the failed folder so the user can edit and resent it
                var failedEmail = new RebexEmail(mConfigProvider, mMessageIndexController);
                // Loads the bounced message from the failed conversation's file so its recipient
                // lists can be split.
                failedEmail.Load(failedConversation.GetFilePath(), failedConversation.ConversationId);

                var properties = failedConversation.LoadAllProperties();
                // Guid.Parse throws when the account id is missing or malformed, which the catch
                // below only logs, leaving the item unsplit.
                var emailAccountId = Guid.Parse(properties[PropertyName.EmailAccountId]);

                // Recipients whose address was not rejected are kept on the original message; e.g.
                // To "a@x; b@y" with "b@y" rejected gives toSafe [a@x] and, further down, toUnsafe
                // [b@y].
                var toSafe = failedEmail.MailMessage.To.Where(x => !rejectedRecipientsAddresses.Contains(x.Address)).ToList();
                var bccSafe = failedEmail.MailMessage.Bcc.Where(x => !rejectedRecipientsAddresses.Contains(x.Address)).ToList();
                var ccSafe = failedEmail.MailMessage.CC.Where(x => !rejectedRecipientsAddresses.Contains(x.Address)).ToList();

                // When every recipient was rejected there is nothing to resend, so the whole item
                // is failed and no resend copy is made.
                if (toSafe.Count() == 0 && bccSafe.Count() == 0 && ccSafe.Count() == 0)
                {
                    Logger.Log(this, Level.Medium, $"No valid emails for {failedConversation.ConversationId}, setting to failed route with reason {FailedRouteReason.FailedSend}.");
                    mMessageIndexController.Update(new MsgRecord(failedConversation.ConversationId)
                    {
                        Folder = FolderNames.Failed.ToString(),
                        FailedRouteReason = FailedRouteReason.FailedSend.ToString()
                    });

                    // The case is not checked for being blank here; UpdateCaseNotes returns
                    // quietly when it cannot read the case's creation date.
                    this.UpdateCaseNotes(properties[PropertyName.Case], failedConversation.ConversationId, SystemNoteType.InteractionXCouldNotBeSent, new List<string> { failedConversation.ConversationId });

                    return;
                }

                // The rejected recipients are the ones left after removing the kept ones; these go
                // onto the resend copy.
                var toUnsafe = failedEmail.MailMessage.To.Except(toSafe).ToList();
                var bccUnsafe = failedEmail.MailMessage.Bcc.Except(bccSafe).ToList();
                var ccUnsafe = failedEmail.MailMessage.CC.Except(ccSafe).ToList();

                // The original is rewritten and its properties saved with only the accepted
                // recipients before the shared properties dictionary is reused below for the copy.
                this.UpdateEmail(failedEmail, failedConversation, toSafe, bccSafe, ccSafe);
                this.UpdateRecipientsProperties(failedEmail, failedConversation, properties, toSafe, bccSafe, ccSafe);

                //hide the failed email in main search view so the agent does not try to edit it
                failedConversation.Update();

                //create the resend one
                var resendConversation = failedEmail.Clone(mMessageIndexController, mHelper, emailAccountId);
                // Loads the clone's own file so the copy's recipients can be rewritten
                // independently of the original.
                var path = resendConversation.GetFilePath(emailAccountId, DateTime.UtcNow, string.Empty);

                var resendEmail = new RebexEmail(mConfigProvider, mMessageIndexController);
                resendEmail.Load(path, resendConversation.ConversationId);

                // The shared dictionary now takes the copy's identity and puts it in Failed with
                // the address-format reason so it shows up for editing; this must come after the
                // original's properties were saved above, or the original would be overwritten
                // with the copy's id and folder.
                properties[PropertyName.ConversationId] = resendConversation.ConversationId;
                properties[PropertyName.EmailMaildataId] = resendConversation.ConversationId;
                properties[PropertyName.Folder] = FolderNames.Failed.ToString();
                properties[PropertyName.FailedRouteReason] = FailedRouteReason.AddressFormat.ToString();

                string subjectNewTicketPrefix = null, subjectReplyTicketPrefix = null;
                // Subject codes are only rewritten when the account has subject prefixes
                // configured, replacing the case and ticket codes with the copy's conversation id.
                if (mConfigProvider.GetEmailSubjectPrefixes(emailAccountId, out subjectNewTicketPrefix, out subjectReplyTicketPrefix))
                {
                    properties[PropertyName.Subject] = TicketHelper.ReplaceCaseAndTicketCodes(properties[PropertyName.Subject], subjectNewTicketPrefix, properties[PropertyName.Case], subjectReplyTicketPrefix, resendConversation.ConversationId);
                }

                // The copy gets only the rejected recipients, in its file and in its saved
                // properties.
                this.UpdateEmail(resendEmail, resendConversation, toUnsafe, bccUnsafe, ccUnsafe);
                this.UpdateRecipientsProperties(resendEmail, resendConversation, properties, toUnsafe, bccUnsafe, ccUnsafe);

                // Indexes the resend conversation, passing it the failed email's loaded message.
                resendConversation.Insert(failedEmail.MailMessage);

                // We also need to update the Apps and Conversation Notes with the filtered out addresses
                if (!string.IsNullOrWhiteSpace(properties[PropertyName.Case]))
                {
                    // The note lists the original conversation id and the rejected addresses
                    // joined with "; ".
                    this.UpdateCaseNotes(properties[PropertyName.Case], failedConversation.ConversationId, SystemNoteType.InteractionXHasRejectedEmailAddressesABC, new List<string> { failedConversation.ConversationId, string.Join("; ", rejectedRecipientsAddresses) });
                }
            }
            catch (Exception ex)
            {
                // Any failure along the way is logged only; steps already done, such as rewriting
                // the original's recipients, are not undone.
                Logger.Log(this, Level.Error, "Exception occured while processing bounced email '{0}': {1}", failedConversation.ConversationId, ex);
            }
        }

        /// <summary>
        /// The archived attachments streams are not closed when the mail item is reloaded. Therefore we need to close them here 
        /// after a send attempt. Not doing this will results into an exception when we try to delete the items. 
        /// </summary>
        private void CleanUpAttachments()
        {
            try
            {
                // The streams are collected into a list first and then closed and disposed one by
                // one; attachments without a content stream are skipped.
                mEmail.MailMessage.Attachments
                    .Select(attachment => attachment.GetContentStream())
                    .Where(stream => stream != null)
                    .ToList()
                    .ForEach(stream => { stream.Close(); stream.Dispose(); });
            }
            catch (Exception ex)
            {
                // A failure while closing is logged and does not reach the send path.
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Update the system notes of the corresponding Elasticsearch Case (if not newly created).
        /// </summary>
        /// <param name="caseId">The ID of the case to update the notes of.</param>
        /// <param name="conversationId">The conversation ID of the case (used for logging purposes).</param>
        /// <param name="systemNoteType">The type of the system note to add.</param>
        /// <param name="systemNoteParameters">The parameters to set in the system note.</param>
        private void UpdateCaseNotes(string caseId, string conversationId, SystemNoteType systemNoteType, List<string> systemNoteParameters)
        {
            try
            {
                // A false Peek, for example for a case id with no record, ends the update without
                // a note.
                if (!mCaseIndexController.Peek(caseId, CasePropertyName.DateCreated, out var dateCreated))
                {
                    return;
                }

                DateTime? dateCreatedResult = null;
                // Parsed with the current culture; an empty or unparsable value leaves DateCreated
                // null on the record.
                if (!string.IsNullOrEmpty(dateCreated) && DateTime.TryParse(dateCreated, CultureInfo.CurrentCulture, DateTimeStyles.None, out var outcome))
                {
                    dateCreatedResult = outcome;
                }

                // The record carries only the id, creation date and the new system note, so Update
                // changes just those parts of the case.
                var caseRecord = new CaseRecord(caseId) { DateCreated = dateCreatedResult };
                mCaseIndexController.AddSystemNoteToCaseRecord(caseRecord, systemNoteType, systemNoteParameters);
                mCaseIndexController.Update(caseRecord);

                Logger.Log(this, Level.Medium, "Updated notes of Elasticsearch Case '{0}' for conversation {1}", caseId, conversationId);
            }
            catch (Exception ex)
            {
                // Failures are logged with the case and conversation ids and then the exception,
                // and are not passed back to the caller.
                Logger.Log(this, Level.Error, "The notes of Elasticsearch Case '{0}' could not be updated for conversation {1}", caseId, conversationId);
                Logger.Log(this, ex);
            }
        }

        #endregion
    }
}
