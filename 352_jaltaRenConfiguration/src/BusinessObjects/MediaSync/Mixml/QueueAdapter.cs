/*
 * Keeps VoiceQueue entities in step with a media server through PathFacade. WriteBack loads the
 * queue's members if none are loaded, resolves each one to a dialable with its overflow time, and
 * sends the whole queue definition in one InsertUpdate call. After that call returns it marks the
 * entity as existing on the server, and Delete clears that mark once its delete call returns. If
 * the server rejects a write with a MixmlException, the interflow and unavailable-answer-point
 * dialables are checked against queues and extensions on the same server or cluster. When either
 * one fails, the error is rewrapped as QueueTransferDialableException. Each operation opens its
 * own connection through Connect and disposes it when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Csla;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    /// <summary>
    /// Adapter for voice queues; the property list below is handed to MediaSyncBase at
    /// construction.
    /// </summary>
    class QueueAdapter : MediaSyncBase<VoiceQueue>
    {
        /// <summary>
        /// Built once and shared by every instance; each entry is a property's Name string, passed
        /// unchanged to the base constructor.
        /// </summary>
        private static readonly IList<string> cWriteBackProperties = new List<string>
            {
                VoiceQueue.Properties.IsRealTime.Name,
                VoiceQueue.Properties.Reporting.Name,
                VoiceQueue.Properties.Name.Name,
                VoiceQueue.Properties.Priority.Name,
                VoiceQueue.Properties.UnavailableAnswerPointDirectoryNumber.Name,
                VoiceQueue.Properties.InterflowEnabled.Name,
                VoiceQueue.Properties.InterflowDirectoryNumber.Name,
                VoiceQueue.Properties.InterflowTimer.Name,
                VoiceQueue.Properties.InterflowToThisQueueUsesThisQueuesPriority.Name,
                VoiceQueue.Properties.AllowOverflowToInterflowBeforeTimeOut.Name,
                VoiceQueue.Properties.RepeatRecordingEnabled.Name,
                VoiceQueue.Properties.RepeatRecordingInterval.Name,
                VoiceQueue.Properties.DtmfReceiverUnavailableAction.Name,
                VoiceQueue.Properties.DtmfReceiverUnavailableAnswerPointDialable.Name,
                VoiceQueue.Properties.Members.Name,
                VoiceQueue.Properties.Recording1DialableNumber.Name,
                VoiceQueue.Properties.Recording1AlternativeDialable.Name,
                VoiceQueue.Properties.Recording1InterflowDialingList.Name,
                VoiceQueue.Properties.Recording1ReleaseDigitReceiverAfterRecording.Name,
                VoiceQueue.Properties.Recording1EmbeddedMusicSource.Name,
                VoiceQueue.Properties.Recording1StartDelay.Name,
                VoiceQueue.Properties.Recording2DialableNumber.Name,
                VoiceQueue.Properties.Recording2AlternativeDialable.Name,
                VoiceQueue.Properties.Recording2InterflowDialingList.Name,
                VoiceQueue.Properties.Recording2ReleaseDigitReceiverAfterRecording.Name,
                VoiceQueue.Properties.Recording2EmbeddedMusicSource.Name,
                VoiceQueue.Properties.Recording2StartDelay.Name,
                VoiceQueue.Properties.Recording3DialableNumber.Name,
                VoiceQueue.Properties.Recording3AlternativeDialable.Name,
                VoiceQueue.Properties.Recording3InterflowDialingList.Name,
                VoiceQueue.Properties.Recording3ReleaseDigitReceiverAfterRecording.Name,
                VoiceQueue.Properties.Recording3EmbeddedMusicSource.Name,
                VoiceQueue.Properties.Recording3StartDelay.Name,
                VoiceQueue.Properties.Recording4DialableNumber.Name,
                VoiceQueue.Properties.Recording4AlternativeDialable.Name,
                VoiceQueue.Properties.Recording4InterflowDialingList.Name,
                VoiceQueue.Properties.Recording4ReleaseDigitReceiverAfterRecording.Name,
                VoiceQueue.Properties.Recording4EmbeddedMusicSource.Name,
                VoiceQueue.Properties.Recording4StartDelay.Name,
                VoiceQueue.Properties.RealTimeEventsEnabled.Name
            };

        public QueueAdapter() : base(cWriteBackProperties) { }

        /// <summary>
        /// The entity is flagged as gone only after facade.Delete returns, so a failed delete
        /// leaves ExistsOnMediaServer unchanged.
        /// </summary>
        public override void Delete(VoiceQueue entity)
        {
            using (var facade = Connect(entity.MediaServerRefId))
            {
                facade.Delete(entity.Dialable, MediaSyncUtil.ShouldUpdateNameFor(entity));
                entity.ExistsOnMediaServer = false;
            }
        }

        protected override void WriteBack(VoiceQueue entity)
        {
            try
            {
                // An empty SortedMembers triggers LoadMembers, so a queue that really has no
                // members reloads them on every write.
                if (entity.SortedMembers.Count == 0) entity.LoadMembers();
                // Keeps SortedMembers order. Agent-group members resolve through the agent group's
                // membership, and every other member type is looked up as an Extension, giving
                // pairs such as ("2001", 00:00:30).
                var members =
                    entity.SortedMembers.Select(
                        aMember =>
                            new Tuple<string, System.TimeSpan>(
                                aMember.MemberType == DeviceTypes.AgentGroup
                                    ? EntityMembership<AgentGroup, AgentGroupMember, AgentGroupMemberCollection>.GetByID(aMember.MemberRefId).Dialable
                                    : Extension.GetByID(aMember.MemberRefId).Dialable, aMember.OverflowTime)).ToList();

                using(var pathFacade = Connect(entity.MediaServerRefId))
                {
                    // One call carries the full queue: members, name flag, priority, unavailable
                    // answer point, interflow, recordings, repeat recording and the DTMF-receiver
                    // fallback.
                    pathFacade.InsertUpdate(entity.Dialable, entity.Reporting,
                        MediaSyncUtil.ShouldUpdateNameFor(entity), entity.MediaEntityName, entity.Priority, members,
                        entity.UnavailableAnswerPointDirectoryNumber, 
                        new PathFacade.InterflowData(entity.InterflowEnabled, entity.InterflowDirectoryNumber, entity.InterflowTimer, entity.InterflowToThisQueueUsesThisQueuesPriority, entity.AllowOverflowToInterflowBeforeTimeOut),
                        entity.GetRecordingData(), 
                        new PathFacade.RepeatRecordingData(entity.RepeatRecordingEnabled, entity.RepeatRecordingInterval),
                        new PathFacade.DtmfReceiverUnavailableData(entity.DtmfReceiverUnavailableAction,
                            entity.DtmfReceiverUnavailableAnswerPointDialable));

                    // Set only after InsertUpdate succeeds, so a rejected write does not mark the
                    // queue as present.
                    entity.ExistsOnMediaServer = true;
                }
            }
            catch (MixmlException exception)
            {
                // Runs only after the server has rejected the write. If the unavailable answer
                // point is "2000" and no queue or extension on this server or cluster has that
                // dialable, the error is wrapped. Otherwise the bare throw rethrows it with its
                // stack trace.
                if (!VerifyDialableType(entity, entity.InterflowDirectoryNumber) || !VerifyDialableType(entity, entity.UnavailableAnswerPointDirectoryNumber))
                    throw new QueueTransferDialableException(exception);

                throw;
            }
        }

        /// <summary>
        /// Null or empty passes. Otherwise the value must match a queue's Dialable or an
        /// extension's Reporting property, on the same server or the same cluster.
        /// </summary>
        private static bool VerifyDialableType(IMediaEntity entity, string dialable)
        {
            return string.IsNullOrEmpty(dialable) ||
                   VerifyValidTransfer<QueueCollection, QueueBase>(entity, QueueBase.Properties.Dialable, dialable) ||
                   VerifyValidTransfer<ExtensionCollection, Extension>(entity, Extension.Properties.Reporting, dialable);
        }

        /// <summary>
        /// Loads the collection filtered on property equals dialable and checks only the first
        /// match, so when several entities share the value, later ones are never tested.
        /// </summary>
        private static bool VerifyValidTransfer<T, C>(IMediaEntity entity, PropertyInfo<string> dialableProperty, string dialable) 
            where T : EntityCollection<T, C>, new()
            where C : Entity<C>, IMediaEntity
        {
            var matchingEntity = new T().Where(dialableProperty, dialable).Load().FirstOrDefault();
            return (matchingEntity != null && (OnSameMediaServer<T, C>(entity, matchingEntity) || InSameCluster<T, C>(entity, matchingEntity)));
        }

        /// <summary>
        /// Loads both media servers by ID and compares their cluster references, so it costs two
        /// lookups per call.
        /// </summary>
        private static bool InSameCluster<T, C>(IMediaEntity entity, C matchingEntity) 
            where T : EntityCollection<T, C>, new()
            where C : Entity<C>, IMediaEntity
        {
            return MediaServerBase.GetByID(matchingEntity.MediaServerRefId).ClusterNameRefId == MediaServerBase.GetByID(entity.MediaServerRefId).ClusterNameRefId;
        }

        private static bool OnSameMediaServer<T, C>(IMediaEntity entity, C matchingEntity) where T : EntityCollection<T, C>, new() where C : Entity<C>, IMediaEntity
        {
            // Compares only the server IDs; no lookup is needed.
            return matchingEntity.MediaServerRefId == entity.MediaServerRefId;
        }

        private static PathFacade Connect(System.Guid mediaServerRefId)
        {
            // The cast assumes an ICP3300MediaServer, so any other server type throws
            // InvalidCastException before a connection is attempted.
            var server = (ICP3300MediaServer)MediaServerBase.GetByID(mediaServerRefId);
            return new PathFacade(server.IPAddress, server.Username, server.Password, server.IsInGdmMode);
        }
    }      

}
