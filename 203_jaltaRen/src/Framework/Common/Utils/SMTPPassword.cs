using System;
using System.Security.Cryptography;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Security.Cryptography;

namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// Stored SMTP passwords are wrapped in "#@*#" at both ends, so plain and encrypted values can
    /// share one setting.
    /// </summary>
    public class SMTPPassword
    {
        static readonly string c_GUID = "<CRYPTO_KEY_GUID>";
		static readonly string c_SPECIALENCRYPTIONSTRING = "#@*#";

        static CryptoProvider m_cryptoProvider;

		static public string GetEnryptedSMTPPassowrd(string password)
		{
			// Values already wrapped are returned as they are, so calling this twice does not
			// encrypt twice. Null and empty pass through.
			if (string.IsNullOrEmpty(password)
				|| (password.StartsWith(c_SPECIALENCRYPTIONSTRING)
				    && password.EndsWith(c_SPECIALENCRYPTIONSTRING)))
			{
				return password;
			}

            var encryptedPassword = CryptoProvider.Encrypt(password);

            encryptedPassword = c_SPECIALENCRYPTIONSTRING + encryptedPassword + c_SPECIALENCRYPTIONSTRING;

            return encryptedPassword;
		}

        /// <summary>
        /// Values without the marker at both ends are treated as plain text and returned unchanged.
        /// </summary>
        static public string GetDecryptedPassword(string encryptedPassword)
        {
            // -- 9.1 - Older versions of PMD would encrypt the database user password with a vanilla string SMTP password option
            // -- 9.2 - Encryption has started from 9.2 onwards and we have added two special characters in the beginning and
            //          end  of the password to identify if the stored SMTP password was encrypted
            if (string.IsNullOrEmpty(encryptedPassword)
                || !encryptedPassword.StartsWith(c_SPECIALENCRYPTIONSTRING)
                || !encryptedPassword.EndsWith(c_SPECIALENCRYPTIONSTRING))
            {
                return encryptedPassword;
            }

            // Strips one marker from each end. For example, "#@*#abc#@*#" (11 chars) gives
            // Substring(4, 11 - 8) = "abc".
            encryptedPassword = encryptedPassword.Substring(
                        c_SPECIALENCRYPTIONSTRING.Length,
                        encryptedPassword.Length - (c_SPECIALENCRYPTIONSTRING.Length * 2));

            string decryptedPassword = "";

            try
            {
                decryptedPassword = CryptoProvider.Decrypt(encryptedPassword);
            }
            catch (CryptographicException)
            {
                // -- Encryption algorithm was changed twice in versions <=9.0, which prevents PMD from picking up the SMTPPassword and this leads to an unhandled exception
                // -- We are attempt to decrypt the password with old encryption set if the default set fails with a CryptographicException
                // -- Code to try and handle version 5.0.50928.0 encryption change
                
                // -- **** This code is included keeping backward compatability of the code          ****
                // -- **** This code does not stand a realistic chance of succeeding, but not removing**** 
                // -- **** as it may feel like hell to add it back, when it is required.              ****
                
                Logger.Log(Level.Info, "deprecated password encryption found, attempting to re-encrypt", new string[0]);
              
                // Each older provider is tried in turn, and the first that decrypts wins.
                try
                {
                    // 9.1 design default settings
                    var tmpCryptoProvider = new CryptoProvider("ConfigurationWizard, Version=5.0.50928.0, Culture=neutral, PublicKeyToken=null");
                    decryptedPassword = tmpCryptoProvider.Decrypt(encryptedPassword);
                }
                catch (CryptographicException)
                {
                    // -- Code to try and handle version 9.2.1 encryption change from version 9.1 assembly version
                    try
                    {
                        // 9.2 design default settings
                        var tmpCryptoProvider = new CryptoProvider("ConfigurationWizard, Version=5.4.3108.0, Culture=neutral, PublicKeyToken=null");
                        decryptedPassword = tmpCryptoProvider.Decrypt(encryptedPassword);
                    }
                    catch (CryptographicException)
                    {
                        // -- Code to try and handle version 9.3.2 encryption change from version 9.2 assembly version
                        try
                        {
                            // 9.3 design default settings
                            var tmpCryptoProvider = new CryptoProvider("ConfigurationWizard, Version=5.6.4229.0, Culture=neutral, PublicKeyToken=null");

                            decryptedPassword = tmpCryptoProvider.Decrypt(encryptedPassword);
                        }
                        catch(CryptographicException cryptEx)
                        {
                            // When every provider fails, the error is logged and an empty string
                            // is returned, not the stored value.
                            Logger.Log(Level.Error, "Couldn't decrypt MCC Password!!!: " + cryptEx, new string[0]);
                        }
                    }
                }
            }

            return decryptedPassword;
        }

        /// <summary>
        /// Created on first use and reused afterwards. The null check is not locked, so concurrent
        /// first calls may each build a provider.
        /// </summary>
        private static CryptoProvider CryptoProvider
        {
            get
            {
                if (m_cryptoProvider == null)
                {
                    m_cryptoProvider = new CryptoProvider(c_GUID);
                }
                return m_cryptoProvider;
            }
        }
    }
}
