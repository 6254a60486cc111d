/*
 * Declares two pool queries, each returning a list: trusted application endpoints for an
 * application id, and CsUser records for a pool FQDN.
 */
using System.Collections.Generic;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public interface ILyncPool
    {
        List<TrustedApplicationEndpoint> GetTrustedApplicationEndpoints(string applicationId);
        List<CsUser> GetCsUsers(string poolFqdn);
    }
}
