/*
 * Holds the details of one call (its caller, identifiers, two offer timestamps, the ANI and DNIS
 * strings and a queue name) plus a nested list of further CallHistory entries.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Oranda.Communications.CommunicatorContract
{
    public class CallHistory
    {
        public CallHistory() { }

        public string CallerId { get; set; }

        public Guid CallId { get; set; }

        public DateTime TimeCallOfferedToAgent { get; set; }

        public DateTime TimeCallOfferedToSystem { get; set; }

        public string ANI { get; set; }

        public string DNIS { get; set; }

        public string Queue { get; set; }

        public List<CallHistory> History { get; set; }
    }
}
