/*
 * The contract both repositories fulfil: storing inbound messages, querying them by time window or
 * recipient, marking them read, connecting, and reading or writing a configuration file.
 */
using System;
using System.Collections.Generic;
using Sms.DataLayer.Models;

namespace Sms.DataLayer.Repositories
{
    public interface ISmsRepository
    {
        bool Add(InboundMessageData message);

        ICollection<InboundMessageData> GetAllMessages(DateTime startTime, DateTime endTime, int maxMessages, bool onlyUnread);
        ICollection<InboundMessageData> GetLatestMessages(string phoneNumber);

        bool SetMessageRead(string id);
        bool SaveConfiguration(string configuration, string filePath);
        string GetConfiguration(string filePath);
        bool Connect();
        void Dispose();
    }
}
