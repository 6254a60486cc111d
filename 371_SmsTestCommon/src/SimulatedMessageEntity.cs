/*
 * Message entity for simulated traffic that adds a send-time offset and formats its fields on one
 * line for logs.
 */
using Sms.Common.Helpers;
using Sms.Common.Models;
using System;

namespace Sms.TestCommon
{
    public class SimulatedMessageEntity : MessageEntity
    {
        public TimeSpan TimeToSend { get; set; }

        public override string ToString()
        {
            return $"From [{this.From}] To [{this.To}] TimeToSend [{TimeToSend}] Body [{this.Body}] Id [{this.Id}]";
        }
    }
}
