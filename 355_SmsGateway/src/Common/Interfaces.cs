// Sms.Common interfaces, written from their callers in 355 (the first commit does not hold the
// Sms.Common library).
using System;
using System.Collections.Generic;
using Sms.Common.Helpers;
using Sms.Common.Models;

namespace Sms.Common.Interfaces
{
    public interface ISmsGateway
    {
        void Start();
        void Stop();
        bool SendOutgoingMessage(MessageEntity message);
        void SaveIncomingMessage(MessageEntity message);
        void LoadConfig(string configuration, bool updateLocalVersion = false);
        string GetConfig();
        void RemoveConnections(string groupId = null);
    }

    public interface ISmsConnection
    {
        string PhoneNumber { get; }
        string GroupId { get; }
        bool ProcessIncoming { get; }
        ConnectionEntity ConnectionEntity { get; }
        ILastStoredMessageContainer LastStoredMessageContainer { get; set; }
        /// <summary>Incoming messages of this connection.</summary>
        IObservable<MessageEntity> OnNewItem { get; }
        void LoadConfig(ConnectionEntity connectionEntity);
        void Connect();
        void Disconnect();
        bool Send(MessageEntity message);
    }

    public interface ISmsConnectionFactory
    {
        Dictionary<string, ProviderAndProperties> ProviderList { get; }
        List<string> RegisterAutoMapperMappings();
        void LoadProviders(string providerFolderPath = null);
        ISmsConnection CreateSmsConnection(ConnectionEntity connectionEntity);
    }

    /// <summary>
    /// The latest stored messages by phone number, newest first, so providers can tell which
    /// messages were already seen.
    /// </summary>
    public interface ILastStoredMessageContainer
    {
        void AddMessage(MessageEntity message);
        void AddMessageList(List<MessageEntity> messageList);
        /// <summary>Null when nothing is stored for the number.</summary>
        List<MessageEntity> GetLastStoredMessageList(string phoneNumber);
    }
}
