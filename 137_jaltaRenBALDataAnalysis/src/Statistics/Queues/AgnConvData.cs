/*
 * Tracks the calls waiting in one queue and reports each call entering or leaving to listeners.
 * AgnConvData keeps the queued calls in an IVQSnapShotProvider, which is guarded by a
 * ReaderWriterLock that waits forever. Queued events build a CallRecord and store it on the
 * conversation metadata. The record is then enqueued at the queue's priority and announced with
 * its position. Dropped, dequeued and remove requests look the record up first in the snapshot,
 * then in the conversation or call tracking. They then set its final state (Abandoned or Removed),
 * take it out of the snapshot through RemoveCallInternal and raise a CallExited event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.BAL.DataAnalysis.Event;
using Elderix.PlatformGateway.Messaging;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class AgnConvData : QueueConvData
    {   
        #region Constructor

        /// <summary>
        /// Creates the snapshot store from the statistics manager and the lock that every change to
        /// that store takes.
        /// </summary>
        public AgnConvData(Queue queue, StatisticMgr deviceMgr)
            : base(queue)           
        {

            m_snapShotProvider = new IVQSnapShotProvider(deviceMgr);
            m_collectionLock = new ReaderWriterLock();
        }

#endregion

        #region Data

        // avoids magic numbers
        private const int mLockTimeout = -1;
        #endregion

        #region Internal Methods

        public virtual void ACDDateChanged()
        {           
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            // Delegates to the snapshot store, so the text describes the queued calls, not this
            // wrapper.
            return m_snapShotProvider.ToString();
        }

        #endregion

        #region Abstract Overrides

        /// <summary>
        /// Returns the record held by the snapshot's metadata, or null when the id is not queued or
        /// the metadata carries no record.
        /// </summary>
        public override BaseRecord GetCall(string id)
        {
            ConvMetadata convMetadata = m_snapShotProvider.GetCall(id);
            BaseRecord record = null;
            if (convMetadata != null)
            {
                record = convMetadata.CurrentCallData;
            }
            return record;
        }

        public override int GetCallPosition(string globalCallId)
        {
            return m_snapShotProvider.GetCallPosition(globalCallId);
        }

        /// <summary>
        /// Reads the list under a reader lock so that it cannot be taken while HandleCallQueued or
        /// RemoveCallInternal holds the writer lock; the finally block releases only if the lock
        /// was actually obtained.
        /// </summary>
        public override IList<BaseRecord> GetAllCalls()
        {
            try
            {
                m_collectionLock.AcquireReaderLock(mLockTimeout);
                return m_snapShotProvider.GetAllCalls();
            }
            finally
            {
                if (m_collectionLock.IsReaderLockHeld)
                {
                    m_collectionLock.ReleaseReaderLock();
                }
            }
        }

        public override int GetCallCount()
        {
            return m_snapShotProvider.QueuedCallCount;
        }

        /// <summary>
        /// Returns the same reader-locked list as GetAllCalls.
        /// </summary>
        public override IList<BaseRecord> SnapShotWithoutAbandoned
        {
            get
            {
                return GetAllCalls();
            }
        }

        /// <summary>
        /// The record is captured before RemoveCallInternal runs, because afterwards the snapshot
        /// no longer holds it. Calls not in the snapshot fall back to the statistics manager's call
        /// tracking, so the exit event can still be raised for them. Any exception is logged as a
        /// warning and swallowed.
        /// </summary>
        public override void RemoveCall(string globalID)
        {
            try
            {
                BaseRecord abandonedCall = null;

                if (m_snapShotProvider.ContainsCall(globalID))
                {
                    abandonedCall = m_snapShotProvider.GetCall(globalID).CurrentCallData;
                }
                else
                {
                    ConvMetadata conv = MyQueue.StatisticManager.CallTracking.GetCallById(globalID);
                    if (conv != null)
                    {
                        abandonedCall = conv.CurrentCallData;
                    }
                }

                RemoveCallInternal(globalID);
                                    
                if (abandonedCall != null)
                {
                    abandonedCall.State = CallState.Removed;
                    RaiseCallExitedQueueEvent(abandonedCall);   
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "Error occurred when trying to handle remove command IVQ.");
                Logger.Log(Level.Warning, e);
            }
        }

        public override bool Contains(string globalCallID)
        {
            return m_snapShotProvider.ContainsCall(globalCallID);
        }

        public override void CallbackAbandonedCall(string globalID, DateTime timeOfferedToQueue, Guid callbackEmployee)
        {
        }

        /// <summary>
        /// For a call already in the snapshot, the queue reports an exit followed by a re-entry at
        /// the position it held before. Listeners therefore refresh the caller details without the
        /// call losing its place. Calls not in the snapshot are ignored.
        /// </summary>
        public override void UpdateCallerInformation(ConvMetadata conv)
        {
            BaseRecord original = conv.CurrentCallData;
            if (m_snapShotProvider.ContainsCall(original.MiTAIGlobalId))
            {
                int aPosition = m_snapShotProvider.GetCallPosition(original.MiTAIGlobalId);
                original = m_snapShotProvider.GetCall(original.MiTAIGlobalId).CurrentCallData;
                if (original != null)
                {
                    // RaiseCallExitedQueueEvent turns only the Active state into Removed, so
                    // TransferInQueue survives into the exit event.
                    original.State = CallState.TransferInQueue; //call the UpdateCallData and remove the call and re-offer it
                    RaiseCallExitedQueueEvent(original);
                    // Set again before re-entry so that the entered event also carries
                    // TransferInQueue.
                    original.State = CallState.TransferInQueue;
                    RaiseCallEnteredQueueEvent(original, aPosition);
                }
            }
        }
       
        
        #endregion

        #region Updates State.     

        /// <summary>
        /// Clamps the configured priority to 0..75 before narrowing to byte: 100 becomes 75 and -5
        /// becomes 0. If reading the row throws, the priority falls back to 1.
        /// </summary>
        protected override void LoadQueuePriority(tblConfig_QueueRow queueRow)
        {
            try
            {
                Priority = (byte)System.Math.Max(0, System.Math.Min(75, queueRow.Priority));
            }
            catch (Exception e)
            {
                Priority = 1;
                Logger.Log(Level.Warning, "VoiceQueueVisualData::LoadQueuePriority() - {0}", e.ToString());
            }
        }

        public override void HandleCallQueued(ConvEvent cEvent)
        {

            // The writer lock is taken before the containment check, so two queued events for the
            // same call cannot both add it.
            m_collectionLock.AcquireWriterLock(mLockTimeout);

            try
            {               
                if (cEvent.EventCause == EventCause.TransferInQueue)
                {
                    // Offset for RenvoVik behaviour: the queue doesn't queue this conversation right now, which causes an incorrectly high abandon rate.
                    cEvent.ConversationMetadata.TransferCount++;
                }

                // A call that is already in the snapshot is ignored, so a repeated queued event
                // neither re-adds it nor raises a second entered event.
                if (!m_snapShotProvider.ContainsCall(cEvent.GlobalCallId))
                {
                    CallID currCallID = new CallID(cEvent.GlobalCallId);
                    BaseDevice caller = BuildCalledDevice(cEvent);
                    String details = ConvMetadata.GetIVQReadyXMLWad(cEvent.ConversationMetadata);
                
                    BaseRecord tmp;
                    tmp = new CallRecord(currCallID) { CallerInfo = caller, MiTAIGlobalId = cEvent.GlobalCallId, State = CallState.InQueue, Details = details, TimeOfferedToSystem = cEvent.ConversationMetadata.TimeOfferedToSystem, TimeOfferedToQueue = cEvent.ConversationMetadata.TimeOfferedToQueue, Queue = cEvent.ConversationMetadata.FutureQueueKey }; //reference to self key             
                    
                    tmp.TransferCount = cEvent.ConversationMetadata.TransferCount;
                    tmp.TimeOfferedToQueue = cEvent.ConversationMetadata.TimeOfferedToQueue;
                    // Storing the new record on the metadata lets later dropped and dequeued
                    // handling find it through ConversationMetadata.CurrentCallData even after the
                    // snapshot has lost it.
                    cEvent.ConversationMetadata.CurrentCallData = tmp;

                    MyQueue.StatisticManager.CallTracking.UpdateVisualQCallDetail(cEvent.ConversationMetadata, false);

                    // Enqueue uses the priority loaded by LoadQueuePriority and returns the call's
                    // position, which is passed to the entered event.
                    int position = m_snapShotProvider.Enqueue(cEvent.GlobalCallId, Priority);
               
                    // Released before raising the event so that listeners run without the writer
                    // lock held; the finally block checks IsWriterLockHeld, so this release is not
                    // repeated.
                    m_collectionLock.ReleaseLock();
                    RaiseCallEnteredQueueEvent(tmp, position);
               
                }
                        
            }
            finally
            {
                if (m_collectionLock.IsWriterLockHeld)
                {
                    m_collectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Takes no lock itself; the only locked step is RemoveCallInternal. When the call is
        /// neither in the snapshot nor on the metadata, temp stays null, and the exit event is
        /// skipped inside RaiseCallExitedQueueEvent.
        /// </summary>
        public override void HandleCallDropped(ConvEvent cEvent)
        {
           
            BaseRecord temp;

            if (m_snapShotProvider.ContainsCall(cEvent.GlobalCallId))
            {
                temp = m_snapShotProvider.GetCall(cEvent.GlobalCallId).CurrentCallData;
            }
            else
            {
                temp = cEvent.ConversationMetadata.CurrentCallData;
                if (temp != null)
                {
                    temp.State = CallState.Removed;
                }
            }

            // If active and drop event, then it was an abandon. Set state to abandon.
            if (cEvent.EventCause == EventCause.CALLLOST)
            {
                if (temp != null)
                {
                    temp.TimeAbandoned = cEvent.EventTime;
                    temp.State = CallState.Abandoned;
                }
            }
            else if (temp != null)
            {
                temp.State = CallState.Removed;
            }

            RemoveCallInternal(cEvent.GlobalCallId);
            RaiseCallExitedQueueEvent(temp);
        }

        /// <summary>
        /// Finds the record in this order: snapshot, then the event's metadata, then a synthetic
        /// record. The state becomes Abandoned when the metadata's current event has cause DROPPED
        /// and Removed otherwise. Exceptions are logged and swallowed.
        /// </summary>
        public override void HandleCallDequeued(ConvEvent cEvent)
        {
            try
            {
                BaseRecord dequeuedCall = null;
                String globalCallId = cEvent.GlobalCallId;
                if (m_snapShotProvider.ContainsCall(cEvent.GlobalCallId))
                {
                    // The event's id is translated by GetGlobalDInQueuedCalls to the key the
                    // snapshot uses before the lookup.
                    ConvMetadata conv = m_snapShotProvider.GetCall(m_snapShotProvider.GetGlobalDInQueuedCalls(cEvent.GlobalCallId));
                    if ( conv == null ) //TM4568 - Sorta Paranoid...
                    {
                        conv = cEvent.ConversationMetadata;
                    }

                    if (conv != null)
                    {
                        dequeuedCall = conv.CurrentCallData;
                        if (dequeuedCall != null)
                        {
                            globalCallId = m_snapShotProvider.GetGlobalDInQueuedCalls(cEvent.GlobalCallId);
                            // The record's id is rewritten to the snapshot key, so
                            // RemoveCallInternal and listeners use the same key that was queued.
                            dequeuedCall.MiTAIGlobalId = globalCallId;                        
                        }
                    }
                }

                if (dequeuedCall == null)
                {
                    if (cEvent.ConversationMetadata != null )
                    {
                        dequeuedCall = cEvent.ConversationMetadata.CurrentCallData;  
                        if (dequeuedCall != null)
                        {
                            dequeuedCall.State = CallState.Removed;
                            globalCallId = cEvent.GlobalCallId;
                        }   
                    }
                    else
                    {
                        // Was causing NullReferenceException which only resulted
                        // in an unhandled exception being logged.
                        Logger.Log(Level.Information, "cEvent.ConversationMetadat is null for callID [{0}] in HandleCallDequeued", globalCallId );
                        Logger.Log(Level.Information, "callID [{0}] is not located in IVQ, need to send a request for RenvoVik to update its QueuedConversations", cEvent.GlobalCallId );
                        
                        // Self-healing for queued calls.
                        CallRecord cr = new CallRecord(new CallID(cEvent.GlobalCallId)) { CallerInfo = BuildCalledDevice(cEvent), MiTAIGlobalId = cEvent.GlobalCallId, State = CallState.InQueue, TimeOfferedToSystem = DateTime.Now, TimeOfferedToQueue = DateTime.Now, Queue = MyQueue.PKey };
                        dequeuedCall = cr;                                               
                    }
                }   
                
                if (dequeuedCall != null)
                {
                    if ((cEvent.ConversationMetadata != null) && (cEvent.ConversationMetadata.CurrentEvent != null) && (cEvent.ConversationMetadata.CurrentEvent.EventCause == EventCause.DROPPED))
                    {
                        dequeuedCall.State = CallState.Abandoned;
                    }
                    else
                    {
                        dequeuedCall.State = CallState.Removed;
                    }

                    RemoveCallInternal(globalCallId);
                    RaiseCallExitedQueueEvent(dequeuedCall);   
                }
                else
                {
                    // Reached only when the metadata exists but holds no record; removal is still
                    // attempted by id.
                    Logger.Log(Level.Warning, "Could not find call to dequeue in IVQ.");
                    RemoveCallInternal(globalCallId);                    
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "Error occurred when trying to dequeue in IVQ.");
                Logger.Log(Level.Warning, e);
            }            
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Translates the id with GetGlobalDInQueuedCalls and removes the entry under the writer
        /// lock only if the translated key is present, so unknown ids do nothing.
        /// </summary>
        private void RemoveCallInternal(string globalID)
        {
            m_collectionLock.AcquireWriterLock(mLockTimeout);
            
            try
            {
                String GlobalDPlusIVQID = m_snapShotProvider.GetGlobalDInQueuedCalls(globalID);
                if (m_snapShotProvider.ContainsCall(GlobalDPlusIVQID))                    
                {
                    m_snapShotProvider.RemoveCall(GlobalDPlusIVQID);                           
                }
            }
            finally
            {
                if (m_collectionLock.IsWriterLockHeld)
                {
                    m_collectionLock.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Null records raise nothing. An Active call is reported as Removed, and exit events
        /// always carry position -1.
        /// </summary>
        private void RaiseCallExitedQueueEvent(BaseRecord baseRecord)
        {
            if (baseRecord != null)
            {
                if (baseRecord.State == CallState.Active)
                    baseRecord.State = CallState.Removed;

                OnCallExitedQueue(this, new QueueCallEventArgs(QueueCallEventState.CallExited, baseRecord, MyQueue.PKey, -1));
            }
        }

        private void RaiseCallEnteredQueueEvent(BaseRecord baseRecord, int positionInQueue)
        {
            OnCallEnteredQueue(this, new QueueCallEventArgs(QueueCallEventState.CallEntered, baseRecord, MyQueue.PKey, positionInQueue));
        }

        /// <summary>
        /// Builds the caller's device from the event's External device, using its CLID as name and
        /// its Id as Dn. Blank values are filled from the PFCALLERNAME and PFANI entries of the
        /// metadata. For example, with no External device and PFANI set, Name stays "" and Dn takes
        /// the PFANI value.
        /// </summary>
        private static BaseDevice BuildCalledDevice(ConvEvent cEvent)
        {
            BaseDevice callingDevice = new InternalDevice();
            callingDevice.CallReferenceID = new CallReferenceID(cEvent.GlobalCallId);

            DeviceId devID = cEvent.GetDeviceIdByType(DeviceType.External);
            if (devID != null)
            {
                callingDevice.Name = devID.CLID;
                callingDevice.Dn = devID.Id;
            }
            else
            {
                callingDevice.Name = "";
                callingDevice.Dn = "";
            }

            ConvMetadata metadata = cEvent.ConversationMetadata;
            if (metadata != null)
            {
                if (String.IsNullOrEmpty(callingDevice.Name) && (!String.IsNullOrEmpty(metadata.GetData("PFCALLERNAME"))))                
                    callingDevice.Name = metadata.GetData("PFCALLERNAME");
                
                if (String.IsNullOrEmpty(callingDevice.Dn) && (!String.IsNullOrEmpty(metadata.GetData("PFANI"))))
                    callingDevice.Dn = metadata.GetData("PFANI");
            }

            return callingDevice;
        }

        #endregion

        #region Prop

        /// <summary>
        /// Exposes the same store that the lock guards; callers that use it directly bypass
        /// m_collectionLock.
        /// </summary>
        public IVQSnapShotProvider SnapShotProvider { get { return m_snapShotProvider; } }

        #endregion

        #region Date         

        /// <summary>
        /// Holds the queued calls. It is read by every lookup and changed only inside the writer
        /// lock, by Enqueue in HandleCallQueued and by RemoveCall in RemoveCallInternal.
        /// </summary>
        private IVQSnapShotProvider m_snapShotProvider;
        private readonly ReaderWriterLock m_collectionLock;

        #endregion
    }
}
