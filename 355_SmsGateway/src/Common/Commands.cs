// Sms.Common commands and their factory, written from their callers in 355 (the first commit
// does not hold the Sms.Common library). Ninject makes ICommandFactory (ToFactory): each Create
// method resolves its command with the arguments by parameter name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Sms.Common.AutoMap;
using Sms.Common.Exceptions;
using Sms.Common.Helpers;
using Sms.Common.Models;
using Sms.DataLayer.Models;
using Sms.DataLayer.Repositories;

namespace Sms.Common.Commands
{
    public interface ICommandFactory
    {
        IConstructConnectionListCommand CreateConstructConnectionListCommand(string configuration);
        ISaveMessagesCommand CreateSaveMessagesCommand(MessageEntity message);
        IGetLocalConfigurationCommand CreateGetLocalConfigurationCommand(string filePath);
        IGenerateXmlConfigCommand CreateGenerateXmlConfigCommand(List<ConnectionEntity> connectionList);
        ISaveConfigurationCommand CreateSaveConfigurationCommand(string configuration, string filePath);
        IGetLatestMessagesCommand CreateGetLatestMessagesCommand(string phoneNumber);
        IGetMessagesCommand CreateGetMessagesCommand(DateTime startTime, DateTime endTime, int maxMessages, bool onlyUnread);
        ISetMessageReadCommand CreateSetMessageReadCommand(string id);
    }

    public interface IConstructConnectionListCommand
    {
        List<ConnectionEntity> Result { get; }
        /// <summary>Throws an AggregateException of every fault; Result still holds the valid connections.</summary>
        void Execute();
    }

    public interface ISaveMessagesCommand { bool Execute(); }
    public interface IGetLocalConfigurationCommand { string Execute(); }
    public interface IGenerateXmlConfigCommand { string Execute(); }
    public interface ISaveConfigurationCommand { void Execute(); }
    public interface IGetLatestMessagesCommand { ICollection<MessageEntity> Execute(); }
    public interface IGetMessagesCommand { ICollection<MessageEntity> Execute(); }
    public interface ISetMessageReadCommand { bool Execute(); }

    /// <summary>
    /// Reads the configuration XML: a root element holding one Connection element a connection,
    /// whose child elements are its properties (ProviderTypeName, PhoneNumber, GroupId,
    /// ProcessIncoming and the provider's own).
    /// </summary>
    public class ConstructConnectionListCommand : IConstructConnectionListCommand
    {
        public const string ConnectionElement = "Connection";
        private readonly string mConfiguration;

        public ConstructConnectionListCommand(string configuration)
        {
            mConfiguration = configuration;
        }

        public List<ConnectionEntity> Result { get; } = new List<ConnectionEntity>();

        public void Execute()
        {
            var errors = new List<Exception>();
            XmlDocument document = null;
            try
            {
                document = XmlHelper.XmlDocumentFromString(mConfiguration ?? string.Empty);
            }
            catch (Exception ex)
            {
                errors.Add(new InvalidServiceConfigurationException(mConfiguration, "The configuration could not be read: " + ex.Message, ex));
            }

            if (document?.DocumentElement != null)
            {
                foreach (XmlElement node in document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(n => n.Name == ConnectionElement))
                {
                    var propertyList = XmlHelper.CreatePropertyList(node);
                    bool processIncoming;
                    var entity = new ConnectionEntity
                    {
                        PropertyList = propertyList,
                        ProviderTypeName = Value(propertyList, nameof(ConnectionEntity.ProviderTypeName)),
                        PhoneNumber = Value(propertyList, nameof(ConnectionEntity.PhoneNumber)),
                        GroupId = Value(propertyList, nameof(ConnectionEntity.GroupId)),
                        ProcessIncoming = bool.TryParse(Value(propertyList, nameof(ConnectionEntity.ProcessIncoming)), out processIncoming) && processIncoming
                    };

                    if (string.IsNullOrEmpty(entity.ProviderTypeName) || string.IsNullOrEmpty(entity.PhoneNumber))
                    {
                        errors.Add(new InvalidConnectionConfigurationException(node.OuterXml, "A connection needs a ProviderTypeName and a PhoneNumber."));
                        continue;
                    }

                    Result.Add(entity);
                }
            }

            if (errors.Any())
            {
                throw new AggregateException(errors);
            }
        }

        private static string Value(IDictionary<string, string> propertyList, string name)
        {
            string value;
            return propertyList.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>Writes connections in the form ConstructConnectionListCommand reads.</summary>
    public class GenerateXmlConfigCommand : IGenerateXmlConfigCommand
    {
        private readonly List<ConnectionEntity> mConnectionList;

        public GenerateXmlConfigCommand(List<ConnectionEntity> connectionList)
        {
            mConnectionList = connectionList;
        }

        public string Execute()
        {
            var root = new XElement("SmsConfiguration");
            foreach (var entity in mConnectionList)
            {
                var properties = new Dictionary<string, string>(entity.PropertyList ?? new Dictionary<string, string>())
                {
                    [nameof(ConnectionEntity.ProviderTypeName)] = entity.ProviderTypeName,
                    [nameof(ConnectionEntity.PhoneNumber)] = entity.PhoneNumber,
                    [nameof(ConnectionEntity.GroupId)] = entity.GroupId ?? string.Empty,
                    [nameof(ConnectionEntity.ProcessIncoming)] = entity.ProcessIncoming.ToString()
                };
                root.Add(new XElement(ConstructConnectionListCommand.ConnectionElement,
                    properties.Select(p => new XElement(p.Key, Content(p.Value)))));
            }
            return root.ToString();
        }

        // nested XML values (a mock's MessageList) go back as elements
        private static object Content(string value)
        {
            if (value != null && value.TrimStart().StartsWith("<"))
            {
                try { return XElement.Parse(value); } catch (XmlException) { }
            }
            return value;
        }
    }

    public class GetLocalConfigurationCommand : IGetLocalConfigurationCommand
    {
        private readonly ISmsRepository mRepository;
        private readonly string mFilePath;

        public GetLocalConfigurationCommand(ISmsRepository repository, string filePath)
        {
            mRepository = repository;
            mFilePath = filePath;
        }

        public string Execute() => mRepository.GetConfiguration(mFilePath);
    }

    public class SaveConfigurationCommand : ISaveConfigurationCommand
    {
        private readonly ISmsRepository mRepository;
        private readonly string mConfiguration;
        private readonly string mFilePath;

        public SaveConfigurationCommand(ISmsRepository repository, string configuration, string filePath)
        {
            mRepository = repository;
            mConfiguration = configuration;
            mFilePath = filePath;
        }

        public void Execute()
        {
            bool saved;
            try
            {
                saved = mRepository.SaveConfiguration(mConfiguration, mFilePath);
            }
            catch (Exception ex)
            {
                throw new SaveConfigurationException(mFilePath, $"Could not save the configuration to [{mFilePath}].", ex);
            }
            if (!saved)
            {
                throw new SaveConfigurationException(mFilePath, $"Could not save the configuration to [{mFilePath}].");
            }
        }
    }

    public class SaveMessagesCommand : ISaveMessagesCommand
    {
        private readonly ISmsRepository mRepository;
        private readonly MessageEntity mMessage;

        public SaveMessagesCommand(ISmsRepository repository, MessageEntity message)
        {
            mRepository = repository;
            mMessage = message;
        }

        public bool Execute()
        {
            if (string.IsNullOrEmpty(mMessage.Id))
            {
                mMessage.Id = Guid.NewGuid().ToString();
            }
            return mRepository.Add(AutoMapperConfig.Mapper.Map<InboundMessageData>(mMessage));
        }
    }

    public class GetLatestMessagesCommand : IGetLatestMessagesCommand
    {
        private readonly ISmsRepository mRepository;
        private readonly string mPhoneNumber;

        public GetLatestMessagesCommand(ISmsRepository repository, string phoneNumber)
        {
            mRepository = repository;
            mPhoneNumber = phoneNumber;
        }

        public ICollection<MessageEntity> Execute() =>
            mRepository.GetLatestMessages(mPhoneNumber).Select(AutoMapperConfig.Mapper.Map<MessageEntity>).ToList();
    }

    public class GetMessagesCommand : IGetMessagesCommand
    {
        private readonly ISmsRepository mRepository;
        private readonly DateTime mStartTime;
        private readonly DateTime mEndTime;
        private readonly int mMaxMessages;
        private readonly bool mOnlyUnread;

        public GetMessagesCommand(ISmsRepository repository, DateTime startTime, DateTime endTime, int maxMessages, bool onlyUnread)
        {
            mRepository = repository;
            mStartTime = startTime;
            mEndTime = endTime;
            mMaxMessages = maxMessages;
            mOnlyUnread = onlyUnread;
        }

        public ICollection<MessageEntity> Execute() =>
            mRepository.GetAllMessages(mStartTime, mEndTime, mMaxMessages, mOnlyUnread).Select(AutoMapperConfig.Mapper.Map<MessageEntity>).ToList();
    }

    public class SetMessageReadCommand : ISetMessageReadCommand
    {
        private readonly ISmsRepository mRepository;
        private readonly string mId;

        public SetMessageReadCommand(ISmsRepository repository, string id)
        {
            mRepository = repository;
            mId = id;
        }

        public bool Execute() => mRepository.SetMessageRead(mId);
    }
}

namespace Sms.Common.AutoMap
{
    /// <summary>The gateway's own mappings between its messages and the data layer's rows.</summary>
    public static class AutoMapperConfig
    {
        private static global::AutoMapper.IMapper sMapper;

        public static global::AutoMapper.IMapper Mapper => sMapper ?? (RegisterMappings());

        public static global::AutoMapper.IMapper RegisterMappings()
        {
            var configuration = new global::AutoMapper.MapperConfiguration(cfg =>
            {
                cfg.CreateMap<MessageEntity, InboundMessageData>();
                cfg.CreateMap<InboundMessageData, MessageEntity>();
            });
            return sMapper = configuration.CreateMapper();
        }
    }
}
