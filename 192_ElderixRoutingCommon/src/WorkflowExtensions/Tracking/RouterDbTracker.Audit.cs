using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common.Properties;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public partial class RouterDbTracker
    {
        /// <summary>
        /// The audit that Start runs every ZENVAFENRoutingDbAuditEveryXMinutes minutes: it checks that the
        /// router database answers (raising or clearing the not-connected alarm when that changes), and once
        /// each ConversationTrackingPurgeInterval hands the conversations that ended more than
        /// ConversationTrackingPurgeAfterNDays ago, and that the search index reports complete, to the
        /// OnExpiredConversation (messaging) and OnExpiredVoiceConversation (voice) subscribers.
        /// </summary>
        private void AuditZenvafenRoutingDb()
        {
            // Only a server instance has a purger; elsewhere there is nothing to audit.
            if (mRecordPurger == null)
            {
                return;
            }
            if (!HasConnectionString)
            {
                RetrieveConnectionString();
                if (!HasConnectionString)
                {
                    return;
                }
            }

            var connected = false;
            try
            {
                using (var context = new RouterDbContext(ConnectionString, false))
                {
                    connected = context.GetDatabase().Exists();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "Router database audit could not reach the database: {0}", e.Message);
            }
            if (connected != IsConnected)
            {
                IsConnected = connected;
                UpdateZenvafenRoutingDbConnectedAlarm(!connected);
            }
            if (!connected)
            {
                return;
            }

            var now = DateTime.Now;
            if (now - mLastConversationPurgeInterval >= Settings.Default.ConversationTrackingPurgeInterval)
            {
                mLastConversationPurgeInterval = now;
                PublishExpired(mExpiredConversationsSubject, WorkflowTypeHelper.IsMultimediaType, SearchType.Messages);
            }
            if (now - mLastVoiceConversationPurgeInterval >= Settings.Default.ConversationTrackingPurgeInterval)
            {
                mLastVoiceConversationPurgeInterval = now;
                PublishExpired(mExpiredVoiceConversationsSubject, WorkflowTypeHelper.IsVoice, SearchType.VoiceCalls);
            }
        }

        private void PublishExpired(Subject<List<Tuple<string, FolderNames?>>> subject, Func<WorkflowType, bool> ofMedia, SearchType searchType)
        {
            var workflowTypes = Enum.GetValues(typeof(WorkflowType)).Cast<WorkflowType>().Where(ofMedia).ToList();
            var expired = mRecordPurger.FindStateRecordsToPurgeAsync(workflowTypes, searchType, Settings.Default.ConversationTrackingPurgeAfterNDays);
            if (expired.Count > 0)
            {
                subject.OnNext(expired);
            }
        }
    }
}
