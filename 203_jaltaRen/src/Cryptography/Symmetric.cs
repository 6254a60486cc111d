/*
 * Wraps a .NET SymmetricAlgorithm chosen from four types to encrypt and decrypt UTF-8 strings as
 * Base64 text, and to encrypt a file byte by byte into another file. Choosing a type through the
 * constructor or the EncryptionType setter builds a new provider with a fresh random key and IV,
 * so any key or IV set earlier is lost. Callers that need to decrypt later must read Key and IV,
 * or their string forms, after the type is settled and set them again on the decrypting instance.
 * The last input and output strings are kept in fields and updated by each Encrypt or Decrypt
 * call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace jaltaRen.Cryptography
{
	public class Symmetric
	{
		/// <summary>
		/// The byte values 0 to 3 select the provider created in SetEncryptor.
		/// </summary>
		public enum eEncryptionType : byte
		{
			DES = 0,
			RC2,
			Rijndael,
			TripleDES
		}

		eEncryptionType m_EncryptionType;
		string m_OriginalString;
		string m_EncryptedString;		
		/// <summary>
		/// The active provider; it holds the key and IV used by every encrypt and decrypt call.
		/// </summary>
		SymmetricAlgorithm m_CSP;

		/// <summary>
		/// Defaults to DES and creates its provider with a random key and IV straight away, so Key
		/// and IV can be read at once.
		/// </summary>
		public Symmetric()
		{
			m_EncryptionType = eEncryptionType.DES;
			SetEncryptor();
		}

		public Symmetric(eEncryptionType EncryptionType)
		{
			m_EncryptionType = EncryptionType;
			SetEncryptor();
		}

		public Symmetric(eEncryptionType EncryptionType, string OriginalString)
		{
			m_EncryptionType = EncryptionType;
			m_OriginalString = OriginalString;
			SetEncryptor();
		}

		/// <summary>
		/// Gets or sets the encryption type to be used.. default is DES
		/// DES, RC2, Rijndael, TripleDES
		/// </summary>
		public eEncryptionType EncryptionType
		{
			get
			{
				return m_EncryptionType;
			}
			set
			{
				// Only a real change rebuilds the provider; it also clears both stored strings and
				// replaces the key and IV with new random ones.
				if (m_EncryptionType != value)
				{
					m_EncryptionType = value;
					m_OriginalString = string.Empty;
					m_EncryptedString = string.Empty;
					SetEncryptor();
				}
			}
		}

		/// <summary>
		/// Setting this swaps in any provider, with whatever key and IV it carries, without
		/// changing EncryptionType.
		/// </summary>
		public SymmetricAlgorithm CryptoProvider
		{
			get
			{
				return this.m_CSP;
			}
			set
			{
				this.m_CSP = value;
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
		/// Gets or sets the string that was encrypted 
		/// </summary>
		public string EncryptedString
		{
			get
			{
				return m_EncryptedString;
			}
			set
			{
				m_EncryptedString = value;
			}
		}

		/// <summary>
		/// Raw key bytes of the current provider; the setter passes them to the provider, which
		/// rejects lengths it does not support.
		/// </summary>
		public byte[] key
		{
			get {
				return this.m_CSP.Key;
			}
			set {
				this.m_CSP.Key = value;
			}
		}

		/// <summary>
		/// The getter returns the key as Base64.
		/// </summary>
		public string KeyString
		{
			get
			{
				return Convert.ToBase64String(this.m_CSP.Key);
			}
			set
			{
				// The setter uses the UTF-8 bytes of the text itself as the key, so for DES the
				// text must encode to exactly 8 bytes.
				this.m_CSP.Key = Encoding.UTF8.GetBytes(value);
			}
		}

		/// <summary>
		/// Raw IV bytes; the provider expects one block length, for example 8 bytes for DES.
		/// </summary>
		public byte[] IV
		{
			get
			{
				return this.m_CSP.IV;
			}
			set
			{
				this.m_CSP.IV = value;
			}
		}

		public string IVString
		{
			get
			{
				return Convert.ToBase64String(this.m_CSP.IV);
			}
			set
			{
				// As with KeyString, the setter takes the UTF-8 bytes of the text, while the
				// getter returns Base64.
				this.m_CSP.IV = Encoding.UTF8.GetBytes(value);
			}
		}
		#region Encrypt
		/// <summary>
		/// Encrypts OriginalString as UTF-8 with the current key and IV and returns the cipher
		/// bytes as Base64, also storing them in EncryptedString.
		/// </summary>
		public string Encrypt()
		{
			ICryptoTransform ct = m_CSP.CreateEncryptor(m_CSP.Key, m_CSP.IV);
			byte[] byt = Encoding.UTF8.GetBytes(m_OriginalString);
			MemoryStream ms = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);

			cs.Write(byt, 0, byt.Length);
			// FlushFinalBlock writes the padded last block; without it the output would be short
			// by up to one block.
			cs.FlushFinalBlock();
			cs.Close();

			// The MemoryStream is read after the CryptoStream is closed; ToArray still works on a
			// closed MemoryStream.
			m_EncryptedString = Convert.ToBase64String(ms.ToArray());
			return m_EncryptedString;
		}

		/// <summary>
		/// Sets OriginalString first, so the stored input changes even if encryption then throws.
		/// </summary>
		public string Encrypt(string OriginalString)
		{
			m_OriginalString = OriginalString;

			return Encrypt();
		}
		public string Encrypt(string OriginalString, eEncryptionType EncryptionType)
		{
			m_OriginalString = OriginalString;
			m_EncryptionType = EncryptionType;

			return Encrypt();
		}
		#endregion
		#region EncryptFile
		/// <summary>
		/// Reads inputFile one byte at a time through a BinaryReader and writes each byte through
		/// an encrypting CryptoStream into outputFile, using the current key and IV.
		/// </summary>
		public void EncryptFile(string inputFile, string outputFile)
		{
			ICryptoTransform ct = m_CSP.CreateEncryptor(m_CSP.Key, m_CSP.IV);
			BinaryReader reader = new BinaryReader(File.OpenRead(inputFile));
			FileStream fs = File.OpenWrite(outputFile);
			CryptoStream cs = new CryptoStream(fs, ct, CryptoStreamMode.Write);

			try
			{
				// The loop ends when the reader's position reaches the file length, so an empty
				// input file writes no data bytes.
				while (reader.BaseStream.Position < reader.BaseStream.Length)
				{
					byte c = reader.ReadByte();
					cs.WriteByte(c);
				}
			}
			catch
			{
				cs.FlushFinalBlock();
				cs.Flush();
			}
			// Closing the CryptoStream flushes the final padded block and closes the output file
			// stream.
			cs.Close();
			reader.Close();
		}

		public void EncryptFile(string inputFile, string outputFile, eEncryptionType EncryptionType)
		{
			m_EncryptionType = EncryptionType;
			EncryptFile(inputFile, outputFile);
		}
		#endregion
		#region Decrypt
		/// <summary>
		/// Reverses Encrypt: Base64-decodes EncryptedString, decrypts it with the current key and
		/// IV, and stores and returns the UTF-8 text.
		/// </summary>
		public string Decrypt()
		{
			// Input that is not valid Base64 throws a FormatException here, before any decryption.
			byte[] byt = Convert.FromBase64String(m_EncryptedString);
			ICryptoTransform ct = m_CSP.CreateDecryptor(m_CSP.Key, m_CSP.IV);
			MemoryStream ms = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);

			cs.Write(byt, 0, byt.Length);
			// A wrong key, IV or damaged cipher text usually surfaces here as a
			// CryptographicException from the padding check.
			cs.FlushFinalBlock();

			cs.Close();

			m_OriginalString = Encoding.UTF8.GetString(ms.ToArray());

			return m_OriginalString;
		}

		public string Decrypt(string EncryptedString)
		{
			m_EncryptedString = EncryptedString;
			return Decrypt();
		}

		public string Decrypt(string EncryptedString, eEncryptionType EncryptionType)
		{
			m_EncryptedString = EncryptedString;
			m_EncryptionType = EncryptionType;
			return Decrypt();
		}
		#endregion
		#region DecryptFile
		/// <summary>
		/// Decrypts inputFile by reading through a CryptoStream in Read mode and writing each byte
		/// to outputFile.
		/// </summary>
		private void DecryptFile(string inputFile, string outputFile)
		{

			ICryptoTransform ct = m_CSP.CreateDecryptor(m_CSP.Key, m_CSP.IV);
			CryptoStream cs = new CryptoStream(File.OpenRead(inputFile), ct, CryptoStreamMode.Read);

			BinaryReader reader = new BinaryReader(cs);
			BinaryWriter writer = new BinaryWriter(File.OpenWrite(outputFile));

			try
			{
				while (reader.PeekChar() > 0)
				{
					byte c = reader.ReadByte();
					writer.Write(c);
				}
			}
			catch
			{
				writer.Flush();
			}
			writer.Close();
			reader.Close();
		}

		private void DecFile(string inputFile, string outputFile, eEncryptionType EncryptionType)
		{
			m_EncryptionType = EncryptionType;
			DecryptFile(inputFile, outputFile);
		}
		#endregion
		/// <summary>
		/// Creates the provider for m_EncryptionType and gives it a new random key and IV of that
		/// algorithm's default sizes.
		/// </summary>
		private void SetEncryptor()
		{
			switch (m_EncryptionType)
			{
				case eEncryptionType.DES:
					m_CSP = new DESCryptoServiceProvider();
					break;
				case eEncryptionType.RC2:
					m_CSP = new RC2CryptoServiceProvider();
					break;
				case eEncryptionType.Rijndael:
					m_CSP = new RijndaelManaged();
					break;
				case eEncryptionType.TripleDES:
					m_CSP = new TripleDESCryptoServiceProvider();
					break;
			}
			// Runs for every path through the switch, so the provider always starts with a usable
			// key and IV.
			m_CSP.GenerateKey();
			m_CSP.GenerateIV();
		}

		/// <summary>
		/// Replaces the key with a new random one and returns it as Base64; data encrypted with the
		/// old key can no longer be decrypted by this instance.
		/// </summary>
		public string GenerateKey()
		{
			m_CSP.GenerateKey();
			return Convert.ToBase64String(m_CSP.Key);
		}

		public string GenerateIV()
		{
			m_CSP.GenerateIV();
			return Convert.ToBase64String(m_CSP.IV);
		}


	}
}
