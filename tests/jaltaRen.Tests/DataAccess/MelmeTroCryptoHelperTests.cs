using System;
using System.Reflection;
using System.Text;
using Xunit;

namespace jaltaRen.Tests.DataAccess
{
    // 296's connector keeps the device password in its credential file encrypted with AES under
    // the user's password, padded with spaces to a 16-byte key.
    public class MelmeTroCryptoHelperTests
    {
        static readonly Type CryptoHelper = typeof(global::CertificateValidation.RawStatement).Assembly.GetType("CertificateValidation.CryptoHelper", true);

        static object Call(string method, params object[] args)
        {
            try
            {
                return CryptoHelper.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        [Fact]
        public void PasswordWithAccentedLettersEncryptsAndDecrypts()
        {
            byte[] devicePassword = Encoding.UTF8.GetBytes("device-secret");

            string encoded = (string)Call("EncryptAesEcb", "pässwörd", devicePassword);
            byte[] decoded = (byte[])Call("DecryptAesEcb", "pässwörd", encoded);

            Assert.Equal(devicePassword, decoded);
        }

        [Fact]
        public void CredentialFileWrittenByRms220iWithAccentedPasswordReadsBack()
        {
            // 311's writer keeps the same credential file, read back by the decryption above.
            byte[] devicePassword = Encoding.UTF8.GetBytes("device-secret");
            MethodInfo encrypt = CryptoHelper.Assembly.GetType("alreza.bpK", true).GetMethod("e", BindingFlags.Public | BindingFlags.Static);

            string encoded;
            try
            {
                encoded = (string)encrypt.Invoke(null, new object[] { "pässwörd", devicePassword });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }

            Assert.Equal(devicePassword, (byte[])Call("DecryptAesEcb", "pässwörd", encoded));
        }
    }
}
