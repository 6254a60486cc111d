using System;
using System.IO;
using System.Security.Cryptography;
using DraleLio.Installer.Core.Actions;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// The Unify Phone keys of a silent install (CreateUnifyPhoneKeysTask): new keys stored in a key
    /// container, and the container's public key written as PEM to unifyPhone.txt by CreateFileTask:
    /// the half of the pair whose private key the container keeps. (Under Mono the container keeps
    /// the 1024-bit key it was opened with, not the 4096-bit one imported into it.)
    /// </summary>
    public class UnifyPhoneKeyFileTests
    {
        [Fact]
        public void PublicKeyOfTheStoredKeysIsWrittenToTheUnifyPhoneFile()
        {
            var container = "jaltaRenTests-" + Guid.NewGuid().ToString("N");
            var folder = Path.Combine(Path.GetTempPath(), container);
            var handler = new RSAKeyHandler();
            try
            {
                Assert.False(handler.KeyContainerExists(container));
                handler.StoreKeyInContainer(container, handler.GenerateRSAKeys());
                Assert.True(handler.KeyContainerExists(container));

                new CreateFileTask(folder, handler.RetrieveAndSerializePublicKeyFromContainer(container), "unifyPhone.txt").Execute();

                using (var reader = File.OpenText(Path.Combine(folder, "unifyPhone.txt")))
                {
                    var key = (RsaKeyParameters)new PemReader(reader).ReadObject();
                    Assert.False(key.IsPrivate);
                    var pair = (AsymmetricCipherKeyPair)new PemReader(new StringReader(handler.RetrieveAndSerializePrivateKeyFromContainer(container))).ReadObject();
                    Assert.Equal(((RsaKeyParameters)pair.Private).Modulus, key.Modulus);
                }
            }
            finally
            {
                using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container, Flags = CspProviderFlags.UseMachineKeyStore }))
                {
                    rsa.PersistKeyInCsp = false;
                    rsa.Clear();
                }
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
