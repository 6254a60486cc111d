using System.Security.Cryptography;

namespace jaltaRen.Security.Cryptography
{
	public static class HashProvider
	{
		/// <summary>
		/// Creates a salt for the purposes of adding complexity to a password
		/// </summary>
		/// <returns>A string that can be used to "salt" a password</returns>
		public static string CreateSalt()
		{
			// Generate a cryptographic random number.
			RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
			byte[] buff = new byte[8];
			rng.GetBytes(buff);
			return System.Convert.ToBase64String(buff);
		}

		/// <summary>
		/// Create a hash of a provided string, using the hashing algorithm of MD5 and no salting
		/// </summary>
		/// <param name="originalString">The original string that you wish to hash</param>
		/// <returns>A base 64 hashed string</returns>
		/// <remarks>This function is a convenience that can't be used if you wanted to decrypt this value</remarks>
		public static string CreateHash(string originalString)
		{
			return System.Convert.ToBase64String(GetEncryptor(HashType.MD5).ComputeHash(System.Text.Encoding.UTF8.GetBytes(originalString ?? string.Empty)));
		}

		/// <summary>
		/// Create a salted hash of a string
		/// </summary>
		/// <param name="originalString">The original string that you wish to hash</param>
		/// <param name="hashType">The type of hashing algorithm that you want to use to hash this string</param>
		/// <param name="saltValue">The salting value to put added to the beginning of the string after it has been encrypted</param>
		/// <returns>A base 64 hashed string</returns>
		public static string CreateHash(string originalString, HashType hashType, string saltValue)
		{
			if (string.IsNullOrEmpty(saltValue))
			{
				saltValue = string.Empty;
			}
			HashAlgorithm encryptor = hashType == HashType.HmacSHA1 ? new HMACSHA1(System.Text.Encoding.UTF8.GetBytes(saltValue)) : GetEncryptor(hashType);
			return System.Convert.ToBase64String(encryptor.ComputeHash(System.Text.Encoding.UTF8.GetBytes(saltValue + originalString)));
		}

		private static HashAlgorithm GetEncryptor(HashType type)
		{
			switch (type)
			{
				case HashType.MD5:
					return new MD5CryptoServiceProvider();
				case HashType.SHA1:
					return new SHA1CryptoServiceProvider();
				case HashType.SHA256:
					return new SHA256Managed();
				case HashType.SHA384:
					return new SHA384Managed();
				case HashType.SHA512:
					return new SHA512Managed();
				default:
					return null;
			}
		}
	}
}
