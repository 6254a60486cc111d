/*
 * Creates 4096-bit RSA keys, turns them into PEM text through BouncyCastle, and keeps them in
 * named containers in the machine key store. Keys from GenerateRSAKeys can be saved with
 * StoreKeyInContainer; the RetrieveAndSerialize methods open a container and serialize its public
 * or private half, and KeyContainerExists answers whether a named container can be opened.
 */
using System.Security.Cryptography;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using System.IO;
using System;

namespace DraleLio.Installer.Core.Actions
{
    public class RSAKeyHandler
    {
        public RSAParameters GenerateRSAKeys()
        {
            using (var lProvider = new RSACryptoServiceProvider(4096))
            {
                // Keeps the freshly generated key from being left in a key container once the
                // provider is disposed.
                lProvider.PersistKeyInCsp = false;
                RSAParameters lPrivateKey = lProvider.ExportParameters(true);
                RSAParameters lPublicKey = lProvider.ExportParameters(false);
                // The private parameters also hold the modulus and public exponent, so the
                // returned value can be passed to SerializePublicKey as well.
                return lPrivateKey;
            }
        }

        public string SerializePrivateKey(RSAParameters privateKey)
        {
            using (var lWriter = new StringWriter())
            {
                PemWriter lPemWriter = new PemWriter(lWriter);
                var lKeyPair = DotNetUtilities.GetRsaKeyPair(privateKey);
                lPemWriter.WriteObject(lKeyPair.Private);
                // Flushes so the PEM text is in the StringWriter before it is read.
                lPemWriter.Writer.Flush();
                return lWriter.ToString();
            }
        }

        public string SerializePublicKey(RSAParameters publicKey)
        {
            using (var lWriter = new StringWriter())
            {
                PemWriter lPemWriter = new PemWriter(lWriter);
                var lRsaPublicKey = DotNetUtilities.GetRsaPublicKey(publicKey);
                lPemWriter.WriteObject(lRsaPublicKey);
                lPemWriter.Writer.Flush();
                return lWriter.ToString();
            }
        }

        public void StoreKeyInContainer(string containerName, RSAParameters privateKey)
        {
            var lContainerParams = new CspParameters();
            lContainerParams.KeyContainerName = containerName;
            // Machine key store, so the container is not tied to the current user's profile.
            lContainerParams.Flags = CspProviderFlags.UseMachineKeyStore; 
            using (var lProvider = new RSACryptoServiceProvider(lContainerParams))
            {
                // Keeps the imported key in the named container after the provider is disposed.
                lProvider.PersistKeyInCsp = true;
                lProvider.ImportParameters(privateKey);
            }
        }

        public bool KeyContainerExists(string containerName)
        {
            // UseExistingKey makes the constructor throw, rather than create a container, when the
            // name is not found.
            var lParams = new CspParameters
            {
                Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseExistingKey,
                KeyContainerName = containerName
            };

            try
            {
                using (new RSACryptoServiceProvider(lParams)) { }
            }
            catch (Exception)
            {
                // Any exception, not only a missing container, is answered with false.
                return false;
            }

            return true;
        }

        RSAParameters GetPublicKeyFromContainer(string containerName)
        {
         
            var lContainerParams = new CspParameters();
            lContainerParams.KeyContainerName = containerName;
            // UseExistingKey means a missing container throws instead of a new key being generated
            // and returned.
            lContainerParams.Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseExistingKey; 
            using (var lProvider = new RSACryptoServiceProvider(lContainerParams))
            {
                return lProvider.ExportParameters(false);
            }
        }

        RSAParameters GetPrivateKeyFromContainer(string containerName)
        {
            var containerParams = new CspParameters();
            containerParams.KeyContainerName = containerName;
            containerParams.Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseExistingKey;
            using (var provider = new RSACryptoServiceProvider(containerParams))
            {
                return provider.ExportParameters(true);
            }
        }
        public string RetrieveAndSerializePublicKeyFromContainer(string containerName)
        {
            var publicKey = GetPublicKeyFromContainer(containerName);
            return SerializePublicKey(publicKey);
        }

        public string RetrieveAndSerializePrivateKeyFromContainer(string containerName)
        {
            var privateKey = GetPrivateKeyFromContainer(containerName);
            return SerializePrivateKey(privateKey);
        }
    }
}
