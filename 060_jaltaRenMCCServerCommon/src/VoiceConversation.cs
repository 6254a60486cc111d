/*
 * Specializes the shared conversation base for voice calls: the voice index controller is kept in
 * mMediaIndexController, and each record sent to the index is built from the property updates
 * queued in mPropertiesToUpdate.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common
{
    public class VoiceConversation : ConversationBase<IVoiceIndexController, VoiceRecord, VoicePropertyName>
    {
        public VoiceConversation(string conversationId, IVoiceIndexController voiceIndexController) : base(conversationId, voiceIndexController)
        {
            mMediaIndexController = voiceIndexController;
        }

        protected override VoiceRecord InitRecord()
        {
            //
            // get new record to update index
            //
            var extRecord = new VoiceRecord(ConversationId);
            // Pending updates whose value CollectionUtil.IsNullOrEmpty flags are dropped, so they
            // never reach the new record.
            extRecord.SetPropertyValues(mPropertiesToUpdate.FindAll(s => !CollectionUtil.IsNullOrEmpty(s.Value)));
            return extRecord;
        }
    }
}
