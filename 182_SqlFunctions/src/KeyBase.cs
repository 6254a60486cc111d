namespace SqlFunctions
{
	/// <summary>
	/// Base for decoded keys: holds the private key object, the public key object and an algorithm
	/// id set by the subclass constructor.
	/// </summary>
	internal abstract class KeyBase
	{
		protected internal PublicKeyInfo Key = null;
		protected internal PrivateKeyInfo PublicKeyHandle = null;
		protected internal int AlgorithmId = 0;

		protected KeyBase()
		{
		}

		public PublicKeyInfo GetKey()
		{
			return this.Key;
		}

		public PrivateKeyInfo GetPublicKey()
		{
			return PublicKeyHandle;
		}

		public int GetAlgorithmId()
		{
			return AlgorithmId;
		}

		/// <summary>
		/// A null or empty password selects the factory without a password.
		/// </summary>
		protected internal static CryptoProviderFactory CreateAlgorithmProvider(string s, string password)
		{
			if (password != null && password.Length > 0)
			{
				return CryptoProviderFactory.CreateWithPassword(s, password);
			}
			return CryptoProviderFactory.Create(s);
		}

		public abstract int GetKeySize();
	}
}
