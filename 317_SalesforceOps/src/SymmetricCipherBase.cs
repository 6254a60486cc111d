/*
 * Adds Get/Set method pairs over SymmetricAlgorithm's key, IV, block, key and feedback sizes. Mode
 * is overridden so that CTS can be chosen.
 */
using System.Security.Cryptography;

namespace SalesforceOps
{
	internal abstract class SymmetricCipherBase : SymmetricAlgorithm
	{
		public virtual int GetKeySize()
		{
			int size = KeySize;
			return size;
		}
		public virtual void SetKeySize(int size)
		{
			KeySize = size;
		}
		public virtual int GetBlockSize()
		{
			int size = BlockSize;
			return size;
		}
		public virtual void SetBlockSize(int size)
		{
			BlockSize = size;
		}
		public virtual int GetFeedbackSize()
		{
			int size = FeedbackSize;
			return size;
		}
		public virtual void SetFeedbackSize(int size)
		{
			FeedbackSize = size;
		}
		public virtual byte[] GetIV()
		{
			byte[] iv = IV;
			return iv;
		}
		public virtual void SetIV(byte[] iv)
		{
			IV = (byte[]) iv.Clone();
		}
		public virtual byte[] GetKey()
		{
			byte[] key = Key;
			return key;
		}
		public virtual void SetKey(byte[] key)
		{
			Key = (byte[]) key.Clone();
		}
		public override CipherMode Mode
		{
			get
			{
				CipherMode mode = base.Mode;
				return mode;
			}
			set
			{
				// CTS, and the values from CBC through CFB (ECB and OFB included), are written
				// straight to ModeValue. Any other value first goes through the base setter's own
				// checks.
				bool supported = value == CipherMode.CTS || (value >= CipherMode.CBC && value <= CipherMode.CFB);
				if (!supported)
					base.Mode = value;
				ModeValue = value;
			}
		}
	}
}
