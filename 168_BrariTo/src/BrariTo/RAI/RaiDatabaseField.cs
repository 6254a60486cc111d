using System;
using BrariTo.Interop;

namespace BrariTo.RAI
{
    /// <summary>
    /// This class describes a RAI field
    /// </summary>
    /// <typeparam name="T">The data type of the field</typeparam>
    public abstract class RaiDatabaseField<T> : IRaiDatabaseField
    {
        /// <summary>
        /// Gets the RAI field ID
        /// </summary>
        public RaiDatabaseField Field { get; private set; }

        /// <summary>
        /// Gets the value assosiated with the field
        /// </summary>
        public T Value { get; protected set; }

        /// <summary>
        /// Value may be null for reference types, so ToString on the base throws when no value was
        /// set.
        /// </summary>
        protected internal RaiDatabaseField(RaiDatabaseField field, T value)
        {
            Field = field;
            Value = value;
        }

        /// <summary>
        /// Leaves Value at default(T) so a derived constructor can decode it from raw bytes
        /// afterwards.
        /// </summary>
        protected internal RaiDatabaseField(RaiDatabaseField field)
            : this(field, default(T))
        { }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public abstract byte[] GetBytes();

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public abstract int Length { get; }

        /// <summary>
        /// Gets a formatted string version of the field value
        /// </summary>
        /// <returns>Formatted string version of the field value</returns>
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// Text field stored as a null-terminated byte string on the wire.
    /// </summary>
    public sealed class RaiTextDatabaseField : RaiDatabaseField<string>
    {
        public RaiTextDatabaseField(RaiDatabaseField field, string value) : base(field, value) { }

        /// <summary>
        /// The raw bytes are expected to hold a null-terminated string; the conversion is done by
        /// RecorderInteropHelper.
        /// </summary>
        internal RaiTextDatabaseField(RaiRawDatabaseField field)
            : base(field.Field)
        {
            // Convert the null-terminated byte array to a string
            Value = RecorderInteropHelper.CStringToString(field.Value);
        }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public override byte[] GetBytes()
        {
            return RecorderInteropHelper.StringToCString(Value);
        }

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public override int Length
        {
            // Counts characters plus one for the terminator, e.g. "abc" gives 4; a null Value
            // throws here.
            get { return Value.Length + 1; }
        }
    }

    /// <summary>
    /// Unsigned 32-bit field, always exactly 4 bytes in the machine byte order used by
    /// BitConverter.
    /// </summary>
    public sealed class RaiIntegerDatabaseField : RaiDatabaseField<uint>
    {
        public RaiIntegerDatabaseField(RaiDatabaseField field, uint value)
            : base(field, value)
        { }

        internal RaiIntegerDatabaseField(RaiRawDatabaseField field)
            : base(field.Field)
        {
            // Check byte array length for serial integer
            if (field.Value.Length != 4)
                throw new InvalidOperationException(string.Format("Integer field length must be 4 bytes long, current length: {0}", field.Value.Length));

            // Reads the 4 bytes in the byte order of the running machine, e.g. little-endian 01 00
            // 00 00 gives 1.
            Value = BitConverter.ToUInt32(field.Value, 0);
        }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public override byte[] GetBytes()
        {
            return BitConverter.GetBytes(Value);
        }

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public override int Length
        {
            get { return 4; }
        }
    }

    public sealed class RaiBoolDatabaseField : RaiDatabaseField<bool>
    {
        public RaiBoolDatabaseField(RaiDatabaseField field, bool value)
            : base(field, value)
        { }

        /// <summary>
        /// Any non-zero 32-bit value decodes as true; only zero gives false.
        /// </summary>
        internal RaiBoolDatabaseField(RaiRawDatabaseField field)
            : base(field.Field)
        {
            // Check byte array length for serial integer
            if (field.Value.Length != 4)
                throw new InvalidOperationException(string.Format("Bool field length must be 4 bytes long, current length: {0}", field.Value.Length));

            Value = Convert.ToBoolean(BitConverter.ToUInt32(field.Value, 0));
        }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public override byte[] GetBytes()
        {
            // Encodes true as 1 and false as 0, so a decoded non-zero value other than 1 does not
            // round-trip to its original bytes.
            return BitConverter.GetBytes(Convert.ToUInt32(Value));
        }

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public override int Length
        {
            get { return 4; }
        }
    }

    public sealed class RaiCallDirectionDatabaseField : RaiDatabaseField<RaiCallDirection>
    {
        public RaiCallDirectionDatabaseField(RaiDatabaseField field, RaiCallDirection value)
            : base(field, value)
        { }

        internal RaiCallDirectionDatabaseField(RaiRawDatabaseField field)
            : base(field.Field)
        {
            // Check byte array length for serial integer
            if (field.Value.Length != 4)
                throw new InvalidOperationException(string.Format("Call Direction field length must be 4 bytes long, current length: {0}", field.Value.Length));

            // The cast accepts any 32-bit value, including ones with no named RaiCallDirection
            // member.
            Value = (RaiCallDirection)BitConverter.ToUInt32(field.Value, 0);
        }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public override byte[] GetBytes()
        {
            return BitConverter.GetBytes((uint)Value);
        }

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public override int Length
        {
            get { return 4; }
        }
    }

    public sealed class RaiDateTimeDatabaseField : RaiDatabaseField<DateTime>
    {
        public RaiDateTimeDatabaseField(RaiDatabaseField field, DateTime value)
            : base(field, value)
        { }

        /// <summary>
        /// A 17-byte value holds a date and time string; a 1-byte value marks an offline record
        /// with no valid date and time.
        /// </summary>
        internal RaiDateTimeDatabaseField(RaiRawDatabaseField field)
            : base(field.Field)
        {
            // Check byte array length for date and time string
            if (field.Value.Length != 17 && field.Length != 1)
                throw new InvalidOperationException(string.Format("DateTime field length must be 17 bytes long or 1, current length: {0}", field.Value.Length));

            // Check case of Offline call record with no valid date and time
            if(field.Length != 1)
            {
                // Find the null terminated date and time string
                string extDandT = RecorderInteropHelper.CStringToString(field.Value);

                // ExtDtimeToCtmDateTime
                Value = RecorderInteropHelper.ExtDandTToDateTime(extDandT);
            }
            else
            {
                // DateTime.MaxValue stands for "no date and time", so callers must test for it
                // before using the value.
                Value = DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public override byte[] GetBytes()
        {
            // Convert date time to extdatentime
            string extDandT = RecorderInteropHelper.DateTimeToExtDandT(Value);

            // The date and time field has no null terminator
            return System.Text.Encoding.ASCII.GetBytes(extDandT);
        }

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public override int Length
        {
            // Matches the 17-byte length accepted when decoding, even though GetBytes adds no
            // terminator.
            get { return 17; }
        }
    }

    /// <summary>
    /// Holds the field exactly as received, undecoded; the typed fields above are built from it.
    /// </summary>
    public sealed class RaiRawDatabaseField : RaiDatabaseField<byte[]>
    {
        internal RaiRawDatabaseField(RaiDatabaseField field, byte[] value)
            : base(field, value)
        { }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        public override byte[] GetBytes()
        {
            // Returns the stored array itself, so changes by the caller alter this field.
            return Value;
        }

        /// <summary>
        /// Gets the length of the field (inclusive of any terminator).
        /// </summary>
        public override int Length
        {
            get { return Value.Length; }
        }

        /// <summary>
        /// Gets a string representation of the raw byte array
        /// </summary>
        public override string ToString()
        {
            // Two hex characters per byte, e.g. bytes 0A FF give "0aff".
            var output = new System.Text.StringBuilder(Value.Length * 2);
            foreach (byte b in Value)
            {
                output.AppendFormat("{0:x2}", b);
            }
                
            return output.ToString();
        }
    }
}
