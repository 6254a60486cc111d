/*
 * Data types a database field can hold.
 */
namespace BrariTo.RAI
{
    using System;

    public enum RaiFieldType
    {
        Text = 1,
        Number,
        DateTime,
        /// <summary>
        /// Numbering jumps to 1001 here, so Bool is 1002 and AudioStatus is 1014.
        /// </summary>
        ULong = 1001,
        Bool,
        Milliseconds,
        Direction,
        AIEncryption,
        PartyType,
        CommunicationType,
        EncryptionFlag,
        SimplexDuplex,
        MotorolaCallType,
        AudioAvailable,
        EndOfCallReason,
        CallSafeStatus,
        AudioStatus
    }
}
