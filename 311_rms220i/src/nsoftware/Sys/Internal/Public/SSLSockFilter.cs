/*
 * Static facade over a handshake and record layer built on SecHandle and SecBuffer values. Each
 * member forwards to a static method of rms220i.IqL and returns its result, ints unchanged, with
 * no state of its own. The caller holds all session state: credentials, security context, output
 * buffer, and two indices into its own input array. InitalizeSecurityContext, GetSecurityContext
 * and ApplyControlToken take the context by ref, and LocateData and SaveExtra take indices by ref.
 * Encrypt, DecryptData and the queries take these by value.
 */
using System;
using System.Net.Sockets;
using System.ComponentModel;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class SSLSockFilter
    {
        public static int ApplyControlToken(ref SecBuffer OutBuffers, ref SecHandle SecurityContext) { return rms220i.IqL.T(ref OutBuffers, ref SecurityContext); }

        public static int BuildAlertMessage(ref SecBuffer OutBuffers, SecHandle credentials, SecHandle SecurityContext, uint dwSSPIFlags, bool serverSide, bool isFatal, uint alertNumber) { return rms220i.IqL.j(ref OutBuffers, credentials, SecurityContext, dwSSPIFlags, serverSide, isFatal, alertNumber); }

        /// <summary>
        /// OutBuffer is an array, so the helper can write into the caller's bytes even though the
        /// reference is passed by value.
        /// </summary>
        public static int Encrypt(byte[] OutBuffer, int HeaderSize, int TrailerSize, int toSend, SecHandle SecurityContext) { return rms220i.IqL.i(OutBuffer, HeaderSize, TrailerSize, toSend, SecurityContext); }

        /// <summary>
        /// SecHandle is a reference type (SystemNTLM sets one to null), and ref lets the helper put
        /// a new context object into the caller's variable. The output flags and expiry come back
        /// the same way.
        /// </summary>
        public static int InitalizeSecurityContext(SecHandle credentials, string hostName, uint dwSSPIFlags, ref uint dwSSPIOutFlags, ref UInt64 tsExpiry, ref SecHandle SecurityContext, byte[] inBuffer, uint inBufferType, ref SecBuffer OutBuffers) { return rms220i.IqL.T(credentials, hostName, dwSSPIFlags, ref dwSSPIOutFlags, ref tsExpiry, ref SecurityContext, inBuffer, inBufferType, ref OutBuffers); }

        public static IntPtr GetPVBuffer(SecBuffer buff) { return rms220i.IqL.o(buff); }

        public static void FreeContextBuffer(SecBuffer buff) { rms220i.IqL.c(buff); }

        /// <param name="outBuffers">Output SecBuffer</param>
        public static byte[] GetBuffer(SecBuffer outBuffers) { return rms220i.IqL.H(outBuffers); }

        /// <summary>
        /// Both indices are by value here, so this call cannot move the caller's copies; only
        /// LocateData and SaveExtra can.
        /// </summary>
        public static int GetSecurityContext(byte[] InBuffer, SecBuffer[] Buffers, uint dwSSPIFlags, SecHandle credentials, bool serverSide, int InBufferFreeIndex, int InBufferEncryptedIndex, ref SecBuffer OutBuffers, ref SecHandle SecurityContext, ref uint dwSSPIOutFlags, ref UInt64 tsExpiry) { return rms220i.IqL.V(InBuffer, Buffers, dwSSPIFlags, credentials, serverSide, InBufferFreeIndex, InBufferEncryptedIndex, ref OutBuffers, ref SecurityContext, ref dwSSPIOutFlags, ref tsExpiry); }

        /// <summary>
        /// Only the free index is by ref; the encrypted index is not passed at all.
        /// </summary>
        public static void SaveExtra(byte[] InBuffer, SecBuffer[] Buffers, ref int InBufferFreeIndex) { rms220i.IqL.R(InBuffer, Buffers, ref InBufferFreeIndex); }

        public static int QueryContextAttributes(SecHandle SecurityContext, ref SecPkgContext_ConnectionInfo conInfo) { return rms220i.IqL.S(SecurityContext, ref conInfo); }
        public static int QueryContextAttributes(SecHandle SecurityContext, ref SecPkgContext_StreamSizes streamSizes) { return rms220i.IqL.g(SecurityContext, ref streamSizes); }
        /// <summary>
        /// The three QueryContextAttributes overloads call different helpers, chosen by the type of
        /// the ref argument.
        /// </summary>
        public static int QueryContextAttributes(SecHandle SecurityContext, ref IntPtr cert) { return rms220i.IqL.o(SecurityContext, ref cert); }

        /// <summary>
        /// The bool is the helper's result; the details come back in PolicyStatus through ref.
        /// </summary>
        public static bool VerifyCertificateChainPolicy(string principal, IntPtr pChainContext, uint dwAuthType, int sslSecurityFlags, ref CERT_CHAIN_POLICY_STATUS PolicyStatus) { return rms220i.IqL.L(principal, pChainContext, dwAuthType, sslSecurityFlags, ref PolicyStatus); }

        /// <summary>
        /// Both indices are by value, so decrypting leaves the caller's indices where they were.
        /// </summary>
        public static int DecryptData(SecBuffer[] Buffers, SecHandle SecurityContext, byte[] InBuffer, int InBufferEncryptedIndex, int InBufferFreeIndex) { return rms220i.IqL.M(Buffers, SecurityContext, InBuffer, InBufferEncryptedIndex, InBufferFreeIndex); }

        /// <param name="Buffers">array of input SecBuffers</param>
        public static void LocateData(byte[] InBuffer, SecBuffer[] Buffers, ref int InBufferEncryptedIndex, ref int InBufferFreeIndex) { rms220i.IqL.Q(InBuffer, Buffers, ref InBufferEncryptedIndex, ref InBufferFreeIndex); }
    }
}
