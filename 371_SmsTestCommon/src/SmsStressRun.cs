/*
 * Drives an SMS stress test in three steps that must run in order. SetupNewRun builds simulated
 * conversations, each with a sender, a random destination and randomly timed messages. ExecuteRun
 * merges all messages into one time-ordered queue and posts each one through the SMS client once
 * its offset from the run start has passed. Validate then searches Elasticsearch for each
 * conversation received since that start and checks its folder, queue id and body lines against
 * what was sent. Failures are recorded on each SimulatedConversation and summarised in
 * ResultString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EventArgs = Sms.TestCommon.EventArgs;
using MCCCommonUtils = jaltaRen.MCC.Server.Common.Util;
using MccElasticsearch = jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.Storage.Common.Models;
using Sms.Common.Client;
using Sms.Common.Models;

namespace Sms.TestCommon
{
    public class SmsStressRun : StressRun
    {
        /// <summary>
        /// Base for sender numbers: conversation i sends from 1000000 + i, so senders are unique
        /// within one run.
        /// </summary>
        private const int StartingFromNumber = 1000000;

        private readonly SmsServiceClient mSmsServiceClient;
        private static readonly Random mRandom = new Random();
        /// <summary>
        /// Filled by SetupNewRun and read by ExecuteRun, Validate and the failure count; it is
        /// cleared at the start of each setup.
        /// </summary>
        private readonly List<SimulatedConversation> mSimulatedConversationList = new List<SimulatedConversation>();

        public SmsStressRun() 
            : base()
        {
            mSmsServiceClient = new SmsServiceClient();
        }

        /// <summary>
        /// Replaces any earlier conversations. destinationList must not be empty, because an empty
        /// list makes the random index lookup throw.
        /// </summary>
        public override void SetupNewRun(List<string> destinationList, int numberOfConversations, int messagesPerConversation, TimeSpan runTime, bool includeEndSessionCommand)
        {
            mSimulatedConversationList.Clear();

            for (int i = 0; i < numberOfConversations; i++)
            {
                // generate some test data about the message list.
                int fromNumber = StartingFromNumber + i;
                string toNumber = destinationList[mRandom.Next(0, destinationList.Count)];

                // Random.Next excludes its upper bound, and when both bounds are equal it returns
                // that value instead of throwing, so a runTime equal to the message count still
                // works.
                TimeSpan messageRunTime = TimeSpan.FromSeconds(messagesPerConversation);
                // When there are more messages than whole seconds in runTime, the span is
                // messagesPerConversation seconds. Otherwise the conversation's span is drawn from [messagesPerConversation,
                // runTime seconds), e.g. 5 messages over 60s gives a span of 5 to 59 seconds.
                if (messagesPerConversation <= runTime.TotalSeconds)
                {
                    // makesure we have atleast one second between each message (where possible)
                    messageRunTime = TimeSpan.FromSeconds(mRandom.Next(messagesPerConversation, (int)runTime.TotalSeconds));
                }

                List<SimulatedMessageEntity> messages = GenerateRandomMessages(messagesPerConversation, messageRunTime, fromNumber, toNumber, includeEndSessionCommand);

                var simulatedConversation = new SimulatedConversation(fromNumber.ToString(), toNumber, messages);

                mSimulatedConversationList.Add(simulatedConversation);
            }

            // Only the length is stored here; the start time is set when ExecuteRun begins
            // sending.
            StressRunLength = runTime;
        }

        /// <summary>
        /// Returns messages sorted by send offset and numbered in that order, with an optional
        /// end-session command appended. Offsets are whole seconds inside a window [first, last)
        /// placed at random within runTime. Example: runTime 20s and 5 messages gives first in [0,
        /// 15), say 3, and last in [8, 20), say 12, so every offset lies between 3 and 11 seconds.
        /// </summary>
        private static List<SimulatedMessageEntity> GenerateRandomMessages(int numberOfMessages, TimeSpan runTime, int fromNumber, string toNumber, bool includeEndSessionCommand)
        {
            var resultMessages = new List<SimulatedMessageEntity>();

            // get the first and last concentual messages in the list.
            int timeToSendFirstMessage = mRandom.Next(0, (int)runTime.TotalSeconds - numberOfMessages);
            // first is at most runTime - n - 1, so first + n stays below runTime and this range is
            // never empty. When runTime equals n, the two draws return their lower bounds, 0 and
            // n.
            int timeToSendLastMessage = mRandom.Next(timeToSendFirstMessage + numberOfMessages, (int)runTime.TotalSeconds);

            for (int i = 0; i < numberOfMessages; i++)
            {
                // Offsets are drawn independently, so two messages can share the same second; the
                // sort below decides their order.
                var message = new SimulatedMessageEntity
                {
                    From = fromNumber.ToString(),
                    To = toNumber,
                    TimeToSend = TimeSpan.FromSeconds(mRandom.Next(timeToSendFirstMessage, timeToSendLastMessage))
                };

                resultMessages.Add(message);
            }

            // order the messages to "ensure" an order in the conversation list.
            resultMessages = resultMessages.OrderBy(m => m.TimeToSend).ToList();

            // Numbering starts at 1 after sorting, so the body number follows send order; for
            // example, the third message gets the body "This is message 00003".
            int messageCount = 1; 
            resultMessages.ForEach((a) =>
            {
                // The id joins sender, destination, the five-digit padded sequence and a
                // TicketHelper.GetUniqueCode(8) value.
                a.Id = $"{fromNumber}_{toNumber}_{messageCount.ToString().PadLeft(5, '0')}_{TicketHelper.GetUniqueCode(8)}";
                a.Body = $"This is message {messageCount.ToString().PadLeft(5, '0')}";
                messageCount++;
            });

            if (includeEndSessionCommand)
            {
                // add a enough time to make sure the end sesion command is the last in the lineup.
                TimeSpan endSessionSendTime = resultMessages.Last().TimeToSend + TimeSpan.FromSeconds(8);

                // Its sequence number is n + 1 without padding, unlike the five-digit form of the
                // regular messages.
                var endSessionMessage = new SimulatedMessageEntity
                {
                    Id = $"{fromNumber}_{toNumber}_{numberOfMessages + 1}_{TicketHelper.GetUniqueCode(8)}",
                    From = fromNumber.ToString(),
                    To = toNumber,
                    Body = "/endsession",
                    TimeToSend = endSessionSendTime,
                };
                // ValidateTestConversationContent drops this body before it compares stored lines.
                resultMessages.Add(endSessionMessage);
            };
            return resultMessages;
        }

        public override int NumberConversationsFailedValidation()
        {
            // Counts the flags left by the latest Validate; before any validation every flag is
            // false.
            return mSimulatedConversationList.Count(c => c.FailedValidation);
        }
        
        /// <summary>
        /// Runs the checks on a worker thread. Call it after ExecuteRun so that StressRunStarted
        /// marks the run being checked.
        /// </summary>
        public override Task Validate()
        {
            // cleanup previous run logs.
            ResultString = string.Empty;

            return Task.Run(() =>
            {
                try
                {
                    // This reset is needed because FailedValidationReason keeps its first
                    // non-empty value and only an empty string clears it.
                    mSimulatedConversationList.ForEach((c) =>
                    {
                        c.FailedValidation = false;
                        c.FailedValidationReason = string.Empty;
                    });

                    Logger.Log(this, Level.Info, "Validating Conversations...");
                    int messageCount = 1;
                    foreach (var convo in mSimulatedConversationList)
                    {
                        // On any lookup failure this returns null and flags the conversation, and
                        // the folder, queue and content checks are then skipped.
                        ConversationOnDisk associatedConversationOnDisk = ValidateAndReturnAssociatedConversationOnDisk(convo);
                        if (associatedConversationOnDisk != null)
                        {
                            convo.AssoicatedConversationOnDisk = associatedConversationOnDisk;
                            // Each of the three checks may flag the conversation. The stored
                            // reason is the first failure; later failures only keep the flag set.
                            ValidateTestConversationFolder(convo, FolderNames.MIC_In);
                            ValidateTestConversationWasInqueue(convo);
                            // The stored body is split on <br/> into one segment per message, with
                            // empty segments dropped.
                            ValidateTestConversationContent(convo, convo.AssoicatedConversationOnDisk.Body.Split(new[] { "<br/>" }, StringSplitOptions.RemoveEmptyEntries));
                        }
                        // Reports progress for every conversation, whether it passed or failed.
                        FireValidationEvent("Validation", messageCount++, convo.AssoicatedConversationOnDisk != null ? convo.AssoicatedConversationOnDisk.ConversationId : string.Empty);
                    }

                    LogResults();
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                    // Rethrowing after logging faults the returned task, so callers awaiting it
                    // see the exception.
                    throw;
                }
            });;
        }

        /// <summary>
        /// Sends the run's messages in real time on a worker thread and finishes once the queue is
        /// empty. SetupNewRun must have been called first.
        /// </summary>
        public override Task ExecuteRun()
        {
            return Task.Run(() =>
            {
                try
                {
                    var messgeQueue = new Queue<SimulatedMessageEntity>();

                    // Merges all conversations into one schedule. Ties on offset fall back to
                    // Body, and the zero-padded number keeps one conversation's same-second
                    // messages in generated order.
                    var sortedMessages = mSimulatedConversationList.SelectMany(c => c.MessageList).OrderBy(m => m.TimeToSend).ThenBy(m => m.Body);
                    foreach (var message in sortedMessages)
                    {
                        messgeQueue.Enqueue(message);
                    }

                    // Set just before the first send; Validate ignores stored conversations
                    // received before this moment.
                    StressRunStarted = DateTime.UtcNow;
                    TimeSpan timeSinceStarted = DateTime.UtcNow - StressRunStarted;
                    while (messgeQueue.Any())
                    {
                        timeSinceStarted = DateTime.UtcNow - StressRunStarted;
                        // Polling once a second means a message can go out up to about a second
                        // after its offset, and each post in the same pass delays the ones after
                        // it.
                        while (messgeQueue.Any() && messgeQueue.Peek().TimeToSend < timeSinceStarted)
                        {
                            SimulatedMessageEntity message = messgeQueue.Dequeue();
                            message.DateSent = DateTime.UtcNow; // set the send time to whenever it was actually sent (as opposed to trying to interpolate between the samples.)
                            Logger.Log(this, Level.Info, "Sending message {0}", message);
                            mSmsServiceClient.PostSmsMessage(message);
                        }

                        Thread.Sleep(TimeSpan.FromSeconds(1.0));
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                    throw;
                }
            });
        }

        /// <summary>
        /// Finds the one stored conversation for this sender and destination pair received since
        /// the run started, then reads its body. It flags the conversation and returns null when
        /// there are no matches, several matches, a read exception or a missing body.
        /// </summary>
        private ConversationOnDisk ValidateAndReturnAssociatedConversationOnDisk(SimulatedConversation simulatedConversation)
        {
            // The query matches the local owner to the sender number and the remote owner to the
            // destination number.
            System.Collections.Generic.IEnumerable<SearchResultsItem> conversationOnDisk = mSearch.SearchQuery($"{PropertyName.LocalOwner}:{simulatedConversation.FromNumber};{PropertyName.RemoteOwner}:{simulatedConversation.ToNumber}", 0, 50, SearchType.Term, false, 0, null, (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>)null);
            // Compares against StressRunStarted converted from UTC to local time, so conversations
            // from earlier runs with the same numbers are excluded.
            conversationOnDisk = conversationOnDisk.Where(s => s.DateReceived >= StressRunStarted.ToLocalTime());
            if (!conversationOnDisk.Any())
            {
                simulatedConversation.FailedValidation = true;
                string message = $"Could not find a conversation on disk with SmsNumbers [{simulatedConversation.SmsNumbers}]";
                simulatedConversation.FailedValidationReason = message;
                Logger.Log(this, Level.Warning, message);
                return null;
            }
            // More than one match counts as a failure, and the reason lists the tickets of all
            // matches.
            if (conversationOnDisk.Count() > 1)
            {
                simulatedConversation.FailedValidation = true;
                string tickets = string.Join(",", conversationOnDisk.Select(sr => sr.Ticket));
                string message = $"Found more than one conversation on disk with SmsNumbers [{simulatedConversation.SmsNumbers}] [{tickets}]";
                simulatedConversation.FailedValidationReason = message;
                Logger.Log(this, Level.Warning, message);
                return null;
            }

            Logger.Log(this, Level.Debug, "Conversation [{0}] exists with conversationId [{1}]", simulatedConversation.SmsNumbers, conversationOnDisk.ElementAt(0).Ticket);

            string actualConversationBody;
            try
            {
                // This first read only guards against an exception or a null body before the
                // result object is built.
                actualConversationBody = mMessageIndexController.Read(conversationOnDisk.ElementAt(0).Ticket, PropertyName.Body, DateTime.Now);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                simulatedConversation.FailedValidation = true;
                string message = $"Conversation [{conversationOnDisk.ElementAt(0).Ticket}] caused an unexpected exception asking elastic for the body of the conversation.";
                simulatedConversation.FailedValidationReason = message;
                Logger.Log(this, Level.Warning, message);
                return null;
            }

            if (actualConversationBody == null)
            {
                simulatedConversation.FailedValidation = true;
                string message = $"Conversation [{conversationOnDisk.ElementAt(0).Ticket}] did not have a body stored in elastic.";
                simulatedConversation.FailedValidationReason = message;
                Logger.Log(this, Level.Warning, message);
                return null;
            }

            // Wraps the ticket, the body and the matched search item, whose Folder and LastQueueId
            // the later checks read.
            return new ConversationOnDisk(conversationOnDisk.ElementAt(0).Ticket)
            {
                Body = mMessageIndexController.Read(conversationOnDisk.ElementAt(0).Ticket, PropertyName.Body, DateTime.Now),
                Properties = conversationOnDisk.ElementAt(0),
            };
        }

        /// <summary>
        /// Passes when the stored folder string equals the enum member's name, for example
        /// "MIC_In".
        /// </summary>
        private void ValidateTestConversationFolder(SimulatedConversation testConversation, FolderNames folderName)
        {
            string actualFolder = testConversation.AssoicatedConversationOnDisk.Properties.Folder;
            if (actualFolder == folderName.ToString())
            {
                Logger.Log(this, Level.Debug, "Conversation [{0} | {1}] had the correct folder [{2}]", testConversation.SmsNumbers, testConversation.AssoicatedConversationOnDisk.Properties.Ticket, actualFolder);
                return;
            }

            testConversation.FailedValidation = true;
            string message = $"Conversation [{testConversation.SmsNumbers} | {testConversation.AssoicatedConversationOnDisk.Properties.Ticket}] had the INCORRECT folder [{actualFolder}]";
            testConversation.FailedValidationReason = message;
            Logger.Log(this, Level.Warning, message);
        }

        private void ValidateTestConversationWasInqueue(SimulatedConversation testConversation)
        {
            // Any non-empty Guid passes; Guid.Empty is treated as never queued.
            Guid lastQueuedId = testConversation.AssoicatedConversationOnDisk.Properties.LastQueueId;
            if (lastQueuedId != Guid.Empty)
            {
                Logger.Log(this, Level.Debug, "Conversation [{0} | {1}] had a valid queueId [{2}]", testConversation.SmsNumbers, testConversation.AssoicatedConversationOnDisk.ConversationId, lastQueuedId);
                return;
            }

            testConversation.FailedValidation = true;
            string message = $"Conversation [{testConversation.SmsNumbers} | {testConversation.AssoicatedConversationOnDisk.ConversationId}] had an INVALID queueId [{lastQueuedId}]";
            testConversation.FailedValidationReason = message;
            Logger.Log(this, Level.Warning, message);
        }

        /// <summary>
        /// Compares the expected bodies, without the end-session command, to the stored segments:
        /// first by count, then position by position. A segment passes if it contains the expected
        /// body, so extra text around it is allowed. Example: the expected "This is message 00002"
        /// matches a segment that holds that text with other text around it.
        /// </summary>
        private void ValidateTestConversationContent(SimulatedConversation testConversation, string[] actualMessageList)
        {
            var testMessageList = testConversation.MessageList.Select(m => m.Body).Where(m => m != "/endsession").ToArray();
            if (actualMessageList.Length != testMessageList.Length)
            {
                testConversation.FailedValidation = true;
                string message = $"Conversation [{testConversation.SmsNumbers} | {testConversation.AssoicatedConversationOnDisk.ConversationId}] number of messages did not match. Test [{testMessageList.Length}] Actual [{actualMessageList.Length}].";
                testConversation.FailedValidationReason = message;
                Logger.Log(this, Level.Warning, message);
                return;
            }

            for (int i = 0; i < actualMessageList.Length; i++)
            {
                // Stops at the first mismatch, so at most one line is reported per conversation.
                if (!actualMessageList[i].Contains(testMessageList[i]))
                {
                    testConversation.FailedValidation = true;
                    string message = $"Conversation [{testConversation.SmsNumbers} | {testConversation.AssoicatedConversationOnDisk.ConversationId}] line [{i}] did not match between test and actual conversation. Test [{testMessageList[i]}] Actual [{actualMessageList[i]}]";
                    testConversation.FailedValidationReason = message;
                    Logger.Log(this, Level.Warning, message);
                    return;
                }
            }

            Logger.Log(this, Level.Debug, "Conversation [{0} | {1}] had the correct body.", testConversation.SmsNumbers, testConversation.AssoicatedConversationOnDisk.ConversationId);
        }

        /// <summary>
        /// Builds ResultString as either one pass line or a header followed by one line per failed
        /// conversation with its reason. The same lines go to the log: the header as a warning and
        /// each failure line at Info level.
        /// </summary>
        private void LogResults()
        {
            var stringBuilder = new StringBuilder();
            if (mSimulatedConversationList.All(c => !c.FailedValidation))
            {
                stringBuilder.AppendLine("All conversations passed validation.");
                Logger.Log(this, Level.Info, "All conversations passed validation.");
            }
            else
            {
                stringBuilder.AppendLine("The following conversations failed validation:");
                Logger.Log(this, Level.Warning, "The following conversations failed validation:");

                foreach (SimulatedConversation convo in mSimulatedConversationList)
                {
                    if (convo.FailedValidation)
                    {
                        string message = $"{convo} [{convo.FailedValidationReason}]";
                        stringBuilder.AppendLine(message);
                        Logger.Log(this, Level.Info, message);
                    }
                }
            }

            ResultString = stringBuilder.ToString();
        }

        private void FireValidationEvent(string validationType, int messageIndex, string conversationId)
        {
            // The total is the number of conversations, so during Validate messageIndex runs from
            // 1 up to that total.
            ValidatingMessagesProgressEventHandler?.Invoke(this, new EventArgs.ValidatingMessagesProgressEvent(validationType, mSimulatedConversationList.Count(), messageIndex, conversationId));
        }
    }

    /// <summary>
    /// Holds one simulated conversation's numbers and generated messages, plus the results of
    /// validating it against the stored copy.
    /// </summary>
    public class SimulatedConversation
    {
        /// <summary>
        /// Fixed at construction as From_To; later changes to FromNumber or ToNumber do not update
        /// it.
        /// </summary>
        public string SmsNumbers { get; private set; }

        public string FromNumber { get; set; }

        public string ToNumber { get; set; }

        public List<SimulatedMessageEntity> MessageList { get; set; }

        public ConversationOnDisk AssoicatedConversationOnDisk { get; set; }

        public bool FailedValidation { get; set; }

        private string mFailedValidationReason = string.Empty;
        /// <summary>
        /// The first reason wins. A non-empty value is stored only while the current reason is
        /// empty, and assigning an empty string always clears it; for example, setting "A" and then
        /// "B" leaves "A".
        /// </summary>
        public string FailedValidationReason { get => mFailedValidationReason;
            set
            {
                if (mFailedValidationReason == string.Empty || value == string.Empty)
                {
                    mFailedValidationReason = value;
                }
            }
        }

        public SimulatedConversation(string fromNumber, string toNumber, List<SimulatedMessageEntity> messageList)
        {
            FromNumber = fromNumber;
            ToNumber = toNumber;
            SmsNumbers = $"{FromNumber}_{ToNumber}";
            MessageList = messageList;
        }
    }
}
