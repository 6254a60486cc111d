using System;
using System.Security.Cryptography;
using System.Text;

namespace jaltaRen.Cryptography
{
	public class Hash
	{
		public enum eHashType : byte
		{
			MD5 = 0,
			SHA1,
			SHA256,
			SHA384,
			SHA512
		}

		eHashType m_HashType;
		string m_OriginalString;
		string m_HashString;
		string m_SaltValue = string.Empty;
		short m_SaltLength = 8;
		HashAlgorithm m_hash;
		bool m_UseSalt;

		/// <summary>
		/// Get or sets the type of hash to be used.. default is MD5
		/// MD5, SHA1, SHA256, SHA384, SHA512
		/// </summary>
		public eHashType HashType
		{
			get
			{
				return m_HashType;
			}
			set
			{
				if (m_HashType != value)
				{
					m_HashType = value;
					m_OriginalString = string.Empty;
					m_HashString = string.Empty;
					setEncryptor();
				}
			}
		}

		/// <summary>
		/// Gets or sets the get salt value to use if using UseSalt
		/// </summary>
		public string SaltValue
		{
			get
			{
				return this.m_SaltValue;
			}
			set
			{
				this.m_SaltValue = value;
			}
		}

		/// <summary>
		/// Gets or sets a valur indicating whether or not to salt the string
		/// </summary>
		public bool UseSalt
		{
			get
			{
				return this.m_UseSalt;
			}
			set
			{
				this.m_UseSalt = value;
			}
		}

		public short SaltLength
		{
			get
			{
				return this.m_SaltLength;
			}
			set{ 
				this.m_SaltLength = value; 
			}
		}

		/// <summary>
		/// Gets or sets the string to be encrypted
		/// </summary>
		public string OriginalString
		{
			get
			{
				return m_OriginalString;
			}
			set
			{
				m_OriginalString = value;
			}
		}

		/// <summary>
		/// Gets or sets the hashed string
		/// </summary>
		public string HashString
		{
			get
			{
				return m_HashString;
			}
			set
			{
				m_HashString = value;
			}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public Hash()
		{
			m_HashType = eHashType.MD5;
		}

		/// <summary>
		/// Takes in a encryption Type as an argument
		/// </summary>
		/// <param name="HashType">Valid values are MD5, SHA1, SHA256, SHA384, SHA512</param>
		public Hash(eHashType HashType)
		{
			m_HashType = HashType;
		}

		/// <summary>
		/// Takes in an encryption type and the string you wish to encrypt
		/// </summary>
		/// <param name="HashType">Valid values are MD5, SHA1, SHA256, SHA384, SHA512</param>
		/// <param name="OriginalString">String to be encrypted</param>
		public Hash(eHashType HashType, string OriginalString)
		{
			m_HashType = HashType;
			m_OriginalString = OriginalString;
		}

		/// <summary>
		/// Takes in an encryption type and the string you wish to encrypt
		/// </summary>
		/// <param name="HashType">Valid values are MD5, SHA1, SHA256, SHA384, SHA512</param>
		/// <param name="OriginalString">String to be encrypted</param>
		public Hash(eHashType HashType, string OriginalString, bool UseSalt, string SaltValue)
		{
			m_HashType = HashType;
			m_OriginalString = OriginalString;
			m_UseSalt = UseSalt;
			m_SaltValue = SaltValue;
		}

		private void setEncryptor()
		{
			switch (m_HashType)
			{
				case eHashType.MD5:
					m_hash = new MD5CryptoServiceProvider();
					break;
				case eHashType.SHA1:
					m_hash = new SHA1CryptoServiceProvider();
					break;
				case eHashType.SHA256:
					m_hash = new SHA256Managed();
					break;
				case eHashType.SHA384:
					m_hash = new SHA384Managed();
					break;
				case eHashType.SHA512:
					m_hash = new SHA512Managed();
					break;
			}
		}

		public string CreateHash()
		{

			setEncryptor();

			if (this.m_UseSalt && this.m_SaltValue.Length == 0)
			{
				this.m_SaltValue = this.CreateSalt();
			}

			byte[] buff = Encoding.UTF8.GetBytes(m_SaltValue + m_OriginalString);
			byte[] result = m_hash.ComputeHash(buff);

			m_HashString = Convert.ToBase64String(result);
			return m_HashString;
		}

		public string CreateHash(string OriginalString)
		{
			m_OriginalString = OriginalString;
			return CreateHash();
		}

		public string CreateHash(string OriginalString, eHashType HashType)
		{
			m_OriginalString = OriginalString;
			m_HashType = HashType;
			return CreateHash();
		}

		public string CreateHash(string OriginalString, bool UseSalt)
		{
			m_OriginalString = OriginalString;
			m_UseSalt = UseSalt;
			return CreateHash();
		}

		public string CreateHash(string OriginalString, eHashType HashType, string SaltValue)
		{
			m_OriginalString = OriginalString;
			m_HashType = HashType;
			m_SaltValue = SaltValue;
			return CreateHash();
		}

		public string CreateHash(string OriginalString, string SaltValue)
		{
			m_OriginalString = OriginalString;
			m_SaltValue = SaltValue;
			return CreateHash();
		}

		public void Reset()
		{
			m_SaltValue = string.Empty;
			m_OriginalString = string.Empty;
			m_HashString = string.Empty;
			m_UseSalt = false;
			m_HashType = eHashType.MD5;
			m_hash = null;
		}

		public string CreateSalt()
	    {
	    	byte[] salt = new byte[m_SaltLength];
	        RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider();
			rand.GetBytes(salt);
			return Convert.ToBase64String(salt);
	    }
		
	}
}
