using System;
using System.Collections.Generic;
using System.Text;
using BrariTo.CTI;

using BrariTo.Interop;

using static BrariTo.CTI.CTICmds;

namespace BrariTo
{
    /// <summary>
    /// Represents the field on meta-data that we place on a call in a recording.
    /// This class contains both the generic enumerated field type, the data
    /// type and the length of the field, we use these in the driver to place database
    /// fields on calls being recorded.
    /// </summary>
    public abstract class DatabaseField<T>:IDatabaseField
    {
        /// <summary>
        /// Cached object for reduceing the garbage collector
        /// creates these can be up to 400k of data created.
        /// </summary>
        private byte[] getBytesCached = null;
		/// <summary>
		/// Set at the same time as getBytesCached; it stays null until GetBytesForCti has run once.
		/// </summary>
		private Nullable<int> getLengthCached = null;
        /// <summary>
        /// Called by inherited types, sets the Field type and Value and the length of the field
        /// </summary>
        /// <param name="field">The Evnumerated database type</param>
        /// <param name="value">The Value of the data</param>
        protected DatabaseField(DBDefines.DBRECENUM field, T value)
        {
            // FieldLength is not set here; each derived constructor must set it, otherwise it
            // stays 0.
            this.Field = field;
            this.Value = value;

        }

        /// <summary>
        /// The length of the field this field MUST be set in the inherited constructor or it
        /// will NOT get set.
        /// </summary>
        public uint FieldLength
        {
            get;
            protected set;
        }

        /// <summary>
        /// The Recorders database enumeration for this field
        /// </summary>
        public DBDefines.DBRECENUM Field
        {
            get;
            protected set;
        }

        /// <summary>
        /// The Value stored in this field
        /// </summary>
        public T Value
        {
            get;
            protected set;
        }

        /// <summary>
        /// The length of bytes to pass to the call this field is attached to
        /// </summary>
        public int LengthForCti
        {
            get
            {
				// When nothing is cached yet, this builds the byte array and fills in the cached
				// length as a side effect.
				if (this.getLengthCached == null)
				{
					GetBytesForCti();
				}
                // Example: an IntegerDatabaseField gives the marshalled CTICMD_DBFIELD header size
                // plus 4.
                return this.getLengthCached.Value;
            }

        }

        /// <summary>
        /// Return the container class this is important in priemarily for the driver
        /// with respect to IPC events
        /// </summary>
        public RecorderDatabaseField GetDBField()
        {
            // Length is the declared FieldLength, not the size of the bytes actually produced.
            RecorderDatabaseField dbField = new RecorderDatabaseField{Field = this.Field,Length=FieldLength};
            return dbField;
		}

        /// <summary>
        /// Gets all of the data required to pass onto the CTI and RAM interface for this item
        /// This array is cached after the first call.
        /// </summary>
        public byte[] GetBytesForCti()
        {
			 // The cache is built on first use. Value and Field have protected setters, so a
			 // derived class that changes them afterwards would leave the cached bytes stale.
			 if(this.getBytesCached==null)
             {
                // The layout is the marshalled field header, followed immediately by the value
                // bytes with no padding between them.
                byte[] dbFieldByte = RecorderInteropHelper.StructToByteArray<CTICMD_DBFIELD>((CTICMD_DBFIELD)GetDBField());
                byte[] dateTimeByte = this.GetDataBytes();

				// Example: for text "AB", the header size plus 3 bytes, if StringToCString appends
				// a single terminator byte.
				this.getLengthCached = dbFieldByte.Length+dateTimeByte.Length;
                 
                byte[] final = new byte[getLengthCached.Value];

                dbFieldByte.CopyTo(final, 0);
                dateTimeByte.CopyTo(final, dbFieldByte.Length);
                this.getBytesCached = final;
             }
            
            return this.getBytesCached;
        }

        /// <summary>
        /// Returns the data for the field as bytes, this gets called inside GetBytesForCti and
        /// should only be called there.
        /// </summary>
        public abstract byte[] GetDataBytes();


    }





    /// <summary>
    /// Holds a text value. Its declared length counts one extra byte for the terminating null.
    /// </summary>
    public class TextDatabaseField : DatabaseField<String> 
    {
        public TextDatabaseField(DBDefines.DBRECENUM field, String value)
            : base(field, value)
        {
			// Example: "1234" gives FieldLength 5. A null value throws here.
			this.FieldLength = (uint)(value.Length+1);
        }

        /// <summary>
        /// Cuts the value to at most max characters before the length is computed, so FieldLength
        /// is at most max + 1.
        /// </summary>
        public TextDatabaseField(DBDefines.DBRECENUM field, String value, int max)
            : this(field, TrimString(value,max))
        {
			 
        }

        /// <summary>
        /// Static method to Trim a string that is longer than the specified max.
        /// </summary>
        private static string TrimString(string str, int maxLength)
        {
            // A null string throws here, and a negative maxLength makes Substring throw.
            if (str.Length > maxLength)
            {
                return str.Substring(0, maxLength);
            }
            return str;

        }

        /// <summary>
        /// Converts the value to a CString and returns the bytes
        /// </summary>
        public override byte[] GetDataBytes()
        {
            // The declared length assumes one byte per character. Multi-byte output would not
            // match FieldLength.
            return RecorderInteropHelper.StringToCString(this.Value);

        }
    }


    /// <summary>
    /// Holds a 32-bit unsigned value sent as 4 bytes.
    /// </summary>
    public class IntegerDatabaseField : DatabaseField<UInt32>
    {
        public IntegerDatabaseField(DBDefines.DBRECENUM field, UInt32 value)
            : base(field, value)
        {
			// sizeof(uint) is always 4.
			this.FieldLength = (sizeof(uint));
        }

        /// <summary>
        /// Returns the bytes as a uint representing this object.
        /// </summary>
        public override byte[] GetDataBytes()
        {
            // BitConverter uses the machine's byte order, which is little-endian on the usual x86
            // and x64 hosts.
            return BitConverter.GetBytes(this.Value);
        }
    }

    /// <summary>
    /// Holds a 64-bit unsigned value sent as 8 bytes.
    /// </summary>
    public class LongDatabaseField : DatabaseField<UInt64>
    {

        public LongDatabaseField(DBDefines.DBRECENUM field, UInt64 value)
            : base(field, value)
        {
			// 8 is the size of a UInt64 and matches what BitConverter returns.
			this.FieldLength = 8;
        }

        /// <summary>
        /// Always returns 8 bytes, in the machine's byte order.
        /// </summary>
        public override byte[] GetDataBytes()
        {
            // The bytes are not cached here; caching happens in GetBytesForCti.
            return BitConverter.GetBytes(this.Value);
        }

    }

}
