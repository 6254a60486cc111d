/*
 * Turns server messages into a compact binary form and back. Every message starts with a type byte
 * and an Int16 sequence number. The public Serialize and Deserialize switch on that type and hand
 * the rest to a private pair of methods for each message kind, and each pair must write and read
 * the same fields in the same order and widths. Strings travel behind a UInt16 byte-length prefix,
 * dates as Int64 ticks and Guids as 16 raw bytes. A process-wide RecyclableMemoryStreamManager,
 * sized from application settings, backs the pooled-stream form of Serialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.IO;
using jaltaRen.RTStream;
using jaltaRen.Realtime;
using System.Text;
using System.Runtime.CompilerServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.Messages.SipListener;
using Properties = jaltaRen.Framework.ContactCenterManagement.Properties;

namespace jaltaRen.RTStream
{
	public class ServerMessageSerializer
	{
		private ServerMessageSerializer()
		{}

		
		public static SrvrMsg Deserialize(byte[] rawData, int offSet, int size)
		{
			// The stream covers only size bytes from offSet, so reads that run past the slice stop
			// at its end instead of reaching bytes that lie beyond it.
			using(MemoryStream ms = new MemoryStream(rawData, offSet, size))
				using(BinaryReader reader = new BinaryReader(ms))
				    return Deserialize(reader);
		}

        public static SrvrMsg Deserialize(BinaryReader reader)
        {
            SrvrMsg message;

            // The header is consumed here, so each type-specific reader starts right at the body;
            // an Ack, for example, is 3 header bytes followed by 7 body bytes. Casting the byte
            // never fails, and values with no matching case fall through to default.
            SrvrMsgType msgType = (SrvrMsgType)reader.ReadByte();
            short seqNo = reader.ReadInt16();

            switch( msgType )
            {
                case SrvrMsgType.SrvrConnect:
                    message = DeserializeSrvrConnectMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.Ack:
                    message = DeserializeAckMessage(reader, msgType, seqNo);
                    break;
                // These two types have no body; the type byte alone is the whole message.
                case SrvrMsgType.WatchDog:
                case SrvrMsgType.ConfigDataChangedEvent:
                    message = DeserializeGenericSrvrMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.Alarm:
                    message = DeserializeAlarmMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.StreamStats:
                    message = DeserializeStreamStatsMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.ReplayStatus:
                    message = DeserializeReplayStatusMessage(reader, msgType, seqNo);
                    break;
                // All of these share one body layout handled by RealtimeMessageSerializer, and
                // msgType is passed along so the result keeps the exact kind it was sent as.
                case SrvrMsgType.QNowStats:
                case SrvrMsgType.QByPeriodStats:
                case SrvrMsgType.QGroupByPeriodStats:
                case SrvrMsgType.QTotalStats:
                case SrvrMsgType.AgentStats:
                case SrvrMsgType.AgentShiftStats:
                case SrvrMsgType.QGroupNowStats:
                case SrvrMsgType.QGroupTotalStats:
                case SrvrMsgType.ExtnStats:
                case SrvrMsgType.EmployeeStats:
                case SrvrMsgType.AgentGroupStats:
                case SrvrMsgType.VisualQueueSnapshot:
                case SrvrMsgType.VisualQueueDelta:
                case SrvrMsgType.EmployeeMultiMediaStats:
                case SrvrMsgType.Presence:
                case SrvrMsgType.EmployeeAdherence:
                case SrvrMsgType.ActualEventAdherenceSnapShot:
                case SrvrMsgType.ActualEventAdherenceDelta:
                case SrvrMsgType.OutOfAdherenceSnapShot:
                case SrvrMsgType.OutOfAdherenceDelta:
                case SrvrMsgType.CallbackGlobalDelta:
                case SrvrMsgType.AgentInbox:
                case SrvrMsgType.EmployeeShiftDay:
                case SrvrMsgType.ExtensionNow:
                case SrvrMsgType.IVRSnapshot:
                case SrvrMsgType.IVRDelta:
                case SrvrMsgType.ConcurrentAgentsStats:
                    message = DeserializeStatMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.PBXTime:
                    message = DeserializePBXTimeMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.MCC:
                    message = DeserializeMCCMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.SoftphoneServerMessage:
                    message = DeserializeSoftphoneServerMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.ClientCallDetails:
                    message = DeserializeClientCallDetailServerMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.ClientCallAnnotations:
                    message = DeserializeClientCallAnnotationServerMessage(reader, msgType, seqNo);
                    break;
                case SrvrMsgType.SipMessage:
                    message = DeserializeSipMessage(reader, msgType, seqNo);
                    break;
                // An unknown type gives null instead of an exception, and the rest of its body is
                // left unread in the reader.
                default:                    
                    message = null;
                    break;
            }

            return message;
        }

        public static byte[] Serialize(SrvrMsg message)
        {
            // Disposing the writer also closes the MemoryStream, but ToArray still works on a
            // closed MemoryStream, and disposing first makes sure everything written has reached
            // it.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                    Serialize(message, writer);
                return ms.ToArray();
            }
        }

        public static RecyclableMemoryStream SerializeUsingRecylableMemoryStream(SrvrMsg message)
        {
            var recyclableMemoryStreamManager = SingletonRecyclableMemoryStreamManager.Instance;
            // The returned stream comes from the shared pool and belongs to the caller. The writer
            // is never disposed, so the stream stays open with its position just after the last
            // byte written, and disposing the stream hands its buffers back to the manager.
            RecyclableMemoryStream ms = recyclableMemoryStreamManager.GetStream() as RecyclableMemoryStream;

            BinaryWriter writer = new BinaryWriter(ms);
            Serialize(message, writer);
            return ms;
        }

        public static void Serialize(SrvrMsg message, BinaryWriter writer)
        {
            // These two header writes must stay in step with the two reads at the top of
            // Deserialize. Each case below casts by MsgType, so a message whose type byte does not
            // match its class throws InvalidCastException.
            writer.Write((byte)message.MsgType);
            writer.Write(message.SeqNumber);

            switch( message.MsgType )
            {
                case SrvrMsgType.SrvrConnect:
                    SerializeSrvrConnectMessage(writer, (SrvrConnectionAckMsg)message);
                    break;
                case SrvrMsgType.Ack:
                    SerializeAckMessage(writer, (SrvrAckMsg)message);
                    break;
                case SrvrMsgType.WatchDog:
                case SrvrMsgType.ConfigDataChangedEvent:
                    SerializeGenericSrvrMessage(writer, (SrvrGenericMsg)message);
                    break;
                case SrvrMsgType.Alarm:
                    SerializeAlarmMessage(writer, (AlarmMsg)message);
                    break;
                case SrvrMsgType.StreamStats:
                    SerializeStreamStatsMessage(writer, (StreamStatsMsg)message);
                    break;
                case SrvrMsgType.ReplayStatus:
                    SerializeReplayStatusMessage(writer, (SrvrReplayStatusMsg)message);
                    break;
                case SrvrMsgType.QNowStats:
                case SrvrMsgType.QByPeriodStats:
                case SrvrMsgType.QGroupByPeriodStats:
                case SrvrMsgType.QTotalStats:
                case SrvrMsgType.AgentStats:
                case SrvrMsgType.AgentShiftStats:
                case SrvrMsgType.QGroupNowStats:
                case SrvrMsgType.QGroupTotalStats:
                case SrvrMsgType.ExtnStats:
                case SrvrMsgType.EmployeeStats:
                case SrvrMsgType.AgentGroupStats:
                case SrvrMsgType.VisualQueueSnapshot:
                case SrvrMsgType.VisualQueueDelta:
                case SrvrMsgType.EmployeeMultiMediaStats:
                case SrvrMsgType.Presence:
                case SrvrMsgType.EmployeeAdherence:
                case SrvrMsgType.ActualEventAdherenceSnapShot:
                case SrvrMsgType.ActualEventAdherenceDelta:
                case SrvrMsgType.OutOfAdherenceSnapShot:
                case SrvrMsgType.OutOfAdherenceDelta:
                case SrvrMsgType.CallbackGlobalDelta:
                case SrvrMsgType.AgentInbox:
                case SrvrMsgType.EmployeeShiftDay:
                case SrvrMsgType.ExtensionNow:
                case SrvrMsgType.IVRSnapshot:
                case SrvrMsgType.IVRDelta:
                case SrvrMsgType.ConcurrentAgentsStats:
                    SerializeStatMessage(writer, (SrvrStatMsg)message);
                    break;
                case SrvrMsgType.PBXTime:
                    SerializePBXTimeMessage(writer, (PBXTimeMsg)message);
                    break;
                case SrvrMsgType.MCC:
                    SerializeMCCMessage(writer, (MCCSrvrMsg)message);
                    break;
                case SrvrMsgType.SoftphoneServerMessage:
                    SerializeSoftphoneServerMessage(writer, (SoftphoneServerMsg)message);
                    break;
                case SrvrMsgType.ClientCallDetails:
                    SerializeClientCallDetailServerMessage(writer, (ClientCallDetailsServerMsg)message);
                    break;
                case SrvrMsgType.ClientCallAnnotations:
                    SerializeClientCallAnnotationServerMessage(writer, (ClientCallAnnotationsServerMsg)message);
                    break;
                case SrvrMsgType.SipMessage:
                    SerializeSipMessage(writer, (SipServerMessage)message);
                    break;
                default:
                    // Unlike Deserialize, an unknown type throws here, and by then the header
                    // bytes have already gone to the writer.
                    throw new ApplicationException("Unknown Server Message Type");
            }
        }


        #region SrvrConnect

        private static void SerializeSrvrConnectMessage(BinaryWriter writer, SrvrConnectionAckMsg message)
        {
            // The body is a single Boolean byte.
            writer.Write(message.Accepted);
        }

        private static SrvrConnectionAckMsg DeserializeSrvrConnectMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            bool result = reader.ReadBoolean();

            return new SrvrConnectionAckMsg(seqNo, result);
        }

        #endregion

        #region Srvr Ack

        private static void SerializeAckMessage(BinaryWriter writer, SrvrAckMsg message)
        {
            // Body layout is an Int16 tag, one byte for the result-code type, then an Int32 code,
            // matching the short and int properties of SrvrAckMsg and the reads in
            // DeserializeAckMessage.
            writer.Write(message.ClientMsgTag);
            writer.Write((byte)message.RCType);
            writer.Write(message.RC);
        }

        private static SrvrAckMsg DeserializeAckMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            short clientMsgTag = reader.ReadInt16();
            RealtimeRCType rcType = (RealtimeRCType)reader.ReadByte();
            int rc = reader.ReadInt32();

            return new SrvrAckMsg(seqNo, clientMsgTag, rcType, rc);
        }

        #endregion

        #region Generic Srvr Msg

        /// <summary>
        /// Writes nothing, because the type byte and sequence number already written make up the
        /// whole message.
        /// </summary>
        private static void SerializeGenericSrvrMessage(BinaryWriter writer, SrvrGenericMsg message)
        {
        }

        private static SrvrGenericMsg DeserializeGenericSrvrMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            return new SrvrGenericMsg(seqNo, type);
        }


        #endregion

        #region Alarm Msg

        private static void SerializeAlarmMessage(BinaryWriter writer, AlarmMsg message)
        {
            // The reader takes 2 bytes for Node and 4 for Flags, so these properties must write
            // exactly those widths.
            writer.Write(message.Node);
            writer.Write(message.Flags);
        }

        private static AlarmMsg DeserializeAlarmMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            short node = reader.ReadInt16();
            uint flags = reader.ReadUInt32();

            return new AlarmMsg(seqNo, node, flags);
        }


        #endregion

        #region Stream Stat Messages

        private static void SerializeStreamStatsMessage(BinaryWriter writer, StreamStatsMsg message)
        {
            writer.Write(message.Node);
            // This is read back as a single byte, so StreamType has to be one byte wide.
            writer.Write(message.StreamType);
            writer.Write(message.RecordsToday);
            writer.Write(message.ErrorsToday);
            // The record count goes first as an Int32 so the reader knows how many length-prefixed
            // strings follow.
            writer.Write(message.Records.Length);

            for (int i = 0; i != message.Records.Length; i++)
            {
                ServerMessageSerializer.SerializeString(message.Records[i], writer);
            }
            // Only Ticks are sent, so the DateTime's Kind is lost and the reader rebuilds it as
            // DateTimeKind.Unspecified; the same holds for every tick field in this class.
            writer.Write(message.DateOfLastRecordReceived.Ticks);
                          
        }

        private static StreamStatsMsg DeserializeStreamStatsMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            short node = reader.ReadInt16();
            StreamType eStreamType = (StreamType)reader.ReadByte();
            int recsToday = reader.ReadInt32();
            int errorsToday = reader.ReadInt32();
            int recordCount = reader.ReadInt32();
            // A negative count is rejected, while zero simply gives an empty records array.
            if (recordCount < 0)
                throw new InvalidDataException("Invalid record count in stream stats message");

            List<string> recordList = new List<string>();

            for(int i = 0; i != recordCount; i++)
            {
                recordList.Add(ServerMessageSerializer.DeserializeString(reader));
            }

            string[] records = recordList.ToArray();

            // Read after the record strings because the writer puts the last-record time at the
            // very end.
            DateTime dtLastRec = new DateTime(reader.ReadInt64());                   

            return new StreamStatsMsg(seqNo, node, eStreamType, recsToday, errorsToday, records, dtLastRec);
        }

        #endregion


        #region ReplayStatus Msg

        private static void SerializeReplayStatusMessage(BinaryWriter writer, SrvrReplayStatusMsg message)
        {
            writer.Write(message.Day.Ticks);
            writer.Write((byte)message.StatusType);
            // The percentage travels as one byte, so only values from 0 to 255 come back
            // unchanged; 100, for example, round-trips as 0x64.
            writer.Write((byte)message.Percentage);
        }

        private static SrvrReplayStatusMsg DeserializeReplayStatusMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            DateTime day = new DateTime(reader.ReadInt64());
            ReplayStatusTypes statusType = (ReplayStatusTypes)reader.ReadByte();
            int percentage = reader.ReadByte();

            return new SrvrReplayStatusMsg(seqNo, day, statusType, percentage);
        }

        #endregion ReplayStatus Msg

        #region Stat Msgs

        private static void SerializeStatMessage(BinaryWriter writer, SrvrStatMsg message)
        {
            // The body format belongs entirely to RealtimeMessageSerializer, and nothing else is
            // written here.
            RealtimeMessageSerializer.Serialize(message.Data, writer);
        }

        private static SrvrStatMsg DeserializeStatMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            BaseStateData data = RealtimeMessageSerializer.DeserializeStateData(reader);

            return new SrvrStatMsg(seqNo, type, data);
        }


        #endregion Stat Msg

        #region PBXTime Msg

        private static void SerializePBXTimeMessage(BinaryWriter writer, PBXTimeMsg message)
        {
            // Layout is an Int16 media value, then the ACD and SMDR times as Int64 ticks, 18 bytes
            // in all.
            writer.Write(message.Media);
            writer.Write(message.ACDTime.Ticks);
            writer.Write(message.SMDRTime.Ticks);
        }

        private static PBXTimeMsg DeserializePBXTimeMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            short media = reader.ReadInt16();
            DateTime acdTime = new DateTime(reader.ReadInt64());
            DateTime smdrTime = new DateTime(reader.ReadInt64());

            return new PBXTimeMsg(seqNo, media, acdTime, smdrTime);
        }

        #endregion PBXTime Msg

        #region MCC Msg
        /// <summary>
        /// Has the same length-prefixed shape as SerializeString but uses Encoding.Default, which
        /// depends on the platform, so the MCC body decodes correctly only when both ends share
        /// that encoding. Null and empty input both write a length of 0.
        /// </summary>
        private static void MCCSerializeString(string input, BinaryWriter writer)
        {
            if (input != null)
            {
                byte[] raw = Encoding.Default.GetBytes(input);
                writer.Write((UInt16)raw.Length);                           // string length as first 2 byte (UInt16)
                writer.Write(raw);
            }
            else
                writer.Write((Int16)0);
        }

        /// <summary>
        /// A zero length returns an empty string, so a null body comes back as empty.
        /// </summary>
        private static string MCCDeserializeString(BinaryReader reader)
        {
            UInt16 length = reader.ReadUInt16();

            string result = "";           
            if (length > 0)
            {
                byte[] raw = reader.ReadBytes(length);            
                result = Encoding.Default.GetString(raw);            
            }
            return result;
        }


        private static void SerializeMCCMessage(BinaryWriter writer, MCCSrvrMsg message)
        {
            writer.Write((byte)message.MCCMsgType);
            // The Guid goes out as its 16-byte array to match ReadBytes(16) in
            // DeserializeMCCMessage, and TicketNumber must be an Int32 for that reader.
            writer.Write(message.Pkey.ToByteArray());
            writer.Write(message.TicketNumber);

            MCCSerializeString(message.MsgBody, writer);
        }

        private static MCCSrvrMsg DeserializeMCCMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            // The subtype is read as a raw byte and cast, so an unknown value still produces an
            // MCCSrvrMsg, carrying an undefined enum value.
            byte msgType = reader.ReadByte();
            Guid pkey = new Guid(reader.ReadBytes(16));
            int ticketNbr = reader.ReadInt32();

            string msgBody = MCCDeserializeString(reader);

            return new MCCSrvrMsg(seqNo, (MCCSrvrMsgTypes)msgType, pkey, ticketNbr, msgBody);
        }


        #endregion MCC Msg

        #region Softphone Msg

        private static void SerializeSoftphoneServerMessage(BinaryWriter writer, SoftphoneServerMsg message)
        {
            writer.Write(message.IsAck);
            // The length is written before the bytes so the reader knows where the payload ends.
            writer.Write(message.RawData.Length);
            writer.Write(message.RawData);
        }

        private static SoftphoneServerMsg DeserializeSoftphoneServerMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            bool isAck = reader.ReadBoolean();
            int rawDataLength = reader.ReadInt32();
            byte[] rawData = ReadBytesInChunks(reader, rawDataLength);

            return new SoftphoneServerMsg(seqNo, rawData) {IsAck = isAck};
        }

        /// <summary>
        /// Reads count bytes in pieces of at most 81920, so memory grows with the bytes actually
        /// present rather than with the declared length; 200000 is read as 81920, 81920 and 36160.
        /// If the stream ends early, ReadBytes returns an empty array and the loop stops, so the
        /// result can be shorter than count without an exception.
        /// </summary>
        private static byte[] ReadBytesInChunks(BinaryReader reader, int count)
        {
            if (count < 0)
                throw new InvalidDataException("Invalid data length in softphone message");

            using (MemoryStream buffer = new MemoryStream())
            {
                int remaining = count;
                while (remaining > 0)
                {
                    byte[] chunk = reader.ReadBytes(System.Math.Min(remaining, 81920));
                    if (chunk.Length == 0)
                        break;
                    buffer.Write(chunk, 0, chunk.Length);
                    remaining -= chunk.Length;
                }
                return buffer.ToArray();
            }
        }

        #endregion Softphone Msg

        /// <summary>
        /// mitaiCallID might contain the globalCallID if it is present
        /// GlobalCallId is not guaranteed to be present even if ProcessingIVR is true (see bug 42360)
        /// so we check for the presence of 'G' at the beginning of the mitaiCallId.
        /// </summary>
        /// <param name="mitaiCallID"></param>
        /// <returns></returns>
        private static bool DoesMitaiCallIdIndicateGlobalCallIdPresent(string mitaiCallID)
        {
            // If the ID is NULL, we didn't get anything.
            // If the length is greater than 1, the first char must be a 'G'
            // because that's how the server serializes the 'presence of' of the globalID.
            return (!string.IsNullOrEmpty(mitaiCallID)) && mitaiCallID.Length > 0 && mitaiCallID.StartsWith("G");
        }

        #region Client Call Details Msg

        /// <summary>
        /// Reads the ticks, the media Guid, the call id, an optional global call id and then the
        /// call info. Only a leading G on the call id, added by
        /// SerializeClientCallDetailServerMessage, signals that a global id follows.
        /// </summary>
        private static ClientCallDetailsServerMsg DeserializeClientCallDetailServerMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            var timestamp = new DateTime(reader.ReadInt64());
            var media = new Guid(reader.ReadBytes(16));

            string globalCallId = null;

            var mitaiCallId = DeserializeString(reader);
            
            // Check to see if we have a globalcallid value
            if (DoesMitaiCallIdIndicateGlobalCallIdPresent(mitaiCallId))
            {
                // Remove the 'G' so we're left with the original value again.
                mitaiCallId = (mitaiCallId.Length > 1 ? mitaiCallId.Substring(1) : string.Empty);

                // Get the global call id.
                globalCallId = DeserializeString(reader);
            }

            var callInfo = DeserializeString(reader);

            // globalCallId stays null when absent, while the string fields come back empty and
            // never null, because DeserializeString returns an empty string for length 0.
            return new ClientCallDetailsServerMsg(seqNo, timestamp, media, mitaiCallId, callInfo, globalCallId);
        }

        private static void SerializeClientCallDetailServerMessage(BinaryWriter writer, ClientCallDetailsServerMsg message)
        {
            writer.Write(message.TimeStamp.Ticks);
            writer.Write(message.Media.ToByteArray());

            // With a global id, the call id is sent with a G prefix and the global id follows:
            // call id 1234 and global id abc go out as G1234 then abc, and the reader strips the
            // G. A null call id becomes just G and reads back as empty.
            if (!string.IsNullOrEmpty(message.GlobalCallId))
            {
                SerializeString('G' + message.MiTAICallID, writer);
                SerializeString(message.GlobalCallId, writer);
            }
            else
            {
                SerializeString(message.MiTAICallID, writer);
            }

            SerializeString(message.CallInfo, writer);
        }

        #endregion Client Call Details Msg

        #region Client Call Annotation Msg

        private static ClientCallAnnotationsServerMsg DeserializeClientCallAnnotationServerMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            var media = new Guid(reader.ReadBytes(16));

            // Get the MiTAICallID and optionally the global call id.
            string globalCallId = null;

            // Follows the same G-prefix rule as the call-details reader.
            var mitaiCallId = DeserializeString(reader);

            // Check to see if we have a globalcallid value
            if (DoesMitaiCallIdIndicateGlobalCallIdPresent(mitaiCallId))
            {
                // Remove the 'G' so we're left with the original value again.
                mitaiCallId = (mitaiCallId.Length > 1 ? mitaiCallId.Substring(1) : string.Empty);

                // Get the global call id.
                globalCallId = DeserializeString(reader);
            }

            // The count is one byte, so at most 255 annotations are carried in one message.
            int annotationContainerCount = reader.ReadByte();
            // The count comes from a single byte, so the array holds 0 to 255 entries and is
            // empty, not null, when none were sent.
            var annotations = new CallAnnotation[annotationContainerCount];

            for (int i = 0; i != annotationContainerCount; i++)
            {
                // C# evaluates arguments left to right, so the ticks, CreatedBy and Text are read
                // in the order the writer put them.
                var annotationContainer = new CallAnnotation(new DateTime(reader.ReadInt64()), DeserializeString(reader), DeserializeString(reader));
                annotations[i] = annotationContainer;
            }

            return new ClientCallAnnotationsServerMsg(seqNo, media, mitaiCallId, annotations, globalCallId);
        }

        private static void SerializeClientCallAnnotationServerMessage(BinaryWriter writer, ClientCallAnnotationsServerMsg message)
        {
            writer.Write(message.Media.ToByteArray());

            if (!string.IsNullOrEmpty(message.GlobalCallId))
            {
                SerializeString('G' + message.MiTAICallID, writer);
                SerializeString(message.GlobalCallId, writer);
            }
            else
            {
                SerializeString(message.MiTAICallID, writer);
            }

            // A null array is sent as a count of 0 and so comes back as an empty array.
            if (message.Annotations == null)
            {
                writer.Write((byte)0);
            }
            else
            {
                // Annotations past the first 255 are not written so that the count fits in one
                // byte; 300 annotations go out as 255.
                int count = System.Math.Min(message.Annotations.Length, byte.MaxValue);
                writer.Write((byte)count);

                for (int i = 0; i < count; i++)
                {
                    var t = message.Annotations[i];
                    writer.Write(t.TimeCreated.Ticks);
                    SerializeString(t.CreatedBy, writer);
                    SerializeString(t.Text, writer);
                }
            }
        }

        #endregion Client Call Annotation Msg


        #region IPSM Msg

        private static void SerializeSipMessage(BinaryWriter writer, SipServerMessage serverMessage)
        {
            // The body is the message's JSON as one length-prefixed UTF-8 string, which
            // DeserializeSipMessage hands to FromJson.
            SerializeString(serverMessage.ToJson(), writer);
        }

        private static SipServerMessage DeserializeSipMessage(BinaryReader reader, SrvrMsgType type, short seqNo)
        {
            SipServerMessage sipServerMessage = null;

            var jsonString = DeserializeString(reader);
            if (type == SrvrMsgType.SipMessage)
            {
                sipServerMessage = SipServerMessage.FromJson(jsonString);
            }

            return sipServerMessage;
        }

        #endregion IPSM Msg


        /// <summary>
        /// ASCIIEncoding.UTF8 is the inherited Encoding.UTF8, so strings are written as UTF-8. The
        /// prefix counts bytes, not characters, so é counts as 2. Null writes the same two zero
        /// bytes as an empty string.
        /// </summary>
        private static  void SerializeString(string input, BinaryWriter writer)
        {
            if (input != null)
            {
                byte[] raw = ASCIIEncoding.UTF8.GetBytes(input);
                writer.Write((UInt16)raw.Length);                           // string length as first 2 byte (UInt16)
                writer.Write(raw);
            }
            else
                writer.Write((Int16)0);
        }

        /// <summary>
        /// Null and empty input both arrive as length 0 and come back as an empty string.
        /// </summary>
        private static string DeserializeString(BinaryReader reader)
        {
            UInt16 length = reader.ReadUInt16();

            string result = "";           
            if (length > 0)
            {
                byte[] raw = reader.ReadBytes(length);            
                result = ASCIIEncoding.UTF8.GetString(raw);
            }
            return result;
        }
    }

    /// <summary>
    /// Holds one process-wide RecyclableMemoryStreamManager whose pool sizes come from application
    /// settings.
    /// </summary>
    public class SingletonRecyclableMemoryStreamManager
    {
        /// <summary>
        /// Static field initializers run in textual order before the static constructor, so each
        /// derived size below sees the values above it already set.
        /// </summary>
        private static int blockSize = Properties.Settings.Default.ServerMessageSerializerBlockSize;
        private static int largeBufferMultiple = Properties.Settings.Default.ServerMessageSerializerLargeBufferMultiple;
        /// <summary>
        /// For example, a multiplier of 8 with a large-buffer multiple of 1048576 gives a maximum
        /// buffer of 8388608 bytes, which the large-pool limit then multiplies again.
        /// </summary>
        private static int maximumBufferSize = Properties.Settings.Default.ServerMessageSerializerMaximumBufferSizeMultiplier * largeBufferMultiple;
        private static int maximumFreeLargePoolBytes = maximumBufferSize * Properties.Settings.Default.ServerMessageSerializerMaximumFreeLargePoolBytesMultiplier;
        private static int maximumFreeSmallPoolBytes = Properties.Settings.Default.ServerMessageSerializerMaximumFreeSmallPoolBytesMultiplier * blockSize;

        private static readonly RecyclableMemoryStreamManager instance = new RecyclableMemoryStreamManager(blockSize, largeBufferMultiple, maximumBufferSize)
        {
            AggressiveBufferReturn = true,
            MaximumFreeLargePoolBytes = maximumFreeLargePoolBytes,
            MaximumFreeSmallPoolBytes = maximumFreeSmallPoolBytes,
        };

        /// <summary>
        /// Runs after all field initializers, so the logged values are the ones the manager was
        /// built with.
        /// </summary>
        static SingletonRecyclableMemoryStreamManager()
        {
            Logger.Log(Level.Debug, "ServerMessageSerializer is using the following settings for RecyclableMemoryStreamManager:");
            Logger.Log(Level.Debug, "ServerMessageSerializer:: BlockSize {0} LargeBufferMultiple {1}", blockSize, largeBufferMultiple);
            Logger.Log(Level.Debug, "ServerMessageSerializer:: MaximumBufferSize = MaximumBufferSizeMultiplier ({0}) * LargeBufferMultiple ({1}): {2}", Properties.Settings.Default.ServerMessageSerializerMaximumBufferSizeMultiplier, largeBufferMultiple, maximumBufferSize);
            Logger.Log(Level.Debug, "ServerMessageSerializer:: MaximumFreeLargePoolBytes = MaxiumBufferSize ({0}) * MaximumFreeLargePoolBytesMultiplier ({1}) = {2}", maximumBufferSize, Properties.Settings.Default.ServerMessageSerializerMaximumFreeLargePoolBytesMultiplier, maximumFreeLargePoolBytes);
            Logger.Log(Level.Debug, "ServerMessageSerializer:: MaximumFreeSmallPoolBytes = MaximumFreeSmallPoolBytesMultiplier ({0}) * BlockSize ({1}) = {2}", Properties.Settings.Default.ServerMessageSerializerMaximumFreeSmallPoolBytesMultiplier, blockSize, maximumFreeSmallPoolBytes);
        }

        private SingletonRecyclableMemoryStreamManager() { }

        public static RecyclableMemoryStreamManager Instance { get { return instance; } }
    }
}
