/*
 * Status and rights enums used by certificates and ownables, and an owner identified by a Guid.
 */
using System;

namespace jaltaRen.IQInterfaces
{
    public enum eAccessStatus
    {
        Unknown = 0,
        Blocked = 1,
        /// <summary>
        /// Released and Acquired take 2 and 3 by counting on from Blocked.
        /// </summary>
        Released,
        Acquired
    }

    public enum eOwnershipRights
    {
        Blocked = 0,
        Read = 1,
        Control = 2,
        FullControl = 3,
        FullControlExclusive = 4
    };

    public interface IOwner
    {
        Guid OwnerID { get; }

    }
}
