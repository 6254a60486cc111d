using BrariTo.CTI;

namespace BrariTo
{
    /// <summary>
    /// An Interface that defines a database field being sent over teh CTI
    /// used inside recorder to pass meta data about a call over the CTI in the CTICMD_CALL_ENDED
    /// or similar event.
    /// </summary>
    public interface IDatabaseField : ICtiExtraDataItem
    {
        /// <summary>
        /// Returns a container class with the relevant data
        /// </summary>
        RecorderDatabaseField GetDBField();

        /// <summary>
        /// Returns the Data for the field as Bytes.
        /// </summary>
        byte[] GetDataBytes();
    }
}
