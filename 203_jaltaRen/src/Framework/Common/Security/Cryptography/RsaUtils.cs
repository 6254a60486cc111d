namespace jaltaRen.Framework.Common.Security.Cryptography
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// The token by which the product's own services know each other (the ServiceAuthenticationToken
	/// setting; while it is unset, a value of this process alone, so no caller matches it), and RSA
	/// decryption of what a service encrypted for this machine with the public key of the machine key
	/// container KeyContainerName.
	/// </summary>
	public static class RsaUtils
	{
		public const string KeyContainerName = "jaltaRen.ServiceAuthentication";

		private static readonly string sUnsetToken = Guid.NewGuid().ToString();

		public static string ServiceAuthenticationToken
		{
			get
			{
				string token = Properties.Settings.Default.ServiceAuthenticationToken;
				return string.IsNullOrEmpty(token) ? sUnsetToken : token;
			}
		}

		/// <summary>
		/// Null when the text is not base64 or was not encrypted with this machine's key.
		/// </summary>
		public static string Decrypt(string encryptedText)
		{
			try
			{
				var parameters = new CspParameters { KeyContainerName = KeyContainerName, Flags = CspProviderFlags.UseMachineKeyStore };
				using (var rsa = new RSACryptoServiceProvider(parameters))
				{
					return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(encryptedText), false));
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentNullException)
			{
				return null;
			}
		}
	}
}
