/*
 * Base for alarm monitors. Subclasses implement the public ProcessAlarms, which obtains a JSON
 * response and passes it to the protected overload. That overload turns each entry into a raise or
 * clear call on the shared alarm provider. Here, Start and Stop only toggle the running flag.
 */
using Elderix.Routing.Common;
using Elderix.Routing.Multimedia.Models;
using Elderix.Routing.Multimedia.Properties;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Multimedia.Alarms
{
    public abstract class AlarmMonitor : IAlarmMonitor
    {
        /// <summary>
        /// Set by Start and cleared by Stop; the base class does not check it before processing.
        /// </summary>
        protected bool mIsRunning;
        protected readonly IAlarmProvider mAlarmProvider;
        protected readonly Token mToken;

        protected AlarmMonitor(IAlarmProvider alarmProvider)
        {
            mAlarmProvider = alarmProvider;
            mToken = new Token("AlarmMonitor");
        }

        public virtual void Start()
        {
            mIsRunning = true;
        }

        public virtual void Stop()
        {
            mIsRunning = false;
        }

        public abstract void ProcessAlarms();

        protected void ProcessAlarms(string jsonResponse)
        {
            // A null response leaves every alarm as it is.
            if (jsonResponse == null)
            {
                return;
            }

            // The JSON object is keyed by alarm Guid. A key mapped to null clears that alarm, and
            // a key mapped to an Alarm raises it with its AdditionalInformation. Both calls pass
            // an empty string as the second argument.
            JsonConvert.DeserializeObject<Dictionary<Guid, Alarm>>(jsonResponse).ForEach(kvp =>
            {
                if (kvp.Value == null)
                {
                    mAlarmProvider.ClearAlarm(kvp.Key, string.Empty);
                }
                else
                {
                    mAlarmProvider.RaiseAlarm(kvp.Key, string.Empty, kvp.Value.AdditionalInformation);
                }
            });
        }
    }
}
