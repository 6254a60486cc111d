/*
 * Decrypts for each cipher mode around the subclass's DecryptBlock, updating chainBlock so that
 * successive TransformBlock calls continue one stream. TransformFinalBlock decrypts the rest,
 * rebuilds CTS output from the buffered last two blocks and strips padding. It then resets
 * chainBlock and pendingLength so the transform can start again.
 */
using System;
using System.Security.Cryptography;

namespace SalesforceOps
{
	internal abstract class DecryptTransformBase:CipherTransformBase
	{
		protected abstract void DecryptBlock();
		protected DecryptTransformBase(byte[] iv, int blockSize, int outputBlockSize, CipherMode mode, PaddingMode padding):base(iv, blockSize, outputBlockSize, mode, padding)
		{
		}
		/// <summary>
		/// count must be a whole number of blocks; TransformBlock and TransformFinalBlock make sure
		/// of this before ECB is reached.
		/// </summary>
		protected override void ProcessEcb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			while(count > 0)
			{
				Array.Copy(input, inputOffset, this.workBlock, 0, this.blockSize);
				inputOffset += this.blockSize;
				this.DecryptBlock();
				Array.Copy(this.workBlock, 0, output, outputOffset, this.blockSize);
				outputOffset += this.blockSize;
				count -= this.blockSize;
			}
		}
		protected override void ProcessCbc(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			while(count > 0)
			{
				// Calculate ECB(CipherText) xor IV
				Array.Copy(input, inputOffset, this.workBlock, 0, this.blockSize);
				this.DecryptBlock();
				for(int index = 0; index < this.blockSize; index++)
				{
					// Each byte is XORed with the previous ciphertext first, and only then does
					// the current ciphertext byte replace it in chainBlock, ready for the next
					// block.
					this.workBlock[index] ^= this.chainBlock[index];
					this.chainBlock[index] = input[inputOffset++];
				}
				// prepare out
				Array.Copy(this.workBlock, 0, output, outputOffset, this.blockSize);
				outputOffset += this.blockSize;
				count -= this.blockSize;
			}
		}
		protected override void ProcessOfb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			// OFB feeds each keystream block back through DecryptBlock; the final copy saves the
			// last keystream block for the next call.
			Array.Copy(this.chainBlock, 0, this.workBlock, 0, this.blockSize);
			while(count > 0)
			{
				this.DecryptBlock();
				int length = System.Math.Min(count, this.blockSize);
				for(int index = 0; index < length; index++)
					output[outputOffset++] = (byte) (this.workBlock[index] ^ input[inputOffset++]);
				count -= length;
			}
			Array.Copy(this.workBlock, 0, this.chainBlock, 0, this.blockSize);
		}
		protected override void ProcessCfb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			Array.Copy(this.chainBlock, 0, this.workBlock, 0, this.blockSize);
			while(count > 0)
			{
				this.DecryptBlock();
				int length = System.Math.Min(count, this.blockSize);
				for(int index = 0; index < length; index++)
				{
					// workBlock still holds the keystream here, so the plaintext byte must be
					// computed before the ciphertext byte overwrites it as feedback for the next
					// block.
					byte plainByte = (byte) (this.workBlock[index] ^ input[inputOffset]);
					this.workBlock[index] = input[inputOffset++];
					output[outputOffset++] = plainByte;
				}
				count -= length;
			}
			Array.Copy(this.workBlock, 0, this.chainBlock, 0, this.blockSize);
		}
		protected override void ProcessDirect(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			// Direct mode gives the whole buffer to DecryptBlock at once, so workBlock is
			// reallocated whenever count differs from its length.
			if((this.workBlock == null) || (this.workBlock.Length != count))
				this.workBlock = new byte[count];
			Array.Copy(input, inputOffset, this.workBlock, 0, count);
			this.DecryptBlock();
			Array.Copy(this.workBlock, 0, output, outputOffset, count);
		}
		/// <summary>
		/// Reverses EncryptTransformBase.ProcessCts. pendingBuffer holds a full block C followed by
		/// r = pendingLength - blockSize bytes T. Decrypting C in CBC against T padded with zeros
		/// gives the last r plaintext bytes at the front, followed by the missing end of the
		/// previous ciphertext. Adding that end to T rebuilds a full block, which decrypts against
		/// the saved chainBlock. For example, with 16-byte blocks and 20 pending bytes, r = 4 and
		/// the result ends with 16 + 4 plaintext bytes.
		/// </summary>
		protected override byte[] ProcessCts(byte[] input, int inputOffset, int count)
		{
			byte[] head = new byte[count];
			int processed = this.BufferInput(input, inputOffset, count, head, 0);
			if (this.pendingLength <= this.blockSize)
				throw new Exception("CTS require the cipher text to be longer than one block.");
// keep the current IV and use the tail as the IV of the next step
			byte[] savedIv = new byte[this.blockSize];
			Array.Copy(this.chainBlock, 0, savedIv, 0, this.blockSize);
			Array.Copy(this.pendingBuffer, this.blockSize, this.chainBlock, 0, this.pendingLength - this.blockSize);
// pad the tail buffer with 0s
			for(int i = this.pendingLength - this.blockSize; i < this.blockSize; i++)
			this.chainBlock[i] = 0;
			byte[] previous = new byte[this.blockSize];
			// This call replaces chainBlock with C, which is why the saved IV is put back before
			// the second decryption.
			this.ProcessCbc(this.pendingBuffer, 0, this.blockSize, previous, 0);
// restore the IV, build the full last block and decrypt it
			Array.Copy(savedIv, 0, this.chainBlock, 0, this.blockSize);
			byte[] tail = new byte[this.blockSize];
			Array.Copy(this.pendingBuffer, this.blockSize, tail, 0, this.pendingLength - this.blockSize);
			Array.Copy(previous, this.pendingLength - this.blockSize, tail, this.pendingLength - this.blockSize, 2 * this.blockSize - this.pendingLength);
			byte[] last = new byte[this.blockSize];
			this.ProcessCbc(tail, 0, this.blockSize, last, 0);
			byte[] result = new byte[processed + this.pendingLength];
			Array.Copy(head, 0, result, 0, processed);
			Array.Copy(last, 0, result, processed, last.Length);
// cut the partial block off the previous block and append it
			Array.Copy(previous, 0, result, processed + last.Length, this.pendingLength - this.blockSize);
			return result;
		}
		public override byte[] TransformFinalBlock(byte[] input, int inputOffset, int count)
		{
			if((inputOffset + count) > input.Length)
				throw new Exception("Offset and length combination goes beyond bounds of array.");
			byte[] direct;
			byte[] trimmed;
			if(this.useBuffering)
			{
				direct = new byte[count];
				this.ProcessDirect(input, inputOffset, count, direct, 0);
				return direct;
			}
			if(cipherMode == CipherMode.CTS)
			{
				direct = this.ProcessCts(input, inputOffset, count);
				// CTS skips padding removal: its output length already equals the input length.
				this.chainBlock = (this.initialIV != null) ? (byte[]) this.initialIV.Clone() : null;
				this.pendingLength = 0;
				return direct;
			}
			if(!((cipherMode == CipherMode.CFB) || (cipherMode == CipherMode.OFB)))
				if ((count % blockSize) != 0)
					throw new Exception("Length must be a multiple of InputBlockSize.");
			byte[] result = new byte[count];
			this.ProcessBlocks(input, inputOffset, count, result, 0);
			// The reset happens before padding is checked, so the transform is ready for reuse
			// even when a padding exception follows.
			this.chainBlock = (this.initialIV != null) ? (byte[]) this.initialIV.Clone() : null;
			this.pendingLength = 0;
			// detect padding
			if(!((cipherMode == CipherMode.CFB) || (cipherMode == CipherMode.OFB)))
			{
				int padLength=0;
				switch(paddingMode)
				{
					case PaddingMode.PKCS7:
						// PKCS7 needs a last byte from 1 to blockSize and every padding byte equal
						// to it: a block ending 04 04 04 04 loses 4 bytes.
						padLength = result[result.Length - 1];
						if((padLength == 0) || (padLength > blockSize) || (padLength > result.Length))
							throw new CryptographicException("Invalid padding. This may be an indication that the key is incorrect.");
						for(int index = result.Length - padLength; index < result.Length; index++)
							if(result[index] != padLength)
								throw new CryptographicException("Invalid padding. This may be an indication that the key is incorrect.");
						break;
					case PaddingMode.ANSIX923:
					case PaddingMode.ISO10126:
						// ANSIX923 and ISO10126 trust the last byte alone; the bytes before it are
						// not checked.
						padLength = result[result.Length - 1];
						break;
					case PaddingMode.Zeros:
						// Counts every trailing zero byte, stopping at the start of the result if
						// it is all zeros.
						while((result.Length>padLength) && (result[result.Length-(1+padLength)]==0))
							padLength++;
						break;
				}
				if(padLength > result.Length)
					throw new CryptographicException("Invalid padding. This may be an indication that the key is incorrect.");
				if(padLength > 0)
				{
					trimmed = new byte[result.Length - padLength];
					Array.Copy(result, 0, trimmed, 0, trimmed.Length);
					result = trimmed;
				}
			}
			return result;
		}
	}
}
