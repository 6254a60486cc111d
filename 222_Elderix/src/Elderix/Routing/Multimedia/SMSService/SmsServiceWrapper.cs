/*
 * Talks to the SMS service over HTTP. A background loop polls for unread messages within a date
 * window and publishes each one as a new SmsMessage on OnRinging. SendSmsMessage posts outgoing
 * messages, and SetMessageRead PUTs a read flag for a message id. Start creates the client and
 * launches the loop, which sets mRunning itself; Stop clears the flag and disposes the client.
 * After each pulse the loop's pacing depends on the batch size, on whether the pulse failed, and
 * on whether the Ccmwa connector is recovering.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reactive.Subjects;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Multimedia.Properties;

using Newtonsoft.Json;

using jaltaRen.Framework.Common.Logging;

using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.Routing.Multimedia.SMSService
{
    public class SmsServiceWrapper : ISmsServiceWrapper
    {
        /// <summary>
        /// Taken only around the lazy client creation in SendSmsMessage; the other uses of mClient
        /// do not lock.
        /// </summary>
        private readonly object mClientLock = new object();
        /// <summary>
        /// Subject delivers each OnNext synchronously to its observers, so subscriber work runs on
        /// the polling thread.
        /// </summary>
        private readonly Subject<SmsMessage> mRingingSubject;
        private HttpClient mClient;
        private readonly ICcmwaConnector mCcmwaConnector;
        private bool mRunning;

        public SmsServiceWrapper(ICcmwaConnector ccmwaConnector)
        {
            mCcmwaConnector = ccmwaConnector;
            mRingingSubject = new Subject<SmsMessage>();
            // Exposed only as IObservable, so callers can subscribe but cannot push messages.
            OnRinging = mRingingSubject;
        }

        public IObservable<SmsMessage> OnRinging { get; private set; }

        public void Start()
        {
            mClient = GetSmsServiceHttpClient();
            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            // The loop checks the flag only at the top of each pass, so it ends after the current
            // pulse and its delays, while the client is disposed at once.
            mRunning = false;
            if (mClient != null)
                mClient.Dispose();
        }

        public bool SendSmsMessage(SmsMessage smsMessage)
        {
            this.ConversationLog(Level.Trace, smsMessage.Id, "Sending Sms Message... [{0}]", smsMessage);
            // Any DateSent already set by the caller is replaced with the current UTC time before
            // serialization.
            smsMessage.DateSent = DateTime.UtcNow;
            var content = new StringContent(JsonConvert.SerializeObject(smsMessage), System.Text.Encoding.UTF8, "application/json");

            lock (mClientLock)
            {
                // Lets a send work even before Start has created the client.
                if (mClient == null)
                {
                    mClient = GetSmsServiceHttpClient();
                }
            }

            // EnsureSuccessStatusCode throws on a non-success status, so the method returns true
            // or throws and never returns false.
            mClient.PostAsync("api/messages", content).Result.EnsureSuccessStatusCode();
            return true;
        }

        public bool SetMessageRead(string messageId)
        {
            // The body is a serialized SmsMessage with only Read set to true. Its other fields
            // keep whatever the parameterless constructor leaves.
            var content = new StringContent(JsonConvert.SerializeObject(new SmsMessage { Read = true }), System.Text.Encoding.UTF8, "application/json");
            // Uses mClient with no null check, so a client must already exist from Start or an
            // earlier send.
            mClient.PutAsync(string.Format("api/messages/{0}", messageId), content).Result.EnsureSuccessStatusCode();
            return true;
        }

        #region Private Methods

        private static HttpClient GetSmsServiceHttpClient()
        {
            return new HttpClient
                       {
                           BaseAddress = new Uri(string.Format("{0}:{1}", 
                           Settings.Default.SmsServiceWrapper_SmsServiceURL, 
                           Settings.Default.SmsServiceWrapper_SmsServicePort))
                       };
        }

        private void InternalStart()
        {
            Logger.Log(this, Level.Verbose, "SmsServiceClient has started...");
            mRunning = true;

            // Declared outside the loop, so after a failed pulse the previous pulse's array
            // reaches the delay logic. If the first pulse fails it is still null, and only the
            // exception delay applies.
            SmsMessage[] getMessagesResult = null;
            while (mRunning)
            {
                bool exceptionThrown = false;

                try
                {
                    Logger.Log(this, Level.Trace, "Checking to see if there are any Sms messages...");
                    // The window runs from local midnight, minus the retrieval period, to the UTC
                    // date one day ahead, and both ends are formatted as dates only. With a 7-day
                    // period it spans midnight seven days ago to tomorrow's UTC date.
                    var startDate = DateTime.Today.Subtract(Settings.Default.SmsServiceWrapper_SmsRetrievalPeriod);
                    string query = string.Format(
                        "/api/messages?startTime={0:yyyy-MM-dd}&endTime={1:yyyy-MM-dd}&maxMessages={2}&onlyUnread=true",
                        startDate,
                        DateTime.UtcNow.AddDays(1), // GMT time.
                        Settings.Default.SmsServiceWrapper_MaxMessagePerPulse);
                    var content = mClient.GetStringAsync(query).Result;

                    getMessagesResult = JsonConvert.DeserializeObject<SmsMessage[]>(content);
                    foreach (var message in getMessagesResult)
                    {
                        // Only To, From, Body, Id and DateSent are carried into the published
                        // message.
                        var smsMessage = new SmsMessage(message.To, message.From, message.Body)
                        {
                            Id = message.Id,
                            DateSent = message.DateSent,
                        };

                        mRingingSubject.OnNext(smsMessage);
                    }

                    Logger.Log(this, Level.Trace, "Finished a pulse of Sms messages. Messages processed [{0}]", getMessagesResult.Count());
                }
                catch (EndpointNotFoundException ex)
                {
                    exceptionThrown = true;
                    string excMessage = ex.Message;
                    // Prefers the innermost message, up to two levels deep, because it usually
                    // names the underlying socket or HTTP cause.
                    if (ex.InnerException != null && ex.InnerException.InnerException != null)
                        excMessage = ex.InnerException.InnerException.Message;
                    else if (ex.InnerException != null)
                        excMessage = ex.InnerException.Message;
                    Logger.Log(this, Level.Warning, "The Sms endpoint was not available. {0}", excMessage);
                }
                catch (CommunicationException ex)
                {
                    exceptionThrown = true;
                    string excMessage = ex.Message;
                    if (ex.InnerException != null)
                        excMessage = ex.InnerException.Message;
                    Logger.Log(this, Level.Warning, "Communication exception. {0}", excMessage);
                }
                catch (Exception ex)
                {
                    exceptionThrown = true;
                    Logger.Log(this, ex);
                }

                DelayBeforeNextPulse(getMessagesResult, exceptionThrown);
            }
        }

        /// <summary>
        /// The three delays add up rather than replace each other. With a maximum of 50, a batch of
        /// 50 triggers no pulse sleep, so the next pulse starts at once. A batch of 12 sleeps
        /// PulseInterval, and a failure adds ExceptionThrownDelay on top.
        /// </summary>
        private void DelayBeforeNextPulse(SmsMessage[] getMessagesResult, bool exceptionThrown)
        {
            // When the max messages are retrived we don't want to delay the next pulse,
            // we want to loop through as fast as possible to chomp through messages as
            // fast as possible

            if (getMessagesResult != null && getMessagesResult.Length < Settings.Default.SmsServiceWrapper_MaxMessagePerPulse)
            {
                Logger.Log(this, Level.Trace, "Sleeping for [{0}]", Settings.Default.SmsServiceWrapper_PulseInterval);
                Thread.Sleep(Settings.Default.SmsServiceWrapper_PulseInterval);    
            }

            if (exceptionThrown)
            {
                Logger.Log(this, Level.Warning, "An exception was thrown while retriving messages from the sms service. We are delaying for [{0}] so we don't swamp the service.", Settings.Default.SmsServiceWrapper_ExceptionThrownDelay);
                Thread.Sleep(Settings.Default.SmsServiceWrapper_ExceptionThrownDelay);
            }

            // Checked after every pulse whatever its outcome, so messages are held back while
            // Ccmwa recovers.
            if (mCcmwaConnector.Recovering)
            {
                Logger.Log(this, Level.Warning, "The CcmwaConnector is in a recovering state. We are delaying for [{0}] so we don't swamp the service.", Settings.Default.SmsServiceWrapper_CcmwaConnectionRecoveringDelay);
                Thread.Sleep(Settings.Default.SmsServiceWrapper_CcmwaConnectionRecoveringDelay);
            }
        }

        #endregion
    }
}
