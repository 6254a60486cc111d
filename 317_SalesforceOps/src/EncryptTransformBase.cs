/*
 * Encrypts for each cipher mode around the subclass's EncryptBlock, with chainBlock carrying the
 * state from call to call. TransformFinalBlock adds padding in ECB and CBC, applies ciphertext
 * stealing in CTS, and then resets chainBlock and pendingLength for reuse.
 */
using System;
using System.Security.Cryptography;

namespace SalesforceOps
{
	internal abstract class EncryptTransformBase:CipherTransformBase
	{
		protected abstract void EncryptBlock();
		protected EncryptTransformBase(byte[] iv, int blockSize, int outputBlockSize, CipherMode mode, PaddingMode padding):base(iv, blockSize, outputBlockSize, mode, padding)
		{
		}
		protected override void ProcessEcb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			while(count > 0)
				{
				Array.Copy(input, inputOffset, this.workBlock, 0, this.blockSize);
				inputOffset += this.blockSize;
				this.EncryptBlock();
				Array.Copy(this.workBlock, 0, output, outputOffset, this.blockSize);
				outputOffset += this.blockSize;
				count -= this.blockSize;
				}
		}
		protected override void ProcessCbc(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			// The previous ciphertext stays in workBlock after each EncryptBlock, so XORing the
			// next plaintext into it forms the CBC input without a separate copy.
			Array.Copy(this.chainBlock, 0, this.workBlock, 0, this.blockSize);
			while(count > 0)
			{
				// Calculate ECB(IV xor PlainText) block
				for(int index = 0; index < this.blockSize; index++)
					this.workBlock[index] ^= input[inputOffset++];
				this.EncryptBlock();
				// prepare out
				Array.Copy(this.workBlock, 0, output, outputOffset, this.blockSize);
				outputOffset += this.blockSize;
				count -= this.blockSize;
			}
			Array.Copy(this.workBlock, 0, this.chainBlock, 0, this.blockSize);
		}
		protected override void ProcessOfb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			// feedback size == block size
			Array.Copy(this.chainBlock, 0, this.workBlock, 0, this.blockSize);
			while(count > 0)
			{
				this.EncryptBlock();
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
				this.EncryptBlock();
				int length = System.Math.Min(count, this.blockSize);
				for(int index = 0; index < length; index++)
				{
					// The ciphertext byte replaces the keystream byte, so the next EncryptBlock
					// runs on ciphertext as CFB feedback requires; after a partial last block,
					// workBlock mixes ciphertext and old keystream bytes.
					byte cipherByte = (byte) (this.workBlock[index] ^ input[inputOffset++]);
					this.workBlock[index] = cipherByte;
					output[outputOffset++] = cipherByte;
				}
				count -= length;
			}
// save off the last used buffer
			Array.Copy(this.workBlock, 0, this.chainBlock, 0, this.blockSize);
		}
		protected override void ProcessDirect(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			if((this.workBlock == null) || (this.workBlock.Length != count))
			this.workBlock = new byte[count];
			Array.Copy(input, inputOffset, this.workBlock, 0, count);
			this.EncryptBlock();
			Array.Copy(this.workBlock, 0, output, outputOffset, count);
		}
		/// <summary>
		/// Ciphertext stealing: the first pending block is encrypted to give "previous", and the
		/// remaining r bytes, zero-filled to a full block, are encrypted in CBC against it to give
		/// "last". The output is "last" followed by the first r bytes of "previous". With 16-byte
		/// blocks and 20 pending bytes, that is 16 bytes, then 4, so the output is as long as the
		/// input.
		/// </summary>
		protected override byte[] ProcessCts(byte[] input, int inputOffset, int count)
		{
			byte[] head = new byte[count];
			int processed = this.BufferInput(input, inputOffset, count, head, 0);
			if(this.pendingLength <= this.blockSize)
				throw new Exception("CTS require the plaintext to be longer than one block.");
// encrypt the next to last block
			byte[] previous = new byte[this.blockSize];
			this.ProcessCbc(this.pendingBuffer, 0, this.blockSize, previous, 0);
// pad the tail buffer with 0s
			for(int i = this.pendingLength; i < this.pendingBuffer.Length; i++)
				this.pendingBuffer[i] = 0;
// encrypt the padded last block
			byte[] last = new byte[this.blockSize];
			this.ProcessCbc(this.pendingBuffer, this.blockSize, this.blockSize, last, 0);
			byte[] result = new byte[processed + this.pendingLength];
			Array.Copy(head, 0, result, 0, processed);
			Array.Copy(last, 0, result, processed, last.Length);
// cut the partial block off the previous block and append it
			Array.Copy(previous, 0, result, processed + last.Length, this.pendingLength - this.blockSize);
			return result;
		}
		public override byte[] TransformFinalBlock(byte[] input, int inputOffset, int count)
		{
			if(inputOffset + count > input.Length)
				throw new Exception("Offset and length combination goes beyond bounds of array.");
			byte[] direct;
			if(this.useBuffering)
			{
				direct = new byte[count];
				this.ProcessDirect(input, inputOffset, count, direct, 0);
				return direct;
			}
			if(cipherMode == CipherMode.CTS)
			{
				direct = this.ProcessCts(input, inputOffset, count);
				this.chainBlock = (this.initialIV != null) ? (byte[]) this.initialIV.Clone() : null;
				this.pendingLength = 0;
				return direct;
			}
			// The padding branch below applies only to ECB, CBC and CTS; CFB and OFB encrypt any
			// length without padding.
			int remainder = count % blockSize;
			if(!((cipherMode == CipherMode.CFB) || (cipherMode == CipherMode.OFB)))
			{
				if(remainder > 0 && paddingMode == PaddingMode.None)
					throw new Exception("Length is not a multiple of InputBlockSize and Padding is set to None.");
// if we have padding to do (according to the Padding scheme specified, we will
// need to round length to one more full block
				if(paddingMode != PaddingMode.None)
				{
					// remainder is below blockSize, so shortBy is 1 to blockSize; input already
					// block aligned still gains a full padding block. For example, with 16-byte
					// blocks, 20 bytes leave remainder 4 and shortBy 12, and 32 bytes are
					// encrypted.
					int shortBy = this.blockSize - remainder;
					// is the amount we are short by (for a full block)
					if(shortBy > 0)
					{
						byte[] padded = new byte[count + shortBy];
// copy the remaining buffer to the output
						Array.Copy(input, inputOffset, padded, 0, count);
						byte padValue = 0;
						switch(paddingMode)
						{
							case PaddingMode.PKCS7:
							case PaddingMode.ANSIX923:
							case PaddingMode.ISO10126:
								// These three schemes end in a byte equal to the number of padding
								// bytes (12 in the example); PKCS7 repeats that byte throughout.
								padValue = (byte) shortBy;
								break;
							case PaddingMode.Zeros:
								padValue = 0x00;
								break;
						}
// fill in the rest of the buffer
						byte[] randomPad = RandomBytes.KB(blockSize);
						for(int index = count; index < (count + shortBy); index++)
						{
							byte value = padValue;
							// Only bytes before the last one differ by scheme: ANSIX923 writes
							// zeros and ISO10126 writes the fetched bytes.
							if ((index < (count + shortBy - 1)))
							{
								if(paddingMode == PaddingMode.ANSIX923)
									value = 0;
								if(paddingMode == PaddingMode.ISO10126)
									value = randomPad[index % blockSize];
							}
							padded[index] = value;
						}
// switch buffers and lengths
						input = padded;
						inputOffset = 0;
						count += shortBy;
					}
				}
			}
			byte[] result = new byte[count];
			this.ProcessBlocks(input, inputOffset, count, result, 0);
			this.chainBlock = (this.initialIV != null) ? (byte[]) this.initialIV.Clone() : null;
			this.pendingLength = 0;
			return result;
		}
	}
}
