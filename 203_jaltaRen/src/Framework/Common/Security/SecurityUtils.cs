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

        /// <summary>
        /// A random password of the given length from the chosen character sets, with at least one
        /// character of each set chosen (the reset tools and the generate-password dialog).
        /// </summary>
        public static class PasswordGenerator
        {
            public static string GenerateRandomPassword(int aLength, bool aLowerCase, bool aUpperCase, bool aNumbers, bool aSpecial)
            {
                var sets = new System.Collections.Generic.List<string>();
                if (aLowerCase) sets.Add("abcdefghijkmnopqrstuvwxyz");
                if (aUpperCase) sets.Add("ABCDEFGHJKLMNPQRSTUVWXYZ");
                if (aNumbers) sets.Add("23456789");
                if (aSpecial) sets.Add("!@#$%^&*?_-");
                if (sets.Count == 0 || aLength < sets.Count)
                    throw new System.ArgumentException("The length is too short for the character sets chosen.");

                string all = string.Concat(sets);
                var chars = new char[aLength];
                using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
                {
                    for (int i = 0; i < aLength; i++)
                    {
                        string set = i < sets.Count ? sets[i] : all;
                        chars[i] = set[Next(random, set.Length)];
                    }
                    // Shuffle so the one-of-each characters don't always lead.
                    for (int i = aLength - 1; i > 0; i--)
                    {
                        int j = Next(random, i + 1);
                        char c = chars[i]; chars[i] = chars[j]; chars[j] = c;
                    }
                }
                return new string(chars);
            }

            private static int Next(System.Security.Cryptography.RandomNumberGenerator aRandom, int aBound)
            {
                var bytes = new byte[4];
                aRandom.GetBytes(bytes);
                return (int)(System.BitConverter.ToUInt32(bytes, 0) % (uint)aBound);
            }
        }
    }
}
