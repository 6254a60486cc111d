using System;
using System.Security.Cryptography;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.Framework.Common.Security.Auth
{
    /// <summary>
    /// Makes a new random client secret for an OAuth client id, and the encrypted form of a secret
    /// that the apps keep in their ElderixClientCredentials section. It makes client secrets only,
    /// no licence keys. Written from its callers (043 RotateClientCredentialsTask): in no file.
    /// </summary>
    public class KeyGenerator
    {
        public KeyGenerator(string clientId)
        {
            ClientId = clientId;
        }

        public string ClientId { get; private set; }

        public string Secret { get; set; }

        public string EncryptedSecret { get; private set; }

        /// <summary>A new secret of 32 random bytes (base64), then encrypted.</summary>
        public void Generate()
        {
            var bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            Secret = Convert.ToBase64String(bytes);
            EncryptSecret();
        }

        public void EncryptSecret()
        {
            EncryptedSecret = new CryptoProvider().Encrypt(Secret);
        }
    }
}
