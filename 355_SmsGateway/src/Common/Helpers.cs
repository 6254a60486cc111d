// Sms.Common helpers, written from their callers in 355 and the providers (the first commit does
// not hold the Sms.Common library).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Sms.Common.Interfaces;
using Sms.Common.Models;

namespace Sms.Common.Helpers
{
    /// <summary>A provider found by ProviderLoader: its connection type and its injectable helper types.</summary>
    public class ProviderAndProperties
    {
        public string ProviderName { get; set; }
        public Type ProviderType { get; set; }
        public bool IsDebugProvider { get; set; }
        public List<Type> ProviderPropertyTypeList { get; } = new List<Type>();
        public ICollection<Tuple<string, string>> ConfigurableProperties { get; set; }
    }

    public static class XmlHelper
    {
        public static XmlDocument XmlDocumentFromString(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }

        /// <summary>
        /// Each child element of the node by name: its text, or its inner XML when it holds
        /// elements itself (such as a mock's MessageList).
        /// </summary>
        public static Dictionary<string, string> CreatePropertyList(XmlNode node)
        {
            var propertyList = new Dictionary<string, string>();
            foreach (XmlNode child in node.ChildNodes.OfType<XmlElement>())
            {
                propertyList[child.Name] = child.ChildNodes.OfType<XmlElement>().Any() ? child.InnerXml : child.InnerText;
            }
            return propertyList;
        }
    }

    /// <summary>The latest messages of each phone number (by To), newest first, at most MaxMessages each.</summary>
    /// <summary>Reads the numbers of a message's or an answer's text (371's traffic runs): 0 when the text is no number.</summary>
    public static class MessageHelper
    {
        public static int ToInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }
    }

    public class LastStoredMessageContainer : ILastStoredMessageContainer
    {
        public const int MaxMessages = 50;
        private readonly Dictionary<string, List<MessageEntity>> mMessages = new Dictionary<string, List<MessageEntity>>();

        public void AddMessage(MessageEntity message)
        {
            AddMessageList(new List<MessageEntity> { message });
        }

        public void AddMessageList(List<MessageEntity> messageList)
        {
            lock (mMessages)
            {
                foreach (var group in messageList.GroupBy(m => m.To ?? string.Empty))
                {
                    List<MessageEntity> list;
                    if (!mMessages.TryGetValue(group.Key, out list))
                    {
                        mMessages[group.Key] = list = new List<MessageEntity>();
                    }
                    list.AddRange(group.Where(m => list.All(l => l.Id != m.Id)));
                    list.Sort((a, b) => b.DateSent.CompareTo(a.DateSent));
                    if (list.Count > MaxMessages) list.RemoveRange(MaxMessages, list.Count - MaxMessages);
                }
            }
        }

        public List<MessageEntity> GetLastStoredMessageList(string phoneNumber)
        {
            lock (mMessages)
            {
                List<MessageEntity> list;
                return phoneNumber != null && mMessages.TryGetValue(phoneNumber, out list) && list.Count > 0 ? list.ToList() : null;
            }
        }
    }
}
