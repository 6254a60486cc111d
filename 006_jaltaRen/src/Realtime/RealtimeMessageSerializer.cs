/*
 * Converts realtime contact-center state objects to and from a compact binary form built on
 * BinaryWriter and BinaryReader. Serialize writes one type byte taken from the object's
 * StateDataType and then hands off to a per-type writer. DeserializeStateData reads that byte
 * back, picks the matching reader, and returns null for a byte it has no case for. Each reader
 * must consume exactly the fields its writer produced, in the same order and with the same widths,
 * because nothing marks field boundaries and one mismatch shifts every later read. Shared helpers
 * encode strings as a UInt16 byte count plus UTF-8 bytes, durations as whole seconds in an Int32,
 * dates as raw ticks, and keys as the 16 bytes of a Guid, while some record lists delegate each
 * record to VisualQueueBinaryFormatter or IVRStateBinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces.CallControl.CallControlEvents.Formatters;
using jaltaRen.Interfaces;
using IVRStateData = jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.IVRStateData;
using ExtensionNowData = jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.ExtensionNowData;
#pragma warning disable 618

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Holds only static members and a private constructor, so it is used without instances. Every
    /// writer here has a reader further down, and each pair shares a wire layout defined only by
    /// the order of calls. Adding, removing or reordering a field on one side needs the identical
    /// change on the other, or that message type, and anything read after it from the same stream,
    /// decodes into the wrong properties.
    /// </summary>
    public class RealtimeMessageSerializer
    {
        /// <summary>
        /// 16 bytes (No need to change this on a constantly changing value of any sort, for 16 bytes this # is static)
        /// </summary>
        internal const int GUID_SIZE = 16;

        /// <summary>
        /// Hide the constructor of this static class
        /// </summary>
        private RealtimeMessageSerializer() { }

        /// <summary>
        /// Serialize the data into a byte[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Serialize(BaseStateData data)
        {
            byte[] result;
            // The 100 is only the starting capacity; the stream grows as the writer appends, and
            // ToArray later copies just the bytes actually written, not the spare capacity.
            using (MemoryStream mstream = new MemoryStream(100))
            {
                // The writer is disposed before ToArray is called so any bytes it buffered reach
                // the stream first; MemoryStream still allows ToArray after the writer's disposal
                // has closed it.
                using (BinaryWriter writer = new BinaryWriter(mstream))
                {
                    // Delegates to the stream overload, which writes the type byte followed by the
                    // type's payload.
                    Serialize(data, writer);
                }
                //ensure we get our bytes!
                result = mstream.ToArray();
            }
            return result;
        }

        /// <summary>
        /// Serialize the data onto our writer
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        public static void Serialize(BaseStateData data, BinaryWriter writer)
        {
            //first know our data type!
            writer.Write((byte)data.Type);
            // The type byte above is written before the switch, so a Type with no case here
            // produces a message of just that one byte. The first group of cases uses direct
            // casts, which throw InvalidCastException when the object's class does not match its
            // Type, while the later cases use 'as' and pass the writer null on a mismatch.
            switch (data.Type)
            {
                case StateDataType.AgentShift:
                    SerializeAgentShift((AgentShiftData)data, writer);
                    break;
                case StateDataType.AgentState:
                    SerializeAgentState((AgentStateData)data, writer);
                    break;
                case StateDataType.EmployeeState:
                    SerializeEmployeeState((EmployeeStateData)data, writer);
                    break;
                case StateDataType.ExtensionState:
                    SerializeExtensionState((ExtensionStateData)data, writer);
                    break;
                case StateDataType.MultiMediaEmployeeState:
                    SerializeMultiMediaEmployeeState((MultiMediaEmployeeData)data, writer);
                    break;
                case StateDataType.QueueByPeriod:
                    SerializeQueueByPeriod((QueueByPeriodStateData)data, writer);
                    break;
                case StateDataType.QueueGroupByPeriod:
                    SerializeQueueGroupByPeriod((QueueGroupByPeriodStateData)data, writer);
                    break;
                case StateDataType.QueueGroupNow:
                    SerializeQueueGroupNow((QueueGroupNowData)data, writer);
                    break;
                case StateDataType.QueueNow:
                    SerializeQueueNow((QueueNowData)data, writer);
                    break;
                case StateDataType.QueueTotal:
                    SerializeQueueTotals((QueueTotalsData)data, writer);
                    break;
                case StateDataType.AgentGroup:
                    SerializeAgentGroup((AgentGroupData)data, writer);
                    break;
                // Visual queue snapshots and deltas hand the encoding of each call record to
                // VisualQueueBinaryFormatter, passing the object's Version along.
                case StateDataType.VisualQueueSnapShot:
                    SerializeVisualQueueSnapshot(data as VisualQueueSnapShotData, writer);
                    break;
                case StateDataType.VisualQueueDelta:
                    SerializeVisualQueueDelta(data as VisualQueueDeltaData, writer);
                    break;
                // Snapshot and delta IVR messages share one layout; only the leading type byte
                // tells them apart, and DeserializeStateData routes both back through the same
                // reader.
                case StateDataType.IVRSnapshot:
                    SerializeIVRStateData(data as IVRStateData, writer);
                    break;
                case StateDataType.IVRDelta:
                    SerializeIVRStateData(data as IVRStateData, writer);
                    break;
                case StateDataType.EmployeeMultiMediaState:
                    SerializeEmployeeMultiMediaState(data as EmployeeMultiMediaStateData, writer);
                    break;
                case StateDataType.AgentPresence:
                    SerializePresence(data as PresenceData, writer);
                    break;
                case StateDataType.EmployeeAdherence:
                    SerializeEmployeeAdherence(data as EmployeeAdherenceData, writer);
                    break;
                case StateDataType.ActualEventAdherenceSnapShot:
                    SerializeActualEventAdherenceSnapShot(data as ActualEventAdherenceSnapShotData, writer);
                    break;
                case StateDataType.ActualEventAdherenceDelta:
                    SerializeActualEventAdherenceDelta(data as ActualEventAdherenceDeltaData, writer);
                    break;
                case StateDataType.OutOfAdherenceSnapShot:
                    SerializeOutOfAdherenceSnapShot(data as OutOfAdherenceSnapShotData, writer);
                    break;
                case StateDataType.OutOfAdherenceDelta:
                    SerializeOutOfAdherenceDelta(data as OutOfAdherenceDeltaData, writer);
                    break;
                case StateDataType.AgentInbox:
                    SerializeAgentInbox(data as AgentInboxData, writer);
                    break;
                case StateDataType.EmployeeShiftDay:
                    SerializeEmployeeShiftDay(data as EmployeeShiftDay, writer);
                    break;
                case StateDataType.ExtensionNow:
                    SerializeExtensionNow(data as ExtensionNowData, writer);
                    break;
                case StateDataType.ConcurrentAgents:
                    SerializeConcurrentAgents(data as ConcurrentAgentStateData, writer);
                    break;
            } // switch
        } // Serialize

        /// <summary>
        /// De-serializes the <paramref name="rawData"/> into the matching <see cref="BaseStateData"/> decendant
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        public static BaseStateData DeserializeStateData(byte[] rawData)
        {
            BaseStateData result = null;
            using (MemoryStream mstream = new MemoryStream(rawData))
            {
                using (BinaryReader reader = new BinaryReader(mstream))
                {
                    // Only one message is read; bytes left in the array after it are ignored
                    // because nothing checks the stream position afterwards.
                    result = DeserializeStateData(reader);
                }
            }
            return result;
        }

        /// <summary>
        /// De-Serializes the <paramref name="reader"/> into the matching data class
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static BaseStateData DeserializeStateData(BinaryReader reader)
        {
            // The first byte selects the payload layout and must have been produced by Serialize's
            // '(byte)data.Type'. The cases are listed in a different order from Serialize, which
            // has no effect because each case matches by value.
            StateDataType type = (StateDataType)reader.ReadByte();
            BaseStateData result = null;
            switch (type)
            {
                case StateDataType.AgentShift:
                    result = DeserializeAgentShiftState(reader);
                    break;
                case StateDataType.AgentState:
                    result = DeserializeAgentState(reader);
                    break;
                case StateDataType.EmployeeState:
                    result = DeserializeEmployeeState(reader);
                    break;
                case StateDataType.ConcurrentAgents:
                    result = DeserializeConcurrentAgents(reader);
                    break;
                case StateDataType.ExtensionState:
                    result = DeserializeExtensionState(reader);
                    break;
                case StateDataType.MultiMediaEmployeeState:
                    result = DeserializeMultiMediaEmployeeState(reader);
                    break;
                case StateDataType.QueueByPeriod:
                    result = DeserializeQueueByPeriod(reader);
                    break;
                case StateDataType.QueueGroupByPeriod:
                    result = DeserializeQueueGroupByPeriod(reader);
                    break;
                case StateDataType.QueueGroupNow:
                    result = DeserializeQueueGroupNow(reader);
                    break;
                case StateDataType.QueueNow:
                    result = DeserializeQueueNow(reader);
                    break;
                case StateDataType.QueueTotal:
                    result = DeserializeQueueTotals(reader);
                    break;
                case StateDataType.AgentGroup:
                    result = DeserializeAgentGroup(reader);
                    break;
                case StateDataType.VisualQueueSnapShot:
                    result = DeserializeVisualQueueSnapshot(reader);
                    break;
                case StateDataType.VisualQueueDelta:
                    result = DeserializeVisualQueueDelta(reader);
                    break;
                case StateDataType.EmployeeMultiMediaState:
                    result = DeserializeEmployeeMultiMediaState(reader);
                    break;
                case StateDataType.IVRDelta:
                    result = DeserializeIVRStateDelta(reader);
                    break;
                case StateDataType.IVRSnapshot:
                    result = DeserializeIVRStateDelta(reader);
                    break;
                case StateDataType.AgentPresence:
                    result = DeserializePresence(reader);
                    break;
                case StateDataType.EmployeeAdherence:
                    result = DeserializeEmployeeAdherence(reader);
                    break;
                case StateDataType.ActualEventAdherenceSnapShot:
                    result = DeserializeActualEventAdherenceSnapShot(reader);
                    break;
                case StateDataType.ActualEventAdherenceDelta:
                    result = DeserializeActualEventAdherenceDelta(reader);
                    break;
                case StateDataType.OutOfAdherenceSnapShot:
                    result = DeserializeOutOfAdherenceSnapShot(reader);
                    break;
                case StateDataType.OutOfAdherenceDelta:
                    result = DeserializeOutOfAdherenceDelta(reader);
                    break;
                case StateDataType.AgentInbox:
                    result = DeserializeAgentInbox(reader);
                    break;
                case StateDataType.EmployeeShiftDay:
                    result = DeserializeEmployeeShiftDay(reader);
                    break;
                case StateDataType.ExtensionNow:
                    result = DeserializeExtensionNow(reader);
                    break;
                // A type byte with no case returns null without reading further, leaving the
                // reader just past that byte, so callers have to check for null.
                default:
                    result = null;
                    break;
            }//switch
            return result;
        }//DeserializeStateData

        /// <summary>
        /// Serialize the agent shift data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeAgentShift(AgentShiftData data, BinaryWriter writer)
        {
            // Each Guid goes out as the 16 bytes of ToByteArray and comes back through
            // ReadBytes(GUID_SIZE) into the Guid constructor; if the stream runs short, ReadBytes
            // returns fewer bytes and that constructor throws ArgumentException.
            writer.Write(data.PKey.ToByteArray());
            // Dates travel as their Ticks value in eight bytes and are rebuilt with new
            // DateTime(ticks), so DateTimeKind is not carried and comes back as Unspecified.
            writer.Write(data.LoginTime.Ticks);
            writer.Write(data.LogoutTime.Ticks);
            // DeserializeAgentShiftState reads every count in this method with ReadInt16, so each
            // count written here has to be a two-byte value for the reader to stay aligned.
            writer.Write(data.ACDCount);

            // Durations are cut to whole seconds: a 95.8-second ACDDuration is sent as 95 and read
            // back as 00:01:35.
            SerializeTimeSpan(data.ACDDuration, writer);
            writer.Write(data.HoldACDCount);
            SerializeTimeSpan(data.HoldACDDuration, writer);
            writer.Write(data.HoldNonACDCount);
            SerializeTimeSpan(data.HoldNonACDDuration, writer);
            writer.Write(data.HoldOutCount);
            SerializeTimeSpan(data.HoldOutDuration, writer);
            writer.Write(data.MKBCount);
            SerializeTimeSpan(data.MKBDuration, writer);
            writer.Write(data.NonACDCount);
            SerializeTimeSpan(data.NonACDDuration, writer);
            writer.Write(data.OutCount);
            SerializeTimeSpan(data.OutDuration, writer);
            SerializeTimeSpan(data.ShiftDuration, writer);
            writer.Write(data.ShortACDCount);
            SerializeTimeSpan(data.WTDuration, writer);
            SerializeTimeSpan(data.DNDDuration, writer);
            writer.Write(data.DNDCount);
            // A bool takes one byte on the wire and is read back with ReadBoolean.
            writer.Write(data.IsOnSecondaryMedia);
            SerializeTimeSpan(data.Occupancy, writer);

            //External Timers
            writer.Write(data.ExternalACDCount);
            SerializeTimeSpan(data.ExternalACDDuration, writer);
            writer.Write(data.ExternalNonACDCount);
            SerializeTimeSpan(data.ExternalNonACDDuration, writer);
            writer.Write(data.ExternalOutboundCount);
            SerializeTimeSpan(data.ExternalOutboundDuration, writer);
            SerializeTimeSpan(data.LoggedInNotPresentDuration, writer);
            SerializeTimeSpan(data.AvgACDDuration, writer);
            // The reader takes AvailableState, EventState and IfMakeBusyThisIsTheReason each as
            // one signed byte through ReadSByte, with EventStartedAt's eight tick bytes between
            // the last two.
            writer.Write(data.AvailableState);

            writer.Write(data.EventState);
            writer.Write(data.EventStartedAt.Ticks);
            writer.Write(data.IfMakeBusyThisIsTheReason);

            // Misc is the last field of this layout; a null Misc arrives as an empty string
            // because SerializeString and DeserializeString map both null and "" to a zero length.
            SerializeString(data.Misc, writer);
        }//SerializeAgentShift
        
        /// <summary>
        /// Serialize the <see cref="AgentStateData"/> to the <see cref="BinaryWriter"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeAgentState(AgentStateData data, BinaryWriter writer)
        {
            // SerializeEmployeeMultiMediaState calls this method once per agent without a type
            // byte, so this layout is also the element format of that list, and a change here
            // alters both message types.
            writer.Write(data.PKey.ToByteArray());
            SerializeString(data.Extension, writer);
            writer.Write(data.Path.ToByteArray());
            // Written between Path and EventStartedAt; DeserializeAgentState reads it as one
            // signed byte, and EventState after the ticks the same way.
            writer.Write(data.AvailableState);
            writer.Write(data.EventStartedAt.Ticks);
            writer.Write(data.EventState);
            writer.Write(data.ReasonCodeIfMakeBusyOrDnd.ToByteArray());
            writer.Write(data.IsOnSecondaryMedia);
            writer.Write(data.IsExternal);

            SerializeString(data.CallerName, writer);
            SerializeString(data.CallerNumber, writer);
            SerializeString(data.CollectedDigits, writer);
            SerializeString(data.DialedDigits, writer);
            SerializeString(data.Misc, writer);

            writer.Write(data.InService);
            writer.Write(data.IsTollFraud);
            writer.Write(data.CallEstablishedOn.Ticks);
            writer.Write(data.Rate.ToByteArray());
            writer.Write(data.ClassificationCodeEntered);
            writer.Write(data.AvailableToRouteTo);

            // The call IDs are joined into one string with '~' after each, so ["a1","b2"] becomes
            // "a1~b2~" and an empty list becomes "". The reader splits on '~' and drops empty
            // pieces, so empty IDs are lost and an ID that itself contains '~' comes back as more
            // than one ID.
            string callIdBrokendown = "";
            foreach (string id in data.CurrentCallGlobalCallID)
                callIdBrokendown += $"{id}~";

            // Unlike the other strings in this method, this one goes through
            // BinaryWriter.Write(string) with its 7-bit variable-length prefix, so the reader must
            // use ReadString rather than DeserializeString.
            writer.Write(callIdBrokendown);
            // The reader takes WorkTimerCount and AgentGroupPresenceCounter as Int32 values with
            // the ReasonCodeIsMkb bool between them.
            writer.Write(data.WorkTimerCount);
            writer.Write(data.ReasonCodeIsMkb);
            writer.Write(data.AgentGroupPresenceCounter);

            writer.Write(data.AssocExtension.ToByteArray());
            writer.Write(data.MakeBusyCode.ToByteArray());

            // These two strings and the bool after them close the agent record;
            // DeserializeAgentState reads them in this order after the AssocExtension and
            // MakeBusyCode Guids.
            SerializeString(data.SilentMonitorsSupervisors, writer);
            SerializeString(data.CoacherDN, writer);

            writer.Write(data.IsSilentMonitored);
        }//SerializeAgentState

        /// <summary>
        /// Serialize these bits of data to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeEmployeeState(EmployeeStateData data, BinaryWriter writer)
        {
            // The opening fields resemble SerializeAgentState's but add AgentID after Path and put
            // EventState before EventStartedAt, so the agent and employee layouts cannot be read
            // with each other's method.
            writer.Write(data.PKey.ToByteArray());
            SerializeString(data.Extension, writer);
            writer.Write(data.Path.ToByteArray());
            writer.Write(data.AgentID.ToByteArray());
            writer.Write(data.AvailableState);
            writer.Write(data.EventState);
            writer.Write(data.EventStartedAt.Ticks);
            writer.Write(data.ReasonCodeIfMakeBusyOrDnd.ToByteArray());
            writer.Write(data.IsOnSecondaryMedia);

            SerializeString(data.CallerName, writer);
            SerializeString(data.CallerNumber, writer);
            SerializeString(data.CollectedDigits, writer);
            SerializeString(data.DialedDigits, writer);
            SerializeString(data.Misc, writer);
            writer.Write(data.IsTollFraud);
            writer.Write(data.CallEstablishedOn.Ticks);
            writer.Write(data.Rate.ToByteArray());
            // Each group Guid is written in its default hyphenated text form followed by '|', so
            // two groups give "<guid1>|<guid2>|", sent as one length-prefixed BinaryWriter string.
            // DeserializeEmployeeState splits on '|', skips the trailing empty piece and parses
            // each remaining part with new Guid(string).
            string all = "";
            foreach (Guid guid in data.GroupsPresentIn)
                all += $"{guid}|";
            writer.Write(all);
            writer.Write(data.ReasonCodeIsMkb);
            // The reader takes OverridingAgentNodeFamily with ReadInt32, making it the last four
            // bytes of the record.
            writer.Write(data.OverridingAgentNodeFamily);
        }//SerializeEmployeeState

        /// <summary>
        /// Serialize these bits of data to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeExtensionState(ExtensionStateData data, BinaryWriter writer)
        {
            // Reporting is a second Guid right after the key, and there is no Extension string in
            // this layout, unlike the agent and employee layouts.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.Reporting.ToByteArray());
            writer.Write(data.Path.ToByteArray());
            writer.Write(data.AvailableState);
            writer.Write(data.EventState);
            writer.Write(data.EventStartedAt.Ticks);
            writer.Write(data.ReasonCodeIfMakeBusyOrDnd.ToByteArray());

            SerializeString(data.CallerName, writer);
            SerializeString(data.CallerNumber, writer);
            SerializeString(data.CollectedDigits, writer);
            SerializeString(data.DialedDigits, writer);
            // InService, IsExternal and Misc sit between DialedDigits and IsTollFraud here, a
            // sequence that differs from the agent layout; DeserializeExtensionState depends on
            // exactly this order.
            writer.Write(data.InService);
            writer.Write(data.IsExternal);
            SerializeString(data.Misc, writer);
            writer.Write(data.IsTollFraud);
            writer.Write(data.CallEstablishedOn.Ticks);
            writer.Write(data.Rate.ToByteArray());
            // Nine strings in a row, each a UInt16 byte count plus UTF-8 bytes; any null among
            // them arrives as an empty string.
            SerializeString(data.ExecutingCallflowName, writer);
            SerializeString(data.ExecutingActivityName, writer);
            SerializeString(data.PhoneDisplay, writer);
            SerializeString(data.PhoneState, writer);
            SerializeString(data.HuntGroupDialable, writer);
            SerializeString(data.ANI, writer);
            SerializeString(data.DTMF, writer);
            SerializeString(data.Redirection, writer);
            SerializeString(data.DNIS, writer);

            writer.Write(data.IsOnSecondaryMedia);
            writer.Write(data.IsQueueMember);
            SerializeString(data.GlobalCallID, writer);
        }//SerializeExtensionState

        private static void SerializeExtensionNow(ExtensionNowData data, BinaryWriter writer)
        {
            // Counts and durations are interleaved and each count is read back with ReadInt16;
            // this order is the only thing that lets DeserializeExtensionNow pair each value with
            // its property.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.ACDCount);
            writer.Write(data.ShortACDCount);
            SerializeTimeSpan(data.ACDDuration, writer);
            writer.Write(data.NonACDCount);
            SerializeTimeSpan(data.NonACDDuration, writer);
            writer.Write(data.ACDHoldCount);
            SerializeTimeSpan(data.ACDHoldDuration, writer);
            writer.Write(data.NonACDHoldCount);
            SerializeTimeSpan(data.NonACDHoldDuration, writer);
            writer.Write(data.OutboundCount);
            SerializeTimeSpan(data.OutboundDuration, writer);
            writer.Write(data.OutHoldCount);
            SerializeTimeSpan(data.OutHoldDuration, writer);
            writer.Write(data.DNDCount);
            SerializeTimeSpan(data.DNDDuration, writer);
            writer.Write(data.OnFailover);
            SerializeTimeSpan(data.NotPresentTime, writer);
            SerializeTimeSpan(data.Occupancy, writer);
            // The reader takes ContactsPerHour as a four-byte float via ReadSingle and
            // UnavailablePercent as an Int32.
            writer.Write(data.ContactsPerHour);
            SerializeTimeSpan(data.AvgHandleTime, writer);
            writer.Write(data.UnavailablePercent);
            writer.Write(data.LastEventReceived.Ticks);
            // Misc and BaseExtension are the only strings in this layout and sit between the two
            // tick values.
            SerializeString(data.Misc, writer);
            SerializeString(data.BaseExtension, writer);
            writer.Write(data.FirstContactReceived.Ticks);
            // The three external counts are written as a block and then their three durations, a
            // different grouping from the count and duration pairs above; the reader follows the
            // same grouping.
            writer.Write(data.ExternalACDCount);
            writer.Write(data.ExternalNonACDCount);
            writer.Write(data.ExternalOutboundCount);
            SerializeTimeSpan(data.ExternalACDDuration, writer);
            SerializeTimeSpan(data.ExternalNonACDDuration, writer);
            SerializeTimeSpan(data.ExternalOutboundDuration, writer);
        }//SerializeExtensionNow

        static void SerializeConcurrentAgents(ConcurrentAgentStateData data, BinaryWriter writer)
        {
            // The reader takes the login counts and BlockedEmployeeCount as Int32 values and the
            // four flags as bools.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.ActiveVoiceAgentLogins);
            writer.Write(data.MaximumVoiceAgentLogins);
            writer.Write(data.ActiveMultimediaAgentLogins);
            writer.Write(data.MaximumMultimediaAgentLogins);
            // The blocked-agent lists and LastAlarmUpdate go through BinaryWriter.Write(string)
            // and come back with ReadString, not through SerializeString, so they use a 7-bit
            // length prefix and, as BinaryWriter requires, must not be null.
            writer.Write(data.BlockedVoiceAgents);
            writer.Write(data.BlockedMultimediaAgents);
            writer.Write(data.BlockedEmployeeCount);
            writer.Write(data.IsVoiceLicenseAvailable);
            writer.Write(data.IsMultimediaLicenseAvailable);
            writer.Write(data.InVoiceAlarmState);
            writer.Write(data.InMultimediaAlarmState);
            writer.Write(data.LastAlarmUpdate);
        }//SerializeConcurrentAgents

        static void SerializeMultiMediaEmployeeState(MultiMediaEmployeeData data, BinaryWriter writer)
        {
            throw new NotImplementedException("NOT IMPLEMENTED");
        }//SerializeMultiMediaEmployeeState

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeQueueGroupByPeriod(QueueGroupByPeriodStateData data, BinaryWriter writer)
        {
            // Shares its first twenty fields with SerializeQueueByPeriod but ends right after
            // TotalOccupancy with Misc, without the percentages and internal and external fields.
            writer.Write(data.PKey.ToByteArray());
            // The reader takes AnswerPercentage and Interval with ReadSByte, so each must fit in
            // one signed byte, -128 to 127, while the counts around them are Int16.
            writer.Write(data.AnswerPercentage);
            writer.Write(data.AnswerCount);
            SerializeTimeSpan(data.AvgTTAbandon, writer);
            SerializeTimeSpan(data.AvgTTAnswer, writer);
            SerializeTimeSpan(data.AvgTTInterflow, writer);
            writer.Write(data.InterflowCount);
            writer.Write(data.Interval);
            writer.Write(data.RequeueCount);
            writer.Write(data.ServiceCount);
            writer.Write(data.ShortAbandonCount);
            writer.Write(data.AbandonCount);
            SerializeTimeSpan(data.TotalTalk, writer);
            writer.Write(data.AnswerBy1Count);
            writer.Write(data.AnswerBy2Count);
            writer.Write(data.AnswerBy3Count);
            writer.Write(data.AnswerBy4Count);
            SerializeTimeSpan(data.AverageTalkTime, writer);
            SerializeTimeSpan(data.TotalWorktimer, writer);
            SerializeTimeSpan(data.TotalMakeBusy, writer);
            SerializeTimeSpan(data.TotalOccupancy, writer);
            SerializeString(data.Misc, writer);
        }//SerializeQueueGroupByPeriod

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeQueueByPeriod(QueueByPeriodStateData data, BinaryWriter writer)
        {
            writer.Write(data.PKey.ToByteArray());
            // As in the group layout, AnswerPercentage and Interval are single signed bytes and
            // the counts are Int16.
            writer.Write(data.AnswerPercentage);
            writer.Write(data.AnswerCount);
            SerializeTimeSpan(data.AvgTTAbandon, writer);
            SerializeTimeSpan(data.AvgTTAnswer, writer);
            SerializeTimeSpan(data.AvgTTInterflow, writer);
            writer.Write(data.InterflowCount);
            writer.Write(data.Interval);
            writer.Write(data.RequeueCount);
            writer.Write(data.ServiceCount);
            writer.Write(data.ShortAbandonCount);
            writer.Write(data.AbandonCount);
            SerializeTimeSpan(data.TotalTalk, writer);
            writer.Write(data.AnswerBy1Count);
            writer.Write(data.AnswerBy2Count);
            writer.Write(data.AnswerBy3Count);
            writer.Write(data.AnswerBy4Count);
            SerializeTimeSpan(data.AverageTalkTime, writer);
            SerializeTimeSpan(data.TotalWorktimer, writer);
            SerializeTimeSpan(data.TotalMakeBusy, writer);
            SerializeTimeSpan(data.TotalOccupancy, writer);
            // The four answer-by percentages are read back with ReadInt16, two bytes each, unlike
            // AnswerPercentage near the top, which is one byte.
            writer.Write(data.AnswerBy1Percent);
            writer.Write(data.AnswerBy2Percent);
            writer.Write(data.AnswerBy3Percent);
            writer.Write(data.AnswerBy4Percent);
            SerializeString(data.Misc, writer);
            writer.Write(data.InternalACDCount);
            writer.Write(data.ExternalACDCount);
            // These two durations are written directly rather than through SerializeTimeSpan and
            // read back with ReadInt32, so on the wire they are plain integers, not TimeSpans.
            writer.Write(data.InternalACDDuration);
            writer.Write(data.ExternalACDDuration);
            SerializeTimeSpan(data.TotalTTAbd, writer);
            SerializeTimeSpan(data.TotalTTAns, writer);
            SerializeTimeSpan(data.TotalTTInt, writer);
            // IntervalTime closes the record as eight bytes of ticks.
            writer.Write(data.IntervalTime.Ticks);
        }//SerializeQueueByPeriod

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeQueueGroupNow(QueueGroupNowData data, BinaryWriter writer)
        {
            // The reader takes LW as an Int32 and State as a signed byte while the other agent
            // counts are Int16; DND is a one-byte bool.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.AvailableAgents);
            writer.Write(data.ACD);
            writer.Write(data.CW);
            writer.Write(data.Idle);
            writer.Write(data.LW);
            writer.Write(data.NonACD);
            writer.Write(data.Out);
            writer.Write(data.State);
            writer.Write(data.Unavailable);
            writer.Write(data.DND);
            SerializeTimeSpan(data.EstimatedWaitTime, writer);
            SerializeString(data.Misc, writer);
        }//SerializeQueueGroupNow

        /// <summary>
        /// Serialze to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeQueueNow(QueueNowData data, BinaryWriter writer)
        {
            // Extends the QueueGroupNow layout with LoggedOut, PresentNotOnThisQueue, Associated
            // and InService placed before DND, so the two messages are not interchangeable.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.AvailableAgents);
            writer.Write(data.ACD);
            writer.Write(data.CW);
            writer.Write(data.Idle);
            writer.Write(data.LW);
            writer.Write(data.NonACD);
            writer.Write(data.Out);
            writer.Write(data.State);
            writer.Write(data.Unavailable);
            writer.Write(data.LoggedOut);
            writer.Write(data.PresentNotOnThisQueue);
            writer.Write(data.Associated);
            writer.Write(data.InService);
            writer.Write(data.DND);
            SerializeTimeSpan(data.EstimatedWaitTime, writer);
            // The reader takes LastQueueUpdateReceived with ReadInt32, between EstimatedWaitTime
            // and Misc.
            writer.Write(data.LastQueueUpdateReceived);
            SerializeString(data.Misc, writer);
            writer.Write(data.LastCWUpdateTime.Ticks);
            writer.Write(data.LWStartedTime.Ticks);
            // The media server Guid is the final 16 bytes; DeserializeQueueNow reads it inside its
            // try block like every field after the key.
            writer.Write(data.LWStartedTimeMediaServerId.ToByteArray());
        }//SerializeQueueNow

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeQueueTotals(QueueTotalsData data, BinaryWriter writer)
        {
            // The longest layout in this class. DeserializeQueueTotals reads each value in exactly
            // this order, with widths ranging from one signed byte for the percentages to Int32
            // for the call totals, so any new field has to appear at the same position in both
            // methods.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.AbandonedCalls);
            writer.Write(data.AnsweredCalls);
            // The four AnsweredByGroup values and AnsweredPercentage are read back as single
            // signed bytes; the AnsweredByGroupNCount values further down are separate Int16
            // fields.
            writer.Write(data.AnsweredByGroup1);
            writer.Write(data.AnsweredByGroup2);
            writer.Write(data.AnsweredByGroup3);
            writer.Write(data.AnsweredByGroup4);
            writer.Write(data.AnsweredPercentage);
            SerializeTimeSpan(data.AverageTalkTime, writer);
            SerializeTimeSpan(data.AverageTimeToAbandon, writer);
            SerializeTimeSpan(data.AverageTimeToAnswer, writer);
            writer.Write(data.CurrentUnavailable);
            writer.Write(data.InterFlowedCalls);
            writer.Write(data.RequeudedCalls);
            writer.Write(data.ServicePercentage);
            SerializeTimeSpan(data.TotalTalk, writer);
            writer.Write(data.TotalUnavailable);
            writer.Write(data.LastHourOffered);
            SerializeTimeSpan(data.LastHourTimeToAnswer, writer);
            writer.Write(data.LastHourAnsweredPercentage);
            writer.Write(data.LastHourTSF);
            writer.Write(data.LastHourAnsweredCalls);
            writer.Write(data.LastHourAbandoned);
            writer.Write(data.LastHourInterFlowed);
            writer.Write(data.LastHourUnavailable);
            // LastHourTalkTime and Last15MinutesTalkTime are written directly and read with
            // ReadInt16, so they are plain two-byte numbers, unlike the TimeSpan fields around
            // them.
            writer.Write(data.LastHourTalkTime);
            writer.Write(data.Last15MinutesOffered);
            SerializeTimeSpan(data.Last15MinutesTimeToAnswer, writer);
            writer.Write(data.Last15MinutesAnseredPerentage);
            writer.Write(data.Last15MinutesTSF);
            writer.Write(data.Last15MinutesAnswered);
            writer.Write(data.Last15MinutesAbandoned);
            writer.Write(data.Last15MinutesInterFlowed);
            writer.Write(data.Last15MinutesUnavailable);
            writer.Write(data.Last15MinutesTalkTime);
            writer.Write(data.TotalAbandonedPercentage);
            writer.Write(data.LastHourAbandonedPercentage);
            writer.Write(data.Last15MinutesAbandonedPercentage);
            SerializeTimeSpan(data.TotalMakeBusy, writer);
            SerializeTimeSpan(data.TotalWorktimer, writer);
            SerializeTimeSpan(data.TotalOccupancy, writer);
            writer.Write(data.AnsweredByGroup1Count);
            writer.Write(data.AnsweredByGroup2Count);
            writer.Write(data.AnsweredByGroup3Count);
            writer.Write(data.AnsweredByGroup4Count);
            SerializeTimeSpan(data.LastHourAvgTimeToAnswer, writer);
            SerializeTimeSpan(data.Last15MinutesAvgTimeToAnswer, writer);
            writer.Write(data.DialOutOfQueueCalls);
            // Misc sits in the middle of this layout, after DialOutOfQueueCalls, so every later
            // field is found only after the reader consumes the string's length and bytes.
            SerializeString(data.Misc, writer);
            SerializeTimeSpan(data.TotalTTAns, writer);
            SerializeTimeSpan(data.TotalTTAbd, writer);
            // From here each internal or external count, read as Int16, is followed by its
            // duration in seconds and then a service count, repeated for the totals, the last hour
            // and the last fifteen minutes.
            writer.Write(data.InternalACDCount);
            SerializeTimeSpan(data.InternalACDDuration, writer);
            writer.Write(data.ExternalACDCount);
            SerializeTimeSpan(data.ExternalACDDuration, writer);
            writer.Write(data.ServiceCount);
            writer.Write(data.LastHourInternalACDCount);
            SerializeTimeSpan(data.LastHourInternalACDDuration, writer);
            writer.Write(data.LastHourExternalACDCount);
            SerializeTimeSpan(data.LastHourExternalACDDuration, writer);
            writer.Write(data.LastHourServiceCount);
            writer.Write(data.Last15MinutesInternalACDCount);
            SerializeTimeSpan(data.Last15MinutesInternalACDDuration, writer);
            writer.Write(data.Last15MinutesExternalACDCount);
            SerializeTimeSpan(data.Last15MinutesExternalACDDuration, writer);
            writer.Write(data.Last15MinutesServiceCount);
        }//SerializeQueueTotals

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeAgentGroup(AgentGroupData data, BinaryWriter writer)
        {
            // Uses the same count and duration pairing as the agent shift layout but puts DND
            // second and ends with Misc straight after Occupancy.
            writer.Write(data.PKey.ToByteArray());
            writer.Write(data.ACDCount);
            SerializeTimeSpan(data.ACDDuration, writer);
            writer.Write(data.DNDCount);
            SerializeTimeSpan(data.DNDDuration, writer);
            writer.Write(data.HoldACDCount);
            SerializeTimeSpan(data.HoldACDDuration, writer);
            writer.Write(data.HoldNonACDCount);
            SerializeTimeSpan(data.HoldNonACDDuration, writer);
            writer.Write(data.HoldOutCount);
            SerializeTimeSpan(data.HoldOutDuration, writer);
            writer.Write(data.MkBCount);
            SerializeTimeSpan(data.MkBDuration, writer);
            writer.Write(data.NonACDCount);
            SerializeTimeSpan(data.NonACDDuration, writer);
            writer.Write(data.OutCount);
            SerializeTimeSpan(data.OutDuration, writer);
            SerializeTimeSpan(data.ShiftDuration, writer);
            writer.Write(data.ShortACDCount);
            SerializeTimeSpan(data.WkTDuration, writer);
            SerializeTimeSpan(data.Occupancy, writer);
            SerializeString(data.Misc, writer);
            
            
        }//SerializeAgentGroup

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeVisualQueueSnapshot(VisualQueueSnapShotData data, BinaryWriter writer)
        {
            // Layout: key, an Int16 record count, each record as VisualQueueBinaryFormatter writes
            // it for data.Version, then Misc.
            writer.Write(data.PKey.ToByteArray());
            writer.Write((Int16)data.RecordsInQueue.Count);
            foreach (BaseRecord record in data.RecordsInQueue)
            {
                // The record format belongs to VisualQueueBinaryFormatter; no length is written
                // around each record, so the reader must consume exactly what the formatter wrote.
                VisualQueueBinaryFormatter.Serialize(record, writer, data.Version);
            }//
            SerializeString(data.Misc, writer);
        }//SerializeVisualQueueSnapshot

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeVisualQueueDelta(VisualQueueDeltaData data, BinaryWriter writer)
        {
            // The key comes before the count here, unlike the IVR layout, where the count comes
            // first.
            writer.Write(data.PKey.ToByteArray());
            // A null delta list goes out as a count of 0 followed by Misc.
            if (data.RecordsDelta == null)
            {
                writer.Write((Int16)0);
                SerializeString(data.Misc, writer);
            }
            else
            {
                writer.Write((Int16)data.RecordsDelta.Count);
                foreach (QueueCallEventArgs record in data.RecordsDelta)
                {
                    // Each delta entry is the event state byte, the call record, the queue Guid
                    // and the position as Int16, in that order.
                    writer.Write((byte)record.CallEventState); //1 byte
                    // The level check keeps record.Call.ToString() from running when trace logging
                    // is off.
                    if (Logger.ShouldLog(Level.Trace))
                    {
                        Logger.Log(Level.Trace, "Serializing call {0}", record.Call.ToString());
                    }
                    VisualQueueBinaryFormatter.Serialize(record.Call, writer, data.Version);
                    writer.Write(record.Queue.ToByteArray());
                    // The position is stored in 16 bits and widened back to int by
                    // DeserializeVisualQueueDelta.
                    writer.Write((Int16)record.PositionInQueue);
                }
                SerializeString(data.Misc, writer);
            }
        }//SerializeVisualQueueDelta

        /// <summary>
        /// Writes the record count before the key, the reverse of most layouts here, and
        /// DeserializeIVRStateDelta reads them in that same order, count first.
        /// </summary>
        static void SerializeIVRStateData(IVRStateData data, BinaryWriter writer)
        {
            // A null record list writes the Int16 count of 0, the key and Misc.
            if (data.Records == null)
            {
                writer.Write((Int16) 0);
                writer.Write(data.PKey.ToByteArray());
                SerializeString(data.Misc, writer);
            }
            else
            {
                writer.Write((Int16)data.Records.Count);
                writer.Write(data.PKey.ToByteArray());
                foreach (IVRRecord record in data.Records)
                {
                    // Each record is written by IVRStateBinaryFormatter with no separator and read
                    // back by its Deserialize, once per counted record.
                    IVRStateBinaryFormatter.Serialize((IVRRecord)record, writer);
                }
                SerializeString(data.Misc, writer);
            }
        }//SerializeIVRStateData

        /// <summary>
        /// Serialize each of the agent states to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializeEmployeeMultiMediaState(EmployeeMultiMediaStateData data, BinaryWriter writer)
        {
            // Key, then an Int16 count, then each agent state in SerializeAgentState's layout with
            // no type byte, then Misc.
            writer.Write(data.PKey.ToByteArray());
            writer.Write((Int16) data.AgentStates.Count);
            foreach (AgentStateData agentData in data.AgentStates)
            {
                SerializeAgentState(agentData, writer);
            }
            SerializeString(data.Misc, writer);
        }//SerializeEmployeeMultiMediaState

        /// <summary>
        /// Serialize to the <paramref name="writer"/>
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        static void SerializePresence(PresenceData data, BinaryWriter writer)
        {
            // Key then the action byte; only Delta and Refresh carry an item list, so any other
            // action ends the payload after these 17 bytes.
            writer.Write(data.PKey.ToByteArray()); //uniquely identifies the agent in the system
            writer.Write((byte)data.Action); //1 byte
            if (data.Action == PresenceActionTypes.Delta || data.Action == PresenceActionTypes.Refresh)
            {
                // Convert.ToInt16 throws OverflowException above 32767 items rather than wrapping;
                // a null list is sent as a count of 0 and read back as an empty list, not null.
                writer.Write(data.Items == null ? (Int16)0 : Convert.ToInt16(data.Items.Count));//yes, it is possible to serialize none
                if (data.Items != null)
                {
                    foreach (var item in data.Items)
                    {
                        // In a Refresh each item is only its 16-byte key, while in a Delta each
                        // key is followed by one action byte, so three items take 48 bytes in a
                        // Refresh and 51 in a Delta.
                        writer.Write(item.Pkey.ToByteArray()); //uniquely identifies the groups agent is in or if with delta, what changed
                        if (data.Action == PresenceActionTypes.Delta)
                            writer.Write(Convert.ToByte(item.Action)); //1 byte -> Join or Unjoin
                    }//foreach
                }//if there are some items to write!
            }//if Delta
        }//SerializePresence

        static void SerializeEmployeeAdherence(EmployeeAdherenceData data, BinaryWriter writer)
        {
            // A fixed 65-byte payload as the reader takes it: 16 for the key, 1 for the bool, 4
            // for ACDState, 16 each for the two Guids, 4 for TimeEventType and 8 for the ticks.
            writer.Write(data.PKey.ToByteArray()); //employee pKey
            writer.Write(data.IsInAdherence);   //1 byte
            writer.Write(data.ACDState);   //4 byte
            writer.Write(data.ReasonCode.ToByteArray());
            writer.Write(data.TimeEventID.ToByteArray()); //timeeventid that the ootime is associated
            writer.Write(data.TimeEventType);   //4 bytes
            writer.Write(data.ActualStart.Ticks);   //8 bytes
        }//SerializeEmployeeAdherence

        static void SerializeActualEventAdherenceSnapShot(ActualEventAdherenceSnapShotData data, BinaryWriter writer)
        {
            // Key, then an Int16 count, then 36 bytes per event (16 for the Guid, 4 for the type,
            // 8 each for start and end ticks); three events give 16 + 2 + 108 = 126 bytes after
            // the type byte.
            writer.Write(data.PKey.ToByteArray());//agent pkey
            // The list is locked for the count and the enumeration so that another holder of the
            // same lock cannot change it mid-write.
            lock (data.ActualEventList) //lock it bc it is a real list!
            {
                writer.Write((Int16)data.ActualEventList.Count); //number of items comming down!
                foreach (ActualEventAdherenceData actual in data.ActualEventList)
                {
                    writer.Write(actual.TimeEventID.ToByteArray());     //16 bytes
                    writer.Write(actual.TimeEventType); // 4 bytes
                    writer.Write(actual.ActualStart.Ticks);   //8 bytes
                    writer.Write(actual.ActualEnd.Ticks);   //8 bytes
                }//foreach
            }//lock
        }//SerializeActualEventAdherenceSnapShot

        static void SerializeActualEventAdherenceDelta(ActualEventAdherenceDeltaData data, BinaryWriter writer)
        {
            // A fixed 53-byte payload: the 16-byte agent key, one operation byte and a single
            // 36-byte event in the snapshot's per-record layout.
            writer.Write(data.PKey.ToByteArray());  //agent pKey
            writer.Write((byte)data.Operation); //ADD/REMOVE
            //Write out this SINGLE ActualEventAdherenceData
            writer.Write(data.ActualEventRecord.TimeEventID.ToByteArray()); // 16 bytes
            writer.Write(data.ActualEventRecord.TimeEventType); // 4 bytes
            writer.Write(data.ActualEventRecord.ActualStart.Ticks);   //8 bytes
            writer.Write(data.ActualEventRecord.ActualEnd.Ticks);   //8 bytes
        }//SerializeActualEventAdherenceDelta

        static void SerializeOutOfAdherenceSnapShot(OutOfAdherenceSnapShotData data, BinaryWriter writer)
        {
            // Each out-of-adherence entry takes 56 bytes as the reader takes it: 16 for
            // TimeEventID, 4 for TimeEventType, 8 each for Start and End ticks, 4 for ACDState and
            // 16 for ReasonCode.
            writer.Write(data.PKey.ToByteArray()); //agent pkey
            writer.Write((Int16)data.OutOfAdherenceList.Count); //number of items comming down!
            lock (data.OutOfAdherenceList) //lock it bc it is a real list
            {
                foreach (OutOfAdherenceData actual in data.OutOfAdherenceList)
                {
                    writer.Write(actual.TimeEventID.ToByteArray());     //16 bytes
                    writer.Write(actual.TimeEventType); // 4 bytes
                    writer.Write(actual.Start.Ticks);   //8 bytes
                    writer.Write(actual.End.Ticks);   //8 bytes
                    writer.Write(actual.ACDState);
                    writer.Write(actual.ReasonCode.ToByteArray());
                }//foreach
            }//lock
        }//SerializeOutOfAdherenceSnapShot

        static void SerializeOutOfAdherenceDelta(OutOfAdherenceDeltaData data, BinaryWriter writer)
        {
            // Uses the same 56-byte entry layout as the snapshot, so the two read loops are
            // identical and only the leading type byte tells the messages apart.
            writer.Write(data.PKey.ToByteArray());  //agent pKey
            writer.Write((Int16)data.Delta.Count); //number of items comming down!
            lock (data.Delta) // lock it becasue it IS a real list!
            {
                foreach (OutOfAdherenceData ootDelta in data.Delta)
                {
                    writer.Write(ootDelta.TimeEventID.ToByteArray());     //16 bytes
                    writer.Write(ootDelta.TimeEventType); // 4 bytes
                    writer.Write(ootDelta.Start.Ticks);   //8 bytes
                    writer.Write(ootDelta.End.Ticks);   //8 bytes
                    writer.Write(ootDelta.ACDState);
                    writer.Write(ootDelta.ReasonCode.ToByteArray());
                }//foreach
            }//lock
        }//SerializeOutOfAdherenceDelta

        static void SerializeAgentInbox(AgentInboxData data, BinaryWriter writer)
        {
            // The count comes before IsSnapshot, and DeserializeAgentInbox reads both in that
            // order before looping over the items.
            writer.Write(data.PKey.ToByteArray()); //agent pkey
            writer.Write((Int16) data.Items.Count);//how many items coming back!
            writer.Write(data.IsSnapshot); //true or false -- can do a check on items if it is already there but this is better!
            lock (data.Items)
            {
                foreach (AgentInboxItem item in data.Items)
                {
                    // MessageID and State lead each item because the reader passes them to the
                    // AgentInboxItem constructor, whose arguments C# evaluates left to right, the
                    // string first and the state byte second.
                    SerializeString(item.MessageID, writer);
                    writer.Write((byte)item.State); //what the state of this message is
                    writer.Write(item.QueueID.ToByteArray()); //what queue this was on
                    writer.Write(item.TimeOfferedToSystem.Ticks);//time first ACD message was hit
                    writer.Write(item.TimeOfferedToQueue.Ticks); //time it was queued, every time it is offered to queue
                    writer.Write(item.TimeOfferedToAgent.Ticks); //time it was offered to the agent (only current!)
                    writer.Write(item.TimeOfLastAgentResponse.Ticks); //what it says
                    writer.Write(item.TimeOfLastCustomerResponse.Ticks);//what it says
                    SerializeString(item.CollectedInfo, writer);        //what it says
                    SerializeString(item.FromAddress, writer);          //what it says
                    SerializeString(item.FromName, writer);             
                    SerializeString(item.ToAddress, writer);
                    SerializeString(item.ToName, writer);
                    // The reader takes TransferCount as an Int32.
                    writer.Write(item.TransferCount);
                    SerializeString(item.Subject, writer);
                    SerializeString(item.ClientInfo, writer);
                    writer.Write(item.TimeOfLastTransition.Ticks);
                    writer.Write(item.TimeEstablishedByAgent.Ticks);
                    SerializeString(item.MediaSpecificInfo, writer);
                    writer.Write(item.ClassCodeRequired);
                    writer.Write(item.Native);
                    // The UI state set ends each item; its own one-byte count tells the reader how
                    // many action bytes follow.
                    SerializeUiState(item.UiState, writer);
                }//foreach
            }//lock on data items
        }//SerializeAgentInbox

        static void SerializeEmployeeShiftDay(EmployeeShiftDay data, BinaryWriter writer)
        {
            // A fixed 52-byte payload: the 16-byte key, two 8-byte tick values and five Int32
            // counts as the reader takes them.
            writer.Write(data.PKey.ToByteArray()); //agent pkey
            writer.Write(data.Login.Ticks);
            writer.Write(data.Logout.Ticks);
            writer.Write(data.ACDCountChat);
            writer.Write(data.ACDCountEmail);
            writer.Write(data.ACDCountOpenMedia);
            writer.Write(data.ACDCountSMS);
            writer.Write(data.ACDCountVoice);
        }

        static void SerializeUiState(HashSet<AgentInboxUiAction> uiState, BinaryWriter writer)
        {
            // The count is stored in one byte and each action as one byte, so this layout holds up
            // to 255 actions whose enum values fit in a byte.
            writer.Write((byte) uiState.Count);
            foreach (AgentInboxUiAction action in uiState)
                writer.Write((byte)action);
        }//SerializeUiState

        #region Deserialize methods
        /// <summary>
        /// Reads through an object initializer, and C# runs initializer assignments in textual
        /// order, so the order of these lines is the wire order and must mirror SerializeAgentShift
        /// exactly.
        /// </summary>
        static AgentShiftData DeserializeAgentShiftState(BinaryReader reader)
        {
            // The key is read first because the constructor takes it before any initializer
            // assignment runs.
            return new AgentShiftData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                LoginTime = new DateTime(reader.ReadInt64())
                ,LogoutTime = new DateTime(reader.ReadInt64())
                ,ACDCount = reader.ReadInt16()
                ,ACDDuration = DeserializeTimeSpan(reader)
                ,HoldACDCount = reader.ReadInt16()
                ,HoldACDDuration = DeserializeTimeSpan(reader)
                ,HoldNonACDCount = reader.ReadInt16()
                ,HoldNonACDDuration = DeserializeTimeSpan(reader)
                ,HoldOutCount = reader.ReadInt16()
                ,HoldOutDuration = DeserializeTimeSpan(reader)
                ,MKBCount = reader.ReadInt16()
                ,MKBDuration = DeserializeTimeSpan(reader)
                ,NonACDCount = reader.ReadInt16()
                ,NonACDDuration = DeserializeTimeSpan(reader)
                ,OutCount = reader.ReadInt16()
                ,OutDuration = DeserializeTimeSpan(reader)
                ,ShiftDuration = DeserializeTimeSpan(reader)
                ,ShortACDCount = reader.ReadInt16()
                ,WTDuration = DeserializeTimeSpan(reader)
                ,DNDDuration = DeserializeTimeSpan(reader)
                ,DNDCount = reader.ReadInt16()
                ,IsOnSecondaryMedia = reader.ReadBoolean()
                ,Occupancy = DeserializeTimeSpan(reader)
                ,ExternalACDCount = reader.ReadInt16()
                ,ExternalACDDuration = DeserializeTimeSpan(reader)
                ,ExternalNonACDCount = reader.ReadInt16()
                ,ExternalNonACDDuration = DeserializeTimeSpan(reader)
                ,ExternalOutboundCount = reader.ReadInt16()
                ,ExternalOutboundDuration = DeserializeTimeSpan(reader)
                ,LoggedInNotPresentDuration = DeserializeTimeSpan(reader)
                ,AvgACDDuration = DeserializeTimeSpan(reader)
                ,AvailableState = reader.ReadSByte()
                ,EventState = reader.ReadSByte()
                ,EventStartedAt = new DateTime(reader.ReadInt64())
                ,IfMakeBusyThisIsTheReason = reader.ReadSByte()
                ,Misc = DeserializeString(reader)
            };
        }//DeserializeAgentShiftState

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static AgentStateData DeserializeAgentState(BinaryReader reader)
        {
            // The initializer covers the fields up to AvailableToRouteTo; the rest are read by
            // separate statements after the call-ID string, keeping the sequence of
            // SerializeAgentState.
            AgentStateData result = new AgentStateData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                Extension = DeserializeString(reader)
                ,Path = new Guid(reader.ReadBytes(GUID_SIZE))
                ,AvailableState = reader.ReadSByte()
                ,EventStartedAt = new DateTime(reader.ReadInt64())
                ,EventState = reader.ReadSByte()
                ,ReasonCodeIfMakeBusyOrDnd = new Guid(reader.ReadBytes(GUID_SIZE))
                ,IsOnSecondaryMedia = reader.ReadBoolean()
                ,IsExternal = reader.ReadBoolean()
                ,CallerName = DeserializeString(reader)
                ,CallerNumber = DeserializeString(reader)
                ,CollectedDigits = DeserializeString(reader)
                ,DialedDigits = DeserializeString(reader)
                ,Misc = DeserializeString(reader)
                ,InService = reader.ReadBoolean()
                ,IsTollFraud = reader.ReadBoolean()
                ,CallEstablishedOn = new DateTime(reader.ReadInt64())
                ,Rate = new Guid(reader.ReadBytes(GUID_SIZE)),
                ClassificationCodeEntered = reader.ReadBoolean(),
                AvailableToRouteTo = reader.ReadBoolean()
            };

            // ReadString matches the BinaryWriter.Write(string) call on the writer side, not the
            // UInt16-prefixed format of DeserializeString.
            string contents = reader.ReadString();
            result.CurrentCallGlobalCallID = new List<string>();
            // Splitting "a1~b2~" yields "a1", "b2" and an empty trailing piece; the IsNullOrEmpty
            // check drops that piece and any other empty one, so "" gives an empty list.
            foreach(string id in contents.Split(new []{'~'}))
            {
                if(!string.IsNullOrEmpty(id))
                    result.CurrentCallGlobalCallID.Add(id);
            }//

            result.WorkTimerCount = reader.ReadInt32();
            result.ReasonCodeIsMkb = reader.ReadBoolean();
            result.AgentGroupPresenceCounter = reader.ReadInt32();

            result.AssocExtension = new Guid(reader.ReadBytes(GUID_SIZE));
            result.MakeBusyCode = new Guid(reader.ReadBytes(GUID_SIZE));
            result.SilentMonitorsSupervisors = DeserializeString(reader);
            result.CoacherDN = DeserializeString(reader);
            result.IsSilentMonitored = reader.ReadBoolean();

            return result;
        }//DeserializeAgentState

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static EmployeeStateData DeserializeEmployeeState(BinaryReader reader)
        {
            EmployeeStateData result = new EmployeeStateData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                Extension = DeserializeString(reader)
                ,Path = new Guid(reader.ReadBytes(GUID_SIZE))
                ,AgentID = new Guid(reader.ReadBytes(GUID_SIZE))
                ,AvailableState = reader.ReadSByte()
                ,EventState = reader.ReadSByte()
                ,EventStartedAt = new DateTime(reader.ReadInt64())
                ,ReasonCodeIfMakeBusyOrDnd = new Guid(reader.ReadBytes(GUID_SIZE))
                ,IsOnSecondaryMedia = reader.ReadBoolean()
                ,CallerName = DeserializeString(reader)
                ,CallerNumber = DeserializeString(reader)
                ,CollectedDigits = DeserializeString(reader)
                ,DialedDigits = DeserializeString(reader)
                ,Misc = DeserializeString(reader)
                ,IsTollFraud = reader.ReadBoolean()
                ,CallEstablishedOn = new DateTime(reader.ReadInt64())
                ,Rate = new Guid(reader.ReadBytes(GUID_SIZE))
            };
            string guids = reader.ReadString();
            result.GroupsPresentIn = new List<Guid>();
            // Splitting on '|' leaves an empty trailing piece that the check below skips; new
            // Guid(string) throws FormatException for any other piece that is not a valid Guid
            // string.
            foreach(string guid in guids.Split(new[]{'|'}))
            {
                if(!string.IsNullOrEmpty(guid))
                    result.GroupsPresentIn.Add(new Guid(guid));
            }//foreach
            result.ReasonCodeIsMkb = reader.ReadBoolean();
            result.OverridingAgentNodeFamily = reader.ReadInt32();
            return result;
        }//DeserializeEmployeeState

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static ConcurrentAgentStateData DeserializeConcurrentAgents(BinaryReader reader)
        {
            // The three strings are read with ReadString to match the writer's direct
            // BinaryWriter.Write(string) calls, while the counts are Int32 and the flags bools.
            return new ConcurrentAgentStateData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                ActiveVoiceAgentLogins = reader.ReadInt32(),
                MaximumVoiceAgentLogins = reader.ReadInt32(),
                ActiveMultimediaAgentLogins = reader.ReadInt32(),
                MaximumMultimediaAgentLogins = reader.ReadInt32(),
                BlockedVoiceAgents = reader.ReadString(),
                BlockedMultimediaAgents = reader.ReadString(),
                BlockedEmployeeCount = reader.ReadInt32(),
                IsVoiceLicenseAvailable = reader.ReadBoolean(),
                IsMultimediaLicenseAvailable = reader.ReadBoolean(),
                InVoiceAlarmState = reader.ReadBoolean(),
                InMultimediaAlarmState = reader.ReadBoolean(),
                LastAlarmUpdate = reader.ReadString()
            };
        }//DeserializeConcurrentAgents
    
        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static ExtensionStateData DeserializeExtensionState(BinaryReader reader)
        {
            return new ExtensionStateData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                Reporting = new Guid(reader.ReadBytes(GUID_SIZE))
                ,Path = new Guid(reader.ReadBytes(GUID_SIZE))
                ,AvailableState = reader.ReadSByte()
                ,EventState = reader.ReadSByte()
                ,EventStartedAt = new DateTime(reader.ReadInt64())
                ,ReasonCodeIfMakeBusyOrDnd = new Guid(reader.ReadBytes(GUID_SIZE))
                ,CallerName = DeserializeString(reader)
                ,CallerNumber = DeserializeString(reader)
                ,CollectedDigits = DeserializeString(reader)
                ,DialedDigits = DeserializeString(reader)
                ,InService = reader.ReadBoolean()
                , IsExternal = reader.ReadBoolean()
                , Misc = DeserializeString(reader)
                , IsTollFraud = reader.ReadBoolean()
                , CallEstablishedOn = new DateTime(reader.ReadInt64())
                , Rate = new Guid(reader.ReadBytes(GUID_SIZE))
                , ExecutingCallflowName = DeserializeString(reader)
                , ExecutingActivityName = DeserializeString(reader)
                , PhoneDisplay = DeserializeString(reader)
                , PhoneState = DeserializeString(reader)
                , HuntGroupDialable = DeserializeString(reader)
                , ANI = DeserializeString(reader)
                , DTMF = DeserializeString(reader)
                , Redirection = DeserializeString(reader)
                , DNIS = DeserializeString(reader)
                ,IsOnSecondaryMedia = reader.ReadBoolean()
                ,IsQueueMember = reader.ReadBoolean()
                ,GlobalCallID = DeserializeString(reader)
            };
        }//DeserializeExtensionState

        private static ExtensionNowData DeserializeExtensionNow(BinaryReader reader)
        {
            // ContactsPerHour is read as a float and UnavailablePercent as an Int32; the external
            // counts come as a block of three before their three durations, as written.
            return new ExtensionNowData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                ACDCount = reader.ReadInt16()
                ,ShortACDCount = reader.ReadInt16()
                , ACDDuration = DeserializeTimeSpan(reader)
                , NonACDCount = reader.ReadInt16()
                , NonACDDuration = DeserializeTimeSpan(reader)
                , ACDHoldCount = reader.ReadInt16()
                , ACDHoldDuration = DeserializeTimeSpan(reader)
                , NonACDHoldCount = reader.ReadInt16()
                , NonACDHoldDuration = DeserializeTimeSpan(reader)
                , OutboundCount = reader.ReadInt16()
                , OutboundDuration = DeserializeTimeSpan(reader)
                , OutHoldCount = reader.ReadInt16()
                , OutHoldDuration = DeserializeTimeSpan(reader)
                , DNDCount = reader.ReadInt16()
                , DNDDuration = DeserializeTimeSpan(reader)
                , OnFailover = reader.ReadBoolean()
                , NotPresentTime = DeserializeTimeSpan(reader)
                , Occupancy = DeserializeTimeSpan(reader)
                , ContactsPerHour = reader.ReadSingle()
                , AvgHandleTime = DeserializeTimeSpan(reader)
                , UnavailablePercent = reader.ReadInt32()
                , LastEventReceived = new DateTime(reader.ReadInt64())
                , Misc = DeserializeString(reader)
                , BaseExtension = DeserializeString(reader)
                , FirstContactReceived = new DateTime(reader.ReadInt64())
                , ExternalACDCount = reader.ReadInt16()
                , ExternalNonACDCount = reader.ReadInt16()
                , ExternalOutboundCount = reader.ReadInt16()
                , ExternalACDDuration = DeserializeTimeSpan(reader)
                , ExternalNonACDDuration = DeserializeTimeSpan(reader)
                , ExternalOutboundDuration = DeserializeTimeSpan(reader)
            };
        }//DeserializeExtensionNow

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static MultiMediaEmployeeData DeserializeMultiMediaEmployeeState(BinaryReader reader)
        {
            throw new NotImplementedException("NOT IMPLEMENTED");
        }//DeserializeMultiMediaEmployeeState

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static QueueByPeriodStateData DeserializeQueueByPeriod(BinaryReader reader)
        {
            // Reads the shared period fields, then four Int16 percentages, Misc, the internal and
            // external counts with their Int32 durations, the three TT totals and finally the
            // interval ticks.
            return new QueueByPeriodStateData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                AnswerPercentage = reader.ReadSByte()
                ,AnswerCount = reader.ReadInt16()
                ,AvgTTAbandon = DeserializeTimeSpan(reader)
                ,AvgTTAnswer = DeserializeTimeSpan(reader)
                ,AvgTTInterflow = DeserializeTimeSpan(reader)
                ,InterflowCount = reader.ReadInt16()
                ,Interval = reader.ReadSByte()
                ,RequeueCount = reader.ReadInt16()
                ,ServiceCount = reader.ReadInt16()
                ,ShortAbandonCount = reader.ReadInt16()
                ,AbandonCount = reader.ReadInt16()
                ,TotalTalk = DeserializeTimeSpan(reader)
                , AnswerBy1Count = reader.ReadInt16()
                ,AnswerBy2Count = reader.ReadInt16()
                , AnswerBy3Count = reader.ReadInt16()
                , AnswerBy4Count = reader.ReadInt16()
                , AverageTalkTime = DeserializeTimeSpan(reader)
                , TotalWorktimer = DeserializeTimeSpan(reader)
                , TotalMakeBusy = DeserializeTimeSpan(reader)
                , TotalOccupancy = DeserializeTimeSpan(reader)
                , AnswerBy1Percent = reader.ReadInt16()
                , AnswerBy2Percent = reader.ReadInt16()
                , AnswerBy3Percent = reader.ReadInt16()
                , AnswerBy4Percent = reader.ReadInt16()
                , Misc = DeserializeString(reader)
                , InternalACDCount = reader.ReadInt16()
                ,ExternalACDCount = reader.ReadInt16()
                ,InternalACDDuration = reader.ReadInt32()
                ,ExternalACDDuration = reader.ReadInt32()
                ,TotalTTAbd = DeserializeTimeSpan(reader)
                ,TotalTTAns = DeserializeTimeSpan(reader)
                ,TotalTTInt = DeserializeTimeSpan(reader)
                ,IntervalTime = new DateTime(reader.ReadInt64())
            };
        }//DeserializeQueueByPeriod

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static QueueGroupByPeriodStateData DeserializeQueueGroupByPeriod(BinaryReader reader)
        {
            // Stops after TotalOccupancy and Misc, matching the shorter
            // SerializeQueueGroupByPeriod layout.
            return new QueueGroupByPeriodStateData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                AnswerPercentage = reader.ReadSByte()
                , AnswerCount = reader.ReadInt16()
                , AvgTTAbandon = DeserializeTimeSpan(reader)
                , AvgTTAnswer = DeserializeTimeSpan(reader)
                , AvgTTInterflow = DeserializeTimeSpan(reader)
                , InterflowCount = reader.ReadInt16()
                , Interval = reader.ReadSByte()
                , RequeueCount = reader.ReadInt16()
                , ServiceCount = reader.ReadInt16()
                , ShortAbandonCount = reader.ReadInt16()
                , AbandonCount = reader.ReadInt16()
                , TotalTalk = DeserializeTimeSpan(reader)
                , AnswerBy1Count = reader.ReadInt16()
                , AnswerBy2Count = reader.ReadInt16()
                , AnswerBy3Count = reader.ReadInt16()
                , AnswerBy4Count = reader.ReadInt16()
                , AverageTalkTime = DeserializeTimeSpan(reader)
                , TotalWorktimer = DeserializeTimeSpan(reader)
                , TotalMakeBusy = DeserializeTimeSpan(reader)
                , TotalOccupancy = DeserializeTimeSpan(reader)
                , Misc = DeserializeString(reader)
            };
        }//DeserializeQueueGroupByPeriod

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static QueueGroupNowData DeserializeQueueGroupNow(BinaryReader reader)
        {
            // LW is the only Int32 among the agent counts, and DND is read after Unavailable as a
            // bool.
            return new QueueGroupNowData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                AvailableAgents = reader.ReadInt16()
                , ACD = reader.ReadInt16()
                , CW = reader.ReadInt16()
                , Idle = reader.ReadInt16()
                , LW = reader.ReadInt32()
                , NonACD = reader.ReadInt16()
                , Out = reader.ReadInt16()
                , State = reader.ReadSByte()
                , Unavailable = reader.ReadInt16()
                , DND = reader.ReadBoolean()
                , EstimatedWaitTime = DeserializeTimeSpan(reader)
                , Misc = DeserializeString(reader)
            };
        }//DeserializeQueueGroupNow

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static QueueNowData DeserializeQueueNow(BinaryReader reader)
        {
            // The key is read outside the try, so a stream too short for the key still throws to
            // the caller.
            QueueNowData result = new QueueNowData(new Guid(reader.ReadBytes(GUID_SIZE)));
            // Any exception while reading the remaining fields is caught and the partly filled
            // object is returned, with unread fields keeping whatever the constructor set and the
            // reader left wherever the failure happened.
            try
            {
                result.AvailableAgents = reader.ReadInt16();
                result.ACD = reader.ReadInt16();
                result.CW = reader.ReadInt16();
                result.Idle = reader.ReadInt16();
                result.LW = reader.ReadInt32();
                result.NonACD = reader.ReadInt16();
                result.Out = reader.ReadInt16();
                result.State = reader.ReadSByte();
                result.Unavailable = reader.ReadInt16();
                result.LoggedOut = reader.ReadInt16();
                result.PresentNotOnThisQueue = reader.ReadInt16();
                result.Associated = reader.ReadInt16();
                result.InService = reader.ReadBoolean();
                result.DND = reader.ReadBoolean();
                result.EstimatedWaitTime = DeserializeTimeSpan(reader);
                result.LastQueueUpdateReceived = reader.ReadInt32();
                result.Misc = DeserializeString(reader);
                result.LastCWUpdateTime = new DateTime(reader.ReadInt64());
                result.LWStartedTime = new DateTime(reader.ReadInt64());
                result.LWStartedTimeMediaServerId = new Guid(reader.ReadBytes(GUID_SIZE));
            }
            catch (Exception)
            {
            }
            return result;
        }//DeserializeQueueNow

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static QueueTotalsData DeserializeQueueTotals(BinaryReader reader)
        {
            // Reads the values in the writer's order: percentages through ReadSByte, the call
            // totals through ReadInt32 and most other counts through ReadInt16.
            return new QueueTotalsData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                AbandonedCalls = reader.ReadInt32()
                ,AnsweredCalls = reader.ReadInt32()
                ,AnsweredByGroup1 = reader.ReadSByte()
                ,AnsweredByGroup2 = reader.ReadSByte()
                ,AnsweredByGroup3 = reader.ReadSByte()
                ,AnsweredByGroup4 = reader.ReadSByte()
                ,AnsweredPercentage = reader.ReadSByte()
                ,AverageTalkTime = DeserializeTimeSpan(reader)
                ,AverageTimeToAbandon = DeserializeTimeSpan(reader)
                ,AverageTimeToAnswer = DeserializeTimeSpan(reader)
                ,CurrentUnavailable = reader.ReadInt16()
                ,InterFlowedCalls = reader.ReadInt32()
                ,RequeudedCalls = reader.ReadInt32()
                ,ServicePercentage = reader.ReadSByte()
                ,TotalTalk = DeserializeTimeSpan(reader)
                ,TotalUnavailable = reader.ReadInt16()
                ,LastHourOffered = reader.ReadInt16()
                ,LastHourTimeToAnswer = DeserializeTimeSpan(reader)
                ,LastHourAnsweredPercentage = reader.ReadSByte()
                ,LastHourTSF = reader.ReadInt16()
                ,LastHourAnsweredCalls = reader.ReadInt16()
                ,LastHourAbandoned = reader.ReadInt16()
                ,LastHourInterFlowed = reader.ReadInt16()
                ,LastHourUnavailable = reader.ReadInt16()
                ,LastHourTalkTime = reader.ReadInt16()
                ,Last15MinutesOffered = reader.ReadInt16()
                ,Last15MinutesTimeToAnswer = DeserializeTimeSpan(reader)
                ,Last15MinutesAnseredPerentage = reader.ReadSByte()
                ,Last15MinutesTSF = reader.ReadInt16()
                ,Last15MinutesAnswered = reader.ReadInt16()
                ,Last15MinutesAbandoned = reader.ReadInt16()
                ,Last15MinutesInterFlowed = reader.ReadInt16()
                ,Last15MinutesUnavailable = reader.ReadInt16()
                ,Last15MinutesTalkTime = reader.ReadInt16()
                ,TotalAbandonedPercentage = reader.ReadSByte()
                ,LastHourAbandonedPercentage = reader.ReadSByte()
                ,Last15MinutesAbandonedPercentage = reader.ReadSByte()
                ,TotalMakeBusy = DeserializeTimeSpan(reader)
                ,TotalWorktimer = DeserializeTimeSpan(reader)
                ,TotalOccupancy = DeserializeTimeSpan(reader)
                ,AnsweredByGroup1Count = reader.ReadInt16()
                ,AnsweredByGroup2Count = reader.ReadInt16()
                ,AnsweredByGroup3Count = reader.ReadInt16()
                ,AnsweredByGroup4Count = reader.ReadInt16()
                ,LastHourAvgTimeToAnswer = DeserializeTimeSpan(reader)
                ,Last15MinutesAvgTimeToAnswer = DeserializeTimeSpan(reader)
                ,DialOutOfQueueCalls = reader.ReadInt32()
                ,Misc = DeserializeString(reader)
                ,TotalTTAns = DeserializeTimeSpan(reader)
                ,TotalTTAbd = DeserializeTimeSpan(reader)
                , InternalACDCount = reader.ReadInt16()
                , InternalACDDuration = DeserializeTimeSpan(reader)
                , ExternalACDCount = reader.ReadInt16()
                , ExternalACDDuration = DeserializeTimeSpan(reader)
                , ServiceCount = reader.ReadInt16()
                , LastHourInternalACDCount = reader.ReadInt16()
                , LastHourInternalACDDuration = DeserializeTimeSpan(reader)
                , LastHourExternalACDCount = reader.ReadInt16()
                , LastHourExternalACDDuration = DeserializeTimeSpan(reader)
                , LastHourServiceCount = reader.ReadInt16()
                , Last15MinutesInternalACDCount = reader.ReadInt16()
                , Last15MinutesInternalACDDuration = DeserializeTimeSpan(reader)
                , Last15MinutesExternalACDCount = reader.ReadInt16()
                , Last15MinutesExternalACDDuration = DeserializeTimeSpan(reader)
                , Last15MinutesServiceCount = reader.ReadInt16()
            };
        }//DeserializeQueueTotals

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static AgentGroupData DeserializeAgentGroup(BinaryReader reader)
        {
            // Mirrors SerializeAgentGroup field by field; each count is two bytes and each
            // duration four.
            return new AgentGroupData(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                ACDCount = reader.ReadInt16()
                , ACDDuration = DeserializeTimeSpan(reader)
                , DNDCount = reader.ReadInt16()
                , DNDDuration = DeserializeTimeSpan(reader)
                , HoldACDCount = reader.ReadInt16()
                , HoldACDDuration = DeserializeTimeSpan(reader)
                , HoldNonACDCount = reader.ReadInt16()
                , HoldNonACDDuration = DeserializeTimeSpan(reader)
                , HoldOutCount = reader.ReadInt16()
                , HoldOutDuration = DeserializeTimeSpan(reader)
                , MkBCount = reader.ReadInt16()
                , MkBDuration = DeserializeTimeSpan(reader)
                , NonACDCount = reader.ReadInt16()
                , NonACDDuration = DeserializeTimeSpan(reader)
                , OutCount = reader.ReadInt16()
                , OutDuration = DeserializeTimeSpan(reader)
                , ShiftDuration = DeserializeTimeSpan(reader)
                , ShortACDCount = reader.ReadInt16()
                , WkTDuration = DeserializeTimeSpan(reader)
                , Occupancy = DeserializeTimeSpan(reader)
                , Misc = DeserializeString(reader)
            };
        }//DeserializeAgentGroup

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static  VisualQueueSnapShotData DeserializeVisualQueueSnapshot(BinaryReader reader)
        {
            // The empty list is passed to the constructor before the loop, and records are added
            // to that same list as they are read.
            List<BaseRecord> records = new List<BaseRecord>();
            VisualQueueSnapShotData result = new VisualQueueSnapShotData(new Guid(reader.ReadBytes(GUID_SIZE)), records);
            // A count of zero or less skips the loop and goes straight to Misc.
            Int16 recordCount = reader.ReadInt16();
            for (int i = 0; i < recordCount; i++)
            {
                CallRecord record = VisualQueueBinaryFormatter.Deserialize(reader, 1);
                records.Add(record);
            }//for loop
            result.Misc = DeserializeString(reader);
            return result;
        }//DeserializeVisualQueueSnapshot

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static VisualQueueDeltaData DeserializeVisualQueueDelta(BinaryReader reader)
        {
            // Reads each entry as the event state byte, the call record, the queue Guid and the
            // Int16 position, the order SerializeVisualQueueDelta writes them.
            List<QueueCallEventArgs> calls = new List<QueueCallEventArgs>();
            VisualQueueDeltaData result = new VisualQueueDeltaData(new Guid(reader.ReadBytes(GUID_SIZE)), calls);
            Int16 recordCount = reader.ReadInt16();
            for (int i = 0; i < recordCount; i++)
            {
                QueueCallEventState eventState = (QueueCallEventState)reader.ReadByte();
                CallRecord record = VisualQueueBinaryFormatter.Deserialize(reader, 1);
                Guid queueId = new Guid(reader.ReadBytes(GUID_SIZE));
                // The Int16 position is widened to int for the QueueCallEventArgs constructor.
                int position = reader.ReadInt16();
                calls.Add(new QueueCallEventArgs(eventState, record, queueId, position));
            }//for loop
            result.Misc = DeserializeString(reader);
            return result;
        }//DeserializeVisualQueueDelta

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static IVRStateData DeserializeIVRStateDelta(BinaryReader reader)
        {
            //overloaded for both IVR snapshot and delta
            var count = reader.ReadInt16();
            
            // The count was read before the key because SerializeIVRStateData writes it first.
            IVRStateData result = new IVRStateData(new Guid(reader.ReadBytes(GUID_SIZE)));

            // A count of zero, as written for a null record list, skips the loop, so only Misc
            // remains to read.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    IVRRecord record = IVRStateBinaryFormatter.Deserialize(reader);
                    result.Records.Add(record);
                }//for loop
            }
            result.Misc = DeserializeString(reader);
            return result;
        }//DeserializeIVRStateDelta

        /// <summary>
        /// De-Serialize each of the agent states from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static EmployeeMultiMediaStateData DeserializeEmployeeMultiMediaState(BinaryReader reader)
        {
            // Each element is read with DeserializeAgentState directly, without a type byte,
            // matching the nested writes in SerializeEmployeeMultiMediaState.
            EmployeeMultiMediaStateData result = new EmployeeMultiMediaStateData(new Guid(reader.ReadBytes(GUID_SIZE)));
            Int16 count = reader.ReadInt16();
            for (int i = 0; i < count; i++)
            {
                AgentStateData agentState = DeserializeAgentState(reader);
                result.AgentStates.Add(agentState);
            }//for
            result.Misc = DeserializeString(reader);
            return result;
        }//DeserializeEmployeeMultiMediaState

        /// <summary>
        /// De-Serialize from the <paramref name="reader"/>
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static PresenceData DeserializePresence(BinaryReader reader)
        {
            // Reads the 16-byte key and the action byte; for actions other than Delta and Refresh
            // nothing more is read and items stays null.
            Guid key = new Guid(reader.ReadBytes(GUID_SIZE)); //uniquely identifies the agent in the system
            PresenceActionTypes action = (PresenceActionTypes)reader.ReadByte(); //1 byte
            List<PresenceDataItem> items = null;
            if (action == PresenceActionTypes.Delta || action == PresenceActionTypes.Refresh)
            {
                //now we expect the delta!
                Int32 count = reader.ReadInt16(); //get the count --> a 2 byte value -- yes 0 is possible!
                // Math.Max keeps the List capacity from going negative, which would throw; a
                // negative count also makes the while loop below run zero times.
                items = new List<PresenceDataItem>(System.Math.Max(count, 0)); //ensure in line with count or at least 0 items!
                // 'count-- > 0' runs the body count times: with 2 it tests 2, then 1, and stops
                // when it reaches 0.
                while (count-- > 0)
                {
                    Guid itemkey = new Guid(reader.ReadBytes(GUID_SIZE)); //description above!
                    //Full one we assume all join! so no need to read from the stream!
                    PresenceItemActionTypes actionType = action == PresenceActionTypes.Delta ?
                                    (PresenceItemActionTypes)reader.ReadByte() : //1 byte
                                    PresenceItemActionTypes.Join;
                    items.Add(new PresenceDataItem(itemkey, actionType)); //create the instance
                }
            }//if Delta
            // For actions without a list, the PresenceData is built with null items.
            return new PresenceData(key, action, items);
        }//DeserializePresence

        private static EmployeeAdherenceData DeserializeEmployeeAdherence(BinaryReader reader)
        {
            // Reads the fixed 65-byte layout written by SerializeEmployeeAdherence.
            return new EmployeeAdherenceData(new Guid(reader.ReadBytes(GUID_SIZE))) //the pKey
            {
                IsInAdherence = reader.ReadBoolean(),
                ACDState = reader.ReadInt32(),
                ReasonCode = new Guid(reader.ReadBytes(GUID_SIZE)),
                TimeEventID = new Guid(reader.ReadBytes(GUID_SIZE)),
                TimeEventType = reader.ReadInt32(),
                ActualStart = new DateTime(reader.ReadInt64())
            };
        }//DeserializeEmployeeAdherence

        private static ActualEventAdherenceSnapShotData DeserializeActualEventAdherenceSnapShot(BinaryReader reader)
        {
            // As with the visual queue snapshot, the list is handed to the constructor and then
            // filled with one 36-byte entry per counted record; no Misc string follows the
            // entries.
            var list = new List<ActualEventAdherenceData>();
            ActualEventAdherenceSnapShotData result = new ActualEventAdherenceSnapShotData(new Guid(reader.ReadBytes(GUID_SIZE)), list);
            Int16 recordCount = reader.ReadInt16(); //get the count
            for (int i = 0; i < recordCount; i++)
            {
                ActualEventAdherenceData data = new ActualEventAdherenceData()
                {
                    TimeEventID = new Guid(reader.ReadBytes(GUID_SIZE)) //the pKey
                    , TimeEventType = reader.ReadInt32()
                    , ActualStart = new DateTime(reader.ReadInt64())
                    , ActualEnd = new DateTime(reader.ReadInt64())
                };
                list.Add(data);
            }//for
            return result;
        }//DeserializeActualEventAdherenceSnapShot

        private static ActualEventAdherenceDeltaData DeserializeActualEventAdherenceDelta(BinaryReader reader)
        {
            // Locals are read in statement order, key, operation byte, then the 36-byte event, and
            // the result is built only after all of them have been read.
            Guid agentPKey = new Guid(reader.ReadBytes(GUID_SIZE));
            AdherenceRecordsOperation operation = (AdherenceRecordsOperation)reader.ReadByte();
            ActualEventAdherenceData record = new ActualEventAdherenceData()
                {
                    TimeEventID = new Guid(reader.ReadBytes(GUID_SIZE)) //the pKey
                    , TimeEventType = reader.ReadInt32()
                    , ActualStart = new DateTime(reader.ReadInt64())
                    , ActualEnd = new DateTime(reader.ReadInt64())
                };
            return new ActualEventAdherenceDeltaData(agentPKey, operation, record);
        }// DeserializeActualEventAdherenceDelta

        /// <summary>
        /// Reads the key, an Int16 count and that many 56-byte entries, with no trailing Misc
        /// string.
        /// </summary>
        private static OutOfAdherenceSnapShotData DeserializeOutOfAdherenceSnapShot(BinaryReader reader)
        {
            var list = new List<OutOfAdherenceData>();
            OutOfAdherenceSnapShotData result = new OutOfAdherenceSnapShotData(new Guid(reader.ReadBytes(GUID_SIZE)), list);
            Int16 recordCount = reader.ReadInt16(); //take the count
            for (int i = 0; i < recordCount; i++)
            {
                OutOfAdherenceData actual = new OutOfAdherenceData()
                {
                    TimeEventID = new Guid(reader.ReadBytes(GUID_SIZE)) //the pKey
                    , TimeEventType = reader.ReadInt32()
                    , Start = new DateTime(reader.ReadInt64())
                    , End = new DateTime(reader.ReadInt64())
                    , ACDState = reader.ReadInt32()
                    , ReasonCode = new Guid(reader.ReadBytes(GUID_SIZE))
                };
                list.Add(actual);
            }//for
            return result;
        }//DeserializeOutOfAdherenceSnapShot

        /// <summary>
        /// Same entry layout and loop as the out-of-adherence snapshot; only the result type
        /// differs.
        /// </summary>
        private static OutOfAdherenceDeltaData DeserializeOutOfAdherenceDelta(BinaryReader reader)
        {
            var list = new List<OutOfAdherenceData>();
            OutOfAdherenceDeltaData result = new OutOfAdherenceDeltaData(new Guid(reader.ReadBytes(GUID_SIZE)), list);
            Int16 recordCount = reader.ReadInt16();
            for (int i = 0; i < recordCount; i++)
            {
                OutOfAdherenceData actual = new OutOfAdherenceData()
                {
                    TimeEventID = new Guid(reader.ReadBytes(GUID_SIZE)) //the pKey
                    , TimeEventType = reader.ReadInt32()
                    , Start = new DateTime(reader.ReadInt64())
                    , End = new DateTime(reader.ReadInt64())
                    , ACDState = reader.ReadInt32()
                    , ReasonCode = new Guid(reader.ReadBytes(GUID_SIZE))
                };
                list.Add(actual);
            }//
            return result;
        }//DeserializeOutOfAdherenceDelta

        private static AgentInboxData DeserializeAgentInbox(BinaryReader reader)
        {
            var items = new List<IAgentInboxItem>();
            // The count and IsSnapshot are both read before the loop, in the order
            // SerializeAgentInbox wrote them.
            AgentInboxData result = new AgentInboxData(new Guid(reader.ReadBytes(GUID_SIZE)), items);
            Int16 recordCount = reader.ReadInt16();
            result.IsSnapshot = reader.ReadBoolean();
            for (int i = 0; i < recordCount; i++)
            {
                AgentInboxItem item = new AgentInboxItem(DeserializeString(reader), (InboxItemState)reader.ReadByte())
                {
                    QueueID = new Guid(reader.ReadBytes(GUID_SIZE)),
                    TimeOfferedToSystem = new DateTime(reader.ReadInt64()),
                    TimeOfferedToQueue = new DateTime(reader.ReadInt64()),
                    TimeOfferedToAgent = new DateTime(reader.ReadInt64()),
                    TimeOfLastAgentResponse = new DateTime(reader.ReadInt64()),
                    TimeOfLastCustomerResponse = new DateTime(reader.ReadInt64()),
                    CollectedInfo = DeserializeString(reader),
                    FromAddress = DeserializeString(reader),
                    FromName = DeserializeString(reader),
                    ToAddress = DeserializeString(reader),
                    ToName = DeserializeString(reader),
                    TransferCount = reader.ReadInt32(),
                    Subject = DeserializeString(reader),
                    ClientInfo = DeserializeString(reader),
                    TimeOfLastTransition = new DateTime(reader.ReadInt64()),
                    TimeEstablishedByAgent = new DateTime(reader.ReadInt64()),
                    MediaSpecificInfo = DeserializeString(reader),
                    ClassCodeRequired = reader.ReadBoolean(),
                    Native = reader.ReadBoolean(),
                    UiState = DeserializeUiState(reader)
                };
                // Each item is added through result.Items once all its fields, including the UI
                // state set, have been read.
                result.Items.Add(item);
            }//
            return result;
        }//DeserializeAgentInbox

        private static EmployeeShiftDay DeserializeEmployeeShiftDay(BinaryReader reader)
        {
            // Reads the fixed 52-byte layout written by SerializeEmployeeShiftDay.
            return new EmployeeShiftDay(new Guid(reader.ReadBytes(GUID_SIZE)))
            {
                Login = new DateTime(reader.ReadInt64()),
                Logout = new DateTime(reader.ReadInt64()),
                ACDCountChat = reader.ReadInt32(),
                ACDCountEmail = reader.ReadInt32(),
                ACDCountOpenMedia = reader.ReadInt32(),
                ACDCountSMS = reader.ReadInt32(),
                ACDCountVoice = reader.ReadInt32()
            };
        }//DeserializeEmployeeShiftDay

        private static HashSet<AgentInboxUiAction> DeserializeUiState(BinaryReader reader)
        {
            var set = new HashSet<AgentInboxUiAction>();
            // The one-byte count caps the loop at 255 reads; repeated values in the stream
            // collapse, since a HashSet keeps one copy of each.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                byte b = reader.ReadByte();
                set.Add((AgentInboxUiAction)b);
            }//for loop
            return set;
        }//DeserializeUiState
        #endregion Deserialize methods

        #region Helpers
        /// <summary>
        /// Serialize this string
        /// </summary>
        /// <param name="input"></param>
        /// <param name="writer"></param>
        static void SerializeString(string input, BinaryWriter writer)
        {
            // Null and empty both come out as a two-byte zero length, so DeserializeString returns
            // "" for either and null is not preserved.
            if (input != null)
            {
                byte[] mybytes = Encoding.UTF8.GetBytes(input);
                // The length is the UTF-8 byte count, not the character count: "héllo" is 5
                // characters but 6 bytes. checked makes a string over 65,535 bytes throw
                // OverflowException instead of writing a wrapped length.
                writer.Write(checked((UInt16)mybytes.Length));
                writer.Write(mybytes);
            }
            else
            {
                // An Int16 zero and a UInt16 zero are the same two bytes, so DeserializeString's
                // ReadUInt16 sees this as length 0.
                writer.Write((Int16)0);
            }//else
        }//SerializeString

        /// <summary>
        /// De-Serialize and return from the <paramref name="reader"/>, or empty string "" if NO count was reported in the serialized output!
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static string DeserializeString(BinaryReader reader)
        {
            // Reads the two-byte unsigned length SerializeString wrote, which allows up to 65,535
            // bytes of UTF-8.
            UInt16 count = reader.ReadUInt16(); 
            string result = "";
            if (count > 0)
            {
                byte[] mybytes = reader.ReadBytes(count);
                result = System.Text.Encoding.UTF8.GetString(mybytes);
            }
            return result;
        }//DeserializeString

        /// <summary>
        /// Will serialize this timespan as its total seconds in an Int32
        /// </summary>
        /// <param name="input"></param>
        /// <param name="writer"></param>
        static void SerializeTimeSpan(TimeSpan input, BinaryWriter writer)
        {
            // The cast truncates toward zero, so 2.9 seconds becomes 2 and -1.5 becomes -1;
            // checked throws OverflowException for spans beyond Int32's range, roughly 68 years in
            // seconds.
            writer.Write(checked((int)(input.TotalSeconds)));
        }//serializeTime

        /// <summary>
        /// De-Serialize the time as a int32 and convert to a time Span
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static TimeSpan DeserializeTimeSpan(BinaryReader reader)
        {
            // The result is always a whole number of seconds, so a round trip drops any
            // milliseconds: 00:00:02.900 comes back as 00:00:02.
            return TimeSpan.FromSeconds((double)reader.ReadInt32());
        }//DeserializeTime
        #endregion Helpers
    }//RealtimeMessageSerializer
}
