/*
 * Abstract SymmetricAlgorithm base that exposes key, block and feedback sizes, IV and key through
 * virtual methods; the IV and key setters store clones of the given arrays.
 */
using alreza;
using System.Security.Cryptography;
namespace alreza
{
	internal abstract class btX:SymmetricAlgorithm
	{
		public override CipherMode Mode
		{
			get
			{
				return base.Mode;
			}
			set
			{
				// CTS and the CBC-to-CFB range bypass base.Mode; other values go through it, and
				// ModeValue is then set directly.
				if (value != CipherMode.CTS && (value < CipherMode.CBC || CipherMode.CFB < value))
				{
					base.Mode = value;
				}
				this.ModeValue = value;
			}
		}
		public virtual int I()
		{
			return this.KeySize;
		}
		public virtual void H(int keySize)
		{
			this.KeySize = keySize;
		}
		public virtual int V()
		{
			return this.BlockSize;
		}
		public virtual void l(int blockSize)
		{
			this.BlockSize = blockSize;
		}
		public virtual int X()
		{
			return this.FeedbackSize;
		}
		public virtual void C(int feedbackSize)
		{
			this.FeedbackSize = feedbackSize;
		}
		public virtual byte[] H()
		{
			return this.IV;
		}
		public virtual void tS(byte[] iv)
		{
			this.IV = (byte[])iv.Clone();
		}
		public virtual byte[] d()
		{
			return this.Key;
		}
		public virtual void ty(byte[] key)
		{
			this.Key = (byte[])key.Clone();
		}
	}
}
