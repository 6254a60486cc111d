/*
 * Tracks per-device state for one conversation: last transfer, conference flag, whether a device
 * is summarized or affected, and the original inbox state per global call id. It also manages each
 * agent's open account-code entry, the global and local call ids, and the conversation's teardown.
 * DevicesAffected is filled during the call and read by both ForceKill and CleanUpCall.
 * SummarizedDevices stops CleanUpCall from crediting a device twice. CleanUpCall credits devices,
 * may flush trace segments, then empties the collections, unsubscribes its collection handlers and
 * sets IsCleanedUp, after which ForceKill returns at once.
 */
using Csla.C5;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.CallControl.Events;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using jaltaRen.BAL.DataAnalysis.Properties;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
  public abstract partial class ConvMetadata
  {
    public ConvEvent GetLastTransfer(Device device)
    {
      // Keyed by the device PKey as a string; gives null when no transfer was recorded for the
      // device.
      return this.LastTransfer.ContainsKey(device.PKey.ToString()) ? this.LastTransfer[device.PKey.ToString()] : (ConvEvent) null;
    }

    public void SetConferenced(Device device, bool conf)
    {
      this.Conferenced[device.MakeKey()] = conf;
    }

    public bool IsConferenced(Device device)
    {
      bool flag = false;
      // TryGetValue leaves flag false for a device whose conference state was never set.
      this.Conferenced.TryGetValue(device.MakeKey(), out flag);
      return flag;
    }

    public bool IsQueueOrEndpoint(ConvEvent ce, string dn)
    {
      // The number counts as a queue when the event's media cluster resolves it by dialable; only
      // when no queue is found does the endpoint check decide.
      if (MyDeviceMgr.GetQueueByDialable(ce.Media.Cluster, dn) == null)
        return MyDeviceMgr.IsEndpointForThisMedia(ce.Media, dn);
      return true;
    }

    public bool IsSummarized(Device device)
    {
      // Gives false while SummarizedDevices is null, whereas SetSummarized adds to it without a
      // null check.
      if (this.SummarizedDevices != null)
        return this.SummarizedDevices.Contains(device.PKey);
      return false;
    }

    public void SetSummarized(Device device)
    {
      this.SummarizedDevices.Add(device.PKey);
    }

    public void AddDeviceAffected(Device device)
    {
      // Resets callKillTimeSeconds to 5 on every call, even when device is null and nothing is
      // added.
      this.callKillTimeSeconds = 5;
      if (device == null)
        return;
      this.DevicesAffected.Add(device);
    }

    public void UpdateOriginalInbox(Device device, InboxItemState itemState, string globalCallId)
    {
      // Keeps at most one tuple per globalCallId per device; a repeat id replaces the stored state
      // instead of adding a second entry.
      if (this.DevicesByOriginalInbox.ContainsKey(device))
      {
        if (!this.DevicesByOriginalInbox[device].Any<Tuple<InboxItemState, string>>((Func<Tuple<InboxItemState, string>, bool>) (c => c.Item2 == globalCallId)))
        {
          this.DevicesByOriginalInbox[device].Add(new Tuple<InboxItemState, string>(itemState, globalCallId));
        }
        else
        {
          // Removing and re-adding moves the entry to the end of the list, which changes which
          // tuple GetOriginalInboxState sees first in its fallback.
          this.DevicesByOriginalInbox[device].RemoveAll((Predicate<Tuple<InboxItemState, string>>) (it => it.Item2 == globalCallId));
          Tuple<InboxItemState, string> tuple = new Tuple<InboxItemState, string>(itemState, globalCallId);
          this.DevicesByOriginalInbox[device].Add(tuple);
        }
      }
      else
      {
        Tuple<InboxItemState, string> tuple = new Tuple<InboxItemState, string>(itemState, globalCallId);
        this.DevicesByOriginalInbox.Add(device, new List<Tuple<InboxItemState, string>>() { tuple });
      }
    }

    public InboxItemState GetOriginalInboxState(Device device, string globalCallId)
    {
      InboxItemState state = this.GetOriginalInboxStateForId(device, globalCallId);
      // When the exact id has no entry, the first tuple stored for the device is returned,
      // whatever its id; Unknown is kept only if the device has no tuples.
      if (state == InboxItemState.Unknown && this.DevicesByOriginalInbox.ContainsKey(device))
      {
        Tuple<InboxItemState, string> local = this.DevicesByOriginalInbox[device].FirstOrDefault<Tuple<InboxItemState, string>>();
        if (local != null)
          return local.Item1;
      }
      return state;
    }

    private InboxItemState GetOriginalInboxStateForId(Device device, string globalCallId)
    {
      if (this.DevicesByOriginalInbox.ContainsKey(device))
      {
        Tuple<InboxItemState, string> tuple = this.DevicesByOriginalInbox[device].FirstOrDefault<Tuple<InboxItemState, string>>((Func<Tuple<InboxItemState, string>, bool>) (f => f.Item2 == globalCallId));
        if (tuple != null)
          return tuple.Item1;
      }
      return InboxItemState.Unknown;
    }

    public InboxItemState GetOriginalInboxState(Device device, MiTAIGlobalCallId globalCallId)
    {
      // Ids are tried in order GlobalCallId, PrimaryGlobalCallId, SecondaryGlobalCallId; the first
      // state other than Unknown wins, and there is no first-tuple fallback here.
      InboxItemState state1 = this.GetOriginalInboxStateForId(device, globalCallId.GlobalCallId);
      if (state1 == InboxItemState.Unknown)
        state1 = this.GetOriginalInboxStateForId(device, globalCallId.PrimaryGlobalCallId);
      if (state1 == InboxItemState.Unknown)
        state1 = this.GetOriginalInboxStateForId(device, globalCallId.SecondaryGlobalCallId);
      return state1;
    }

    public bool RemoveOrignalInbox(Device device, string globalCallId)
    {
      if (this.DevicesByOriginalInbox.ContainsKey(device))
      {
        // Only the first tuple with a matching id is removed; true tells the caller that something
        // was removed.
        Tuple<InboxItemState, string> tuple = this.DevicesByOriginalInbox[device].FirstOrDefault<Tuple<InboxItemState, string>>((Func<Tuple<InboxItemState, string>, bool>) (f => f.Item2 == globalCallId));
        if (tuple != null)
        {
          this.DevicesByOriginalInbox[device].Remove(tuple);
          return true;
        }
      }
      return false;
    }

    public virtual void SetDomain(DeviceDomain domain)
    {
      // One domain is applied to both the ANI and the called side, and the flag records that it
      // was set.
      this.ANIDomain = domain;
      this.CalledDomain = domain;
      this.DeviceDomainSet = true;
    }

    public bool GetDeviceAffected(Device device)
    {
      bool flag = false;
      if (device != null && this.DevicesAffected.Contains(device))
        flag = true;
      return flag;
    }

    public void ForceKill(ConvEvent ce)
    {
      // Once cleanup has run, the collections are empty and the call is not killed a second time.
      if (this.IsCleanedUp)
        return;
      this.IsKilled = true;
      Logger.Log(Level.Debug, "Forcing conversation {0} to end.", new object[1]
      {
        (object) this
      });
      // Each affected device is credited with the triggering event; DevicesAffected itself is
      // kept, so a later CleanUpCall still visits these devices.
      foreach (Device deviceAffected in this.DevicesAffected)
        deviceAffected.CreditConvEvent(ce);
      this.CallParticipants.Clear();
      this.IsFinished = true;
      // The trace goes out at Debug when linker trace logging is enabled and at Binary otherwise,
      // and is built only if that level is logged.
      Level level = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Binary;
      if (Logger.ShouldLog(level))
        Logger.Log(level, "LinkerTrace ForceKill {0} - {1} call isFinished {2}", new object[3]
        {
          (object) ce.EventType,
          (object) ce.GlobalCallId,
          (object) this.ToString()
        });
    }

    public void CleanUpCall()
    {
      foreach (Device deviceAffected in this.DevicesAffected)
      {
        // && binds tighter than ||, so a VoiceExtn qualifies either when no configured agent is
        // logged in, the call has ring groups and the device was not transferred out to a ring
        // group, or when it overflowed from a ring group; event-based crediting devices always
        // qualify.
        if (deviceAffected.IsCredittingEventBased || (object) deviceAffected is VoiceExtn && (!((VoiceExtn) (object) deviceAffected).HasConfiguredAgentLoggedIn && this.HasRingGroups && !this.IsTransferOutToRingGroup(deviceAffected) || this.IsOverflowedFromRingGroup(deviceAffected)))
        {
          if (!this.IsSummarized(deviceAffected))
          {
            try
            {
              // The device is marked summarized only after crediting succeeds; on an exception it
              // stays unsummarized, the error is logged, and the loop moves on to the next device.
              deviceAffected.CreditConversation(this);
              this.SetSummarized(deviceAffected);
            }
            catch (Exception ex)
            {
              Logger.Log(Level.Information, "Exception occured in CreditConversation {0}, {1}", new object[2]
              {
                (object) ex.Message,
                (object) ex.StackTrace
              });
            }
          }
        }
      }
      // Segments are flushed only when the tracker's global flag and the originating media's SMDR
      // trace are both on.
      if (Tracker.TraceFlushingEnabled && this.OriginatingMedia.IsSMDRTraceEnabled)
      {
        try
        {
          // The active segment is added first so it is part of the flush, unless it is already
          // stored under its UniqueId.
          if (this.ActiveSegment != null && !this.Segments.ContainsKey(this.ActiveSegment.UniqueId))
            this.Segments.Add(this.ActiveSegment.UniqueId, this.ActiveSegment);
          // Classification start and end must be set before FlushSegments writes the segments out.
          this.HandleClassificationCodes();
          this.FlushSegments();
        }
        catch (Exception ex)
        {
          Logger.Log(Level.Information, new Token(typeof (ConvMetadata)), "Error flushing call trace data. {0} {1}", new object[2]
          {
            (object) ex.Message,
            (object) ex.StackTrace
          });
        }
      }
      Level level = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Debug : Level.Binary;
      if (Logger.ShouldLog(level))
        Logger.Log(level, "LinkerTrace Cleaning up Call - Call Participant - Call: {0}", new object[1]
        {
          (object) this.ToString()
        });
      // All per-call collections are emptied, so after cleanup IsSummarized and GetDeviceAffected
      // give false for every device.
      this.Segments.Clear();
      this.SummarizedDevices.Clear();
      this.DevicesAffected.Clear();
      this.TransferredIn.Clear();
      this.CallWaitingDurations.Clear();
      this.mTimeOfferedToDevice.Clear();
      this.QueueForDevice.Clear();
      this.ANIForDevice.Clear();
      this.QueueStateDurations.Clear();
      this.CallParticipants.Clear();
      this.RequeuedDevices.Clear();
      this.DequeuedUnansweredQueues.Clear();
      foreach (List<CallSegmentInfo> callSegmentInfo in this.CallSegmentInfos.Values)
        callSegmentInfo.Clear();
      this.CallSegmentInfos.Clear();
      // Detaching both handlers keeps later collection changes from calling back into this
      // conversation.
      this.RequestHelpByAgent.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.RequestHelpByAgent_CollectionChanged);
      this.CallParticipants.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.CallParticipants_CollectionChanged);
      this.IsCleanedUp = true;
    }

    private void HandleClassificationCodes()
    {
      // ToList snapshots the classification-code segments first. For each, start is the first
      // AgentAnswer segment and end the last Complete segment with the same CurrentQueueReporting;
      // either can be null.
      foreach (ConversationDetailSegment conversationDetailSegment1 in this.Segments.Values.Where<ConversationDetailSegment>((Func<ConversationDetailSegment, bool>) (x => x.SegmentDisposition == Disposition.ClassificationCode)).ToList<ConversationDetailSegment>())
      {
        ConversationDetailSegment start = this.Segments.Values.FirstOrDefault<ConversationDetailSegment>((Func<ConversationDetailSegment, bool>) (x =>
        {
          if (x.SegmentDisposition == Disposition.AgentAnswer)
            return x.CurrentQueueReporting == conversationDetailSegment1.CurrentQueueReporting;
          return false;
        }));
        ConversationDetailSegment end = this.Segments.Values.LastOrDefault<ConversationDetailSegment>((Func<ConversationDetailSegment, bool>) (x =>
        {
          if (x.SegmentDisposition == Disposition.Complete)
            return x.CurrentQueueReporting == conversationDetailSegment1.CurrentQueueReporting;
          return false;
        }));
        conversationDetailSegment1.SetClassificationStartAndEnd(start, end);
      }
    }

    public override int GetHashCode()
    {
      // Hashing and Equals both use UniqueID only, so two instances with the same id act as one
      // key in sets and dictionaries.
      return this.UniqueID.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      if (!(obj is ConvMetadata convMetadata))
        return false;
      return this.UniqueID.Equals(convMetadata.UniqueID);
    }

    public virtual bool CompareComplexCallId(SIPGlobalCallId gcid)
    {
      // The base class never matches a SIP global call id; derived types override this to compare.
      return false;
    }

    public void SetNewAccountCodeEntry(AccCode code, Agent agent, DateTime entryTime)
    {
      AgentStates overridingState = agent.GetOverridingState();
      // A classification code records a zero-length state duration at entryTime and leaves the
      // agent's open account code as it is.
      if (code.IsClassificationCode)
      {
        this.AddStateDuration(code, (Queue) null, overridingState, entryTime, entryTime, 0.0);
      }
      else
      {
        AccCodeEntry accCodeEntry = (AccCodeEntry) null;
        if (agent != null)
          accCodeEntry = new AccCodeEntry(code, agent, agent.AssocQueue, overridingState, entryTime);
        else
          accCodeEntry = new AccCodeEntry(code, overridingState, entryTime);
        // The agent's previous entry is closed at the new entry's time before it is replaced, so
        // its duration is recorded first.
        this.CloseExistingAccountCode(agent, entryTime);
        if (this.LastAccCodeEntryByAgent.ContainsKey(agent.PKey))
          this.LastAccCodeEntryByAgent[agent.PKey] = accCodeEntry;
        else
          this.LastAccCodeEntryByAgent.Add(agent.PKey, accCodeEntry);
      }
    }

    public void CloseExistingAccountCode(Agent agent, DateTime endTime)
    {
      this.CloseExistingAccountCode(agent.PKey, endTime);
    }

    public void CloseExistingAccountCode(Guid agentPkey, DateTime endTime)
    {
      // An endTime of DateTime.MinValue, or an agent with no open entry, leaves everything
      // unchanged.
      if (!(endTime != DateTime.MinValue) || !this.LastAccCodeEntryByAgent.TryGetValue(agentPkey, out AccCodeEntry entry))
        return;
      // FinishCode runs before TimeOfClosure and Duration are read for the state duration.
      entry.FinishCode(endTime);
      this.AddStateDuration(entry.AccountCode, (Queue) null, entry.StateAtTimeOfEntry, entry.TimeOfEntry, entry.TimeOfClosure, entry.Duration);
      this.LastAccCodeEntryByAgent.Remove(agentPkey);
      // A per-queue duration is added only when the entry was opened with a queue.
      if (entry.Queue == null)
        return;
      this.UpdateCodeQueueAgentDuration(entry);
    }

    private void UpdateCodeQueueAgentDuration(AccCodeEntry previousEntry)
    {
      // Looks for an existing key with the same agent, account code and queue PKeys; the default
      // pair has a null Key, so when nothing matches no new key is created and the duration is
      // dropped.
      AccCodeEntry accCodeEntry = this.AccountCodesByAgentByQueue.FirstOrDefault<KeyValuePair<AccCodeEntry, double>>((Func<KeyValuePair<AccCodeEntry, double>, bool>) (x =>
      {
        if (x.Key.Agent.PKey == previousEntry.Agent.PKey && x.Key.AccountCode.PKey == previousEntry.AccountCode.PKey && (x.Key.Queue != null && previousEntry.Queue != null))
          return x.Key.Queue.PKey == previousEntry.Queue.PKey;
        return false;
      })).Key;
      if (accCodeEntry == null)
        return;
      this.AccountCodesByAgentByQueue[accCodeEntry] += previousEntry.Duration;
    }

    public void AddCallId(string globalCallID)
    {
      // Null, empty and "0" ids are ignored; the first id accepted becomes the original id and is
      // never replaced by this overload.
      if (string.IsNullOrEmpty(globalCallID) || globalCallID.Equals("0"))
        return;
      this.GlobalCallIDs.Add(globalCallID);
      if (!string.IsNullOrEmpty(this.OriginalGlobalCallId))
        return;
      this.OriginalGlobalCallId = globalCallID;
    }

    public void AddCallId(string globalCallID, DateTime time)
    {
      if (string.IsNullOrEmpty(globalCallID) || globalCallID.Equals("0"))
        return;
      this.GlobalCallIDs.Add(globalCallID);
      // The earliest time wins: ids added at t=5s and then t=2s leave the t=2s id as original, and
      // a later id at t=7s does not change it.
      if (this.OriginalGlobalCallIdTime == DateTime.MinValue || time < this.OriginalGlobalCallIdTime)
      {
        this.OriginalGlobalCallIdTime = time;
        this.OriginalGlobalCallId = globalCallID;
      }
      // Per-id times are recorded only for offboard media and only once per id.
      if (this.GloballCallidsByTime.ContainsKey(globalCallID) || !MediaTypeHelper.IsOffboardMedia(this.CurrentMedia.MediaServer.NodeType))
        return;
      // The first id recorded in GloballCallidsByTime is written to call info as
      // OldestGlobalCallId.
      if (this.GloballCallidsByTime.Count == 0)
        this.UpdateCallInfo("OldestGlobalCallId", globalCallID, true, false);
      this.GloballCallidsByTime.Add(globalCallID, time);
    }

    public void SetCallIdKey(MediaServer mediaServer, string callID)
    {
      // The key combines the media server and the call id, so the same call id on two servers
      // gives two entries; a repeated key is not added again.
      string callIdKey = ConversationTracker.CreateCallIDKey(mediaServer, callID);
      if (this.LocalCallIDs.Contains(callIdKey))
        return;
      this.LocalCallIDs.Add(callIdKey);
    }

    public virtual void AddLinkedEvent(CallEventData targetEvent, bool live = true)
    {
      // By default this only forwards to Add with the same live flag; derived types may override
      // it.
      this.Add(targetEvent, live);
    }
  }
}
