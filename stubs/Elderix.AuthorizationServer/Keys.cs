// Stand-in for the authorization server host's key and token helpers (RSA key container, JSON web
// keys, signed and encrypted JWTs). The host is a sign-in service and is not rebuilt: every call
// refuses with NotSupportedException.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Elderix.AuthorizationServer.Models
{
    public class Jwk
    {
        public string PublicKeyUse { get; set; }
    }

    public class RsaKeyHandler
    {
        public string RetrieveAndSerializePrivateKeyFromContainer(string containerName)
        {
            throw Refused();
        }

        public List<Jwk> GetJwk(string url)
        {
            throw Refused();
        }

        public RSA GenerateRsaPublicKey(Jwk jwk)
        {
            throw Refused();
        }

        public string ExportPublicKeyToPem(RSA publicKey)
        {
            throw Refused();
        }

        internal static Exception Refused()
        {
            return new NotSupportedException("The authorization server host (a sign-in service) is not here.");
        }
    }

    public class JwtTokenHandler
    {
        public JwtTokenHandler(string privateKeyPem, string publicKeyPem)
        {
        }

        public string GenerateSignedJwt(object payload)
        {
            throw RsaKeyHandler.Refused();
        }

        public string EncryptJwt(string signedToken, Dictionary<string, object> headers)
        {
            throw RsaKeyHandler.Refused();
        }
    }
}
