using System;

using System.Security.Cryptography;
using System.Text;

namespace jaltaRen.Security.Cryptography
{
	public class CryptoProvider
	{
		private const string mDefaultkey = "<default-encryption-key>";
		private string mEncryptionKey;
		private static readonly Encoding mDefaultCharacterEncoding = System.Text.Encoding.UTF8;

		/// <summary>
		/// Initializes a new instance of the CryptoProvider using the default key
		/// </summary>
		public CryptoProvider()
		{
			mEncryptionKey = mDefaultkey;
		}

		/// <summary>
		/// Initializes a new instance of the CryptoProvider using an encryption key
		/// </summary>
		/// <param name="encryptionKey">The value to use as an encryption key</param>
		public CryptoProvider(string encryptionKey)
		{
			mEncryptionKey = encryptionKey;
		}
		/// <summary>
		/// Gets or sets value that is used as an encryption key
		/// </summary>
		public string EncryptionKey
		{
			get
			{
				return mEncryptionKey;
			}
			set{ mEncryptionKey = value;}
		}

		/// <summary>
		/// Encrypts the value
		/// </summary>
		/// <param name="original">The value to encrypt</param>
		/// <returns>Encrypted form of the value</returns>
		public string Encrypt(string original)
		{
			if (string.IsNullOrWhiteSpace(original))
			{
				return string.Empty;
			}

			if (string.IsNullOrEmpty(mEncryptionKey))
			{
				throw new ArgumentException("You must set the encryption key first");
			}
			byte[] buf = mDefaultCharacterEncoding.GetBytes(original);
			byte[] retVal = GetCryptoAlgorithm().CreateEncryptor().TransformFinalBlock(buf, 0, buf.Length); 
			return Convert.ToBase64String(retVal); 
		}

		/// <summary>
		/// Decrypts 
		/// </summary>
		/// <param name="encrypted">The value to decrypt</param>
		/// <returns>Decrypted value</returns>
		public string Decrypt(string encrypted)
		{
			if (string.IsNullOrWhiteSpace(encrypted))
			{
				return string.Empty;
			}

			if (string.IsNullOrEmpty(mEncryptionKey))
			{
				throw new ArgumentException("You must set the encryption key first");
			}
			
			byte[] buf = Convert.FromBase64String(encrypted) ;
			byte[] retVal = GetCryptoAlgorithm().CreateDecryptor().TransformFinalBlock(buf, 0, buf.Length);
			return mDefaultCharacterEncoding.GetString(retVal) ;
		}

		private SymmetricAlgorithm GetCryptoAlgorithm() 
		{
			TripleDESCryptoServiceProvider retVal = new TripleDESCryptoServiceProvider();
			//This is an MD5 hash of the encryption key used
			retVal.Key = new MD5CryptoServiceProvider().ComputeHash(mDefaultCharacterEncoding.GetBytes(mEncryptionKey));
			retVal.Mode = CipherMode.ECB;
			return retVal;
		}
	}
}
