/*
 * Helpers for RTP and RTCP. One method checks that a datagram is a well-formed compound RTCP
 * message by walking the per-packet length fields. Another generates synchronisation source
 * identifiers by hashing values that change per call together with fixed host and user bytes. The
 * fixed bytes come from static fields that are filled once on first use. A shared static counter
 * makes successive hashes differ even within one clock tick.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Principal;

namespace BrariTo.RTP
{
    /// <summary>
    /// Helper methods for RTP and RTCP handling
    /// </summary>
    public class RtpHelpers
    {
        private const ushort RtcpValidMask = 57598;
        private const ushort RtpVersion = 2;
        private const ushort RtcpValidValue = 32968;

        private static int ssrcIncremental;

        /// <summary>
        /// Computed once on first use of the class and reused by every SSRC hash.
        /// </summary>
        private static readonly IEnumerable<byte> IPAddressForSSRCGeneration = GetLocalIPAddress();
        private static readonly IEnumerable<byte> IdentityForSSRCGeneration = BrariTo.Interop.RecorderInteropHelper.StringToCString(GetWindowsIdentity());

        /// <summary>
        /// Checks that a datagram is a valid compound RTCP message
        /// </summary>
        /// <param name="datagram">the received datagram</param>
        /// <returns>true if the datagram is valid</returns>
        public static bool ValidateCompoundRtcpMessage(byte[] datagram)
        {
            // A compound RTCP message is made of whole 32-bit words, so any other length is
            // rejected at once.
            if (datagram.Length % 4 != 0)
                return false;

            int offset = 0;
            // The first 16 bits are read in network byte order and must equal RtcpValidValue once
            // masked with RtcpValidMask.
            ushort firstWord = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(datagram, offset));
            if ((firstWord & RtcpValidMask) != RtcpValidValue)
                return false;

            int version = 0;
            do
            {
                // Each packet's length field counts 32-bit words minus one, so a field of 6 gives
                // (6 + 1) * 4 = 28 bytes to skip.
                int packetLength = ((ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(datagram, offset + 2)) + 1) * 4;
                offset += packetLength;
                // The top two bits of the next packet hold its version. The loop stops at the end
                // of the datagram or at the first packet whose version is not 2.
                if (offset < datagram.Length)
                    version = (datagram[offset] & 192) >> 6;
            } while (offset < datagram.Length && version == RtpVersion);

            // The datagram is valid only if the packet lengths add up exactly to its size;
            // overrunning the end or stopping short both fail.
            return offset == datagram.Length;
        }

        /// <summary>
        /// Generates a synchronisation source identifier
        /// </summary>
        /// <returns>the SSRC</returns>
        public static uint GenerateSSRC()
        {
            uint ssrc = HashDataToSSRC();
            // A zero result is hashed again; by then the counter and clock inputs have changed,
            // and this second value is returned even if it is also zero.
            if (ssrc == 0)
                ssrc = HashDataToSSRC();
            return ssrc;
        }

        private static uint HashDataToSSRC()
        {
            List<byte> data = new List<byte>();
            // The counter, clock values and process id vary from call to call, while the IP and
            // identity bytes tie the hash to this host and user.
            data.AddRange(BitConverter.GetBytes(++ssrcIncremental));
            data.AddRange(BitConverter.GetBytes(DateTime.UtcNow.ToFileTime()));
            data.AddRange(BitConverter.GetBytes(Environment.TickCount));
            data.AddRange(BitConverter.GetBytes(Process.GetCurrentProcess().Id));
            data.AddRange(IPAddressForSSRCGeneration);
            data.AddRange(IdentityForSSRCGeneration);

            using (MD5 md5 = MD5.Create())
            {
                ssrcIncremental++;
                byte[] hash = md5.ComputeHash(data.ToArray());
                uint[] words = new uint[hash.Length / 4];
                Buffer.BlockCopy(hash, 0, words, 0, hash.Length);
                // The 16-byte MD5 digest is split into four 32-bit words, and these are XORed
                // together to give the SSRC.
                return words.Aggregate(0u, (current, value) => current ^ value);
            }
        }

        private static IEnumerable<byte> GetLocalIPAddress()
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress address in hostEntry.AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork))
            {
                // Returns the first IPv4 address that the host name resolves to; if there is none,
                // four zero bytes are used instead.
                return address.GetAddressBytes();
            }
            return new byte[4];
        }

        private static string GetWindowsIdentity()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            // With no identity, an empty name feeds the hash.
            if (identity == null)
                return string.Empty;
            return identity.Name;
        }
    }
}
