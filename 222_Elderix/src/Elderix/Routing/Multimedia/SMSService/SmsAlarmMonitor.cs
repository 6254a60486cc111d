/*
 * Polls the SMS service's alarms endpoint on a dedicated background task and passes the returned
 * JSON to the string-taking ProcessAlarms overload. Start runs the base start, builds the
 * HttpClient, then launches the loop, which runs while mIsRunning is set. ProcessAlarms catches
 * its own failures and reports them through mLastPollFailed, which the loop reads right after each
 * call to choose between the normal pulse interval and the longer exception delay. Stop runs the
 * base stop and then disposes the client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using Elderix.Routing.Common;
using Elderix.Routing.Multimedia.Alarms;
using Elderix.Routing.Multimedia.Properties;

using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Multimedia.SMSService
{
    public class SmsAlarmMonitor : AlarmMonitor, ISmsAlarmMonitor
    {
        private HttpClient mClient;
        /// <summary>
        /// Reset to false at the start of each ProcessAlarms call and set to true when it catches,
        /// so it only describes the most recent poll.
        /// </summary>
        private bool mLastPollFailed;

        public SmsAlarmMonitor(IAlarmProvider alarmProvider)
            : base(alarmProvider)
        {
        }

        public override void Start()
        {
            base.Start();
            // The client exists before the task starts, so the first pass of the loop does not
            // meet a null client.
            mClient = GetSmsServiceHttpClient();

            // LongRunning suits a loop that blocks its thread with .Result and Thread.Sleep for
            // its whole life.
            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public override void Stop()
        {
            base.Stop();

            // The null check covers Stop being called before Start ever created a client.
            if (mClient != null)
                mClient.Dispose();
        }

        /// <summary>
        /// Failures are logged here and not rethrown; they are recorded so the polling loop
        /// uses the longer exception delay.
        /// </summary>
        public override void ProcessAlarms()
        {
            try
            {
                mLastPollFailed = false;
                // .Result blocks the polling thread; HTTP failures arrive wrapped in an
                // AggregateException and are handled by the catch below.
                string alarmsJson = mClient.GetStringAsync("/api/alarms").Result;
                ProcessAlarms(alarmsJson);
            }
            catch (Exception ex)
            {
                mLastPollFailed = true;
                Logger.Log(this, ex);
            }
        }

        #region Private Methods

        private static HttpClient GetSmsServiceHttpClient()
        {
            return new HttpClient
            {
                BaseAddress = new Uri(string.Format("{0}:{1}", Settings.Default.SmsServiceWrapper_SmsServiceURL, Settings.Default.SmsServiceWrapper_SmsServicePort))
            };
        }

        private void InternalStart()
        {
            Logger.Log(this, Level.Verbose, "SmsServiceClient has started...");

            while (mIsRunning)
            {
                bool exceptionThrown = false;

                try
                {
                    ProcessAlarms();
                    // ProcessAlarms swallows its own exceptions, so failure is read from the flag;
                    // the catch here only sees what escapes that method.
                    exceptionThrown = mLastPollFailed;
                }
                catch (Exception ex)
                {
                    exceptionThrown = true;
                    Logger.Log(this, ex);
                }

                DelayBeforeNextPulse(exceptionThrown);
            }
        }

        /// <summary>
        /// Exactly one of the two delays is applied per pass: the exception delay after a failed
        /// poll, otherwise the pulse interval.
        /// </summary>
        private void DelayBeforeNextPulse(bool exceptionThrown)
        {
            if (exceptionThrown)
            {
                Logger.Log(this, Level.Warning, "An exception was thrown while retriving alrams from the sms service. We are delaying for [{0}] so we don't swamp the service.", Settings.Default.SmsServiceWrapper_ExceptionThrownDelay);
                System.Threading.Thread.Sleep(Settings.Default.SmsServiceWrapper_ExceptionThrownDelay);
            }
            else
            {
                Logger.Log(this, Level.Trace, "Sleeping for [{0}]", Settings.Default.SmsServiceWrapper_PulseInterval);
                System.Threading.Thread.Sleep(Settings.Default.SmsServiceWrapper_PulseInterval);
            }
        }

        #endregion
    }
}
