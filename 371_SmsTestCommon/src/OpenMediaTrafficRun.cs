/*
 * Generates simulated OpenMedia conversation traffic against a routing service over HTTP.
 * ExecuteRun repeats segments until the token is cancelled. Each segment gets a sorted queue of
 * random send offsets, and RunConversationSegment posts a conversation whenever an offset has
 * passed. The loop then sleeps out any time left in the segment. Each post carries fixed variables
 * plus custom variables, whose values may be picked by weight from lists that SetupCustomVariables
 * parses. When MaxConversationsInRouter is positive, the router's conversation count is polled,
 * and due conversations are dropped while it is at or above that limit.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Logging;
using Sms.Common.Helpers;

namespace Sms.TestCommon
{
    public class OpenMediaTrafficRun : TrafficRun
    {
        /// <summary>
        /// Shared by the routing post and the conversation count query; its BaseAddress is set once
        /// in the constructor.
        /// </summary>
        private HttpClient mRoutingClient;

        /// <summary>
        /// Numbers the To, From and Subject labels. It is reset to 0 when a run starts and
        /// pre-incremented before each send, so the first conversation is #1 and numbering
        /// continues across segments.
        /// </summary>
        private int mRequestNumber;

        private List<OpenMediaCustomVariable> mCustomVariables;

        public List<OpenMediaCustomVariable> CustomVariables
        {
            get
            {
                return mCustomVariables;
            }
            // Assigning a list reparses every variable's weighted values. Changing an item's Value
            // later without reassigning the list leaves its ValueList as it was.
            set
            {
                mCustomVariables = value;
                SetupCustomVariables();
            }
        }

        public string TargetUri { get; set; }

        public string PreviewUri { get; set; }

        public bool TargetUriEmbedded { get; set; }

        public int MaxConversationsInRouter { get; set; }

        private static readonly Random mRandom = new Random();

        public OpenMediaTrafficRun(string ip, string port)
        {
            mRoutingClient = new HttpClient()
            {
                BaseAddress = new Uri($"{ip}:{port}")
            };

            if (CustomVariables == null)
            {
                // Assigning through the property rather than the field also runs
                // SetupCustomVariables. An empty list means only the three fixed variables are
                // sent.
                CustomVariables = new List<OpenMediaCustomVariable>();
            }
        }

        private void SetupCustomVariables()
        {
            foreach (var cv in CustomVariables)
            {
                // ValueList is rebuilt on each call, so only a Value containing ';' gets weighted
                // entries; any other Value is sent as is by SendConversation.
                cv.ValueList = new List<Tuple<string, int>>();

                if (cv.Value.Contains(';'))
                {
                    var valueStrings = cv.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var valueString in valueStrings)
                    {
                        // Each entry is name,weight; for example, "A, 30" becomes (A, 30) after
                        // trimming. The weights are treated as percentages against a 0 to 99 draw.
                        cv.ValueList.Add(new Tuple<string, int>(valueString.Split(new char[] { ',' })[0].Trim(), MessageHelper.ToInt(valueString.Split(new char[] { ',' })[1].Trim())));
                    }
                }
            }
        }

        public override Task ExecuteRun()
        {
            return Task.Run(() =>
            {
                try
                {
                    Logger.Log(this, Level.Info, "Running OpenMedia Traffic. ConversationsPerHour [{0}] TrafficSegmentLength [{1}]",
                    ConversationsPerHour,
                    TrafficSegmentLength);

                    mRequestNumber = 0;

                    while (!mToken.IsCancellationRequested)
                    {
                        var st = DateTime.Now;

                        var sq = GenerateConversationSegment(ConversationsPerHour, TrafficSegmentLength);

                        RunConversationSegment(sq);

                        if (mToken.IsCancellationRequested)
                        {
                            return;
                        }

                        var elapsed = DateTime.Now - st;

                        // Send offsets are all below the segment length, so a segment usually ends
                        // about a second after its last send. Sleeping out the rest keeps segments
                        // starting at a steady period, and a segment that overran starts the next
                        // one at once.
                        var sleepTime = TrafficSegmentLength - elapsed;

                        if (sleepTime > TimeSpan.Zero)
                        {
                            Logger.Log(this, Level.Info, "Sleeping for [{0}] because our conversations finished before the segment length.", sleepTime);

                            Thread.Sleep(sleepTime);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);

                    // Rethrowing after logging makes the returned task fault.
                    throw;
                }
            }, mToken);
        }

        public override Task ExecuteRun(bool incrementDefaultFromTextMessage, string defaultFromTextMessage, bool incrementDefaultFromNumber, string defaultFromNumber)
        {
            // The message and number arguments are ignored, because OpenMedia requests build their
            // own labels from the request number.
            return ExecuteRun();
        }

        private void SendConversation(int requestNumber)
        {
            try
            {
                dynamic request = new ExpandoObject();
                request.mediaType = "OpenMedia";
                // A fresh GUID in upper case without hyphens gives each conversation its own id.
                request.conversationId = Guid.NewGuid().ToString("N").ToUpper();
                request.To = $"To #{requestNumber}";
                request.From = $"From #{requestNumber}";
                request.Subject = $"Subject #{requestNumber}";

                var variableData = new List<KeyValuePair<string, string>>();

                variableData.Add(new KeyValuePair<string, string>("PreviewUrl", PreviewUri));
                variableData.Add(new KeyValuePair<string, string>("TargetUri", TargetUri));
                variableData.Add(new KeyValuePair<string, string>("TargetUriEmbedded", TargetUriEmbedded.ToString()));
                
                foreach(var cv in CustomVariables)
                {
                    if(cv.ValueList == null || !cv.ValueList.Any())
                    {
                        variableData.Add(new KeyValuePair<string, string>(cv.Name, cv.Value));
                        continue;
                    }

                    // percent is 0 to 99, and each weight is subtracted until it goes below 0.
                    // With "A,30;B,70", draws 0 to 29 pick A and 30 to 99 pick B. A draw of 0
                    // picks the first entry with a positive weight, and if the weights sum to no
                    // more than the draw, value stays empty.
                    var percent = mRandom.Next(0, 100);
                    var value = string.Empty;

                    foreach(var tuple in cv.ValueList)
                    {
                        percent -= tuple.Item2;

                        if(percent < 0)
                        {
                            value = tuple.Item1;
                            break;
                        }
                    }

                    variableData.Add(new KeyValuePair<string, string>(cv.Name, value));
                }

                request.variableData = variableData.AsEnumerable();

                string json = JsonConvert.SerializeObject(request);

                var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");

                var message = new HttpRequestMessage(HttpMethod.Post, mRoutingClient.BaseAddress?.ToString().TrimEnd('/') + "/api/v1/routing")
                {
                    Content = content
                };

                // Blocking here sends requests one at a time. Any exception, such as a failed
                // connection, is logged below, and the segment carries on with the next
                // conversation.
                mRoutingClient.SendAsync(message).Wait();

                if (TrafficProgress != null)
                {
                    TrafficProgress(this, requestNumber.ToString());
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private Queue<TimeSpan> GenerateConversationSegment(int conversationsPerHour, TimeSpan segmentLength)
        {
            // The count is truncated; for example, 3600 per hour over 10 minutes gives 600
            // conversations, with whole-second offsets from 0 to 599.
            var conversationsInSegment = (int)(conversationsPerHour * segmentLength.TotalHours);

            var sendTimes = new List<TimeSpan>();

            for(int i=0; i<conversationsInSegment; i++)
            {                
                sendTimes.Add(TimeSpan.FromSeconds(mRandom.Next(0, (int)(segmentLength.TotalSeconds))));
            }

            // Sorting by offset lets RunConversationSegment peek only at the head to find every
            // conversation that is due.
            var sendQueue = new Queue<TimeSpan>(sendTimes.OrderBy(t => t.TotalSeconds));

            Logger.Log(this, Level.Info, "Generated next traffic segment. Segment Length [{0}] Conversations in Segment [{1}] First Conversation Time [{2}] Last Conversation Time [{3}]",
                segmentLength, conversationsInSegment, sendQueue.FirstOrDefault(), sendQueue.LastOrDefault());

            return sendQueue;
        }

        private void RunConversationSegment(Queue<TimeSpan> sendQueue)
        {
            var segmentStartTime = DateTime.Now;
            // Starting at MinValue makes the first router check run after the first one-second
            // sleep.
            var ripModulus = DateTime.MinValue;
            var stopTraffic = false;

            while (sendQueue.Any())
            {
                if(mToken.IsCancellationRequested)
                {
                    return;
                }

                var sgmTime = DateTime.Now - segmentStartTime;

                // Entries that fall due while traffic is stopped are still dequeued, so those
                // conversations are skipped rather than delayed.
                while (sendQueue.Any() && sendQueue.Peek() < sgmTime)
                {
                    sendQueue.Dequeue();

                    if(!stopTraffic)
                    {
                        SendConversation(++mRequestNumber);
                    }
                }

                // Polling once a second means a conversation can go out up to about a second after
                // its offset.
                Thread.Sleep(TimeSpan.FromSeconds(1));

                // The router is queried at most once every 30 seconds, and only when a limit is
                // set.
                if(MaxConversationsInRouter > 0 && (DateTime.Now - ripModulus) > TimeSpan.FromSeconds(30))
                {
                    ripModulus = DateTime.Now;

                    var conversationsInProcess = ConversationsInRouter();

                    if(conversationsInProcess >= MaxConversationsInRouter)
                    {
                        Logger.Log(this, Level.Info,
                            "The router has [{0}] conversations being processed. This exceeds our maxiumum allowed [{1}]. We are going to stop sending new messages for now.",
                            conversationsInProcess, MaxConversationsInRouter);
                        
                        stopTraffic = true;
                    }
                    else
                    {
                        if(stopTraffic)
                        {
                            Logger.Log(this, Level.Info,
                            "The router has [{0}] conversations being processed. This is less than our maxiumum of [{1}]. Resuming traffic.",
                            conversationsInProcess, MaxConversationsInRouter);
                        }

                        stopTraffic = false;
                    }
                }
            }
        }

        private int ConversationsInRouter()
        {
            var result = 0;

            try
            {
                // The response body is parsed as JSON and turned back into text before the integer
                // conversion.
                return MessageHelper.ToInt(JsonConvert.DeserializeObject(mRoutingClient.GetStringAsync("/api/v1/conversation").Result).ToString());
            }
            catch
            {
                Logger.Log(this, Level.Error, "Error retrieving conversations in Router.");
            }
            
            // On failure this returns 0, which is below any positive limit, so a stopped run
            // resumes sending.
            return result;
        }
    }
}
