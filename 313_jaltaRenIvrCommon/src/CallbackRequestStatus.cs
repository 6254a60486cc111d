/*
 * Enumerates callback request status values; Unknown is -1, so NewRequest takes 0, which is also
 * what an unassigned field of this type holds.
 */
using System.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Common;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Callback status for each request
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CallbackRequestStatus
    {
        Unknown = -1,
        NewRequest = 0, 
        InProgress = 1, 
        Requeued = 2,
        Completed = 3,
        Waiting = 4,
        Sleeping = 5,
        UPDATED = 6,
        Failed = 7,
        Rejected = 8,
        Attempted = 9,
        CallCapturedbyAgent = 10,
        CANCELED = 11,
        NOTCONNECTED_INVALID = 12
    }
}
