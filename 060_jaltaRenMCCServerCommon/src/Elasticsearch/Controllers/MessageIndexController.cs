using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    /// <summary>
    /// Message (email, chat, SMS, open media) indices are named "&lt;prefix&gt;_&lt;year&gt;_&lt;month&gt;",
    /// as the voice indices are.
    /// </summary>
    public class MessageIndexController :
        MediaIndexControllerBase<IMessageIndexClient, MsgRecord, PropertyName>,
        IMessageIndexController
    {
        private const string mDefaultMessageIndexPrefix = "message";

        private const string mDefaultMockMessageIndexPrefix = "mock_message";

        public MessageIndexController(Models.ILazyElasticClient lazyClient)
            : base(new MessageIndexClient(lazyClient))
        {
            IndexPrefix = mDefaultMessageIndexPrefix;
        }

        public MessageIndexController(Models.IDralelioElasticClient client)
            : base(new MessageIndexClient(client))
        {
            IndexPrefix = mDefaultMessageIndexPrefix;
        }

        internal MessageIndexController()
            : base(new MessageIndexClient())
        {
            IndexPrefix = mDefaultMockMessageIndexPrefix;
        }

        public override void AuditTemplate()
        {
            AuditTemplate(Properties.Settings.Default.MsgPrimaryShardCount, Properties.Settings.Default.MsgReplicaShardCount);
        }

        public Dictionary<AttachmentPropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<AttachmentPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId) || propertyNames == null)
            {
                Logger.Log(this, Level.Error, "MessageIndexController: Cannot read attachment properties (missing ID or property list)");
                return new Dictionary<AttachmentPropertyName, IEnumerable<string>>();
            }

            var names = propertyNames as IList<AttachmentPropertyName> ?? propertyNames.ToList();
            return GetIndex(recordId, dateCreated).ExecuteRead(indexName => Client.GetAttachmentFields(recordId, names, indexName))
                ?? new Dictionary<AttachmentPropertyName, IEnumerable<string>>();
        }

        public void UpsertChatSmsMessage(string recordId, string messageTranscript, string messageContent, DateTime dateCreated, bool isCustomerText)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "MessageIndexController: Cannot upsert chat/SMS message (missing ID)");
                return;
            }

            GetIndex(recordId, dateCreated).Execute(indexName =>
                Client.UpsertChatSmsMessage(recordId, messageTranscript, messageContent, indexName, isCustomerText));
        }

        public System.Threading.Tasks.Task WriteAsync(string recordId, PropertyName propertyName, string value) =>
            System.Threading.Tasks.Task.Run(() =>
            {
                // The record is written as MessageConversation writes its queued properties.
                var conversation = new MessageConversation(recordId, this, string.Empty);
                conversation.UpdateProperty(propertyName, value);
                conversation.Update();
            });
    }
}
