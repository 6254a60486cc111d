/*
 * Holds a device's identity fields, set once through constructors that all lead to the full one,
 * which replaces a null DN, host address or IP list with an empty value. Equality and hashing look
 * only at DN and host address, so devices with different node, media id or codes still count as
 * the same. Clone gives the copy its own IP list. Each read of Token builds a new Token from the
 * redirect token.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQInterfaces
{
    /// <summary>
    /// The identity of one telephony device (port, extension, phone): its DN on a media server.
    /// Two DeviceIDs with the same DN and host address are the same device, so lists and
    /// dictionaries of devices match a device read again from the configuration. The redirect
    /// token ("DN" or "DN_host") names the device's own log file.
    /// </summary>
    [Serializable]
    public class DeviceID : IDeviceID
    {
        public DeviceID()
            : this(string.Empty, string.Empty) { }

        /// <summary>
        /// Fills the media id with Guid.Empty, the node with -1, the three codes with empty strings
        /// and the IP list with a new empty list.
        /// </summary>
        public DeviceID(string dn, string hostAddress)
            : this(dn, Guid.Empty, -1, hostAddress, string.Empty, string.Empty, string.Empty, new List<string>()) { }

        public DeviceID(string dn, string hostAddress, int nodeID)
            : this(dn, Guid.Empty, nodeID, hostAddress, string.Empty, string.Empty, string.Empty, new List<string>()) { }

        public DeviceID(string dn, int nodeID, string hostAddress, string replacementCode, string registrationCode,
            string portIPAddress, List<string> computerIPAddresses)
            : this(dn, Guid.Empty, nodeID, hostAddress, replacementCode, registrationCode, portIPAddress, computerIPAddresses) { }

        public DeviceID(string dn, Guid mediaId, int nodeID, string hostAddress, string replacementCode, string registrationCode,
            string portIPAddress, List<string> computerIPAddresses)
        {
            DN = dn ?? string.Empty;
            MediaId = mediaId;
            NodeID = nodeID;
            HostAddress = hostAddress ?? string.Empty;
            // These three are stored exactly as passed, so they may be null, unlike DN, host
            // address and the IP list.
            ReplacementCode = replacementCode;
            RegistrationCode = registrationCode;
            PortIPAddress = portIPAddress;
            ComputerIPAddresses = computerIPAddresses ?? new List<string>();
        }

        public string DN { get; private set; }
        public Guid MediaId { get; private set; }
        public int NodeID { get; private set; }
        public string HostAddress { get; private set; }
        public string ReplacementCode { get; private set; }
        public string RegistrationCode { get; private set; }
        public string PortIPAddress { get; private set; }
        public List<string> ComputerIPAddresses { get; private set; }
        public Token Token { get { return new Token(ToRedirectToken()); } }

        public string ToRedirectToken()
        {
            // DN "201" with host "srv1" gives "201_srv1"; with an empty host it gives just "201".
            return HostAddress.Length == 0 ? DN : DN + "_" + HostAddress;
        }

        public object Clone()
        {
            DeviceID copy = (DeviceID)MemberwiseClone();
            // MemberwiseClone copies only the list reference, so without this new list an address
            // added on the copy would also show up on the original.
            copy.ComputerIPAddresses = new List<string>(ComputerIPAddresses);
            return copy;
        }

        public override bool Equals(object obj)
        {
            // Any IDeviceID counts, not only DeviceID, and the strings are compared
            // case-sensitively.
            IDeviceID other = obj as IDeviceID;
            return other != null && other.DN == DN && other.HostAddress == HostAddress;
        }

        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal devices hash alike; the constructor
            // keeps both non-null.
            return DN.GetHashCode() ^ HostAddress.GetHashCode();
        }

        public override string ToString()
        {
            // Joins with a colon, unlike the underscore in the redirect token.
            return DN + ":" + HostAddress;
        }
    }
}
