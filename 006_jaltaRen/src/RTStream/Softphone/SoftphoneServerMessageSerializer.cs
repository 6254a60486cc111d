/*
 * Converts softphone server messages to and from a little-endian binary layout using BinaryWriter
 * and BinaryReader. Every message starts with an Int16 message type: Serialize and Deserialize
 * switch on it and hand the rest of the stream to one per-type routine. Acknowledgements nest a
 * second Int16 switch on the ack type. Strings go through the shared
 * SerializeString/DeserializeString pair as a UInt16 byte count followed by ASCII bytes. Each
 * serialize routine and its deserialize counterpart must keep the same field order, since the
 * stream carries no field names or per-field tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace jaltaRen.RTStream.Softphone
{
    /// <summary>
    /// Holds no fields; every member is static and works only on the message and the writer or
    /// reader passed in.
    /// </summary>
    public static class SoftphoneServerMessageSerializer
    {
        /// <summary>
        /// Returns the whole encoded message as a new byte array. Deserialize reads a
        /// NodeConnectionState message as an Int16 type, an Int32 node ID and an Int16 state, so
        /// such an array holds 2 + 4 + 2 = 8 bytes.
        /// </summary>
        public static byte[] Serialize(ServerMessage message)
        {
            using (var ms = new MemoryStream()) {
                using (var writer = new BinaryWriter(ms)) {
                    Serialize(message, writer);
                }
                // The writer is disposed first so its buffered bytes reach the stream;
                // MemoryStream.ToArray still works after the writer has closed that stream.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// This overload neither flushes nor disposes the caller's writer, so several messages can
        /// be appended back to back to one stream.
        /// </summary>
        public static void Serialize(ServerMessage message, BinaryWriter writer)
        {
            // The type prefix is written before the switch, so an unsupported type leaves two
            // bytes in the writer before the exception is thrown.
            writer.Write((Int16)message.SoftphoneMessageType);
            switch (message.SoftphoneMessageType) {
            case ServerMessageType.Ack:
                SerializeServerAckMessage((ServerAckMessage)message, writer);
                break;
            case ServerMessageType.CallControlEvent:
                SerializeServerCallControlEventMessage((ServerCallControlEventMessage)message, writer);
                break;
            case ServerMessageType.NodeConnectionState:
                SerializeNodeConnectionStatusMessage((ServerNodeConnectionStateMessage)message, writer);
                break;
            default:
                throw new ArgumentException(string.Format("Unable to serialize serverMessage type - Type:[{0}]", message.SoftphoneMessageType));
            }
        }

        /// <summary>
        /// Decodes one message from the window of size bytes starting at offset; any bytes after
        /// that first message inside the window are left unread.
        /// </summary>
        public static ServerMessage Deserialize(Byte[] rawData, Int32 offset, Int32 size)
        {
            // Rejects a window that runs past the array end before any read. For example, Length
            // 10, offset 6 and size 5 give 11 > 10, which throws ApplicationException.
            if (offset + size > rawData.Length) {
                throw new ApplicationException(string.Format("Raw data to be deserialized is out of bounds - rawData.Length:[{0}] offSet:[{1}] size:[{2}]", rawData.Length, offset, size));
            }
            // Fixed-size reads past the end of the window throw EndOfStreamException, so a message
            // cut short fails instead of reading bytes beyond size.
            using (var ms = new MemoryStream(rawData, offset, size)) {
                using (var reader = new BinaryReader(ms)) {
                    return Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Reads from the reader's current position and stops just past one message, so successive
        /// calls can walk a stream that holds several messages.
        /// </summary>
        public static ServerMessage Deserialize(BinaryReader reader)
        {
            ServerMessage serverMessage = null;
            // The cast accepts any Int16, so an undefined value reaches the default branch and
            // throws ArgumentException.
            var messageType = (ServerMessageType)reader.ReadInt16();
            switch (messageType) {
            case ServerMessageType.Ack:
                serverMessage = DeserializeServerAckMessage(reader);
                break;
            case ServerMessageType.CallControlEvent:
                serverMessage = DeserializeServerCallControlEventMessage(reader);
                break;
            case ServerMessageType.NodeConnectionState:
                serverMessage = DeserializeServerNodeConnectionStatusMessage(reader);
                break;
            default:
                throw new ArgumentException(string.Format("Unable to deserialize serverMessage type - Type:[{0}]", messageType));
            }
            return serverMessage;
        }

        /// <summary>
        /// After the type prefix, the payload is the node ID followed by the raw event text as a
        /// length-prefixed ASCII string.
        /// </summary>
        static void SerializeServerCallControlEventMessage(ServerCallControlEventMessage serverMessage, BinaryWriter writer)
        {
            writer.Write(serverMessage.NodeID);
            SerializeString(serverMessage.RawCallControlEvent, writer);
        }

        /// <summary>
        /// Writes the common ack header (client tag, Int16 ack type, return code), and the
        /// ack-type-specific fields follow. The reader consumes the tag and type itself but leaves
        /// the return code to each per-type reader.
        /// </summary>
        static void SerializeServerAckMessage(ServerAckMessage serverMessage, BinaryWriter writer)
        {
            writer.Write(serverMessage.ClientMessageTag);
            writer.Write((Int16)serverMessage.AckMessageType);
            writer.Write(serverMessage.ReturnCode);
            switch (serverMessage.AckMessageType) {
            case ServerAckMessageType.DeviceControlAck:
                SerializeServerDeviceControlAck((ServerDeviceControlAck)serverMessage, writer);
                break;
            case ServerAckMessageType.GetExtensionFeatureStateAck:
                SerializeServerExtensionFeatureStateAck((ServerExtensionFeatureStateMessage)serverMessage, writer);
                break;
            case ServerAckMessageType.GetQueueFeatureStateAck:
                SerializeServerQueueFeatureStateAck((ServerQueueFeatureStateMessage)serverMessage, writer);
                break;
            case ServerAckMessageType.GetForwardFeatureStateAck:
                SerializeServerGetForwardFeatureStateAck((ServerForwardFeatureStateMessage)serverMessage, writer);
                break;
            case ServerAckMessageType.GetSnapShotInfoDevieAck:
                SerializeServerGetSnapShotInfoDevieAck((ServerSnapShotInfoDeviceMessage)serverMessage, writer);
                break;
            case ServerAckMessageType.MonitorAck:
                SerializeServerMonitorAckMessage((ServerMonitorAckMessage)serverMessage, writer);
                break;
            // Unknown is grouped with default, so it throws even though it is a named value.
            case ServerAckMessageType.Unknown:
            default:
                throw new NotImplementedException(string.Format("Unable to serialize unknown serverMessage type - Type:[{0}]", serverMessage.AckMessageType));
            }
        }

        /// <summary>
        /// A device-control ack ends right after the return code that the caller has already
        /// written.
        /// </summary>
        static void SerializeServerDeviceControlAck(ServerDeviceControlAck serverMessage, BinaryWriter writer)
        {
        }

        /// <summary>
        /// The order must match DeserializeServerExtensionFeatureStateAck: one string, then four
        /// booleans, then two strings.
        /// </summary>
        static void SerializeServerExtensionFeatureStateAck(ServerExtensionFeatureStateMessage serverMessage, BinaryWriter writer)
        {
            SerializeString(serverMessage.AgentLoggedIn, writer);
            writer.Write(serverMessage.IsMakeBusy);
            writer.Write(serverMessage.IsAutoAnswer);
            writer.Write(serverMessage.IsMessageWaiting);
            writer.Write(serverMessage.IsDND);
            SerializeString(serverMessage.HotdeskUserDN, writer);
            SerializeString(serverMessage.RegistrationDN, writer);
        }

        /// <summary>
        /// Three numeric fields, each read back as Int32, come before six strings, in the same
        /// order the snapshot reader uses.
        /// </summary>
        static void SerializeServerGetSnapShotInfoDevieAck(ServerSnapShotInfoDeviceMessage serverMessage, BinaryWriter writer)
        {
            writer.Write(serverMessage.CallRefID);
            writer.Write(serverMessage.CallState);
            writer.Write(serverMessage.isWorkTimerActive);
            SerializeString(serverMessage.DN, writer);
            SerializeString(serverMessage.GlobalCallId, writer);
            SerializeString(serverMessage.PrimaryGlobalCallId, writer);
            SerializeString(serverMessage.SecondaryGlobalCallId, writer);
            SerializeString(serverMessage.OtherDeviceID, writer);
            SerializeString(serverMessage.OtherDeviceName, writer);
        }

        /// <summary>
        /// A queue feature-state ack adds a single boolean after the header.
        /// </summary>
        static void SerializeServerQueueFeatureStateAck(ServerQueueFeatureStateMessage serverMessage, BinaryWriter writer)
        {
            writer.Write(serverMessage.IsDND);
        }

        /// <summary>
        /// All five flags are written before all five destinations rather than as flag/destination
        /// pairs, and the reader relies on that grouping.
        /// </summary>
        static void SerializeServerGetForwardFeatureStateAck(ServerForwardFeatureStateMessage serverMessage, BinaryWriter writer)
        {
            writer.Write(serverMessage.NAExtEnabled);
            writer.Write(serverMessage.NAIntEnabled);
            writer.Write(serverMessage.BusyExtEnabled);
            writer.Write(serverMessage.BusyIntEnabled);
            writer.Write(serverMessage.AlwaysEnabled);
            SerializeString(serverMessage.NAExtDestination, writer);
            SerializeString(serverMessage.NAIntDestination, writer);
            SerializeString(serverMessage.BusyExtDestination, writer);
            SerializeString(serverMessage.BusyIntDestination, writer);
            SerializeString(serverMessage.AlwaysDestination, writer);
        }

        /// <summary>
        /// Writes the node ID, a one-byte line count, then each line as a string key followed by
        /// its value. For two lines, that is a count byte of 2 followed by two key/value pairs.
        /// </summary>
        static void SerializeServerMonitorAckMessage(ServerMonitorAckMessage serverMessage, BinaryWriter writer)
        {
            writer.Write(serverMessage.NodeID);
            // A null Lines array is sent as count 0, which the reader turns into an empty array
            // rather than null.
            if (serverMessage.Lines != null) {
                // The count takes one byte, so it spans 0 to 255.
                writer.Write((byte)serverMessage.Lines.Length);
                for (int i = 0; i != serverMessage.Lines.Length; ++i) {
                    var keyValuePair = serverMessage.Lines[i];
                    SerializeString(keyValuePair.Key, writer);
                    writer.Write(keyValuePair.Value);
                }
            } else {
                writer.Write((byte)0);
            }
        }

        /// <summary>
        /// The payload is the node ID followed by the state as Int16, matching
        /// DeserializeServerNodeConnectionStatusMessage.
        /// </summary>
        static void SerializeNodeConnectionStatusMessage(ServerNodeConnectionStateMessage serverNodeConnectionStateEvent, BinaryWriter writer)
        {
            writer.Write(serverNodeConnectionStateEvent.NodeID);
            writer.Write((Int16)serverNodeConnectionStateEvent.NodeConnectionState);
        }

        //*******************Deserialize

        static ServerMessage DeserializeServerCallControlEventMessage(BinaryReader reader)
        {
            // C# evaluates object-initializer assignments top to bottom, so NodeID is read before
            // the string, which is the order it was written.
            var serverMessage = new ServerCallControlEventMessage {
                NodeID = reader.ReadInt32(),
                RawCallControlEvent = DeserializeString(reader)
            };
            return serverMessage;
        }

        /// <summary>
        /// Builds the subtype first and copies in the client tag afterwards, because each per-type
        /// reader creates the object itself.
        /// </summary>
        static ServerAckMessage DeserializeServerAckMessage(BinaryReader reader)
        {
            ServerAckMessage serverMessage = null;
            // The tag is read as two bytes, so the writer must emit ClientMessageTag as an Int16
            // for the stream to stay aligned.
            Int16 clientMessageTag = reader.ReadInt16();
            var messageType = (ServerAckMessageType)reader.ReadInt16();
            switch (messageType) {
            case ServerAckMessageType.DeviceControlAck:
                serverMessage = DeserializeServerDeviceControlAck(reader);
                break;
            case ServerAckMessageType.GetExtensionFeatureStateAck:
                serverMessage = DeserializeServerExtensionFeatureStateAck(reader);
                break;
            case ServerAckMessageType.GetQueueFeatureStateAck:
                serverMessage = DeserializeServerQueueFeatureStateAck(reader);
                break;
            case ServerAckMessageType.GetForwardFeatureStateAck:
                serverMessage = DeserializeServerGetForwardFeatureStateAck(reader);
                break;
            case ServerAckMessageType.GetSnapShotInfoDevieAck:
                serverMessage = DeserializeServerGetSnapShotInfoDevieAck(reader);
                break;
            case ServerAckMessageType.MonitorAck:
                serverMessage = DeserializeServerMonitorAckMessage(reader);
                break;
            case ServerAckMessageType.Unknown:
            default:
                throw new NotImplementedException(string.Format("Unable to serialize unknown serverMessage type - Type:[{0}]", messageType));
            }
            // Every branch above either assigns serverMessage or throws, so it is non-null here.
            serverMessage.ClientMessageTag = clientMessageTag;
            return serverMessage;
        }

        static ServerDeviceControlAck DeserializeServerDeviceControlAck(BinaryReader reader)
        {
            // ReturnCode is the first field after the ack type for every ack subtype, so each
            // per-type reader starts with it.
            var serverMessage = new ServerDeviceControlAck {
                ReturnCode = reader.ReadInt32(),
            };
            return serverMessage;
        }

        static ServerExtensionFeatureStateMessage DeserializeServerExtensionFeatureStateAck(BinaryReader reader)
        {
            var serverMessage = new ServerExtensionFeatureStateMessage {
                ReturnCode = reader.ReadInt32(),
                AgentLoggedIn = DeserializeString(reader),
                IsMakeBusy = reader.ReadBoolean(),
                IsAutoAnswer = reader.ReadBoolean(),
                IsMessageWaiting = reader.ReadBoolean(),
                IsDND = reader.ReadBoolean(),
                HotdeskUserDN = DeserializeString(reader),
                RegistrationDN = DeserializeString(reader)
            };
            return serverMessage;
        }

        static ServerSnapShotInfoDeviceMessage DeserializeServerGetSnapShotInfoDevieAck(BinaryReader reader)
        {
            // isWorkTimerActive is read as an Int32, like CallRefID and CallState, not as a
            // boolean.
            var serverMessage = new ServerSnapShotInfoDeviceMessage {
                ReturnCode = reader.ReadInt32(),
                CallRefID = reader.ReadInt32(),
                CallState = reader.ReadInt32(),
                isWorkTimerActive = reader.ReadInt32(),
                DN = DeserializeString(reader),
                GlobalCallId = DeserializeString(reader),
                PrimaryGlobalCallId = DeserializeString(reader),
                SecondaryGlobalCallId = DeserializeString(reader),
                OtherDeviceID = DeserializeString(reader),
                OtherDeviceName = DeserializeString(reader)
            };
            return serverMessage;
        }

        static ServerQueueFeatureStateMessage DeserializeServerQueueFeatureStateAck(BinaryReader reader)
        {
            var serverMessage = new ServerQueueFeatureStateMessage {
                ReturnCode = reader.ReadInt32(),
                IsDND = reader.ReadBoolean(),
            };
            return serverMessage;
        }

        static ServerForwardFeatureStateMessage DeserializeServerGetForwardFeatureStateAck(BinaryReader reader)
        {
            var serverMessage = new ServerForwardFeatureStateMessage {
                ReturnCode = reader.ReadInt32(),
                NAExtEnabled = reader.ReadBoolean(),
                NAIntEnabled = reader.ReadBoolean(),
                BusyExtEnabled = reader.ReadBoolean(),
                BusyIntEnabled = reader.ReadBoolean(),
                AlwaysEnabled = reader.ReadBoolean(),
                NAExtDestination = DeserializeString(reader),
                NAIntDestination = DeserializeString(reader),
                BusyExtDestination = DeserializeString(reader),
                BusyIntDestination = DeserializeString(reader),
                AlwaysDestination = DeserializeString(reader),
            };
            return serverMessage;
        }

        static ServerMonitorAckMessage DeserializeServerMonitorAckMessage(BinaryReader reader)
        {
            var serverMsg = new ServerMonitorAckMessage();
            // The return code and node ID come before the line count, mirroring the common ack
            // header followed by SerializeServerMonitorAckMessage.
            serverMsg.ReturnCode = reader.ReadInt32();
            serverMsg.NodeID = reader.ReadInt32();
            // The count is a single byte, so at most 255 lines are read; a count of 0 leaves Lines
            // as an empty array.
            var arrayLength = reader.ReadByte();
            serverMsg.Lines = new KeyValuePair<string, int>[arrayLength];
            for (int i = 0; i != arrayLength; ++i) {
                var key = DeserializeString(reader);
                var value = reader.ReadInt32();
                serverMsg.Lines[i] = new KeyValuePair<string, int>(key, value);
            }
            return serverMsg;
        }

        static ServerMessage DeserializeServerNodeConnectionStatusMessage(BinaryReader reader)
        {
            // The Int16 is cast straight to NodeConnectionState, so a value with no named member
            // is kept as it is.
            var serverMessage = new ServerNodeConnectionStateMessage {
                NodeID = reader.ReadInt32(),
                NodeConnectionState = (NodeConnectionState)reader.ReadInt16()
            };
            return serverMessage;
        }

        //String serialization/deserialization

        static void SerializeString(String input, BinaryWriter writer)
        {
            // Null and empty strings both encode as length 0, so both come back from
            // DeserializeString as an empty string.
            if (input != null) {
                // Encoding.ASCII replaces characters above 127 with '?', so such text does not
                // survive the round trip.
                var bytes = Encoding.ASCII.GetBytes(input);
                // The checked cast makes a string longer than 65535 encoded bytes throw
                // OverflowException instead of writing a wrapped length. For example, "ABC"
                // becomes length 3 plus 3 bytes, 5 bytes in total.
                writer.Write(checked((UInt16)bytes.Length));
                writer.Write(bytes);
            } else {
                writer.Write((UInt16)0);
            }
        }

        static String DeserializeString(BinaryReader reader)
        {
            var byteCount = reader.ReadUInt16();
            // Starting from an empty string means a zero length never calls ReadBytes and never
            // yields null.
            String output = "";
            if (byteCount > 0) {
                // ReadBytes returns fewer bytes at end of stream rather than throwing, so a
                // truncated string decodes short.
                var bytes = reader.ReadBytes(byteCount);
                output = Encoding.ASCII.GetString(bytes);
            }
            return output;
        }
    }
}
