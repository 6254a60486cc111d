using System;
using IXVIRA;

using static BrariTo.CTI.CTICmds;


namespace BrariTo
{
    /// <summary>
    /// A Container class for a Database field, something that is stored with a call
    /// inside a recording.
    /// </summary>
    public class RecorderDatabaseField
    {
        /// <summary>
        /// Which Field type of the item.
        /// </summary>
        public DBDefines.DBRECENUM Field;

        /// <summary>
        /// The length of the Data Field in Bytes.
        /// </summary>
        public UInt32 Length;


        /// <summary>
        /// Handles converting the container into a CTICMD_DBFIELD
        /// </summary>
        public static implicit operator CTICMD_DBFIELD(RecorderDatabaseField field)
        {
            // Only the field code and the declared length are carried over; the value bytes are
            // added separately by DatabaseField.GetBytesForCti.
            CTICMD_DBFIELD dbField = new CTICMD_DBFIELD();
            // The enum is cast to uint as it stands, so the DBRECENUM numbers are the codes sent
            // on the wire.
            dbField.DBEnum = (uint)field.Field;
            dbField.Length = field.Length;
            return dbField;
        }

        /// <summary>
        /// Handles converting the container into a DBFIELD for use in the RAM .
        /// </summary>
        public static implicit operator RAM.DBFIELD(RecorderDatabaseField field)
        {
            // This is the same mapping as the CTI conversion, but it fills the RAM structure's
            // lower-case fields.
            RAM.DBFIELD dbField = new RAM.DBFIELD();
            dbField.dbEnum = (uint)field.Field;
            dbField.length = field.Length;
            return dbField;
        }
    }
}
