/*
 * Pairs a trunk's IP address with the time of its last failure. The constructor sets both, and
 * they stay as public writable fields.
 */
using System;
using Elderix.PlatformGateway;
using jaltaRen.Framework.Common.Logging;
using System.Net;
using System.Collections.Concurrent;
using jaltaRen.Configuration.BusinessObjects.SIP;

namespace Elderix.PlatformGateway
{
    class SIPTrunk
    {
        public string IPAddress;
        public DateTime LastFailureTime;

        public SIPTrunk(string iPAddress, DateTime lastFailureTime)
        {
            IPAddress = iPAddress;
            LastFailureTime = lastFailureTime;
        }
    }
}
