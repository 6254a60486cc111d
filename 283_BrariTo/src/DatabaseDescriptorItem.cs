using System;
using BrariTo.Interop;

using static BrariTo.CTI.CTICmds;

namespace BrariTo
{
    /// <summary>
    /// Class to contain information about the metadata items which exist in the system
    /// Records this information so they can be displayed in the Recorder UI for extra fields
    /// </summary>
    public class DatabaseDescriptorItem : IDatabaseDescriptorItem
    {
        /// <summary>
        /// EnuM of the database item.
        /// </summary>
        public DBDefines.DBRECENUM Field { get; set; }

        /// <summary>
        /// Test Number, Date time etc
        /// </summary>
        public DBDefines.DBRECTYPE FieldType { get; set; }

        /// <summary>
        /// Length of the field in bytes
        /// </summary>
        public uint Length { get; set; }

        /// <summary>
        /// Is this something the users want to se or not.
        /// </summary>
        public Boolean Invisible { get; set; }

        /// <summary>
        /// Not currently used really.
        /// </summary>
        public Boolean Indexed { get; set; }

        /// <summary>
        /// Not currently used really.
        /// </summary>
        public uint IndexLength { get; set; }

        /// <summary>
        /// Returns the length of the Data Item for Extra CTI IPC events.
        /// </summary>
        public int LengthForCti
        {
            // The struct is marshalled again on every read, so it is not cheap to call in a loop.
            get
            {
                // The size is fixed by the CTICMD_DBDESCFIELD layout and does not depend on the
                // field's values.
                return GetBytesForCti().Length;                                
            }
           
        }

        /// <summary>
        /// Handles conversions into the CTICMD_DBDESCFIELD
        /// </summary>
		public static implicit operator CTICMD_DBDESCFIELD(DatabaseDescriptorItem descriptorItem)
        {
            // Combined is always sent as 0. No names are filled in here.
            return new CTICMD_DBDESCFIELD()
            {
                RecEnum = (uint)descriptorItem.Field,
                RecType = (uint)descriptorItem.FieldType,
                Length = descriptorItem.Length,
                Invisible = descriptorItem.Invisible,
                Indexed = descriptorItem.Indexed,
                IndexLen = descriptorItem.IndexLength,
                Combined = 0
            };
            
        }

        /// <summary>
        /// Returns the bytes which can be sent on the CTI for this item.
        /// </summary>
        public byte[] GetBytesForCti()
        {
            // This uses the implicit conversion above, so the output follows whatever the
            // properties hold at the time of the call.
            return RecorderInteropHelper.StructToByteArray<CTICMD_DBDESCFIELD>((CTICMD_DBDESCFIELD)this);
        }

    }
}
