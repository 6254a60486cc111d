// Stand-in for Rebex.Security.Certificates and Rebex.Net's TLS verifier hook: a server chain is
// checked by System.Net.Security's validation (X509Chain), and a custom verifier decides.
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Rebex.Net;

namespace Rebex.Security.Certificates
{
    [Flags]
    public enum ValidationStatus
    {
        TimeNotValid = 1, Revoked = 2, UnknownCA = 4, RootNotTrusted = 8, IncompleteChain = 16, Malformed = 32,
        CnNotMatch = 64, UnknownError = 1 << 30
    }

    [Flags]
    public enum ValidationOptions { None = 0, IgnoreTimeNotValid = 1, IgnoreCnNotMatch = 2 }

    public class ValidationResult
    {
        internal ValidationResult(ValidationStatus status, int nativeErrorCode) { Status = status; NativeErrorCode = nativeErrorCode; }
        public bool Valid { get { return Status == 0; } }
        public ValidationStatus Status { get; private set; }
        public int NativeErrorCode { get; private set; }
    }

    public class CertificateChain
    {
        readonly X509Certificate2 leaf;

        public CertificateChain(X509Certificate2 leaf) { this.leaf = leaf; }

        public X509Certificate2 LeafCertificate { get { return leaf; } }

        /// <summary>The chain's certificates from the server's (0) up to its root, as X509Chain builds it.</summary>
        public Certificate this[int index]
        {
            get
            {
                if (index == 0)
                    return new Certificate(leaf);
                var chain = new X509Chain();
                chain.Build(leaf);
                return new Certificate(chain.ChainElements[index].Certificate);
            }
        }

        public ValidationResult Validate(string serverName, ValidationOptions options)
        {
            ValidationStatus status = 0;
            var chain = new X509Chain();
            if (!chain.Build(leaf))
                foreach (X509ChainStatus s in chain.ChainStatus)
                {
                    switch (s.Status)
                    {
                        case X509ChainStatusFlags.NotTimeValid: if ((options & ValidationOptions.IgnoreTimeNotValid) == 0) status |= ValidationStatus.TimeNotValid; break;
                        case X509ChainStatusFlags.Revoked: status |= ValidationStatus.Revoked; break;
                        case X509ChainStatusFlags.UntrustedRoot: status |= ValidationStatus.RootNotTrusted; break;
                        case X509ChainStatusFlags.PartialChain: status |= ValidationStatus.IncompleteChain; break;
                        case X509ChainStatusFlags.NotSignatureValid: status |= ValidationStatus.Malformed; break;
                        case X509ChainStatusFlags.RevocationStatusUnknown: case X509ChainStatusFlags.OfflineRevocation: break;
                        default: status |= ValidationStatus.UnknownError; break;
                    }
                }
            string cn = leaf.GetNameInfo(X509NameType.DnsName, false);
            if ((options & ValidationOptions.IgnoreCnNotMatch) == 0 && serverName != null && cn != null
                && !string.Equals(cn, serverName, StringComparison.OrdinalIgnoreCase)
                && !(cn.StartsWith("*.") && serverName.EndsWith(cn.Substring(1), StringComparison.OrdinalIgnoreCase)))
                status |= ValidationStatus.CnNotMatch;
            return new ValidationResult(status, 0);
        }
    }

    public class Certificate
    {
        readonly X509Certificate2 cert;

        public Certificate(X509Certificate2 cert) { this.cert = cert; }

        public string GetSubjectName() { return cert.Subject; }
        public string GetIssuerName() { return cert.Issuer; }
        public DateTime GetEffectiveDate() { return cert.NotBefore; }
        public DateTime GetExpirationDate() { return cert.NotAfter; }
    }

    public interface ICertificateVerifier
    {
        TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain);
    }
}

namespace Rebex.Net
{
    using Rebex.Security.Certificates;

    /// <summary>The TLS side of a connection: the negotiated cipher, as SslStream reports it.</summary>
    public class TlsSocket
    {
        internal TlsSocket(SslStream stream) { Stream = stream; }
        internal SslStream Stream { get; private set; }
        public string Cipher { get { return Stream == null ? string.Empty : Stream.SslProtocol + " " + Stream.CipherAlgorithm + " " + Stream.CipherStrength; } }
    }

    // the TLS settings under their older name (an ImapSettings is an SslSettings)
    public class TlsSettings : SslSettings { }

    public class SslSettings
    {
        public ICertificateVerifier SslServerCertificateVerifier { get; set; }
        public bool SslAcceptAllCertificates { get; set; }
        public int SslMinimumDiffieHellmanKeySize { get; set; }

        internal RemoteCertificateValidationCallback Callback(string host)
        {
            return (sender, certificate, chain, errors) =>
            {
                if (SslAcceptAllCertificates) return true;
                if (SslServerCertificateVerifier == null) return errors == SslPolicyErrors.None;
                return SslServerCertificateVerifier.Verify(new TlsSocket(sender as SslStream), host,
                    new CertificateChain(new X509Certificate2(certificate))) == TlsCertificateAcceptance.Accept;
            };
        }
    }
}
