/*
 * Builds a decryption transform over 16-byte blocks and picks AesCore's h or G, plus the matching
 * key schedule, from the cipher mode.
 */
using System.Security.Cryptography;

namespace SalesforceOps
{
	internal sealed class AesDecryptor:DecryptTransformBase
	{
		private uint[] keySchedule = new uint[64];
		private int rounds = 10;
		internal AesDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding):base(iv, 16, 16, mode, padding)
		{
			// CFB and OFB decrypt by running the same block function as encryption, so keySchedule
			// takes V's second slot as AesEncryptor does; other modes use the third slot.
			if((cipherMode == CipherMode.CFB) || (cipherMode == CipherMode.OFB))
				this.rounds = AesCore.V(key, this.keySchedule, new uint[64]);
			else
				this.rounds = AesCore.V(key, new uint[64], this.keySchedule);
			this.reusable = true;
			this.multiBlock = true;
		}
		protected override void DecryptBlock()
		{
			if((cipherMode == CipherMode.CFB) || (cipherMode == CipherMode.OFB))
				AesCore.h(this.workBlock, this.keySchedule, this.rounds);
			else
				AesCore.G(this.workBlock, this.keySchedule, this.rounds);
		}
	}
}
