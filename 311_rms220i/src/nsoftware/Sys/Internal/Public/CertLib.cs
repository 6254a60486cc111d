/*
 * Static facade over certificate, store and key operations. Each member forwards its arguments to
 * one static method of rms220i.ICA and returns that result, either unchanged or with a fixed
 * default filled in. The class keeps no state of its own. Certificates, stores, extensions and
 * providers travel as IntPtr values that the caller takes from one call and passes to the next: a
 * store from an Open method goes into FindCert, and the certificate found goes into the Get
 * accessors. Nothing here keeps or releases a handle, so its lifetime is up to the caller and the
 * helpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Net.Sockets;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class CertLib
    {
        /// <summary>
        /// The existing credentials go in by value, and the helper's SecHandle comes back as the
        /// return value. A caller that keeps credentials must store that return value, because its
        /// own variable cannot be replaced by this call.
        /// </summary>
        public static SecHandle AcquireCredentials(int enabledProtocols, bool clientMode, bool authenticateClients, bool useDefaultCredentials, int cipherStrength, string enabledCipherSuites, string provider, IntPtr certificate, SecHandle credentials) { return rms220i.ICA.d(enabledProtocols, clientMode, authenticateClients, useDefaultCredentials, cipherStrength, enabledCipherSuites, provider, certificate, credentials);  }
        public static void AddCertificateToStore(IntPtr hCertStore, IntPtr cert, int flags) { rms220i.ICA.j(hCertStore, cert, flags); }
        /// <summary>
        /// cert is passed by ref, so the helper can write a certificate handle into the caller's
        /// variable; its value on entry is passed along as is.
        /// </summary>
        public static void AddEncodedCertToStore(IntPtr hCertStore, byte[] certBuff, int flags, ref IntPtr cert) { rms220i.ICA.T(hCertStore, certBuff, flags, ref cert); }
        public static void DeleteCertificatesFromStore(IntPtr hCertStore) { rms220i.ICA.Vi(hCertStore); }
        /// <summary>
        /// This overload fixes preferPrivateKey to false; use the four-argument overload to pass
        /// true. subject and encoded go through unchanged, whichever of them is set.
        /// </summary>
        public static IntPtr FindCert(IntPtr hCertStore, string subject, byte[] encoded) { return rms220i.ICA.K(hCertStore, subject, encoded, false); }
        public static IntPtr FindCert(IntPtr hCertStore, string subject, byte[] encoded, bool preferPrivateKey) { return rms220i.ICA.K(hCertStore, subject, encoded, preferPrivateKey); }
        public static IntPtr FindCertThumbprint(IntPtr hCertStore, byte[] thumbprint) { return rms220i.ICA.g(hCertStore, thumbprint); }
        public static IntPtr FindCertIssuer(IntPtr hCertStore, string issuer, string serialNumber) { return rms220i.ICA.d(hCertStore, issuer, serialNumber); }
        /// <summary>
        /// The helper returns a non-generic ArrayList, so callers must cast each element they read.
        /// </summary>
        public static ArrayList GetChainSubjects(IntPtr storeCertificate) { return rms220i.ICA.Vh(storeCertificate); }
        public static byte[] GetDEREncoded(IntPtr cert) { return rms220i.ICA.Z(cert); }
        public static string GetEffectiveDate(IntPtr cert) { return rms220i.ICA.P(cert); }
        public static string GetExpirationDate(IntPtr cert) { return rms220i.ICA.Y(cert); }
        public static int GetExtensionCount(IntPtr cert) { return rms220i.ICA.VU(cert); }
        public static string GetExtensionOid(IntPtr extension) { return rms220i.ICA.VX(extension); }
        public static byte[] GetExtensionValue(IntPtr extension) { return rms220i.ICA.VQ(extension); }
        public static bool GetExtensionCritical(IntPtr extension) { return rms220i.ICA.Vg(extension); }
        public static string GetIssuer(IntPtr cert) { return rms220i.ICA.f(cert); }
        public static byte[] GetIssuerAsn(IntPtr cert) { return rms220i.ICA.N(cert); }
        /// <summary>
        /// Takes the certificate plus an extension pointer and returns another IntPtr. The three
        /// extension accessors above take a pointer of that kind, not the certificate handle.
        /// </summary>
        public static IntPtr GetNextExtension(IntPtr cert, IntPtr extension) { return rms220i.ICA.S(cert, extension); }
        /// <summary>
        /// Takes a CERT_PUBLIC_KEY_INFO value rather than a certificate handle;
        /// GetSubjectPublicKeyInfo returns that type from a certificate. The same holds for
        /// GetPublicKeyBlob.
        /// </summary>
        public static byte[] GetParamBuff(CERT_PUBLIC_KEY_INFO spki) { return rms220i.ICA.VO(spki); }
        public static string GetPrivateKeyContainer(IntPtr storeCertificate) { return rms220i.ICA.VR(storeCertificate); }
        /// <summary>
        /// ICA.g is also called by FindCertThumbprint and by the uint-flags OpenGALDALINStore
        /// overload with other argument lists. C# picks the helper by argument types, so changing a
        /// parameter type here can bind the call to a different helper. ICA.d, T, V, c and Q are
        /// shared the same way.
        /// </summary>
        public static int GetPublicKeyLength(IntPtr cert) { return rms220i.ICA.g(cert); }
        public static string GetPublicKeyAlgorithm(IntPtr cert) { return rms220i.ICA.R(cert); }
        public static byte[] GetPublicKeyBlob(CERT_PUBLIC_KEY_INFO spki) { return rms220i.ICA.Vm(spki); }
        public static string GetSignatureAlgorithm(IntPtr cert) { return rms220i.ICA.V(cert); }
        public static string GetSerialNumber(IntPtr cert) { return rms220i.ICA.U(cert); }
        public static string GetSubject(IntPtr cert) { return rms220i.ICA.i(cert); }
        public static byte[] GetSubjectAsn(IntPtr cert) { return rms220i.ICA.c(cert); }
        public static CERT_PUBLIC_KEY_INFO GetSubjectPublicKeyInfo(IntPtr cert) { return rms220i.ICA.Vl(cert); }
        public static string GetVersion(IntPtr cert) { return rms220i.ICA.Q(cert); }
        /// <summary>
        /// This overload and the byte-array one below call the same helper, and that one always
        /// passes true for persistGALDALINKey.
        /// </summary>
        public static IntPtr OpenGALDALINStore(byte[] galdalinStore, string password, bool persistGALDALINKey) { return rms220i.ICA.B(galdalinStore, password, persistGALDALINKey); }
        /// <summary>
        /// The import flags go to the helper unchanged, with no default applied.
        /// </summary>
        public static IntPtr OpenGALDALINStore(byte[] galdalinStore, string password, uint galdalinImportFlags) { return rms220i.ICA.g(galdalinStore, password, galdalinImportFlags); }
        /// <summary>
        /// A CRYPT_BLOB, such as the one CAPIBlob.GetBlob returns, can be passed here in place of a
        /// byte array.
        /// </summary>
        public static IntPtr OpenGALDALINStore(CRYPT_BLOB galdalinBlob, string password) { return rms220i.ICA.M(galdalinBlob, password); }
        /// <summary>
        /// Same as OpenGALDALINStore(galdalinStore, password, true): keys imported from the GALDALIN are
        /// persisted.
        /// </summary>
        public static IntPtr OpenGALDALINStore(byte[] galdalinBlob, string password) { return rms220i.ICA.B(galdalinBlob, password, true); }
        public static IntPtr OpenP7BCertStore(byte[] store) { return rms220i.ICA.Vc(store); }
        public static string TransAlg(string lpszAlgOid) { return rms220i.ICA.VD(lpszAlgOid); }
        public static string GetFriendlyName(IntPtr cert) { return rms220i.ICA.Vb(cert); }
        /// <summary>
        /// cipherID is by ref, so the helper can set the caller's variable; read it together with
        /// the bool result.
        /// </summary>
        public static bool TransCipherName(string cipherSuiteName, ref uint cipherID) { return rms220i.ICA.T(cipherSuiteName, ref cipherID); }
        /// <summary>
        /// pbData.Length is read here before the helper is called, so a null pbData throws
        /// NullReferenceException in this method. The length forwarded always equals the whole
        /// array.
        /// </summary>
        public static void CngImportKey(string keyName, byte[] pbData, uint dwFlags, int keyType) { rms220i.ICA.V(keyName, pbData, pbData.Length, dwFlags, keyType); }
        public static byte[] CngExportKey(string keyName) { return rms220i.ICA.Vf(keyName); }
        public static void CngDeleteKey(string keyName, uint dwFlags) { rms220i.ICA.c(keyName, dwFlags); }
        public static IntPtr CngOpenStorageProvider() { return rms220i.ICA.Q(); }
        /// <summary>
        /// provider is the IntPtr that CngOpenStorageProvider returns; CngCloseStorageProvider
        /// takes the same kind of handle. enumState is by ref, so one caller variable carries it
        /// from call to call, and the key details come back through the other ref arguments.
        /// </summary>
        public static bool CngEnumKeys(IntPtr provider, ref IntPtr enumState, uint dwFlags, ref string keyName, ref string keyAlg, ref  int keyLen, ref int keySpec) { return rms220i.ICA.q(provider, ref enumState, dwFlags, ref keyName, ref keyAlg, ref keyLen, ref keySpec); }
        public static void CngCloseStorageProvider(IntPtr prov) { rms220i.ICA.Vk(prov); }
        public static bool CngKeyExists(string keyName) { return rms220i.ICA.VN(keyName); }
    }
}
