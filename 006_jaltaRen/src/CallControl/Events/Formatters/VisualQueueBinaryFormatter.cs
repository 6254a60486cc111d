/*
 * Writes a call record to a compact binary layout and reads it back. Serialize and Deserialize
 * walk the same fixed sequence: call id, state, priority, two times, transfer count, three
 * devices, queue Guid, two more times and employee Guid, then details. A version above zero
 * appends three more fields at the end. The version is not stored in the bytes, so writer and
 * reader must be given the same value. Strings, devices, dates and call reference ids each go
 * through a pair of helpers whose write and read order must stay matched.
 */
using System;
using System.IO;
using System.Text;

namespace jaltaRen.CallControl.Events.Formatters
{
	public class VisualQueueBinaryFormatter
	{
        /// <summary>
        /// Tag byte written in place of a device's domain when the device is null. The reader
        /// returns null when it sees it, so no DeviceDomain value may equal -1 once cast to sbyte.
        /// </summary>
        private const sbyte DeviceNotPresent = -1;

        /// <summary>
        /// Serializes into a fresh MemoryStream and returns its whole contents as one array.
        /// </summary>
        public static byte[] Serialize(BaseRecord call, int version = 0)
        {
            using (BinaryWriter writer = new BinaryWriter(new MemoryStream()))
            {
                Serialize(call, writer, version);
                return ((MemoryStream)writer.BaseStream).ToArray();
            }
        }

        /// <summary>
        /// The order of writes here is the binary layout. Deserialize reads in exactly this order,
        /// so any change must be made to both.
        /// </summary>
        public static void Serialize(BaseRecord call, BinaryWriter writer, int version = 0)
        {
            // A null CallID or a null ID inside it is written as the string "0".
            SerializeCallID(call.ID, writer);
            writer.Write((Int16)call.State);
            writer.Write((Byte)call.Priority);
            SerializeDateTime(call.TimeOfferedToQueue, writer);
            SerializeDateTime(call.TimeOfferedToSystem, writer);
            writer.Write((Int32)call.TransferCount);

            SerializeBaseDevice(call.ForwardInfo, writer);
            SerializeBaseDevice(call.CallerInfo, writer);
            SerializeBaseDevice(call.ForwardDestination, writer);

            // Guids are written as their raw 16 bytes, which Deserialize reads back with
            // ReadBytes(16).
            writer.Write(call.Queue.ToByteArray());

            SerializeDateTime(call.TimeAbandoned, writer);
            SerializeDateTime(call.LastCallbackTime, writer);
            writer.Write(call.LastCallbackEmployee.ToByteArray());
            SerializeString(call.Details, writer);

            // Version-dependent fields go last, so everything before them is byte-for-byte the
            // same for every version.
            if (version > 0)
            {
                writer.Write(call.IsVWMAbandonCallback);
                SerializeString(call.MiTAIGlobalId, writer);
                writer.Write(call.IsHPiQRecord);
            }
        }

        /// <summary>
        /// The version must match the one used when writing. Reading version 1 from bytes written
        /// as version 0 runs past the end of the array and throws EndOfStreamException.
        /// </summary>
        public static CallRecord Deserialize(byte[] input, int version = 0)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(input)))
            {
                return Deserialize(reader, version);
            }
        }

        public static CallRecord Deserialize(BinaryReader reader, int version = 0)
        {
            CallID id = DeserializeCallID(reader);
            Int16 state = reader.ReadInt16();
            Byte priority = reader.ReadByte();
            DateTime queuedTime = DeserializeDateTime(reader);
            DateTime systemTime = DeserializeDateTime(reader);
            Int32 transferCount = reader.ReadInt32();
            BaseDevice forwardInfo = DeserializeBaseDevice(reader);
            BaseDevice caller = DeserializeBaseDevice(reader);
            BaseDevice forwardDestination = DeserializeBaseDevice(reader);
            // Text fields written as null come back as empty strings here, since DeserializeString
            // never returns null.
            Guid queueId = new Guid(reader.ReadBytes(16));
            DateTime abandonedTime = DeserializeDateTime(reader);
            DateTime callbackTime = DeserializeDateTime(reader);
            Guid callbackEmployee = new Guid(reader.ReadBytes(16));
            string details = DeserializeString(reader);
            // Defaults used when version is 0, because those fields are absent from the stream.
            bool hpiqRecord = false;
            bool isVwmAbandonCallback = false;
            string miTaiGlobalId = null;
            if (version > 0)
            {
                isVwmAbandonCallback = reader.ReadBoolean();
                miTaiGlobalId = DeserializeString(reader);
                hpiqRecord = reader.ReadBoolean();
            }

            return new CallRecord(id)
                {
                    State = (CallState)state,
                    Priority = priority,
                    TimeOfferedToQueue = queuedTime,
                    TimeOfferedToSystem = systemTime,
                    TransferCount = transferCount,
                    ForwardInfo = forwardInfo,
                    CallerInfo = caller,
                    Queue = queueId,
                    TimeAbandoned = abandonedTime,
                    LastCallbackTime = callbackTime,
                    LastCallbackEmployee = callbackEmployee,
                    Details = details,
                    IsVWMAbandonCallback = isVwmAbandonCallback,
                    MiTAIGlobalId = miTaiGlobalId,
                    IsHPiQRecord = hpiqRecord
                };
        }

        private static void SerializeCallID(CallID callID, BinaryWriter writer)
        {
            string id = "0";
            if (callID != null && callID.ID != null)
            {
                id = callID.ID;
            }
            SerializeString(id, writer);
        }

        private static CallID DeserializeCallID(BinaryReader reader)
        {
            return new CallID(DeserializeString(reader));
        }

        /// <summary>
        /// Writes the reference as an Int32. A null reference, a null ID, or an ID that isn't a
        /// valid int all become 0, because TryParse sets its output to 0 when it fails.
        /// </summary>
        private static void SerializeCallReferenceID(CallReferenceID callRefID, BinaryWriter writer)
        {
            int id = 0;
            if (callRefID != null && callRefID.ID != null)
            {
                int.TryParse(callRefID.ID, out id);
            }
            writer.Write(id);
        }

        private static CallReferenceID DeserializeCallReferenceID(BinaryReader reader)
        {
            return new CallReferenceID(reader.ReadInt32());
        }

        #region Device serialization

        /// <summary>
        /// Writes a signed domain byte and then the domain's own fields; null writes only the -1
        /// tag. External and ANI inputs are cast to their concrete types, so an object whose domain
        /// doesn't match its type throws InvalidCastException.
        /// </summary>
        private static void SerializeBaseDevice(BaseDevice input, BinaryWriter writer)
        {
            if (input != null)
            {
                writer.Write((sbyte)input.DeviceDomain); //Device type

                switch (input.DeviceDomain)
                {
                    case DeviceDomain.Internal:
                        {
                            SerializeInternalDevice(input, writer);
                            break;
                        }
                    case DeviceDomain.External:
                        {
                            SerializeExternalDevice((ExternalDevice)input, writer);
                            break;
                        }
                    case DeviceDomain.ANI:
                        SerializeANIDevice((ANIDevice)input, writer);
                        break;
                    default:
                        throw new NotImplementedException("Unknown device type");
                }
            }
            else
                writer.Write(DeviceNotPresent);
        }

        /// <summary>
        /// Reads the tag byte and builds the matching concrete device. An unknown tag throws
        /// NotImplementedException, leaving the reader partway through the record.
        /// </summary>
        private static BaseDevice DeserializeBaseDevice(BinaryReader reader)
        {
            sbyte deviceType = reader.ReadSByte();

            BaseDevice output = null;
            if (deviceType != DeviceNotPresent)
            {
                switch ((DeviceDomain)deviceType)
                {
                    case DeviceDomain.Internal:
                        {
                            output = DeserializeInternalDevice(reader);
                            break;
                        }
                    case DeviceDomain.External:
                        {
                            output = DeserializeExternalDevice(reader);
                            break;
                        }
                    case DeviceDomain.ANI:
                        output = DeserializeANIDevice(reader);
                        break;
                    default:
                        throw new NotImplementedException("Unknown device type");
                }
            }

            return output;
        }

        /// <summary>
        /// Shared prefix for every device domain, written in the same order that
        /// DeserializeBaseDeviceAttributes reads it.
        /// </summary>
        private static void SerializeBaseDeviceAttributes(BaseDevice input, BinaryWriter writer)
        {
            SerializeString(input.AdvisoryMessage, writer);
            SerializeCallReferenceID(input.CallReferenceID, writer);
            SerializeString(input.DialedDigits, writer);
            SerializeString(input.Dn, writer);
            SerializeString(input.Name, writer);
        }

        private static void DeserializeBaseDeviceAttributes(BaseDevice input, BinaryReader reader)
        {
            input.AdvisoryMessage = DeserializeString(reader);
            input.CallReferenceID = DeserializeCallReferenceID(reader);
            input.DialedDigits = DeserializeString(reader);
            input.Dn = DeserializeString(reader);
            input.Name = DeserializeString(reader);
        }

        private static void SerializeInternalDevice(BaseDevice input, BinaryWriter writer)
        {
            SerializeBaseDeviceAttributes(input, writer);
        }

        private static InternalDevice DeserializeInternalDevice(BinaryReader reader)
        {
            InternalDevice device = new InternalDevice();
            DeserializeBaseDeviceAttributes(device, reader);
            return device;
        }

        /// <summary>
        /// External devices add the trunk number and name, then the calling line category as an
        /// Int16.
        /// </summary>
        private static void SerializeExternalDevice(ExternalDevice input, BinaryWriter writer)
        {
            SerializeBaseDeviceAttributes(input, writer);
            SerializeString(input.TrunkNumber, writer);
            SerializeString(input.TrunkName, writer);
            writer.Write((Int16)input.CallingLineCategory);
        }

        private static ExternalDevice DeserializeExternalDevice(BinaryReader reader)
        {
            ExternalDevice device = new ExternalDevice();

            DeserializeBaseDeviceAttributes(device, reader);
            device.TrunkNumber = DeserializeString(reader);
            device.TrunkName = DeserializeString(reader);
            // The calling line category is read back onto the returned device.
            device.CallingLineCategory = (CallingLineCategory)reader.ReadInt16();

            return device;
        }

        /// <summary>
        /// ANI devices add the trunk number and name, then the DN-complete flag as one byte.
        /// </summary>
        private static void SerializeANIDevice(ANIDevice input, BinaryWriter writer)
        {
            SerializeBaseDeviceAttributes(input, writer);
            SerializeString(input.TrunkNumber, writer);
            SerializeString(input.TrunkName, writer);
            writer.Write(input.IsDNComplete);
        }

        private static ANIDevice DeserializeANIDevice(BinaryReader reader)
        {
            ANIDevice device = new ANIDevice();

            DeserializeBaseDeviceAttributes(device, reader);
            device.TrunkNumber = DeserializeString(reader);
            device.TrunkName = DeserializeString(reader);
            device.IsDNComplete = reader.ReadBoolean();

            return device;
        }

        #endregion

        #region Base Serialization

        /// <summary>
        /// Stores only Ticks, so the DateTimeKind is lost and reads back as Unspecified.
        /// </summary>
        private static void SerializeDateTime(DateTime input, BinaryWriter writer)
        {
            writer.Write(input.Ticks);
        }

        private static DateTime DeserializeDateTime(BinaryReader reader)
        {
            return new DateTime(reader.ReadInt64());
        }

        /// <summary>
        /// TimeSpans use the same 8-byte tick encoding as dates.
        /// </summary>
        private static void SerializeTimeSpan(TimeSpan input, BinaryWriter writer)
        {
            writer.Write(input.Ticks);
        }

        private static TimeSpan DeserializeTimeSpan(BinaryReader reader)
        {
            return TimeSpan.FromTicks(reader.ReadInt64());
        }

        /// <summary>
        /// Writes a UInt16 byte count and then the UTF-8 bytes, e.g. "é" encodes to two bytes, so
        /// the prefix is 2. More than 65535 encoded bytes makes the checked cast throw
        /// OverflowException before anything for this string is written. Null writes a zero count,
        /// the same two bytes as an empty string.
        /// </summary>
        private static void SerializeString(string input, BinaryWriter writer)
        {
            if (input != null)
            {
                byte[] codedInput = System.Text.Encoding.UTF8.GetBytes(input);

                writer.Write(checked((UInt16)codedInput.Length));
                writer.Write(codedInput);
            }
            else
                writer.Write((Int16)0);
        }

        /// <summary>
        /// A zero count returns "", so a null written by SerializeString reads back as empty, not
        /// null.
        /// </summary>
        private static string DeserializeString(BinaryReader reader)
        {
            UInt16 length = reader.ReadUInt16();
            string output = "";
            if (length > 0)
            {
                byte[] byteinput = reader.ReadBytes(length);
                output = System.Text.Encoding.UTF8.GetString(byteinput);
            }

            return output;
        }

        #endregion
    }
}
