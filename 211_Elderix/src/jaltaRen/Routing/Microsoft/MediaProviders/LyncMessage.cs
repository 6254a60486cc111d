/*
 * Defines a small JSON message that reports a Lync action, currently only an agent answering,
 * together with its call, agent and queue identifiers, and converts it to and from text with
 * Newtonsoft.Json.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using MassTransit;
using Microsoft.Rtc.Collaboration.AudioVideo;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Application.Data;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;

namespace jaltaRen.Routing.Microsoft.MediaProviders
{
    internal class LyncMessage 
    {
        public enum LyncAction
        {
            /// <summary>
            /// The explicit value 0 keeps the numeric JSON form stable, because Newtonsoft writes
            /// enums as integers by default.
            /// </summary>
            AgentAnswered = 0,
        };

        public LyncAction Action { get; set; }
        public string CallId { get; set; }
        public Guid AgentId { get; set; }
        public Guid QueueId { get; set; }

        /// <summary>
        /// Any deserialization error is logged at Minimal level along with the raw text, and null
        /// is returned instead of throwing, so callers must check for null.
        /// </summary>
        public static LyncMessage FromJson(string json)
        {
            LyncMessage message = null;
            try
            {
                message = Newtonsoft.Json.JsonConvert.DeserializeObject<LyncMessage>(json);
            }
            catch (Exception)
            {
                Logger.Log(Level.Minimal, "Unable to convert LyncMessage from Json: [{0}]. Ignoring message ...", json);
            }
            return message;
        }
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
