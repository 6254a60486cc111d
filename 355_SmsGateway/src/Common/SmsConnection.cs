// Sms.Common connection bases, written from the providers (215, 238, 342, 369) and 355's
// gateway (the first commit does not hold the Sms.Common library).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Sms.Common.Interfaces;
using Sms.Common.Models;

namespace Sms.Common
{
    /// <summary>
    /// Base of every provider connection: LoadConfig takes the common settings from the entity,
    /// incoming messages go out through Subject.
    /// </summary>
    public abstract class SmsConnection : ISmsConnection
    {
        protected readonly Subject<MessageEntity> Subject = new Subject<MessageEntity>();

        public string PhoneNumber { get; protected set; }
        public string GroupId { get; protected set; }
        public bool ProcessIncoming { get; set; }
        public bool IsConnected { get; protected set; }
        public ConnectionEntity ConnectionEntity { get; private set; }
        public ILastStoredMessageContainer LastStoredMessageContainer { get; set; }
        public IObservable<MessageEntity> OnNewItem => Subject;

        public virtual void LoadConfig(ConnectionEntity connectionEntity)
        {
            ConnectionEntity = connectionEntity;
            PhoneNumber = connectionEntity.PhoneNumber;
            GroupId = connectionEntity.GroupId;
            ProcessIncoming = connectionEntity.ProcessIncoming;
        }

        /// <summary>Checks the settings LoadConfig read: every connection needs its phone number.</summary>
        protected virtual void ValidateConfig()
        {
            if (string.IsNullOrEmpty(PhoneNumber))
            {
                throw new Sms.Common.Exceptions.ConnectionCreationException(PhoneNumber, "PhoneNumber cannot be blank.");
            }
        }

        public abstract void Connect();
        public abstract void Disconnect();
        public abstract bool Send(MessageEntity message);

        /// <summary>Property name and display text of each setting a user may edit.</summary>
        public abstract ICollection<Tuple<string, string>> GetConfigurableProperties();

        /// <summary>The value, or an empty string when the property is missing.</summary>
        protected static string GetConfigValue(IDictionary<string, string> propertyList, string name)
        {
            string value;
            return propertyList != null && propertyList.TryGetValue(name, out value) && value != null ? value : string.Empty;
        }

        /// <summary>The default (zero unless given) when the property is missing or not a number.</summary>
        protected static int GetConfigValueInt(IDictionary<string, string> propertyList, string name, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetConfigValue(propertyList, name), out value) ? value : defaultValue;
        }

        /// <summary>TimeSpan.Zero when the property is missing or not a time span ("00:00:05").</summary>
        protected static TimeSpan GetConfigValueTimeSpan(IDictionary<string, string> propertyList, string name)
        {
            TimeSpan value;
            return TimeSpan.TryParse(GetConfigValue(propertyList, name), out value) ? value : TimeSpan.Zero;
        }

        /// <summary>One message a destination when To lists several numbers (comma or semicolon separated).</summary>
        protected static IEnumerable<MessageEntity> SplitMultiDestinationMessages(MessageEntity message)
        {
            var destinations = (message.To ?? string.Empty)
                .Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(d => d.Trim()).Where(d => d.Length > 0).ToList();
            if (destinations.Count <= 1)
            {
                return new[] { message };
            }

            return destinations.Select(d => new MessageEntity
            {
                Id = message.Id, To = d, From = message.From, Body = message.Body,
                DateSent = message.DateSent, Outgoing = message.Outgoing, Read = message.Read
            }).ToList();
        }

        public override string ToString()
        {
            return $"[{PhoneNumber} | {GetType().Name}]";
        }
    }
}

namespace Sms.Common.Polling
{
    public interface IPollingEngineClient
    {
        /// <summary>Called by the polling engine on every tick.</summary>
        void Pulse();
    }

    /// <summary>A connection that fetches its incoming messages when the polling engine pulses it.</summary>
    public abstract class PollingConnection : SmsConnection, IPollingEngineClient
    {
        public abstract void Pulse();

        /// <summary>When the provider last fetched its incoming messages.</summary>
        public DateTimeOffset LastSuccessfulPoll { get; protected set; }
    }
}
