using System;
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData
{
    /// <summary>
    /// The wire layout of one IVRRecord inside an IVR state message. Deserialize reads exactly the
    /// fields Serialize writes, in the same order: strings as a presence flag and the string, the
    /// supplemental details as a count (-1 for none) and key/value pairs, enums as their byte,
    /// the offer time as ticks and offset ticks.
    /// </summary>
    public static class IVRStateBinaryFormatter
    {
        public static void Serialize(IVRRecord record, BinaryWriter writer)
        {
            WriteString(record.ConversationId, writer);
            WriteString(record.CollectedInfo, writer);
            WriteString(record.FromAddress, writer);
            WriteString(record.FromName, writer);
            writer.Write(record.MediaServerId.ToByteArray());
            WriteString(record.Subject, writer);
            if (record.SupplementalDetails == null)
            {
                writer.Write(-1);
            }
            else
            {
                writer.Write(record.SupplementalDetails.Count);
                foreach (KeyValuePair<string, string> detail in record.SupplementalDetails)
                {
                    WriteString(detail.Key, writer);
                    WriteString(detail.Value, writer);
                }
            }
            WriteString(record.ToAddress, writer);
            WriteString(record.ToName, writer);
            writer.Write((byte)record.ConversationState);
            writer.Write(record.TimeOfferedToSystem.Ticks);
            writer.Write(record.TimeOfferedToSystem.Offset.Ticks);
            writer.Write(record.TransferCount);
            writer.Write((int)record.Direction);
            writer.Write((byte)record.RecordState);
        }

        public static IVRRecord Deserialize(BinaryReader reader)
        {
            var record = new IVRRecord
            {
                ConversationId = ReadString(reader),
                CollectedInfo = ReadString(reader),
                FromAddress = ReadString(reader),
                FromName = ReadString(reader),
                MediaServerId = new Guid(reader.ReadBytes(16)),
                Subject = ReadString(reader),
            };
            int count = reader.ReadInt32();
            if (count >= 0)
            {
                record.SupplementalDetails = new Dictionary<string, string>(count);
                for (int i = 0; i < count; i++)
                {
                    string key = ReadString(reader);
                    record.SupplementalDetails[key] = ReadString(reader);
                }
            }
            record.ToAddress = ReadString(reader);
            record.ToName = ReadString(reader);
            record.ConversationState = (ConverastionState)reader.ReadByte();
            long ticks = reader.ReadInt64();
            record.TimeOfferedToSystem = new DateTimeOffset(ticks, new TimeSpan(reader.ReadInt64()));
            record.TransferCount = reader.ReadInt32();
            record.Direction = (jaltaRen.Lookup.CallDirection)reader.ReadInt32();
            record.RecordState = (IVRCallEventState)reader.ReadByte();
            return record;
        }

        private static void WriteString(string value, BinaryWriter writer)
        {
            writer.Write(value != null);
            if (value != null) writer.Write(value);
        }

        private static string ReadString(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }
    }
}
