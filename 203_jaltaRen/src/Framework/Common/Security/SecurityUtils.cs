using jaltaRen.Security.Cryptography;

namespace jaltaRen.Framework.Common.Security
{
    /// <summary>
    /// Encrypts and decrypts stored secrets (passwords, protected settings files) with the
    /// program's CryptoProvider and its default key. Blank text stays blank.
    /// </summary>
    public static class SecurityUtils
    {
        public static string Encrypt(string aPlainText)
        {
            return new CryptoProvider().Encrypt(aPlainText);
        }

        public static string Decrypt(string aEncryptedText)
        {
            return new CryptoProvider().Decrypt(aEncryptedText);
        }

        /// <summary>
        /// A login carries its password encrypted; the service decrypts it with the same key.
        /// </summary>
        public static void EncryptPassword(IPasswordStore aStore, string aPassword)
        {
            aStore.EncryptedPassword = Encrypt(aPassword);
        }

        public static string DecryptPassword(IPasswordStore aStore)
        {
            return Decrypt(aStore.EncryptedPassword);
        }

        /// <summary>
        /// The strength rule an employee's new password must meet: a length within these bounds.
        /// </summary>
        public static class PasswordCheck
        {
            private const int MinLength = 8;
            private const int MaxLength = 64;

            public static int GePasswordMinLength()
            {
                return MinLength;
            }

            public static int GePasswordMaxLength()
            {
                return MaxLength;
            }

            public static bool IsValidPassword(string aPassword)
            {
                return aPassword != null && aPassword.Length >= MinLength && aPassword.Length <= MaxLength;
            }
        }
    }
}
