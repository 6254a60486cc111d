using System.Security.Cryptography;

namespace SalesforceOps
{
	internal sealed class AesEncryptor:EncryptTransformBase
	{
		private uint[] keySchedule = new uint[64];
		private int rounds = 10;
		internal AesEncryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding):base(iv, 16, 16, mode, padding)
		{
			// The helper fills only the encryption key schedule. The second schedule it produces
			// is thrown away.
			this.rounds = AesCore.V(key, this.keySchedule, new uint[64]);
			// Marked reusable; the final block resets chainBlock to the IV, so reuse starts a fresh
			// stream.
			this.reusable = true;
			this.multiBlock = true;
		}
		protected override void EncryptBlock()
		{
			AesCore.h(this.workBlock, this.keySchedule, this.rounds);
		}
	}
}
