using System;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    internal sealed class SystemNTLM
    {
        /// <summary>
        /// Both handles are passed by ref so the helper can reset the caller's copies.
        /// </summary>
        public static void FreeHandles(ref SecHandle credentials, ref SecHandle securityContext) { rms220i.Iqb.o(ref credentials, ref securityContext); }

        /// <summary>
        /// Calls either the standard or the Windows NTLM API to generate a 'token' for membership in a NTLM Authentication scheme.
        /// </summary>
        /// <param name="auth">NTLM</param>
        /// <param name="remoteHost">Host server calling to be authenticated</param>
        /// <param name="userName">User name</param>
        /// <param name="domainName">Domain name</param>
        /// <param name="password">Plain text password to be converted</param>
        /// <param name="inputAuthenticationToken">Array of bytes passed from client or server, new auth cycle, new credentials, new token start with null</param>
        /// <param name="serverSide">True = permit bytes, False = return bytes</param>
        /// <param name="credentials">Windows credentials handle</param>
        /// <param name="securityContext">Windows security context handle</param>
        /// <returns>Byte array will be used as token to create NTLM Authentication header.</returns>
        public static byte[] GetAuthenticationToken(string auth, string remoteHost, string userName, string domainName, string password, byte[] inputAuthenticationToken, bool serverSide, ref SecHandle credentials, ref SecHandle securityContext) {
            // This overload has no TLS channel context and turns extended protection off, so no
            // channel binding is used.
            SecHandle schannelContext = null;
            return GetAuthenticationToken(auth, remoteHost, userName, domainName, password, inputAuthenticationToken, serverSide, ref credentials, ref securityContext, ref schannelContext, false);
        }

        /// <summary>
        /// Same as the overload below with flags set to 0.
        /// </summary>
        public static byte[] GetAuthenticationToken(string auth, string remoteHost, string userName, string domainName, string password, byte[] inputAuthenticationToken, bool serverSide, ref SecHandle credentials, ref SecHandle securityContext, ref SecHandle schannelContext, bool extendedProtection) { return rms220i.Iqb.n(auth, remoteHost, userName, domainName, password, inputAuthenticationToken, serverSide, ref credentials, ref securityContext, ref schannelContext, extendedProtection, 0); }

        public static byte[] GetAuthenticationToken(string auth, string remoteHost, string userName, string domainName, string password, byte[] inputAuthenticationToken, bool serverSide, ref SecHandle credentials, ref SecHandle securityContext, ref SecHandle schannelContext, bool extendedProtection, int flags) { return rms220i.Iqb.n(auth, remoteHost, userName, domainName, password, inputAuthenticationToken, serverSide, ref credentials, ref securityContext, ref schannelContext, extendedProtection, flags); }

        /// <summary>
        /// Decrypts the given message buffer using the current session.
        /// </summary>
        /// <param name="securityContext">NTLM security context received from authentication.</param>
        /// <param name="toDecrypt">Byte array to decrypt.</param>
        /// <param name="seqNum">Sequence number of message.</param>
        /// <param name="signedOnly">By reference indicates whether the encoded message is signed only or encrypted.</param>
        public static byte[] DecryptMessage(SecHandle securityContext, byte[] toDecrypt, int seqNum, ref bool signedOnly) { return rms220i.Iqb.U(securityContext, toDecrypt, seqNum, ref signedOnly); }

        /// <summary>
        /// Encrypts the given message buffer using the current session
        /// </summary>
        /// <param name="securityContext">NTLM security context received from authentication</param>
        /// <param name="signOnly">Boolean indicating whether to sign the message or encrypt it</param>
        /// <param name="toEncrypt">Data to embed in the token. Set to null if no data is to be encoded</param>
        /// <param name="seqNum">The sequence number of the message when it is sent over the socket</param>
        public static byte[] EncryptMessage(SecHandle securityContext, bool signOnly, byte[] toEncrypt, int seqNum) { return rms220i.Iqb.V(securityContext, signOnly, toEncrypt, seqNum); }

        /// <summary>
        /// Returns a string describing the context's names; the same kind of query exists for a
        /// credentials handle below.
        /// </summary>
        public static string QueryContextAttrNames(SecHandle securityContext) { return rms220i.Iqb.L(securityContext); }

        public static string QueryCredentialsAttrNames(SecHandle phCredential) { return rms220i.Iqb.d(phCredential); }
    }
}
