/*
 * Keeps messages in a plain List that lives as long as the instance, with nothing written to disk.
 * Connect, Dispose and the configuration calls do no work and return success or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sms.DataLayer.Models;

namespace Sms.DataLayer.Repositories
{
    public class InMemoryRepository : ISmsRepository
    {
        private readonly List<InboundMessageData> mMessageList = new List<InboundMessageData>();
        public bool Add(InboundMessageData message)
        {
            mMessageList.Add(message);
            return true;
        }

        /// <summary>
        /// This overload is not part of the interface. It returns the backing list itself rather
        /// than a copy, so changes a caller makes alter the stored messages.
        /// </summary>
        public ICollection<InboundMessageData> GetAllMessages()
        {
            return mMessageList;
        }

        public bool Connect()
        {
            return true;
        }

        public void Dispose()
        {
        }

        public ICollection<InboundMessageData> GetLatestMessages(string phoneNumber)
        {
            // Returns every message whose To equals the number, in insertion order, as a new list.
            return mMessageList.Where(m => m.To == phoneNumber).ToList();
        }

        public ICollection<InboundMessageData> GetAllMessages(DateTime startTime, DateTime endTime, int maxMessages, bool onlyUnread)
        {
            return mMessageList;
        }

        public bool SetMessageRead(string id)
        {
            var success = false;
            // FirstOrDefault stops at the first match; false is returned only when no stored
            // message has that Id.
            var msg = mMessageList.FirstOrDefault(m => m.Id == id);

            if (msg != null)
            {
                msg.Read = true;
                success = true;
            }

            return success;
        }

        public bool SaveConfiguration(string configuration, string filePath)
        {
            return true;
        }

        public string GetConfiguration(string filePath)
        {
            return string.Empty;
        }
    }
}
