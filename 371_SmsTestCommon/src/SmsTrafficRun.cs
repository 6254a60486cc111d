/*
 * Sends a steady stream of single SMS messages until StopRun cancels the token. Each pass picks a
 * random destination, builds a body and a sender from the supplied defaults, posts the message,
 * reports the running count through TrafficProgress and then sleeps for TimeBetweenConversations.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using Sms.Common.Client;
using Sms.Common.Models;

namespace Sms.TestCommon
{
    public class SmsTrafficRun : TrafficRun
    {
        private readonly SmsServiceClient mSmsServiceClient;
        /// <summary>
        /// Must not be empty when a run starts; an empty list makes the random index lookup throw,
        /// which ends the run.
        /// </summary>
        private List<string> mDestinationNumberList;

        public SmsTrafficRun(List<string> destinationNumberList)  
            : base()
        {
            mDestinationNumberList = destinationNumberList;
            mSmsServiceClient = new SmsServiceClient();
        }

        public override Task ExecuteRun()
        {
            throw new NotImplementedException();
        }

        public override Task ExecuteRun(bool incrementDefaultFromTextMessage, string defaultFromTextMessage, bool incrementDefaultFromNumber, string defaultFromNumber)
        {
            return Task.Run(() =>
            {
                try
                {
                    Random random = new Random();
                    int messageCount = 1;
                    string defaultMessage = defaultFromTextMessage;
                    // A null or empty sender falls back to a fixed default number.
                    string defaultNumber = defaultFromNumber.IsNullOrEmpty() ? "15555550100" : defaultFromNumber;

                    while (!mToken.IsCancellationRequested)
                    {
                        string toNumber = mDestinationNumberList[random.Next(0, mDestinationNumberList.Count)];

                        // Body choice: with no default text the body is a timestamp; otherwise it
                        // is the default text with a count suffix when incrementing (for example
                        // "Hello [3]" on the third message), or the default text unchanged.
                        if (defaultFromTextMessage.IsNullOrEmpty())
                        {
                            defaultMessage = $"[{DateTime.Now}] Simluated Run Message";
                        }
                        else if (incrementDefaultFromTextMessage)
                        {
                            defaultMessage = string.Concat(defaultFromTextMessage, " [", messageCount, "]");
                        }

                        MessageEntity message = new MessageEntity { From = defaultNumber, To = toNumber, Body = defaultMessage, Id = Guid.NewGuid().ToString(), Outgoing = false };

                        mSmsServiceClient.PostSmsMessage(message);
                        TrafficProgress?.Invoke(this, $"{messageCount}");
                        messageCount++;

                        if (incrementDefaultFromNumber)
                        {
                            defaultNumber = IncrementNumber(defaultNumber);
                        }

                        // Thread.Sleep does not watch the token, so a stop request takes effect
                        // only after the current pause ends.
                        Thread.Sleep(TimeBetweenConversations);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                    throw;
                }
            }, mToken);
        }

        /// <summary>
        /// Treats the number as an unsigned integer and adds one, so 15555550100 becomes
        /// 15555550101. Leading zeros are lost, and non-numeric input throws; the exception is
        /// logged and rethrown, which faults the run.
        /// </summary>
        private string IncrementNumber(string fromNumber)
        {
            try
            {
                ulong convertedPhoneNumber = Convert.ToUInt64(fromNumber);
                convertedPhoneNumber++;
                return convertedPhoneNumber.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }
    }
}
