/*
 * Cloneable device identity holding media and node IDs, host, port and computer IP addresses,
 * replacement and registration codes and a logging Token, and giving a redirect token string.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQInterfaces
{
    public interface IDeviceID : ICloneable
    {
        string DN { get; }
        Guid MediaId { get; }
        Int32 NodeID { get; }
        string HostAddress { get; }
        string ReplacementCode { get; }
        string RegistrationCode { get; }
        string PortIPAddress { get; }
        List<string> ComputerIPAddresses { get; }
        Token Token { get; }

        string ToRedirectToken();
    }
}
