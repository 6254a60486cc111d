using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Sms.TestCommon.EventArgs;

namespace Sms.TestCommon
{
    /// <summary>
    /// Class that can simulate an OpenMedia stress run.  Creates a number of conversations
    /// and sends them all to the SMS service, and validates that they were received and 
    /// processed correctly.
    /// </summary>
    public class OpenMediaStressRun : StressRun
    {
        private static readonly Random mRandom = new Random();

        // Used for sending requests to the SMS service.
        private readonly HttpClient mClient;

        // List of conversations to send.
        private List<RingingRequestModel> mRingingRequestList = new List<RingingRequestModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenMediaStressRun"/> class.
        /// </summary>
        public OpenMediaStressRun(string serverHostAddress, string port)
        {
            mClient = new HttpClient 
            {
                BaseAddress = new Uri(string.Format("{0}:{1}/api/v1/routing", serverHostAddress, port))
            };
        }

        /// <summary>
        /// Setup a stress run that will create the specified number of conversations, over the specified period of time.
        /// </summary>
        /// <param name="destinationList">List of TO addresses to send to.</param>
        /// <param name="numberOfConversations">The number of conversations to send.</param>
        /// <param name="messagesPerConversation">The number of messages to send for each conversation.</param>
        /// <param name="runTime">The amount of time to take to send conversations.</param>
        /// <param name="includeEndSessionCommand">If true will cause the sender to include the EndSession command.</param>
        public void SetupNewRun(List<string> destinationList, int numberOfConversations, int messagesPerConversation, 
            TimeSpan runTime, bool includeEndSessionCommand)
        {
            // Cleanup any previous runs.
            mRingingRequestList.Clear();

            // Each conversation gets a random send offset in whole seconds from zero up to one
            // less than the run length. For a 60 second run the offsets fall in 0..59, and a run
            // shorter than one second throws, because Next(0, 0) is not allowed.
            for (var i = 0; i < numberOfConversations; i++)
            {
                // Create and populate a message to send to the SMS service.
                var ringingRequest = new RingingRequestModel
                {
                    TimeToSend = TimeSpan.FromSeconds(mRandom.Next(0, (int) runTime.TotalSeconds)),
                    To = string.Format("StressRun To "),
                    From = string.Format("StressRun From "),
                    Subject = string.Format("StressRun Subject "),
                    ConversationId = Guid.NewGuid().ToString("N").ToUpper(),
                    MediaType = "OpenMedia",
                    VariableData = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("PreviewUrl", "http://www.whatsmyip.org/"),
                        new KeyValuePair<string, string>("TargetUri", "http://www.w3schools.com"),
                        new KeyValuePair<string, string>("TargetUriEmbedded", "True"),
                    },
                };

                mRingingRequestList.Add(ringingRequest);
            }

            // Sort the list by the time each conversation should be sent.
            mRingingRequestList = mRingingRequestList.OrderBy(r => r.TimeToSend).ToList();

            // Suffixes are added after sorting, so the numbers follow send order. The loop starts
            // at 1, which leaves the earliest conversation with the bare "StressRun To " text and
            // no number.
            for (var i = 1; i < mRingingRequestList.Count; ++i)
            {
                mRingingRequestList[i].To += i;
                mRingingRequestList[i].From += i;
                mRingingRequestList[i].Subject += i;
            }

            StressRunLength = runTime;
        }

        /// <summary>
        /// Method that starts sending conversations.
        /// </summary>
        public Task ExecuteRun()
        {
            return Task.Run(() =>
            {
                try
                {
                    // The queue is built from the sorted list, so peeking the head is enough to
                    // decide what is due. Nothing behind a conversation that is not due yet can be
                    // due either.
                    var rampUp = new Queue<RingingRequestModel>(mRingingRequestList);

                    // Useful to keep track of when the run should be ending.
                    StressRunStarted = DateTime.UtcNow;
                    var elapsed = DateTime.UtcNow - StressRunStarted;
                    while (rampUp.Any())
                    {
                        // Elapsed time is measured again on each pass. A slow send delays the
                        // conversations after it, and any that became due in the meantime go out
                        // together on the next inner loop.
                        elapsed = DateTime.UtcNow - StressRunStarted;

                        // Send conversations that should have been sent by now?
                        while (rampUp.Any() && (rampUp.Peek().TimeToSend < elapsed))
                        {
                            // Send a conversation!
                            var convToSend = rampUp.Dequeue();
                            Logger.Log(this, Level.Info, "Sending message {0}", convToSend);
                            // Sends are blocking and one at a time, so a slow endpoint stretches
                            // the run beyond StressRunLength.
                            SendConversation(convToSend);
                        }

                        // Sleep a little so we're not burning a CPU.
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    }

                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    throw;
                }
            });
        }

        /// <summary>
        /// Validate all conversations sent in this run were sent and processed correctly.
        /// </summary>
        public Task Validate()
        {
            // ResultString is cleared on the calling thread before the task starts. LogResults
            // fills it again only after every conversation has been checked.
            ResultString = string.Empty;

            return Task.Run(() =>
            {
                try
                {
                    // Flags are reset before the checks run, so a second validation of the same
                    // run does not carry failures over from an earlier pass.
                    mRingingRequestList.ForEach(c =>
                    {
                        c.FailedValidation = false;
                        c.FailedValidationReason = string.Empty;
                    });

                    Logger.Log(this, Level.Info, "Validating Conversations...");

                    var i = 1;
                    foreach (var c in mRingingRequestList)
                    {
                        // The search matches on the conversation id, and only the first hit is
                        // checked. If the search finds nothing, the conversation is marked as
                        // failed and validation moves on to the next one.
                        var results = mSearch.SearchQuery(
                            string.Format("{0}:{1}", PropertyName.SearchId, c.ConversationId),
                            0,
                            50,
                            SearchType.Ownership);

                        if (!results.Any())
                        {
                            c.FailedValidation = true;
                            c.FailedValidationReason = string.Format("Conversation [{0}] was not found by search", c.ConversationId);
                            Logger.Log(this, Level.Error, c.FailedValidationReason);
                            FireValidationEvent("Validation", i++, c.ConversationId);
                            continue;
                        }

                        // Validate the search results.
                        ValidateTestConversationFolder(c, results.ElementAt(0), FolderNames.Outbox);
                        // Both checks run even after the first one fails. When both fail, the
                        // queue reason overwrites the folder reason, while FailedValidation stays
                        // true.
                        ValidateTestConversationWasInqueue(c, results.ElementAt(0));

                        // Notify any subscribed to know about this validation.
                        FireValidationEvent("Validation", i++, c.ConversationId);
                    }

                    // Log the results.
                    LogResults();
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    throw;
                }
            });
        }

        /// <summary>
        /// Gets the number of conversations in the stress run that failed validation.
        /// </summary>
        public int NumberConversationsFailedValidation()
        {
            return mRingingRequestList.Count(c => c.FailedValidation);
        }

        #region PRIVATE METHODS

        /// <summary>
        /// Task that sends a conversation to the SMS service.
        /// </summary>
        private void SendConversation(RingingRequestModel ringingRequest)
        {
            var content = new StringContent(JsonConvert.SerializeObject(ringingRequest), Encoding.UTF8, "application/json");
            // The request posts to BaseAddress itself, which is the full routing URL built in the
            // constructor.
            var response = new HttpRequestMessage(HttpMethod.Post, mClient.BaseAddress)
            {
                Content = content
            };

           // The response status is never inspected. A rejected post is only caught later, when
           // validation finds the conversation in the wrong state.
           mClient.SendAsync(response).Wait();
        }

        /// <summary>
        /// Verify the test conversation is correctly written to the outbox
        /// </summary>
        private void ValidateTestConversationFolder(
            RingingRequestModel ringingRequest, 
            SearchResultsItem searchResults,
            FolderNames folderName)
        {
            // Validate the test conversation has the correct folder
            var conversationFolder = searchResults.Folder;
            if (conversationFolder == folderName.ToString())
            {
                Logger.Log(this, Level.Debug, "Conversation [{0}] had the correct folder [{1}]", 
                    ringingRequest.ConversationId, 
                    conversationFolder);
            }
            else
            {
                ringingRequest.FailedValidation = true;
                var reason = string.Format("Conversation [{0}] had the INCORRECT folder [{1}]", 
                    ringingRequest.ConversationId, 
                    conversationFolder);

                ringingRequest.FailedValidationReason = reason;
                Logger.Log(this, Level.Error, reason);
            }
        }

        /// <summary>
        /// Verify the test conversation was in queue
        /// </summary>
        private void ValidateTestConversationWasInqueue(
            RingingRequestModel ringingRequest,
            SearchResultsItem searchResults)
        {
            // Validate the test conversation has a valid queue
            var conversationQueue = searchResults.LastQueueId;

            // An empty Guid is treated as meaning the conversation never reached a queue. Any
            // other value passes, whether or not it is a known queue.
            if (conversationQueue != Guid.Empty)
            {
                Logger.Log(this, Level.Debug, "Conversation [{0}] had a valid queueId [{1}]",
                    ringingRequest.ConversationId,
                    conversationQueue);
            }
            else
            {
                ringingRequest.FailedValidation = true;
                var reason = string.Format("Conversation [{0}] had an INVALID queueId [{1}]",
                    ringingRequest.ConversationId,
                    conversationQueue);

                ringingRequest.FailedValidationReason = reason;
                Logger.Log(this, Level.Error, reason);
            }
        }

        /// <summary>
        /// Progress reports use the 1-based index from Validate together with the total count, so
        /// the last event shows index equal to count.
        /// </summary>
        private void FireValidationEvent(string validationType, int messageIndex, string conversationId)
        {
            if (ValidatingMessagesProgressEventHandler != null)
            {
                // The handler is read twice. If a subscriber detaches between the null check and
                // the call, this can throw.
                ValidatingMessagesProgressEventHandler(
                    this,
                    new ValidatingMessagesProgressEvent(
                        validationType,
                        mRingingRequestList.Count,
                        messageIndex,
                        conversationId));
            }
        }

        private void LogResults()
        {
            var sb = new StringBuilder();

            // On an empty list All returns true, so a run with no conversations reports that
            // everything passed.
            if (mRingingRequestList.All(c => c.FailedValidation == false))
            {
                sb.AppendLine("All conversations passed validation.");
                Logger.Log(this, Level.Info, "All conversations passed validation.");
            }
            else
            {
                sb.AppendLine("The following conversations failed validation:");
                Logger.Log(this, Level.Error, "The following conversations failed validation:");
                foreach (var i in mRingingRequestList)
                {
                    if (i.FailedValidation)
                    {
                        // Detailed.
                        var output = string.Format("{0} [{1}]", i, i.FailedValidationReason);
                        sb.AppendLine(output);
                        Logger.Log(this, Level.Info, output);
                    }
                }
            }

            ResultString = sb.ToString();
        }
#endregion
    }
}
