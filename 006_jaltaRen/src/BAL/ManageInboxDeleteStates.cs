/*
 * Bit-flag delete states for a managed inbox item; each is a distinct power of two, so states can
 * be ORed together.
 */
using System;

namespace jaltaRen.BAL
{
    [Flags]
    public enum ManageInboxDeleteStates
    {
        NotApplicable = 1,
        Pending = 2,
        Processing = 4,
        Complete = 8,
        Failed = 16,
        Deleted = 32,
        NoData = 64,
        NotAvailableForNode = 128,
        SentToClient = 256
    }
}
