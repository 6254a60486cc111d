/*
 * Static facade for certificate building, signing, export and chain inspection. Each member
 * forwards to a static method of rms220i.ICN, sometimes with a default filled in, and keeps no
 * state. For signing, a CERT_INFO or CERT_REQUEST_INFO (SetCSR builds the latter from bytes) goes
 * in with a provider handle and an output buffer, and the length comes back through a ref int. The
 * chain methods pass IntPtr values along: GetChain takes a chain context, GetChainElem takes a
 * chain, and GetCertContext takes an element.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class CertMgrLib
    {
        /// <summary>
        /// certInfo is by ref, so anything the helper sets is in the caller's CERT_INFO before
        /// CryptSignAndEncodeCertificate receives it.
        /// </summary>
        public static void SetCertInfoSignatureAlg(byte[] szOID, ref CERT_INFO certInfo) { rms220i.ICN.N(szOID, ref certInfo); }
        public static void CryptExportPublicKeyInfo(int cbPKInfo, IntPtr hCryptProv, int dwKeyType, ref CERT_PUBLIC_KEY_INFO certPubKeyInfo) { rms220i.ICN.o(cbPKInfo, hCryptProv, dwKeyType, ref certPubKeyInfo); }
        public static void CertSetCertificateContextProperty(string container, string CSP, uint flags, int keyType, IntPtr pcc) { rms220i.ICN.V(container, CSP, flags, keyType, pcc); }
        /// <summary>
        /// This overload adds provType and calls a different helper (ICN.T) from the five-argument
        /// overload (ICN.V).
        /// </summary>
        public static void CertSetCertificateContextProperty(string container, string CSP, uint flags, int keyType, uint provType, IntPtr pcc) { rms220i.ICN.T(container, CSP, flags, keyType, provType, pcc); }
        /// <summary>
        /// certBuf is an array, so the helper can fill the caller's bytes; dwCertLen is by ref, so
        /// its entry value reaches the helper and the helper can overwrite it.
        /// </summary>
        public static void CryptSignAndEncodeCertificate(IntPtr provider, int keyType, CERT_INFO certInfo, CRYPT_ALGORITHM_IDENTIFIER sigAlg, byte[] certBuf, ref int dwCertLen) { rms220i.ICN.f(provider, keyType, certInfo, sigAlg, certBuf, ref dwCertLen); }
        public static CRYPT_ALGORITHM_IDENTIFIER GetSignatureAlgorithm(IntPtr pcc) { return rms220i.ICN.f(pcc); }
        public static CRYPT_BLOB GetIssuerBlob(IntPtr pcc) { return rms220i.ICN.c(pcc); }
        /// <summary>
        /// Passes null for altNames and objID; use the eight-argument overload to supply them.
        /// </summary>
        public static void CryptSignAndEncodeCertificate(IntPtr provider, int keyType, byte[] szOID, CERT_REQUEST_INFO CertReqInfo, byte[] certBuf, ref int cbCSR) { rms220i.ICN.V(provider, keyType, szOID, CertReqInfo, certBuf, null, null, ref cbCSR); }
        public static void CryptSignAndEncodeCertificate(IntPtr provider, int keyType, byte[] szOID, CERT_REQUEST_INFO CertReqInfo, byte[] certBuf, byte[] altNames, byte[] objID, ref int cbCSR) { rms220i.ICN.V(provider, keyType, szOID, CertReqInfo, certBuf, altNames, objID, ref cbCSR); }
        public static byte[] GetGALDALINExportCertStore(int pubKeyLen, IntPtr hCertStore, CRYPT_BLOB blob, string password, uint flags) { return rms220i.ICN.U(pubKeyLen, hCertStore, blob, password, flags); }
        public static CERT_REQUEST_INFO SetCSR(byte[] toBeSigned) { return rms220i.ICN.j(toBeSigned); }

        /// <summary>
        /// Fixes flags to 0. ICN.H is also the one-argument helper behind GetNextChainElem, and C#
        /// tells the two apart by argument count.
        /// </summary>
        public static IntPtr GetChainContext(IntPtr pcc) { return rms220i.ICN.H(pcc, 0); }
        public static IntPtr GetChainContext(IntPtr pcc, int flags) { return rms220i.ICN.H(pcc, flags); }
        public static IntPtr GetChain(IntPtr pChainContext) { return rms220i.ICN.R(pChainContext); }
        public static int GetChainCount(IntPtr pChainContext) { return rms220i.ICN.Q(pChainContext); }
        public static IntPtr GetNextChain(IntPtr chain) { return rms220i.ICN.K(chain); }
        public static IntPtr GetChainElem(IntPtr pChain) { return rms220i.ICN.g(pChain); }
        public static int GetChainElemCount(IntPtr pChain) { return rms220i.ICN.B(pChain); }
        public static IntPtr GetCertContext(IntPtr pElem) { return rms220i.ICN.M(pElem); }
        public static IntPtr GetNextChainElem(IntPtr elem) { return rms220i.ICN.H(elem); }
        /// <summary>
        /// Takes the chain context, not a single chain or element.
        /// </summary>
        public static CERT_TRUST_STATUS GetTrustStatus(IntPtr pChainContext) { return rms220i.ICN.vO(pChainContext); }
        public static IntPtr GetCertInfo(IntPtr cert) { return rms220i.ICN.vv(cert); }
    }
}
