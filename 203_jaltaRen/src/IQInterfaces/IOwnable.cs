/*
 * Owned object holding a list of certificates and its rights; Acquire and Release each take a
 * certificate and return one.
 */
using System.Collections.Generic;

namespace jaltaRen.IQInterfaces
{
    public interface IOwnable 
    {
        List<ICertificate> Certificates { get; }
        eOwnershipRights Rights { get; }

        ICertificate Acquire(ICertificate certificate);
        ICertificate Release(ICertificate certificate);
    }
}
