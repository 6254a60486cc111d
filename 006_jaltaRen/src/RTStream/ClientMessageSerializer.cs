/*
 * Converts client messages to and from a compact binary layout with BinaryWriter and BinaryReader.
 * Every message starts with a one-byte type and a two-byte sequence number. The public Serialize
 * and Deserialize pair switch on that type and hand off to a per-type helper, so each Serialize
 * helper and its Deserialize counterpart must write and read the same fields in the same order.
 * Strings travel in one of two length-prefixed forms: UTF-8 with a UInt16 length where
 * UInt16.MaxValue marks null, and a web-chat form using Encoding.Default with no null marker.
 * Call-detail and annotation messages signal an optional global call ID by putting "G" in front of
 * the call ID string.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;

#endregion

namespace jaltaRen.RTStream
{
	/// <summary>
	/// A holder of static methods only. The private constructor keeps instances from being created,
	/// and the class keeps no fields, so no state is carried between calls.
	/// </summary>
	public class ClientMessageSerializer
	{
		private ClientMessageSerializer()
		{}

		/// <summary>
		/// Reads exactly one message from a slice of a buffer. The bounds check rejects a slice
		/// that runs past the end: with a buffer length of 10, offset 4 and size 8, 4 + 8 = 12 &gt;
		/// 10 throws. The MemoryStream exposes only the slice, so its Length equals size.
		/// DeserializeMonitorMessage and DeserializeSoftphoneClientMessage rely on that Length to
		/// detect the end of the frame.
		/// </summary>
		public static ClientMsg Deserialize(byte[] rawData, int offSet, int size)
		{
			if(offSet + size > rawData.Length)
			{
				throw new ApplicationException(String.Format("Raw data to be deserialized is out of bounds - rawData.Length:[{0}] offSet:[{1}] size:[{2}]", rawData.Length, offSet, size));
			}
			using(MemoryStream ms = new MemoryStream(rawData, offSet, size))
			{
				using(BinaryReader reader = new BinaryReader(ms))
				{
					return Deserialize(reader);
				}
			}
		}

		/// <summary>
		/// Reads the three-byte header, then lets the type-specific reader consume the rest.
		/// BinaryReader reads the sequence number as a little-endian Int16. An unrecognised type
		/// yields null rather than an exception, so callers must check the result.
		/// </summary>
		public static ClientMsg Deserialize(BinaryReader reader)
		{
			ClientMsg output;
			// The enum cast does not validate the byte. Any value that matches no case below ends
			// in the default branch.
			ClientMsgType msgType = (ClientMsgType) reader.ReadByte();
			Int16 seqNo = reader.ReadInt16();

			switch (msgType)
			{
				case ClientMsgType.Login:
				{
					output = DeserializeLoginMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.WatchDog:
				{
					output = DeserializeWatchdogMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.Monitor:
				{
					output = DeserializeMonitorMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.BatchMonitor:
				{
					output = DeserializeBatchMonitorMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.DeviceCtrl:
				{
					output = DeserializeDeviceControlMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.EmployeeDeviceCtrl:
				{
					output = DeserializeEmployeeDeviceControlMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ReplayLoadDay:
				{
					output = DeserializeReplayLoadDayMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ReplayPlay:
				{
					output = DeserializeReplayPlayMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ReplayForward:
				{
					output = DeserializeReplayForwardMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ReplayPause:
				{
					output = DeserializeReplayPauseMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ReplayStop:
				{
					output = DeserializeReplayStopMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ClearAlarm:
				{
					output = DeserializeClearAlarmMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ForceAlarm:
				{
					output = DeserializeForceAlarmMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.ResetDataLink:
				{
					output = DeserializeResetDataLinkMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.VisualQueueCtrl:
				{
					output= DeserializeVisualQueueCtrlMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.MCCMsgCtrl:
				{
					output = DeserializeMCCMsgCtrlMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.MCCWebChatCtrl:
				{
					output = DeserializeMCCWebChatCtrlMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.SoftphoneClientMessage:
				{
					output = DeserializeSoftphoneClientMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.AddClientCallDetail:
				{
					output = DeserializeClientCallDetailAddMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.AddClientCallDetailMonitor:
				{
					output = DeserializeClientCallDetailMonitorMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.AddClientCallAnnotation:
				{
					output = DeserializeAddClientCallAnnotationMessage(reader, seqNo);
					break;
				}
				case ClientMsgType.AddClientCallAnnotationMonitor:
				{
					output = DeserializeAddClientCallAnnotationMonitorMessage(reader, seqNo);
					break;
				}
				// Unknown types return null, and any bytes after the header are left unread in the
				// reader.
				default:
				{
					output = null;
					break;
				}
			}
			return output;
		}

		/// <summary>
		/// Disposing the writer also closes memStream. MemoryStream.ToArray still returns the
		/// written bytes after the stream is closed, so the array is taken last.
		/// </summary>
		public static byte[] Serialize(ClientMsg message)
		{
			using(MemoryStream memStream = new MemoryStream())
			{
				using(BinaryWriter writer = new BinaryWriter(memStream))
				{
					Serialize(message, writer);
				}
				return memStream.ToArray();
			}
		}

		/// <summary>
		/// Writes the header, then casts the message to the class expected for its MsgType. MsgType
		/// comes from the byte each subclass constructor stores, so a message whose type byte does
		/// not match its class raises InvalidCastException. For an unknown type, the three header
		/// bytes are already in the writer when the exception is thrown.
		/// </summary>
		public static void Serialize(ClientMsg message, BinaryWriter writer)
		{
			writer.Write((byte) message.MsgType);
			writer.Write(message.SeqNumber);
			switch(message.MsgType)
			{
				case ClientMsgType.Login:
				{
					SerializeLoginMessage(writer, (ClientLoginMsg) message);
					break;
				}
				case ClientMsgType.WatchDog:
				{
					SerializeWatchdogMessage(writer, (ClientWatchDogMsg) message);
					break;
				}
				case ClientMsgType.Monitor:
				{
					SerializeMonitorMessage(writer, (MonitorMsg) message);
					break;
				}
				case ClientMsgType.BatchMonitor:
				{
					SerializeBatchMonitorMessage(writer, (BatchMonitorClientMsg) message);
					break;
				}
				case ClientMsgType.DeviceCtrl:
				{
					SerializeDeviceControlMessage(writer, (DeviceCtrlMsg) message);
					break;
				}
				case ClientMsgType.EmployeeDeviceCtrl:
				{
					SerializeEmployeeDeviceControlMessage(writer, (EmployeeDeviceCtrlMsg) message);
					break;
				}
				case ClientMsgType.ReplayLoadDay:
				{
					SerializeReplayLoadDayMessage(writer, (ReplayLoadDayMsg) message);
					break;
				}
				case ClientMsgType.ReplayPlay:
				{
					SerializeReplayPlayMessage(writer, (ReplayPlayMsg) message);
					break;
				}
				case ClientMsgType.ReplayForward:
				{
					SerializeReplayForwardMessage(writer, (ReplayForwardMsg) message);
					break;
				}
				case ClientMsgType.ReplayPause:
				{
					SerializeReplayPauseMessage(writer, (ReplayPauseMsg) message);
					break;
				}
				case ClientMsgType.ReplayStop:
				{
					SerializeReplayStopMessage(writer, (ReplayStopMsg) message);
					break;
				}
				case ClientMsgType.ClearAlarm:
				{
					SerializeClearAlarmMessage(writer, (ClearAlarmMsg) message);
					break;
				}
				case ClientMsgType.ForceAlarm:
				{
					SerializeForceAlarmMessage(writer, (ForceAlarmMsg) message);
					break;
				}
				case ClientMsgType.ResetDataLink:
				{
					SerializeResetDataLinkMessage(writer, (ResetDataLinkMsg) message);
					break;
				}
				case ClientMsgType.VisualQueueCtrl:
				{
					SerializeVisualQueueCtrlMessage(writer, (VisualQueueCtrlMsg) message);
					break;
				}
				case ClientMsgType.MCCMsgCtrl:
				{
					SerializeMCCMsgCtrlMessage(writer, (MCCCtrlMsg) message);
					break;
				}
				case ClientMsgType.MCCWebChatCtrl:
				{
					SerializeMCCWebChatCtrlMessage(writer, (MCCWebChatCtrlMsg) message);
					break;
				}
				case ClientMsgType.SoftphoneClientMessage:
				{
					SerializeSoftphoneClientMessage(writer, (SoftphoneClientMsg) message);
					break;
				}
				case ClientMsgType.AddClientCallDetail:
				{
					SerializeClientCallDetailAddMessage(writer, (ClientCallDetailMsg) message);
					break;
				}
				case ClientMsgType.AddClientCallDetailMonitor:
				{
					SerializeClientCallDetailMonitorMessage(writer, (ClientCallDetailMonitorMsg) message);
					break;
				}
				case ClientMsgType.AddClientCallAnnotation:
				{
					SerializeAddClientCallAnnotationMessage(writer, (ClientCallAnnotationMsg) message);
					break;
				}
				case ClientMsgType.AddClientCallAnnotationMonitor:
				{
					SerializeAddClientCallAnnotationMonitorMessage(writer, (ClientCallAnnotationMonitorMsg) message);
					break;
				}
				default:
				{
					throw new ApplicationException("Unknown Client Message Type");
				}
			}
		}
		/// <summary>
		/// Layout: one client-type byte, then the user name as a UTF-8 string.
		/// </summary>
		private static void SerializeLoginMessage(BinaryWriter writer, ClientLoginMsg message)
		{
			writer.Write((byte) message.ClientType);
			SerializeString(message.UserName, writer);
		}
		/// <summary>
		/// A watchdog is header only: nothing follows the type and sequence number.
		/// </summary>
		private static void SerializeWatchdogMessage(BinaryWriter writer, ClientWatchDogMsg message)
		{
		}
		/// <summary>
		/// Layout: 16-byte device GUID, monitor-type byte, action byte, one bool byte, then an
		/// Int32 version only when it is positive. That is 19 bytes without the version and 23 with
		/// it. The MonitorMsg constructors set Version to DefaultVersion (1), so the version is
		/// written unless a caller sets it to zero or below.
		/// </summary>
		private static void SerializeMonitorMessage(BinaryWriter writer, MonitorMsg message)
		{
			writer.Write(message.DevicePkey.ToByteArray());
			writer.Write((byte) message.MonitorType);
			writer.Write((byte)message.ActionType);
			writer.Write(message.IsPersistent);
			if (message.Version > 0)
			{
				writer.Write(message.Version);
			}
		}

		/// <summary>
		/// Layout: an Int32 element count, then each element in monitor layout without its own type
		/// byte or sequence number.
		/// </summary>
		private static void SerializeBatchMonitorMessage(BinaryWriter writer, BatchMonitorClientMsg message)
		{
			writer.Write(message.MonitorMsgs.Count);
			// Every element except the last always writes its version, with zero standing in for a
			// version that is not positive. DeserializeMonitorMessage reads the version only while
			// bytes remain, so the layouts stay aligned when further elements follow.
			int index = 0;
			foreach (MonitorMsg monitorMsg in message.MonitorMsgs)
			{
				SerializeMonitorMessage(writer, monitorMsg);
				index++;
				// With three elements whose versions are 2, 0 and 0, the first writes its own 2.
				// The second gets a zero here because index 2 < 3. The third writes nothing after
				// its 19 bytes.
				if (monitorMsg.Version <= 0 && index < message.MonitorMsgs.Count)
				{
					writer.Write((int) 0);
				}
			}
		}

		/// <summary>
		/// Layout: action byte, device GUID, the Extn, Code, Misc and Caller strings in that order,
		/// then an Int16 group count followed by each group string.
		/// </summary>
		private static void SerializeDeviceControlMessage(BinaryWriter writer, DeviceCtrlMsg message)
		{
			writer.Write((byte) message.ActionType);
			writer.Write(message.DevicePkey.ToByteArray());
			SerializeString(message.Extn, writer);
			SerializeString(message.Code, writer);
			SerializeString(message.Misc, writer);
            SerializeString(message.Caller, writer);

			// a missing group list is written as an empty list
			if (message.Groups == null)
			{
				writer.Write((Int16) 0);
				return;
			}
			writer.Write((Int16) message.Groups.Length);
			foreach (string group in message.Groups)
			{
				SerializeString(group, writer);
			}
		}

		/// <summary>
		/// Layout: action byte, employee GUID, agent GUID, then the Extn, Code, Misc and Caller
		/// strings. Unlike device control, there is no group list.
		/// </summary>
		private static void SerializeEmployeeDeviceControlMessage(BinaryWriter writer, EmployeeDeviceCtrlMsg message)
		{
			writer.Write((byte) message.ActionType);
			writer.Write(message.EmployeePkey.ToByteArray());
			writer.Write(message.AgentPkey.ToByteArray());
			SerializeString(message.Extn, writer);
			SerializeString(message.Code, writer);
			SerializeString(message.Misc, writer);
            SerializeString(message.Caller, writer);
		}

		/// <summary>
		/// Only the tick count is sent. new DateTime(ticks) on the reading side produces
		/// DateTimeKind.Unspecified, so the Kind does not survive the round trip.
		/// </summary>
		private static void SerializeReplayLoadDayMessage(BinaryWriter writer, ReplayLoadDayMsg message)
		{
			writer.Write(message.Day.Ticks);
		}

		/// <summary>
		/// Layout: StartTime ticks as an Int64, then Speed, which the reader takes back as an
		/// Int32.
		/// </summary>
		private static void SerializeReplayPlayMessage(BinaryWriter writer, ReplayPlayMsg message)
		{
			writer.Write(message.StartTime.Ticks);
			writer.Write(message.Speed);
		}

		/// <summary>
		/// Layout: two Int64 tick counts, the start time first and the forward amount second.
		/// </summary>
		private static void SerializeReplayForwardMessage(BinaryWriter writer, ReplayForwardMsg message)
		{
			writer.Write(message.StartTime.Ticks);
			writer.Write(message.FwdAmount.Ticks);
		}

		/// <summary>
		/// Pause carries nothing beyond the header.
		/// </summary>
		private static void SerializeReplayPauseMessage(BinaryWriter writer, ReplayPauseMsg message)
		{
		}

		/// <summary>
		/// Stop carries nothing beyond the header.
		/// </summary>
		private static void SerializeReplayStopMessage(BinaryWriter writer, ReplayStopMsg message)
		{
		}

		/// <summary>
		/// Node is read back as an Int16, so this message is two bytes after the header.
		/// </summary>
		private static void SerializeClearAlarmMessage(BinaryWriter writer, ClearAlarmMsg message)
		{
			writer.Write(message.Node);
		}

		/// <summary>
		/// Layout: 16-byte node GUID, 4-byte alarm value, 1-byte active flag, giving 21 bytes after
		/// the header.
		/// </summary>
		private static void SerializeForceAlarmMessage(BinaryWriter writer, ForceAlarmMsg message)
		{
			writer.Write(message.NodePkey.ToByteArray());
			writer.Write(message.Alarm);
			writer.Write(message.Active);
		}

		/// <summary>
		/// Layout: Int16 node, then the stream type as one byte.
		/// </summary>
		private static void SerializeResetDataLinkMessage(BinaryWriter writer, ResetDataLinkMsg message)
		{
			writer.Write(message.Node);
			writer.Write((byte) message.StreamType);
		}
		/// <summary>
		/// Layout: action byte, device GUID, the Extn, GlobalID and Caller strings, the queue time
		/// as Int64 ticks, then the callback employee GUID.
		/// </summary>
		private static void SerializeVisualQueueCtrlMessage(BinaryWriter writer, VisualQueueCtrlMsg message)
		{
			writer.Write((byte) message.ActionType);
			writer.Write(message.DevicePkey.ToByteArray());
			SerializeString(message.Extn, writer);
			SerializeString(message.GlobalID, writer);
            SerializeString(message.Caller, writer);
			writer.Write(message.TimeOfferedToQueue.Ticks);
			writer.Write(message.CallbackEmployee.ToByteArray());
		}

        /// <summary>
        /// Layout: agent GUID, action type byte, and MsgID in BinaryWriter's own string format
        /// (7-bit encoded length, then UTF-8), which ReadString reverses. Code follows in the UTF-8
        /// form used here. BinaryWriter.Write(string) throws on null, so MsgID must be set.
        /// </summary>
        private static void SerializeMCCMsgCtrlMessage(BinaryWriter writer, MCCCtrlMsg message)
        {
            writer.Write(message.AgentPkey.ToByteArray());
            writer.Write(message.ActionType);
            writer.Write(message.MsgID);
            SerializeString(message.Code, writer);
            // The destination GUID is appended only for action types 9 and 10. The reader tests
            // the same two values, so both lists must change together.
            if (message.ActionType == 9 ||
                message.ActionType == 10)
            {
                writer.Write(message.DestinationDevicePkey.ToByteArray());
            }
        }

        /// <summary>
        /// Uses the same agent, action and MsgID prefix as the MCC control message. The payload
        /// after it depends on the chat action, and any other action type writes nothing further.
        /// Strings here use the web-chat form, which has no null marker.
        /// </summary>
        private static void SerializeMCCWebChatCtrlMessage(BinaryWriter writer, MCCWebChatCtrlMsg message)
        {
            writer.Write(message.AgentPkey.ToByteArray());
            writer.Write(message.ActionType);
            writer.Write(message.MsgID);
            switch ((MCCChatCtrlActionTypes)message.ActionType)
            {
                case MCCChatCtrlActionTypes.SendMsg:
                    {
                        WebChatSerializeString(message.MsgBody, writer);
                        break;
                    }
                case MCCChatCtrlActionTypes.CoBrowseBegin:
                case MCCChatCtrlActionTypes.CoBrwoseEnd:
                    {
                        WebChatSerializeString(message.Code, writer);
                        break;
                    }
                case MCCChatCtrlActionTypes.CoBrowseSetURL:
                    {
                        WebChatSerializeString(message.CoBrowseURL, writer);
                        WebChatSerializeString(message.CoBrowseTarget, writer);
                        break;
                    }
            }
        }

		/// <summary>
		/// Layout: Int32 byte count, then the raw bytes unchanged.
		/// </summary>
		private static void SerializeSoftphoneClientMessage(BinaryWriter writer, SoftphoneClientMsg message)
		{
			writer.Write(message.RawData.Length);
			writer.Write(message.RawData);
		}

		/// <summary>
		/// Layout: timestamp ticks, media GUID, reporting extension, the call ID (possibly marked),
		/// an optional global call ID, then CallInfo.
		/// </summary>
		private static void SerializeClientCallDetailAddMessage(BinaryWriter writer, ClientCallDetailMsg message)
		{
			writer.Write(message.TimeStamp.Ticks);
			writer.Write(message.Media.ToByteArray());
			SerializeString(message.ExtnReporting, writer);

            // When a global call ID exists, the call ID is sent with a leading "G" and the global
            // ID follows it. The reader sees the "G", strips it, and reads one extra string. For
            // example, call ID "123" with global ID "abc" is written as "G123" then "abc". Without
            // a global ID, only "123" is written.
            if (!string.IsNullOrEmpty(message.GlobalCallID))
            {                
                SerializeString("G" + message.MiTAICallID, writer);
                SerializeString(message.GlobalCallID, writer);
            }
            else
            {
                SerializeString(message.MiTAICallID, writer);
            }

			SerializeString(message.CallInfo, writer);
		}

		/// <summary>
		/// Same as the call-detail layout, but without the reporting extension or CallInfo.
		/// </summary>
		private static void SerializeClientCallDetailMonitorMessage(BinaryWriter writer, ClientCallDetailMonitorMsg message)
		{
			writer.Write(message.TimeStamp.Ticks);
			writer.Write(message.Media.ToByteArray());
            if (!string.IsNullOrEmpty(message.GlobalCallID))
            {
                SerializeString("G" + message.MiTAICallID, writer);
                SerializeString(message.GlobalCallID, writer);
            }
            else
            {
                SerializeString(message.MiTAICallID, writer);
            }
		}

		/// <summary>
		/// Layout: media GUID, reporting extension, marked call ID with optional global ID, then
		/// the annotation text. There is no timestamp.
		/// </summary>
		private static void SerializeAddClientCallAnnotationMessage(BinaryWriter writer, ClientCallAnnotationMsg message)
		{
			writer.Write(message.Media.ToByteArray());
			SerializeString(message.ExtnReporting, writer);
            if (!string.IsNullOrEmpty(message.GlobalCallID))
            {
                SerializeString("G" + message.MiTAICallID, writer);
                SerializeString(message.GlobalCallID, writer);
            }
            else
            {
                SerializeString(message.MiTAICallID, writer);
            }
			SerializeString(message.Annotation, writer);
		}

		/// <summary>
		/// Layout: media GUID, marked call ID with optional global ID, then one byte for the
		/// annotation limit.
		/// </summary>
		private static void SerializeAddClientCallAnnotationMonitorMessage(BinaryWriter writer, ClientCallAnnotationMonitorMsg message)
		{
			writer.Write(message.Media.ToByteArray());
            if (!string.IsNullOrEmpty(message.GlobalCallID))
            {
                SerializeString("G" + message.MiTAICallID, writer);
                SerializeString(message.GlobalCallID, writer);
            }
            else
            {
                SerializeString(message.MiTAICallID, writer);
            }
			// Only the low eight bits are sent, so the reader sees values 0 to 255. For example,
			// 300 arrives as 44.
			writer.Write((byte) message.MaxAnnotationCount);
		}

		/// <summary>
		/// Reads the client type byte, then the user name. The name is null when the writer had
		/// null.
		/// </summary>
		private static ClientLoginMsg DeserializeLoginMessage(BinaryReader reader, Int16 seqNumber)
		{
			ClientType clientType = (ClientType) reader.ReadByte();
			string userName = DeserializeString(reader);
			return new ClientLoginMsg(seqNumber, userName, clientType);
		}

		private static ClientWatchDogMsg DeserializeWatchdogMessage(BinaryReader reader, Int16 seqNumber)
		{
			return new ClientWatchDogMsg(seqNumber);
		}

		/// <summary>
		/// Also used for each batch element. For a stand-alone monitor message, the end of the
		/// stream decides whether a version follows.
		/// </summary>
		private static MonitorMsg DeserializeMonitorMessage(BinaryReader reader, Int16 seqNumber)
		{
			// Guid's byte-array constructor needs exactly 16 bytes, so a truncated frame throws
			// here.
			Guid devicePkey = new Guid(reader.ReadBytes(16));
			MonitorType monitorType = (MonitorType) reader.ReadByte();
			MonitorActionTypes actionType = (MonitorActionTypes)reader.ReadByte();
			bool isPersistent = reader.ReadBoolean();

			// Default version to 0
			int version = 0;

			// Check if the reader has more data to read this version
			if (reader.BaseStream.Position < reader.BaseStream.Length)
			{
				version = reader.ReadInt32();
			}
			
			// An absent version becomes 0, not MonitorMsg.DefaultVersion. The action type is set
			// after construction because the constructor does not take it.
			return new MonitorMsg(seqNumber, devicePkey, monitorType, isPersistent) {Version = version, ActionType = actionType};
		}

		/// <summary>
		/// Each element gets sequence number -1, because only the outer batch message carries a
		/// real one. A count of zero or less produces an empty list.
		/// </summary>
		private static BatchMonitorClientMsg DeserializeBatchMonitorMessage(BinaryReader reader, Int16 seqNumber)
		{
			int count = reader.ReadInt32();
			List<MonitorMsg> monitorMsgs = new List<MonitorMsg>();
			for (int i = 0; i < count; i++)
			{
				monitorMsgs.Add(DeserializeMonitorMessage(reader, -1));
			}
			return new BatchMonitorClientMsg(seqNumber, monitorMsgs);
		}

		private static DeviceCtrlMsg DeserializeDeviceControlMessage(BinaryReader reader, Int16 seqNumber)
		{
			DeviceCtrlActionType actionType = (DeviceCtrlActionType) reader.ReadByte();
			Guid devicePkey = new Guid(reader.ReadBytes(16));
			string extn = DeserializeString(reader);
			string code = DeserializeString(reader);
			string misc = DeserializeString(reader);
            string caller = DeserializeString(reader);

			// groups
			int numGroups = System.Math.Max(0, (int) reader.ReadInt16());
			List<string> groups = new List<string>(numGroups);
			// The post-decrement makes the loop run exactly numGroups times. For example, 2 runs
			// the body twice and stops when the count reaches 0.
			while (numGroups-- > 0)
			{
				groups.Add(DeserializeString(reader));
			}
            // The constructor takes Caller last even though it comes before the groups on the
            // wire.
            return new DeviceCtrlMsg(seqNumber, devicePkey, extn, code, misc, groups.ToArray(), actionType, caller);
		}

		private static EmployeeDeviceCtrlMsg DeserializeEmployeeDeviceControlMessage(BinaryReader reader, Int16 seqNumber)
		{
			DeviceCtrlActionType actionType = (DeviceCtrlActionType) reader.ReadByte();
			Guid employeePkey = new Guid(reader.ReadBytes(16));
			Guid agentPkey = new Guid(reader.ReadBytes(16));
			string extn = DeserializeString(reader);
			string code = DeserializeString(reader);
			string misc = DeserializeString(reader);
            string caller = DeserializeString(reader);
			return new EmployeeDeviceCtrlMsg(seqNumber, employeePkey, agentPkey, extn, code, actionType, misc, caller);
		}

		/// <summary>
		/// Ticks are rebuilt into a DateTime with an unspecified Kind.
		/// </summary>
		private static ReplayLoadDayMsg DeserializeReplayLoadDayMessage(BinaryReader reader, Int16 seqNumber)
		{
			DateTime startDate = new DateTime(reader.ReadInt64());
			return new ReplayLoadDayMsg(seqNumber, startDate);
		}

		/// <summary>
		/// The start time was written as ticks and comes back as a TimeSpan of the same tick count.
		/// </summary>
		private static ReplayPlayMsg DeserializeReplayPlayMessage(BinaryReader reader, Int16 seqNumber)
		{
			TimeSpan startTime = new TimeSpan(reader.ReadInt64());
			int speed = reader.ReadInt32();
			return new ReplayPlayMsg(seqNumber, startTime, speed);
		}

		private static ReplayForwardMsg DeserializeReplayForwardMessage(BinaryReader reader, Int16 seqNumber)
		{
			TimeSpan startTime = new TimeSpan(reader.ReadInt64());
			TimeSpan fwdAmount = new TimeSpan(reader.ReadInt64());
		
			return new ReplayForwardMsg(seqNumber,  startTime, fwdAmount);
		}

		private static ReplayPauseMsg DeserializeReplayPauseMessage(BinaryReader reader, Int16 seqNumber)
		{
			return new ReplayPauseMsg(seqNumber);
		}

		private static ReplayStopMsg DeserializeReplayStopMessage(BinaryReader reader, Int16 seqNumber)
		{
			return new ReplayStopMsg(seqNumber);
		}

		/// <summary>
		/// Reads the two-byte node number.
		/// </summary>
		private static ClearAlarmMsg DeserializeClearAlarmMessage(BinaryReader reader, Int16 seqNumber)
		{
			Int16 node = reader.ReadInt16();
			return new ClearAlarmMsg(seqNumber, node);
		}

		/// <summary>
		/// The field order must match SerializeForceAlarmMessage: GUID, UInt32, bool.
		/// </summary>
		private static ForceAlarmMsg DeserializeForceAlarmMessage(BinaryReader reader, Int16 seqNumber)
		{
			Guid nodePkey = new Guid(reader.ReadBytes(16));
			uint alarm = reader.ReadUInt32();
			bool active = reader.ReadBoolean();
			return new ForceAlarmMsg(seqNumber, nodePkey, alarm, active);
		}

		/// <summary>
		/// Reads the Int16 node, then the stream-type byte.
		/// </summary>
		private static ResetDataLinkMsg DeserializeResetDataLinkMessage(BinaryReader reader, Int16 seqNumber)
		{
			Int16 node = reader.ReadInt16();
			StreamType streamType = (StreamType) reader.ReadByte();
			return new ResetDataLinkMsg(seqNumber, node, streamType);
		}

		/// <summary>
		/// Wire order is action, device, strings, time, callback. The constructor takes the time
		/// and callback before the action and caller.
		/// </summary>
		private static VisualQueueCtrlMsg DeserializeVisualQueueCtrlMessage(BinaryReader reader, Int16 seqNumber)
		{
			DeviceCtrlActionType actionType = (DeviceCtrlActionType) reader.ReadByte();
			Guid devicePkey = new Guid(reader.ReadBytes(16));
			string extn = DeserializeString(reader);
			string globalCallId = DeserializeString(reader);
			string caller = DeserializeString(reader);
			DateTime time = new DateTime(reader.ReadInt64());
			Guid callback = new Guid(reader.ReadBytes(16));

			return new VisualQueueCtrlMsg(seqNumber, devicePkey, extn, globalCallId, time, callback, actionType, caller);
		}

        /// <summary>
        /// Mirrors SerializeMCCMsgCtrlMessage. The action type stays a plain byte here rather than
        /// an enum.
        /// </summary>
        private static MCCCtrlMsg DeserializeMCCMsgCtrlMessage(BinaryReader reader, Int16 seqNumber)
        {
            Guid agentPkey = new Guid(reader.ReadBytes(16));
            byte actionType = reader.ReadByte();
            string msgID = reader.ReadString();
            string code = DeserializeString(reader);
            Guid destinationDevicePkey;

            if (actionType == 9 ||
                actionType == 10)
            {
                destinationDevicePkey = new Guid(reader.ReadBytes(16));
            }
            else
            {
                // For action types other than 9 and 10, no destination bytes are on the wire, and
                // Guid.Empty is used.
                destinationDevicePkey = Guid.Empty;
            }
            return new MCCCtrlMsg(seqNumber, agentPkey, actionType, msgID, code, destinationDevicePkey);
        }

        /// <summary>
        /// Every string field starts as an empty string and is filled only for the chat action that
        /// carries it. Unknown actions read nothing past MsgID.
        /// </summary>
        private static MCCWebChatCtrlMsg DeserializeMCCWebChatCtrlMessage(BinaryReader reader, Int16 seqNumber)
        {
            Guid agentPkey = new Guid(reader.ReadBytes(16));
            byte actionType = reader.ReadByte();
            string msgId = reader.ReadString();
            // The destination and transfer-queue values are never part of this wire layout and are
            // always passed to the constructor as empty strings.
            string destinationDevicePkey = "";
            string transferToQueueName = "";
            string msgBody = "";
            string code = "";
            string coBrowseURL = "";
            string coBrowseTarget = "";
            switch ((MCCChatCtrlActionTypes)actionType)
            {
                case MCCChatCtrlActionTypes.SendMsg:
                    {
                        msgBody = WebChatDeserializeString(reader);
                        break;
                    }
                case MCCChatCtrlActionTypes.CoBrowseBegin:
                case MCCChatCtrlActionTypes.CoBrwoseEnd:
                    {
                        code = WebChatDeserializeString(reader);
                        break;
                    }
                case MCCChatCtrlActionTypes.CoBrowseSetURL:
                    {
                        coBrowseURL = WebChatDeserializeString(reader);
                        coBrowseTarget = WebChatDeserializeString(reader);
                        break;
                    }
            }
            return new MCCWebChatCtrlMsg(seqNumber, agentPkey, actionType, msgId, destinationDevicePkey,
                                          transferToQueueName, msgBody, code, coBrowseURL, coBrowseTarget);
        }
        
		/// <summary>
		/// Reads an Int32 length and then the payload bytes.
		/// </summary>
		private static SoftphoneClientMsg DeserializeSoftphoneClientMessage(BinaryReader reader, Int16 seqNumber)
		{
			int dataLen = reader.ReadInt32();
			// On a seekable stream, the length is capped at the bytes remaining. A claimed length
			// of 1000 with 40 bytes left reads 40. When the stream cannot seek, ReadBytes itself
			// stops at the end of the stream.
			if (dataLen > 0 && reader.BaseStream.CanSeek)
			{
				dataLen = (int) System.Math.Min(dataLen, reader.BaseStream.Length - reader.BaseStream.Position);
			}
			byte[] byteData = reader.ReadBytes(dataLen);
			return new SoftphoneClientMsg(seqNumber) {RawData = byteData};
		}

		/// <summary>
		/// Mirrors SerializeClientCallDetailAddMessage, including the optional global call ID.
		/// </summary>
		private static ClientCallDetailMsg DeserializeClientCallDetailAddMessage(BinaryReader reader, Int16 seqNumber)
		{
			DateTime timeStamp = new DateTime(reader.ReadInt64());
			Guid media = new Guid(reader.ReadBytes(16));
			string extnReporting = DeserializeString(reader);
		    string mitaiCallID = DeserializeString(reader);
            string globalCallID = null;
            if (DoesMitaiCallIdIndicateGlobalCallIdPresent(mitaiCallID))
            {
                // Drops the "G" marker. If the writer had a null call ID with a global ID, the
                // string is just "G", and this yields an empty call ID.
                mitaiCallID = mitaiCallID.Length > 1 ? mitaiCallID.Substring(1) : string.Empty;
                globalCallID = DeserializeString(reader);
            }
			string callInfo = DeserializeString(reader);
            return new ClientCallDetailMsg(seqNumber, timeStamp, media, extnReporting, mitaiCallID, callInfo){GlobalCallID = globalCallID};
		}

        /// <summary>
        /// True only for a non-empty call ID beginning with "G". A null call ID, produced by the
        /// UInt16.MaxValue marker, returns false.
        /// </summary>
        private static bool DoesMitaiCallIdIndicateGlobalCallIdPresent(string mitaiCallID)
        {
            return !string.IsNullOrEmpty(mitaiCallID) && mitaiCallID.Length > 0 &&
                   mitaiCallID.StartsWith("G");
        }

		/// <summary>
		/// Reads the timestamp, media GUID and marked call ID, and the global ID when the marker is
		/// present.
		/// </summary>
		private static ClientCallDetailMonitorMsg DeserializeClientCallDetailMonitorMessage(BinaryReader reader, Int16 seqNumber)
		{
			DateTime timeStamp = new DateTime(reader.ReadInt64());
			Guid media = new Guid(reader.ReadBytes(16));
            string mitaiCallID = DeserializeString(reader);
            string globalCallID = null;
            if (DoesMitaiCallIdIndicateGlobalCallIdPresent(mitaiCallID))
            {
                mitaiCallID = mitaiCallID.Length > 1 ? mitaiCallID.Substring(1) : string.Empty;
                globalCallID = DeserializeString(reader);
            }
            return new ClientCallDetailMonitorMsg(seqNumber, timeStamp, media, mitaiCallID){GlobalCallID = globalCallID};
		}

		/// <summary>
		/// Reads the media GUID, reporting extension, marked call ID and optional global ID, then
		/// the annotation.
		/// </summary>
		private static ClientCallAnnotationMsg DeserializeAddClientCallAnnotationMessage(BinaryReader reader, Int16 seqNumber)
		{
			Guid media = new Guid(reader.ReadBytes(16));
			string extnReporting = DeserializeString(reader);
		    string mitaiCallID = DeserializeString(reader);
            string globalCallID = null;
            if (DoesMitaiCallIdIndicateGlobalCallIdPresent(mitaiCallID))
            {
                mitaiCallID = mitaiCallID.Length > 1 ? mitaiCallID.Substring(1) : string.Empty;
                globalCallID = DeserializeString(reader);
            }
			string annotation = DeserializeString(reader);
            return new ClientCallAnnotationMsg(seqNumber, media, extnReporting, mitaiCallID, annotation){GlobalCallID = globalCallID};
		}

		/// <summary>
		/// Reads the media GUID and marked call ID with optional global ID, then the one-byte
		/// annotation limit.
		/// </summary>
		private static ClientCallAnnotationMonitorMsg DeserializeAddClientCallAnnotationMonitorMessage(BinaryReader reader, Int16 seqNumber)
		{
			Guid media = new Guid(reader.ReadBytes(16));
			string mitaiCallID = DeserializeString(reader);
            string globalCallID = null;
            if (DoesMitaiCallIdIndicateGlobalCallIdPresent(mitaiCallID))
            {
                mitaiCallID = mitaiCallID.Length > 1 ? mitaiCallID.Substring(1) : string.Empty;
                globalCallID = DeserializeString(reader);
            }
			// The byte is widened to int, so the value is always between 0 and 255.
			int maxAnnotationCount = reader.ReadByte();
            return new ClientCallAnnotationMonitorMsg(seqNumber, media, mitaiCallID, maxAnnotationCount){GlobalCallID = globalCallID};
		}

        /// <summary>
        /// Web-chat string form: a UInt16 byte count, then the bytes in Encoding.Default, which
        /// follows the system code page on .NET Framework. Null and empty are both written as a
        /// count of zero and read back as an empty string.
        /// </summary>
        private static void WebChatSerializeString(string input, BinaryWriter writer)
        {
            if (input != null)
            {
                byte[] raw = Encoding.Default.GetBytes(input);
                // The checked cast throws OverflowException when the encoded text exceeds 65535
                // bytes. The throw happens before anything for this string is written.
                writer.Write(checked((UInt16)raw.Length));
                writer.Write(raw);
            }
            else
            {
                writer.Write((UInt16)0);
            }
        }

        /// <summary>
        /// Reads a UInt16 count and decodes that many bytes with Encoding.Default. A count of zero
        /// gives an empty string, never null.
        /// </summary>
        private static string WebChatDeserializeString(BinaryReader reader)
        {
            UInt16 len = reader.ReadUInt16();
            string str = "";
            if (len > 0)
            {
                byte[] raw = reader.ReadBytes(len);
                str = Encoding.Default.GetString(raw);
            }

            return str;
        }

		/// <summary>
		/// UTF-8 string form. Null is written as the two-byte value UInt16.MaxValue with no body.
		/// Any other string gets its byte count first.
		/// </summary>
		private static void SerializeString(string input, BinaryWriter writer)
		{
			if (input == null)
			{
                writer.Write(UInt16.MaxValue);
				return;
			}
            byte[] raw = Encoding.UTF8.GetBytes(input);
			int len = raw.Length;
            // Lengths are capped at 65534 so a real string never collides with the null marker. A
            // 70,000-byte string is sent as its first 65534 bytes, which can split a multi-byte
            // character.
            if (len >= UInt16.MaxValue)
            {
                len = UInt16.MaxValue - 1;
            }
            writer.Write(unchecked((UInt16)len));
			writer.Write(raw, 0, (UInt16)len);
		}

		/// <summary>
		/// Reverses SerializeString: UInt16.MaxValue gives null, zero gives an empty string, and
		/// any other count reads that many bytes as UTF-8. Near the end of the stream, ReadBytes
		/// may return fewer bytes, and only those are decoded.
		/// </summary>
		private static string DeserializeString(BinaryReader reader)
		{
			UInt16 len = reader.ReadUInt16();
			string str = "";
            if (len == UInt16.MaxValue)
            {
                return null;
            }
			if (len > 0)
			{
				byte[] raw = reader.ReadBytes(len);
				str = Encoding.UTF8.GetString(raw);
			}

			return str;
		}
    }
}
