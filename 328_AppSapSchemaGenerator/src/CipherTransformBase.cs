/*
 * Provides the shared ICryptoTransform plumbing for block cipher transforms: it keeps a copy of
 * the key, sizes the working buffers and routes TransformBlock to per-mode primitives that
 * subclasses implement. TransformBlock checks bounds and then takes one of two paths. It either
 * hands every byte to TransformDirect, or it trims the count to whole blocks (except for CFB and
 * OFB) and dispatches through TransformByMode. Only CTS buffers data across calls, in pending and
 * pendingLength, so its calls must arrive in stream order. TransformFinalBlock and FinishBlocks
 * are left to subclasses.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace App.SapSchemaGenerator
{
    abstract class CipherTransformBase : ICryptoTransform, IDisposable
    {
        // depends on mode;
        protected bool reusable = false;
        /// <summary>
        /// reusable and multipleBlocks stay false unless a subclass sets them; they back
        /// CanReuseTransform and CanTransformMultipleBlocks.
        /// </summary>
        protected bool multipleBlocks = false;
        protected Int32 blockSize = 0;
        protected Int32 feedbackSize = 0;
        // Variables
        protected byte[] block = null;
        // IV or counter
        protected byte[] key = null;
        // holds a copy of the Key
        protected CipherMode mode = CipherMode.ECB;
        protected PaddingMode padding = PaddingMode.None;
        /// <summary>
        /// When a subclass sets this flag, TransformBlock skips both mode dispatch and whole-block
        /// trimming.
        /// </summary>
        protected Boolean directMode = false;
        // Variables for Stream Modes
        protected byte[] pending = null;
        // store Extra crypted bytes.
        protected Int32 pendingLength = 0;
        // length of bytes stored in pending
        protected Boolean fullBlockMode = true;
        // Is this the first block
        private bool disposed = false;
        /// <summary>
        /// The key is cloned so the caller's array can change afterwards, and a null key stays
        /// null. pending gets room for two blocks because TransformCts never keeps more than 2 *
        /// blockSize bytes.
        /// </summary>
        protected CipherTransformBase(byte[] keyValue, Int32 blockSizeValue, Int32 feedbackSizeValue, CipherMode modeValue, PaddingMode paddingValue)
        {
            this.blockSize = blockSizeValue;
            // blockSizeValue
            this.feedbackSize = feedbackSizeValue;
            // feedbackSizeValue
            this.mode = modeValue;
            // modeValue
            this.padding = paddingValue;
            // paddingValue
            this.key = (keyValue != null) ? (byte[])keyValue.Clone() : null;
            // actual key
            this.block = new byte[blockSize];
            // initial vector 
            this.pending = new byte[blockSize * 2];
            // storedExtraCryptedBytes
            this.pendingLength = 0;
            this.fullBlockMode = true;
            // firstBlock;
        }
        /// <summary>
        /// The finalizer and Dispose share ReleaseResources, and the disposed flag turns any second
        /// call into a no-op.
        /// </summary>
        ~CipherTransformBase()
        {
            this.ReleaseResources(false);
        }
        public void Dispose()
        {
            this.ReleaseResources(true);
        }
        public virtual Boolean IsReusable()
        {
            Boolean mvh = this.reusable;
            return mvh;
        }
        public virtual Boolean AllowsMultipleBlocks()
        {
            Boolean mvh = this.multipleBlocks;
            return mvh;
        }
        public virtual Int32 GetBlockSizeValue()
        {
            int mvh = this.blockSize;
            return mvh;
        }
        public virtual Int32 GetFeedbackSizeValue()
        {
            int mvh = this.feedbackSize;
            return mvh;
        }
        public virtual Boolean CanReuseTransform
        {
            get
            {
                Boolean mvh = this.IsReusable();
                return mvh;
            }
        }
        public virtual Boolean CanTransformMultipleBlocks
        {
            get
            {
                Boolean mvh = this.AllowsMultipleBlocks();
                return mvh;
            }
        }
        public virtual Int32 InputBlockSize
        {
            get
            {
                int mvh = this.GetBlockSizeValue();
                return mvh;
            }
        }
        /// <summary>
        /// Reports the feedback size, not the block size, as the output block size.
        /// </summary>
        public virtual Int32 OutputBlockSize
        {
            get
            {
                int mvh = this.GetFeedbackSizeValue();
                return mvh;
            }
        }
        /// <summary>
        /// The base version only records disposal. Overrides can release more, using disposing to
        /// tell Dispose (true) from the finalizer (false).
        /// </summary>
        protected virtual void ReleaseResources(Boolean disposing)
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
        }
        public Int32 TransformBlock(byte[] inputBuffer, Int32 inputOffset, Int32 inputCount, byte[] outputBuffer, Int32 outputOffset)
        {
            int transformed;
            // Only the upper ends of the ranges are checked. The output check also uses
            // inputCount, so the output range must hold as many bytes as the input count.
            if ((inputOffset + inputCount) > inputBuffer.Length)
            {
                throw new System.Exception("Input offset and length combination goes beyond bounds of array.");
            }
            if ((outputOffset + inputCount) > outputBuffer.Length)
            {
                throw new System.Exception("Output offset and length combination goes beyond bounds of array.");
            }
            if (this.directMode)
            {
                TransformDirect(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
                transformed = inputCount;
            }
            else
            {
                if ((this.mode != CipherMode.CFB) && (this.mode != CipherMode.OFB))
                {
                    // Modes other than CFB and OFB process whole blocks only. With blockSize 16
                    // and inputCount 40, 32 bytes are transformed and 32 is returned, leaving the
                    // last 8 unconsumed.
                    inputCount = (inputCount / blockSize) * blockSize;
                }
                transformed = TransformByMode(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
            }
            return transformed;
        }
        public Int32 TransformByMode(byte[] inputBuffer, Int32 inputOffset, Int32 inputCount, byte[] outputBuffer, Int32 outputOffset)
        {
            int transformed;
            if (this.mode == CipherMode.ECB)
            {
                TransformEcb(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
            }
            else if (this.mode == CipherMode.CBC)
            {
                TransformCbc(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
            }
            else if (this.mode == CipherMode.OFB)
            {
                // OFB uses its segment routine when fullBlockMode is set, whereas CFB below uses
                // its segment routine when the flag is cleared.
                if (this.fullBlockMode)
                {
                    TransformOfbSegments(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
                }
                else
                {
                    TransformOfb(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
                }
            }
            else if (this.mode == CipherMode.CFB)
            {
                if (this.fullBlockMode)
                {
                    TransformCfb(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
                }
                else
                {
                    TransformCfbSegments(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
                }
            }
            else if (this.mode == CipherMode.CTS)
            {
                // cipher text stealing
                transformed = TransformCts(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
                // CTS returns the number of bytes it actually wrote, which can be fewer than
                // inputCount.
                return transformed;
            }
            // Every other branch, including a mode that matches none of them, reports the full
            // inputCount.
            transformed = inputCount;
            return transformed;
        }
        /// <summary>
        /// CBC-encrypts only the data that lies before the last stretch, which it keeps pending;
        /// after a round that writes, more than one and at most two blocks stay pending. With
        /// blockSize 16, an empty pending buffer and 48 input bytes: 48 &gt; 32 gives count 16, 32
        /// is not &gt; 32, so 16 bytes are written and 32 stay pending. A following call with 16
        /// bytes sees 32 + 16 = 48, writes the oldest 16 and again keeps 32.
        /// </summary>
        protected Int32 TransformCts(byte[] inputBuffer, Int32 inputOffset, Int32 inputCount, byte[] outputBuffer, Int32 outputOffset)
        {
            int count = 0;
            while ((pendingLength + inputCount - count) > (2 * blockSize))
            {
                count += blockSize;
            }
            // count is the number of bytes to be crypted this round
            if (count > 0)
            {
                // Pending bytes go first so the cipher sees the data in stream order.
                byte[] buffer = new byte[pendingLength + inputCount];
                System.Array.Copy(pending, 0, buffer, 0, this.pendingLength);
                // copy in from previous bytes if any,
                System.Array.Copy(inputBuffer, inputOffset, buffer, this.pendingLength, inputCount);
                // copy in from data.
                TransformCbc(buffer, 0, count, outputBuffer, outputOffset);
                // do the crypt
                pendingLength = buffer.Length - count;
                // The loop leaves at most 2 * blockSize bytes, which is exactly pending's
                // capacity.
                System.Array.Copy(buffer, count, pending, 0, this.pendingLength);
                // pending holds bytes that didn't get crypted in this round, waiting for the next round to be crypted.
            }
            else
            {
                // less than blocksize
                System.Array.Copy(inputBuffer, inputOffset, this.pending, this.pendingLength, inputCount);
                // count is 0 here only when pendingLength + inputCount is at most 2 * blockSize,
                // so the append fits in the buffer.
                this.pendingLength += inputCount;
            }
            int result = count;
            return result;
        }
        /// <summary>
        /// Subclasses supply the final-block handling and the per-mode primitives that
        /// TransformBlock and TransformByMode call.
        /// </summary>
        public abstract byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount);
        // depending on the cipher mode this is how the data is encrypted.
        protected abstract void TransformEcb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract void TransformCbc(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract void TransformOfbSegments(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract void TransformOfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract void TransformCfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract void TransformCfbSegments(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract void TransformDirect(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);
        protected abstract byte[] FinishBlocks(byte[] inputBuffer, int inputOffset, int inputCount);
    }
}
