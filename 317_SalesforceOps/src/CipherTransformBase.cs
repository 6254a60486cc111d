/*
 * Implements ICryptoTransform for block ciphers, with the per-mode loops and the final block left
 * to encrypt and decrypt subclasses. TransformBlock checks bounds and then either gives the whole
 * count to ProcessDirect or, in ECB and CBC, trims it to whole blocks before ProcessBlocks routes
 * it by mode. chainBlock carries chaining state from one call to the next, so successive calls
 * continue one stream until a subclass's final block resets it from initialIV. In CTS mode,
 * BufferInput holds back up to two blocks in pendingBuffer, so the subclass's ProcessCts can still
 * reach the last two blocks.
 */
using System;
using System.Security.Cryptography;

namespace SalesforceOps
{
    // This code is shared by the de/encryptors
	internal abstract class CipherTransformBase : ICryptoTransform, IDisposable
	{
		/// <summary>
		/// These flags are only reported back through CanReuseTransform and
		/// CanTransformMultipleBlocks; subclasses set them.
		/// </summary>
		protected bool reusable = false;
		protected bool multiBlock = false;
		protected int blockSize = 0;
		protected int outputBlockSize = 0;
		/// <summary>
		/// Subclass block hooks transform this buffer in place; it holds one block, but
		/// ProcessDirect may resize it to any count.
		/// </summary>
		protected byte[] workBlock = null;
		/// <summary>
		/// After each call, this holds the last ciphertext block (CBC) or the last feedback block
		/// (CFB, OFB), so the next call continues from there.
		/// </summary>
		protected byte[] chainBlock = null;
		protected byte[] initialIV = null;
		protected CipherMode cipherMode = CipherMode.ECB;
		protected PaddingMode paddingMode = PaddingMode.None;
		/// <summary>
		/// When set, both TransformBlock and TransformFinalBlock bypass mode handling and hand the
		/// whole count to ProcessDirect.
		/// </summary>
		protected bool useBuffering = false;
		/// <summary>
		/// Twice the block size, because BufferInput keeps more than one and at most two blocks
		/// pending for CTS.
		/// </summary>
		protected byte[] pendingBuffer = null;
		protected int pendingLength = 0;
		protected CipherTransformBase(byte[] iv, int blockSize, int outputBlockSize, CipherMode mode, PaddingMode padding)
		{
			this.blockSize = blockSize;
			this.outputBlockSize = outputBlockSize;
			this.cipherMode = mode;
			this.paddingMode = padding;
			// Both copies are clones, so later changes to the caller's array leave them alone; a
			// null IV leaves both null.
			this.chainBlock = (iv != null) ? (byte[]) iv.Clone() : null;
			this.initialIV = (iv != null) ? (byte[]) iv.Clone() : null;
			this.workBlock = new byte[this.blockSize];
			this.pendingBuffer = new byte[this.blockSize * 2];
			this.pendingLength = 0;
		}
		public virtual bool GetReuseFlag()
		{
			bool result = this.reusable;
			return result;
		}
		public virtual bool GetMultiBlockFlag()
		{
			bool result = this.multiBlock;
			return result;
		}
		public virtual int GetInputBlockSize()
		{
			int size = this.blockSize;
			return size;
		}
		public virtual int GetOutputBlockSize()
		{
			int size = this.outputBlockSize;
			return size;
		}
		public virtual bool CanReuseTransform
		{
			get
			{
				bool result = this.GetReuseFlag();
				return result;
			}
		}
		public virtual bool CanTransformMultipleBlocks
		{
			get
			{
				bool result = this.GetMultiBlockFlag();
				return result;
			}
		}
		public virtual int InputBlockSize
		{
			get
			{
				int size = this.GetInputBlockSize();
				return size;
			}
		}
		public virtual int OutputBlockSize
		{
			get
			{
				int size = this.GetOutputBlockSize();
				return size;
			}
		}
		private bool disposed = false;
		/// <summary>
		/// Disposal only sets a flag; the check makes a second call, from Dispose or the finalizer,
		/// return at once.
		/// </summary>
		protected virtual void DisposeCore(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			this.disposed = true;
		}
		~CipherTransformBase()
		{
			this.DisposeCore(false);
		}
		public void Dispose()
		{
			this.DisposeCore(true);
		}
		public abstract byte[] TransformFinalBlock(byte[] input, int inputOffset, int count);
		protected abstract void ProcessEcb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);
		protected abstract void ProcessCbc(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);
		protected abstract void ProcessOfb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);
		protected abstract void ProcessCfb(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);
		protected abstract void ProcessDirect(byte[] input, int inputOffset, int count, byte[] output, int outputOffset);
		protected abstract byte[] ProcessCts(byte[] input, int inputOffset, int count);
		public int TransformBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			int processed;
			// Only the upper ends are checked; the output check reuses the input count, since
			// every mode writes as many bytes as it reads.
			if ((inputOffset + count) > input.Length)
				throw new Exception("Input offset and length combination goes beyond bounds of array.");
			if ((outputOffset + count) > output.Length)
				throw new Exception("Output offset and length combination goes beyond bounds of array.");
			if (this.useBuffering)
			{
				this.ProcessDirect(input, inputOffset, count, output, outputOffset);
				processed = count;
			}
			else
			{
				// ECB, CBC and CTS consume whole blocks only: with 16-byte blocks a count of 40
				// becomes 32, and the returned 32 tells the caller that 8 bytes were not used. CFB
				// and OFB accept any length.
				if (!(cipherMode == CipherMode.CFB || cipherMode == CipherMode.OFB))
					count = (count / this.blockSize) * this.blockSize;
				processed = this.ProcessBlocks(input, inputOffset, count, output, outputOffset);
			}
			return processed;
		}
		public int ProcessBlocks(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			// Select the appropriate underlying Transform (ECB, CBC, ...)
			if (cipherMode == CipherMode.ECB)
				this.ProcessEcb(input, inputOffset, count, output, outputOffset);
			else if (cipherMode == CipherMode.CBC)
				this.ProcessCbc(input, inputOffset, count, output, outputOffset);
			else if (cipherMode == CipherMode.OFB)
				this.ProcessOfb(input, inputOffset, count, output, outputOffset);
			else if (cipherMode == CipherMode.CFB)
				this.ProcessCfb(input, inputOffset, count, output, outputOffset);
			else if (cipherMode == CipherMode.CTS)
				return this.BufferInput(input, inputOffset, count, output, outputOffset);
			return count;
		}
		/// <summary>
		/// Passes whole blocks on to ProcessCbc and keeps the rest, always leaving between one and
		/// two blocks pending. For example, with 16-byte blocks, nothing pending and 40 bytes in,
		/// the loop stops at processed = 16, so 16 bytes are encrypted and 24 stay. With 32 bytes
		/// in, nothing is processed and all 32 stay.
		/// </summary>
		protected int BufferInput(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			int processed = 0;
			// The strict comparison keeps a full second block back, which ProcessCts needs even
			// when the input is block aligned.
			while (this.pendingLength + count - processed > 2 * this.blockSize)
			{
				processed += this.blockSize;
			}
			if (processed > 0)
			{
				// Pending bytes come first, so the blocks given to CBC keep their stream order.
				byte[] combined = new byte[this.pendingLength + count];
				Array.Copy(this.pendingBuffer, 0, combined, 0, this.pendingLength);
				Array.Copy(input, inputOffset, combined, this.pendingLength, count);
// combined is completed, give to CBC
				this.ProcessCbc(combined, 0, processed, output, outputOffset);
// keep the tail of combined for later
				this.pendingLength = combined.Length - processed;
				// The tail is at most two blocks, so it fits back into pendingBuffer.
				Array.Copy(combined, processed, this.pendingBuffer, 0, this.pendingLength);
			}
			else
			{
				// The loop stopped with pendingLength + count at most two blocks, so appending
				// here fits and nothing is written to output.
				Array.Copy(input, inputOffset, this.pendingBuffer, this.pendingLength, count);
				this.pendingLength += count;
			}
			return processed;
		}
	}
}
