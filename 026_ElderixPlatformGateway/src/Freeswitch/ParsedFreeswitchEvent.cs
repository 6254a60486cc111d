/*
 * Adds typed checks over a parsed event's header dictionary to tell registration, instant message
 * and background job events apart.
 */
using System;
using System.Linq;
using Elderix.PlatformGateway.Messaging;

namespace Elderix.PlatformGateway.Freeswitch
{
    public class ParsedFreeswitchEvent: EventBase
    {       
        public ParsedFreeswitchEvent(string serializedData) : base(serializedData)
        {
        }

        public bool IsRegistrationEvent
        {
            get
            {
                var result = false;
                var key = "Event-Subclass";
                // Uses a substring test, so any Event-Subclass containing REGISTER in any case,
                // such as one ending in unregister, returns true.
                var value = GetValue(key);
                if (!string.IsNullOrEmpty(value))
                    result = value.ToUpperInvariant().Contains("REGISTER");

                return result;
            }
        }

        public bool IsInstantMessage
        {
            get
            {
                // GetValue yields an empty string for a missing name, so the comparison returns
                // false instead of throwing.
                return GetValue(FreeSwitchEventKeys.EventName).Equals("MESSAGE", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public bool IsBackgroundJobResult
        {
            get
            {
                return GetValue(FreeSwitchEventKeys.EventName).Equals("BACKGROUND_JOB", StringComparison.InvariantCultureIgnoreCase);
            }
        }
        
    }
}
