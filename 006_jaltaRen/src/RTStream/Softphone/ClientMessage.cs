/*
 * Defines the request messages a softphone client sends and the code that turns them into a
 * compact little-endian binary form and back. Each message starts with an 8-byte header: an Int16
 * tag, an Int16 type code and an Int32 node id. The type code picks the subtype body that follows.
 * SoftphoneClientMessageSerializer writes and reads each body field by field. The write order and
 * the read order must match exactly, because nothing in the stream marks where one field ends and
 * the next begins. Strings use a UInt16 length prefix followed by ASCII bytes.
 */
using System;
using System.IO;
using System.Text;

namespace jaltaRen.RTStream.Softphone
{
    #region Client message classes
    /// <summary>
    /// Abstract base for every client request; its three public fields form the wire header that is
    /// written before any subtype body.
    /// </summary>
    public abstract class ClientMessage
    {
        /// <summary>
        /// Defaults to -1 through the parameterless constructors; ServerAckMessage has a
        /// ClientMessageTag field of the same Int16 type.
        /// </summary>
        public Int16 MessageTag;
        /// <summary>
        /// The serializer switches on this value; the base sets Unknown, which both switches
        /// reject, so every concrete subclass must overwrite it in its constructor.
        /// </summary>
        public ClientMessageType SoftphoneMessageType;
        /// <summary>
        /// No constructor assigns this, so it stays 0 unless the caller sets it; it is written as
        /// an Int32 and restored by Deserialize after the body is read.
        /// </summary>
        public int NodeID;

        public ClientMessage()
            : this(-1)
        {
        }

        /// <summary>
        /// Both base constructors end here; the tag is the only value taken from the caller.
        /// </summary>
        public ClientMessage(Int16 tag)
        {
            SoftphoneMessageType = ClientMessageType.Unknown;
            this.MessageTag = tag;
        }

        /// <summary>
        /// Convert a string array (eg dn[] ) to a serialised string
        /// </summary>
        /// <param name="dnArray"></param>
        /// <returns></returns>
        public static string SerialiseArrayOfDns(string[] dnArray)
        {
            // A null or empty array yields the empty string instead of throwing.
            if ( dnArray == null || dnArray.Length == 0) {
                return "";
            }
            // The first element seeds the builder so later elements need only a leading separator;
            // the capacity is a rough guess, e.g. ["100","200"] gives 3 * 2 * 2 = 12 characters.
            StringBuilder strb = new StringBuilder(dnArray[0], dnArray[0].Length * dnArray.Length * 2);
            for (int ndx = 1; ndx < dnArray.Length; ndx++)
            {
                // Each later element is prefixed with '|', so ["100","200","300"] becomes
                // "100|200|300" with no trailing separator.
                strb.AppendFormat("|{0}", dnArray[ndx]);
            }
            return strb.ToString();
        }

    }


    /// <summary>
    /// Body on the wire: AddMonitor (1 byte), DN, PbxIp, then ForceMonitorCmdExecution (1 byte).
    /// </summary>
    public class ClientPhoneMonitorMessage : ClientMessage
    {
        public bool AddMonitor;
        public string DN;
        public string PbxIp;
        public bool ForceMonitorCmdExecution;

        public ClientPhoneMonitorMessage()
            : this(-1)
        {
        }

        public ClientPhoneMonitorMessage(Int16 tag)
            : base(tag)
        {
            // Set after the base constructor has written Unknown, so this value is the one that
            // reaches the serializer.
            this.SoftphoneMessageType = ClientMessageType.PhoneMonitorMessage;
        }

        public override string ToString()
        {
            return "ClientPhoneMonitorMessage " + this.DN;
        }
    }


    /// <summary>
    /// Same fields and wire layout as ClientPhoneMonitorMessage; only the type code in the header
    /// tells the two apart.
    /// </summary>
    public class ClientQueueMonitorMessage : ClientMessage
    {
        public bool AddMonitor;
        public string DN;
        public string PbxIp;
        public bool ForceMonitorCmdExecution;

        public ClientQueueMonitorMessage()
            : this(-1)
        {
        }

        public ClientQueueMonitorMessage(Int16 tag)
            : base(tag)
        {
            this.SoftphoneMessageType = ClientMessageType.QueueMonitorMessage;
        }

        public override string ToString()
        {
            return "ClientQueueMonitorMessage " + this.DN;
        }
    }

    /// <summary>
    /// Base class to support user action message from Softphone client
    /// </summary>
    public class ClientDeviceControlMessage : ClientMessage
    {
        /// <summary>
        /// Sub-type of the control request, written as an Int16 right after the header.
        /// </summary>
        public ControlMessageType ControlMessageType;
        public string SourcePrimeLine;
        public string SourceLine;
        public jaltaRen.CallControl.Events.CallID CallID; 
        public string DestinationDN;
        public string LoginPIN;
        public string Code;
        public bool ToggleFlag;
        public int CoachMode;
        public string CorrelationID;
        public string CallerIdDisplay;
        public string CallerNameDisplay;
        /// <summary>
        /// Only the fields up to CallerNameDisplay are serialized; DeviceId, MediaSpecificInfo,
        /// Digits, LastTimeDigitPressed, OtherDeviceNodeId, FromDeviceType and GlobalCallId are not
        /// written, so a deserialized copy carries the constructor defaults for them.
        /// </summary>
        public Guid DeviceId;
        public string MediaSpecificInfo;
        public string Digits;
        public DateTime LastTimeDigitPressed;
        public int OtherDeviceNodeId;
        public jaltaRen.Lookup.DeviceTypes FromDeviceType;
        public jaltaRen.CallControl.Events.MiTAIGlobalCallId GlobalCallId { get; set; }

        public ClientDeviceControlMessage()
            : this(-1, 0)
        {
        }

        public ClientDeviceControlMessage(Int16 tag)
            : this(tag, 0)
        {
        }

        /// <summary>
        /// The two shorter constructors chain here with control type 0 and tag -1.
        /// </summary>
        public ClientDeviceControlMessage(Int16 tag, ControlMessageType controlMessageType)
            : base(tag)
        {
            // Gives CallID a value so that ToString and the serializer find an object even when
            // the caller never sets one.
            this.CallID = new jaltaRen.CallControl.Events.CallID(-1);
            SoftphoneMessageType = ClientMessageType.DeviceControlMessage;
            this.ControlMessageType = controlMessageType;
            // String fields not listed here, such as SourceLine or LoginPIN, stay null;
            // SerializeString writes a null as length 0, so they come back as "".
            this.CallerIdDisplay = String.Empty;
            this.CallerNameDisplay = String.Empty;
            this.DeviceId = Guid.Empty;
            this.MediaSpecificInfo = String.Empty;
            this.Digits = String.Empty;
            this.LastTimeDigitPressed = DateTime.MinValue;
            this.OtherDeviceNodeId = -1;
        }

        /// <summary>
        /// SourcePrimeLine is printed under the DN label.
        /// </summary>
        public override string ToString()
        {
            return String.Format("SoftphoneClientDeviceControlMessage - MessageTag:[{0}] MessageType:[{1}] DeviceControlType:[{2}] CallID-{3}] DN:[{4}] DestDN:[{5}] CallerIdDisplay:[{6}] CallerNameDisplay:[{7}] GlobalCallIds: [{8}]", 
                this.MessageTag, 
                this.SoftphoneMessageType, 
                this.ControlMessageType, 
                this.CallID.ID, 
                this.SourcePrimeLine, 
                this.DestinationDN, 
                this.CallerIdDisplay,
                this.CallerNameDisplay, 
                this.GlobalCallId);
         }
    }

    /// <summary>
    /// set call forward Feature
    /// </summary>
    public class ClientSetForwardInfoMessage : ClientMessage
    {
        /// <summary>
        /// Declared in pairs, but the wire order is different: the five Enabled flags come first,
        /// then SourceDN and the five destinations.
        /// </summary>
        public string SourceDN;

        public string NAExtDestination;
        public bool NAExtEnabled;

        public string NAIntDestination;
        public bool NAIntEnabled;

        public string BusyExtDestination;
        public bool BusyExtEnabled;

        public string BusyIntDestination;
        public bool BusyIntEnabled;

        public string AlwaysDestination;
        public bool AlwaysEnabled;

        public ClientSetForwardInfoMessage()
            : this(-1)
        {
        }

        public ClientSetForwardInfoMessage(Int16 tag)
            : base(tag)
        {
            SoftphoneMessageType = ClientMessageType.SetForwardFeatureMessage;
        }
    }

    /// <summary>
    /// Get snapshot info of a particular device
    /// </summary>
    public class ClientGetSnapShotInfoDeviceMessage : ClientMessage
    {
        /// <summary>
        /// Body on the wire: CallRefID, CallState and IsWorkTimerActive as Int32, followed by seven
        /// strings in the order DN, GlobalCallId, PrimaryGlobalCallId, SecondaryGlobalCallId, Line,
        /// OtherDeviceID, OtherDeviceName.
        /// </summary>
        public string Line;
        public int CallRefID;
        public int CallState;
        public int IsWorkTimerActive;
        public string DN;
        public string OtherDeviceID;
        public string OtherDeviceName;

        public string GlobalCallId;
        public string PrimaryGlobalCallId;
        public string SecondaryGlobalCallId;

        public ClientGetSnapShotInfoDeviceMessage()
            : this(-1)
        {
        }

        public ClientGetSnapShotInfoDeviceMessage(Int16 tag)
            : base(tag)
        {
            SoftphoneMessageType = ClientMessageType.GetSnapShotInfoDevieMessage;
        }
    }

    /// <summary>
    /// Query forward Info for a particular device
    /// </summary>
    public class ClientGetForwardFeatureInfoMessage : ClientMessage
    {
        /// <summary>
        /// The whole body is this one length-prefixed string; the extension-info request below uses
        /// the same layout.
        /// </summary>
        public string Line;

        public ClientGetForwardFeatureInfoMessage()
            : this(-1)
        {
        }

        public ClientGetForwardFeatureInfoMessage(Int16 tag)
            : base(tag)
        {
            SoftphoneMessageType = ClientMessageType.GetForwardFeatureInfo;
        }
    }

    /// <summary>
    /// Query Extension Info for a particular device
    /// </summary>
    public class ClientGetExtensionInfoMessage : ClientMessage
    {
        public string Line;

        public ClientGetExtensionInfoMessage()
            : this(-1)
        {
        }

        public ClientGetExtensionInfoMessage(Int16 tag)
            : base(tag)
        {
            SoftphoneMessageType = ClientMessageType.GetExtensionInfoMessage;
        }
    }

    /// <summary>
    /// Query Queue info
    /// </summary>
    public class ClientGetQueueInfoMessage : ClientMessage
    {
        /// <summary>
        /// The whole body is this one length-prefixed string.
        /// </summary>
        public string QueueDN;

        public ClientGetQueueInfoMessage()
            : this(-1)
        {
        }

        public ClientGetQueueInfoMessage(Int16 tag)
            : base(tag)
        {
            SoftphoneMessageType = ClientMessageType.GetQueueInfoMessage;
        }
    }
    #endregion

    #region Client message serializer class
    /// <summary>
    /// Stateless pair of entry points, Serialize and Deserialize, plus one private writer and one
    /// private reader per message type.
    /// </summary>
    public static class SoftphoneClientMessageSerializer
    {
        /// <summary>
        /// Builds a fresh stream for each call and returns its full contents.
        /// </summary>
        public static byte[] Serialize(ClientMessage message)
        {
            using (MemoryStream memStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(memStream))
                {
                    Serialize(message, writer);
                }
                // ToArray is called after the writer has been disposed; disposing flushes the
                // writer into the MemoryStream, and ToArray still works on a closed MemoryStream.
                return memStream.ToArray();
            }
        }

        /// <summary>
        /// Writes into the caller's writer without flushing or disposing it, so the message can be
        /// appended to a larger stream.
        /// </summary>
        public static void Serialize(ClientMessage message, BinaryWriter writer)
        {
            //First write the client message tag, 
            writer.Write(message.MessageTag);

            //Client message type
            writer.Write((Int16)message.SoftphoneMessageType);
            // Writing NodeID as Int32 makes the header exactly 2 + 2 + 4 = 8 bytes.
            writer.Write((Int32)message.NodeID);

            //The write device control specific part
            switch (message.SoftphoneMessageType)
            {
                case ClientMessageType.DeviceControlMessage:
                    SerializeClientDeviceControlMessage((ClientDeviceControlMessage)message, writer);
                    break;
                case ClientMessageType.PhoneMonitorMessage:
                    SerializeClientPhoneMonitorMessage((ClientPhoneMonitorMessage)message, writer);
                    break;
                case ClientMessageType.QueueMonitorMessage:
                    SerializeClientQueueMonitorMessage((ClientQueueMonitorMessage)message, writer);
                    break;
                case ClientMessageType.GetForwardFeatureInfo:
                    SerializeQueryForwardFeatureInfoMessage((ClientGetForwardFeatureInfoMessage)message, writer);
                    break;
                case ClientMessageType.GetExtensionInfoMessage:
                    SerializeQueryExtensionInfoMessage((ClientGetExtensionInfoMessage)message, writer);
                    break;
                case ClientMessageType.GetQueueInfoMessage:
                    SerializeQueryQueueInfoMessage((ClientGetQueueInfoMessage)message, writer);
                    break;
                case ClientMessageType.SetForwardFeatureMessage:
                    SerializeClientForwardFeatureMessage((ClientSetForwardInfoMessage)message, writer);
                    break;
                case ClientMessageType.GetSnapShotInfoDevieMessage:
                    SerializeClientSnapShotDeviceInfoMessage((ClientGetSnapShotInfoDeviceMessage)message, writer);
                    break;
                // Reached for Unknown and for any type code without a case, so a subclass that
                // never sets SoftphoneMessageType cannot be serialized.
                default:
                    throw new ArgumentException(String.Format("Unable to serialize serverMessage type - Type:[{0}]", message.SoftphoneMessageType));
            }
        }

        /// <summary>
        /// Rejects a segment that runs past the array, e.g. length 20, offset 12, size 10 gives 22
        /// &gt; 20 and throws ApplicationException.
        /// </summary>
        public static ClientMessage Deserialize(byte[] rawData, int offset, int size)
        {
            if ((offset + size) > rawData.Length)
            {
                throw new ApplicationException(String.Format("Raw data to be deserialized is out of bounds - rawData.Length:[{0}] offSet:[{1}] size:[{2}]", rawData.Length, offset, size));
            }

            // The stream exposes only the given segment, so the reader cannot read past offset +
            // size.
            using (MemoryStream memStream = new MemoryStream(rawData, offset, size))
            {
                using (BinaryReader reader = new BinaryReader(memStream))
                {
                    return Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// The reader must sit at the start of a header; on return it sits just past the body.
        /// </summary>
        public static ClientMessage Deserialize(BinaryReader reader)
        {
            ClientMessage newMessage = null;
            Int16 messageTag = reader.ReadInt16();
            // The Int16 is cast without a range check; a value with no matching case falls to the
            // default branch and throws.
            ClientMessageType messageType = (ClientMessageType)reader.ReadInt16();
            int nodeid = (int)reader.ReadInt32();

            switch (messageType)
            {
                case ClientMessageType.DeviceControlMessage:
                    newMessage = DeserializeDeviceControlMessage(reader);
                    break;
                case ClientMessageType.PhoneMonitorMessage:
                    newMessage = DeserializePhoneMonitorMessage(reader);
                    break;
                case ClientMessageType.QueueMonitorMessage:
                    newMessage = DeserializeQueueMonitorMessage(reader);
                    break;
                case ClientMessageType.GetForwardFeatureInfo:
                    newMessage = DeserializeQueryForwardFeatureInfoMessage(reader);
                    break;
                case ClientMessageType.GetExtensionInfoMessage:
                    newMessage = DeserializeQueryExtensionInfoMessageMessage(reader);
                    break;
                case ClientMessageType.GetQueueInfoMessage:
                    newMessage = DeserializeQueryQueueInfoMessageMessage(reader);
                    break;
                case ClientMessageType.SetForwardFeatureMessage:
                    newMessage = DeserializeSetForwardFeatureMessage(reader);
                    break;
                case ClientMessageType.GetSnapShotInfoDevieMessage:
                    newMessage = DeserializeSnapShotDeviceInfoMessage(reader);
                    break;

                default:
                    throw new ArgumentException(String.Format("Unable to deserialize serverMessage type - Type:[{0}]", messageType));
            }
            // Header values are applied last because each body reader builds its message with the
            // parameterless constructor, which sets the tag to -1.
            newMessage.MessageTag = messageTag;
            newMessage.NodeID = nodeid;
            return newMessage;
        }


        #region serializers
        /// <summary>
        /// Body layout: Int16 control type, SourcePrimeLine, SourceLine, CallID, DestinationDN,
        /// LoginPIN, Code, ToggleFlag (1 byte), CoachMode (Int32), CorrelationID, CallerIdDisplay,
        /// CallerNameDisplay.
        /// </summary>
        private static void SerializeClientDeviceControlMessage(ClientDeviceControlMessage clientMessage, BinaryWriter writer)
        {
            //First the sub-type
            writer.Write((Int16)clientMessage.ControlMessageType);
            SerializeString(clientMessage.SourcePrimeLine, writer);
            SerializeString(clientMessage.SourceLine, writer);
            // CallID is written with the writer's own string-or-value overload, not
            // SerializeString; the reader reads it back with ReadString, which expects
            // BinaryWriter's 7-bit length prefix followed by UTF-8 text.
            if (clientMessage.CallID != null)
            {
                writer.Write(clientMessage.CallID.ID);
            }
            else
            {
                writer.Write("-1");
            }
            SerializeString(clientMessage.DestinationDN, writer);
            SerializeString(clientMessage.LoginPIN, writer);
            SerializeString(clientMessage.Code, writer);
            // A bool takes one byte and CoachMode takes four; the reader must use ReadBoolean and
            // ReadInt32 at these same points.
            writer.Write(clientMessage.ToggleFlag);
            writer.Write(clientMessage.CoachMode);
            SerializeString(clientMessage.CorrelationID, writer);
            SerializeString(clientMessage.CallerIdDisplay, writer);
            SerializeString(clientMessage.CallerNameDisplay, writer);
        }

        private static void SerializeClientPhoneMonitorMessage(ClientPhoneMonitorMessage clientMonitorMessage, BinaryWriter writer)
        {
            writer.Write(clientMonitorMessage.AddMonitor);
            SerializeString(clientMonitorMessage.DN, writer);
            SerializeString(clientMonitorMessage.PbxIp, writer);
            writer.Write(clientMonitorMessage.ForceMonitorCmdExecution);
        }

        private static void SerializeClientQueueMonitorMessage(ClientQueueMonitorMessage clientQueueMonitorMessage, BinaryWriter writer)
        {
            writer.Write(clientQueueMonitorMessage.AddMonitor);
            SerializeString(clientQueueMonitorMessage.DN, writer);
            SerializeString(clientQueueMonitorMessage.PbxIp, writer);
            writer.Write(clientQueueMonitorMessage.ForceMonitorCmdExecution);
        }

        private static void SerializeQueryForwardFeatureInfoMessage(ClientGetForwardFeatureInfoMessage clientMessage, BinaryWriter writer)
        {
            SerializeString(clientMessage.Line, writer);
        }

        private static void SerializeQueryExtensionInfoMessage(ClientGetExtensionInfoMessage clientMessage, BinaryWriter writer)
        {
            SerializeString(clientMessage.Line, writer);
        }

        private static void SerializeQueryQueueInfoMessage(ClientGetQueueInfoMessage clientMessage, BinaryWriter writer)
        {
            SerializeString(clientMessage.QueueDN, writer);
        }

        /// <summary>
        /// The five flags are written before any string, mirroring the order in
        /// DeserializeSetForwardFeatureMessage.
        /// </summary>
        private static void SerializeClientForwardFeatureMessage(ClientSetForwardInfoMessage clientMessage, BinaryWriter writer)
        {
            writer.Write(clientMessage.NAExtEnabled);
            writer.Write(clientMessage.NAIntEnabled);
            writer.Write(clientMessage.BusyExtEnabled);
            writer.Write(clientMessage.BusyIntEnabled);
            writer.Write(clientMessage.AlwaysEnabled);

            SerializeString(clientMessage.SourceDN, writer);
            SerializeString(clientMessage.NAExtDestination, writer);
            SerializeString(clientMessage.NAIntDestination, writer);
            SerializeString(clientMessage.BusyExtDestination, writer);
            SerializeString(clientMessage.BusyIntDestination, writer);
            SerializeString(clientMessage.AlwaysDestination, writer);
        }

        /// <summary>
        /// The three integers lead the body, and Line is written fifth among the strings, not first
        /// as it is declared.
        /// </summary>
        private static void SerializeClientSnapShotDeviceInfoMessage(ClientGetSnapShotInfoDeviceMessage clientMessage, BinaryWriter writer)
        {
            writer.Write(clientMessage.CallRefID);
            writer.Write(clientMessage.CallState);
            writer.Write(clientMessage.IsWorkTimerActive);
            SerializeString(clientMessage.DN, writer);
            SerializeString(clientMessage.GlobalCallId, writer);
            SerializeString(clientMessage.PrimaryGlobalCallId, writer);
            SerializeString(clientMessage.SecondaryGlobalCallId, writer);
            SerializeString(clientMessage.Line, writer);
            SerializeString(clientMessage.OtherDeviceID, writer);
            SerializeString(clientMessage.OtherDeviceName, writer);
        }
        #endregion

        #region deserializers
        /// <summary>
        /// Each reader here must consume fields in the same order and with the same widths as its
        /// writer above; object initializers run in the order written, which is what keeps the
        /// reads in sequence.
        /// </summary>
        private static ClientMessage DeserializeDeviceControlMessage(BinaryReader reader)
        {
            // The parameterless constructor sets the defaults first, and the initializer then
            // overwrites the fields that are on the wire.
            return new ClientDeviceControlMessage()
            {
                ControlMessageType = (ControlMessageType)reader.ReadInt16(),
                SourcePrimeLine = DeserializeString(reader),
                SourceLine = DeserializeString(reader),
                CallID = new jaltaRen.CallControl.Events.CallID(reader.ReadString()),
                DestinationDN = DeserializeString(reader),
                LoginPIN = DeserializeString(reader),
                Code = DeserializeString(reader),
                ToggleFlag = reader.ReadBoolean(),
                CoachMode = reader.ReadInt32(),
                CorrelationID = DeserializeString(reader),
                CallerIdDisplay = DeserializeString(reader),
                CallerNameDisplay = DeserializeString(reader)
            };
        }

        private static ClientMessage DeserializePhoneMonitorMessage(BinaryReader reader)
        {
            return new ClientPhoneMonitorMessage()
            {
                AddMonitor = reader.ReadBoolean(),
                DN = DeserializeString(reader),
                PbxIp = DeserializeString(reader),
                ForceMonitorCmdExecution = reader.ReadBoolean(),
            };
        }

        private static ClientMessage DeserializeQueueMonitorMessage(BinaryReader reader)
        {
            return new ClientQueueMonitorMessage()
            {
                AddMonitor = reader.ReadBoolean(),
                DN = DeserializeString(reader),
                PbxIp = DeserializeString(reader),
                ForceMonitorCmdExecution = reader.ReadBoolean()
            };
        }

        private static ClientGetForwardFeatureInfoMessage DeserializeQueryForwardFeatureInfoMessage(BinaryReader reader)
        {
            return new ClientGetForwardFeatureInfoMessage()
            {
                Line = DeserializeString(reader),
            };
        }

        private static ClientGetExtensionInfoMessage DeserializeQueryExtensionInfoMessageMessage(BinaryReader reader)
        {
            return new ClientGetExtensionInfoMessage()
            {
                Line = DeserializeString(reader),
            };
        }

        private static ClientGetQueueInfoMessage DeserializeQueryQueueInfoMessageMessage(BinaryReader reader)
        {
            return new ClientGetQueueInfoMessage()
            {
                QueueDN = DeserializeString(reader),
            };
        }

        /// <summary>
        /// Five ReadBoolean calls first, then six strings, matching
        /// SerializeClientForwardFeatureMessage.
        /// </summary>
        private static ClientMessage DeserializeSetForwardFeatureMessage(BinaryReader reader)
        {
            return new ClientSetForwardInfoMessage()
            {
                NAExtEnabled = reader.ReadBoolean(),
                NAIntEnabled = reader.ReadBoolean(),
                BusyExtEnabled = reader.ReadBoolean(),
                BusyIntEnabled = reader.ReadBoolean(),
                AlwaysEnabled = reader.ReadBoolean(),
                SourceDN = DeserializeString(reader),
                NAExtDestination = DeserializeString(reader),
                NAIntDestination = DeserializeString(reader),
                BusyExtDestination = DeserializeString(reader),
                BusyIntDestination = DeserializeString(reader),
                AlwaysDestination = DeserializeString(reader),

            };
        }

        /// <summary>
        /// Reads three Int32 values, then the seven strings in writer order.
        /// </summary>
        private static ClientMessage DeserializeSnapShotDeviceInfoMessage(BinaryReader reader)
        {
            return new ClientGetSnapShotInfoDeviceMessage()
            {
                CallRefID = reader.ReadInt32(),
                CallState = reader.ReadInt32(),
                IsWorkTimerActive = reader.ReadInt32(),
                DN = DeserializeString(reader),
                GlobalCallId = DeserializeString(reader),
                PrimaryGlobalCallId = DeserializeString(reader),
                SecondaryGlobalCallId = DeserializeString(reader),
                Line = DeserializeString(reader),
                OtherDeviceID = DeserializeString(reader),
                OtherDeviceName = DeserializeString(reader),


            };
        }

        /// <summary>
        /// Format is a UInt16 byte count followed by the ASCII bytes, e.g. "2001" takes 2 + 4 = 6
        /// bytes. Characters outside ASCII are encoded as '?'. The checked cast throws
        /// OverflowException once the text exceeds 65535 bytes.
        /// </summary>
        private static void SerializeString(string input, BinaryWriter writer)
        {
            if (input != null)
            {
                byte[] byteArray = Encoding.ASCII.GetBytes(input);
                writer.Write(checked((UInt16)byteArray.Length));
                writer.Write(byteArray);
            }
            else
            {
                // Two zero bytes, identical to a UInt16 length of 0, so null and "" are written
                // the same way and both read back as "".
                writer.Write((Int16)0);
            }
        }

        /// <summary>
        /// Reads the UInt16 length and then that many bytes; a zero length returns "" without
        /// reading any further.
        /// </summary>
        private static string DeserializeString(BinaryReader reader)
        {
            UInt16 strLen = reader.ReadUInt16();
            string delimitString = "";

            if (strLen > 0)
            {
                byte[] keyBytes = reader.ReadBytes(strLen);
                delimitString = Encoding.ASCII.GetString(keyBytes);
            }
            return delimitString;
        }
        #endregion
    }
    #endregion
}
