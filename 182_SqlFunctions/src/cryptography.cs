/*
 * Implements a SymmetricAlgorithm whose ICryptoTransform objects run a 16-byte block cipher from
 * AesTables in ECB, CBC, OFB, CFB or CTS chaining mode. BlockCipherAlgorithm holds the key, IV,
 * mode and padding, and passes them to a new EncryptingTransform or DecryptingTransform on each
 * Create call. CipherTransformBase keeps the per-stream state that both directions share: the
 * chain block, the saved initial IV, one work block and a two-block carry buffer for CTS.
 * TransformBlock and TransformFinalBlock check bounds and route by ChainMode through
 * DispatchBlocks to the mode routines, while the direction subclasses supply the single-block
 * primitive. TransformFinalBlock adds or strips padding and then resets the chain and carry state,
 * so one transform can handle several messages in turn.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
	/// <summary>
	/// Adds Read/Write accessor methods over the SymmetricAlgorithm properties and widens the Mode
	/// setter so the chaining modes handled by the transforms below can be stored.
	/// </summary>
	internal abstract class CipherAlgorithmBase : SymmetricAlgorithm {
		#region Get/Set for Symmetric Algorithm class
		public virtual int ReadKeySize() { 		// KeySize
			return KeySize; 
		}
		public virtual void WriteKeySize(int size)  { 
			this.KeySize = size; 
		}
		public virtual int ReadBlockSize() { 		// BlockSize
			return BlockSize; 
		}
		public virtual void WriteBlockSize(int size)  { 
			this.BlockSize = size; 
		}
		public virtual int ReadFeedbackSize() { 		// FeedbackSize
			return this.FeedbackSize;
		}
		public virtual void WriteFeedbackSize(int size)  { 
			this.FeedbackSize = size; 
		}
		public virtual byte[] ReadIV() {	// IV
			return this.IV; 
		}
		public virtual void WriteIV(byte[] iv)  { 
			// Stores a clone, so later changes to the caller's array do not alter the IV; a null
			// argument throws on the Clone call.
			IV = (byte[]) iv.Clone(); 
		}
		public virtual byte[] ReadKey() {		// Key
			return Key; 
		}
		public virtual void WriteKey(byte[] key)  { 
			// The same copying as WriteIV applies to the key.
			Key = (byte[]) key.Clone(); 
		}

		public override CipherMode Mode {
			get { return base.Mode; }
			// The enum values CBC through CFB (CBC, ECB, OFB, CFB) and CTS skip base.Mode and go
			// straight into ModeValue. Any other value first goes through base.Mode's own checks,
			// and ModeValue is written only if that call returns.
			set { 
				// modes not handled here are passed to the base class for validation
				if (value != CipherMode.CTS && ((value < CipherMode.CBC) || (value > CipherMode.CFB))) {
					base.Mode = value; 
				}
				ModeValue = value;
			}
		}
		#endregion
	}
	
	internal class BlockCipherAlgorithm : CipherAlgorithmBase {
		//
		// public constructors
		//
		public BlockCipherAlgorithm() { 
			// Key sizes run from 128 to 256 bits in 64-bit steps, giving 128, 192 or 256.
			KeySizes[] k = { new KeySizes(128, 256, 64) };
			this.LegalKeySizesValue = k;

			// Only a 128-bit block is legal; a skip size of 0 allows no other size.
			KeySizes[] b = { new KeySizes(128, 128, 0) };
			this.LegalBlockSizesValue = b;

			this.BlockSizeValue = 128;	// bits, AES block size
			this.FeedbackSizeValue = 128; // bits, AES block size
			this.KeySizeValue = 256;	// bits
			// The defaults are CBC with no padding, so callers must supply whole 16-byte blocks
			// unless they change Padding or the mode.
			ModeValue = System.Security.Cryptography.CipherMode.CBC;
			PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}
		public override void GenerateKey() {
			// Asks CryptoHelper.ra for KeySizeValue / 8 bytes, e.g. 256 / 8 = 32, and stores a
			// copy through WriteKey.
			byte[] pass = CryptoHelper.ra(this.KeySizeValue / 8);
			this.WriteKey(pass);
		}
		public override void GenerateIV() {
			// The IV length is BlockSizeValue / 8 = 16 bytes.
			byte[] pass = CryptoHelper.ra(this.BlockSizeValue / 8);
			this.WriteIV(pass);
		}
		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
			// The transform captures the mode and padding in effect now; later changes affect only
			// transforms created afterwards.
			ICryptoTransform r = new DecryptingTransform(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
			return r;
		}
		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
			ICryptoTransform r = new EncryptingTransform(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
			return r;
		}
	}

	internal abstract class CipherTransformBase : ICryptoTransform, IDisposable {
		//
		// protected variables
		//
		protected bool reusable = false;
		/// <summary>
		/// Both flags stay false here and are set by the concrete transforms, which report them
		/// through CanReuseTransform and CanTransformMultipleBlocks.
		/// </summary>
		protected bool multiBlockEnabled = false;
		protected int InputBlockLength = 0;
		protected int OutputBlockLength = 0;
		protected byte[] WorkBuffer = null;
		/// <summary>
		/// ChainBlock is the running feedback value (previous ciphertext block or keystream) and is
		/// rewritten by the mode routines. InitialIV stays untouched so that TransformFinalBlock
		/// can restore ChainBlock for the next message.
		/// </summary>
		protected byte[] ChainBlock = null;
		protected byte[] InitialIV = null;
		protected CipherMode ChainMode = CipherMode.ECB;
		protected PaddingMode Padding = PaddingMode.None;

		private bool disposed = false;
		/// <summary>
		/// When bypass is true, TransformBlock and TransformFinalBlock skip chaining and padding
		/// and send the data through ProcessDirect.
		/// </summary>
		protected bool bypass = false;
		/// <summary>
		/// CTS holds back data that is not yet output here, up to two blocks; CarryCount is how
		/// many of its bytes are valid.
		/// </summary>
		protected byte[] CarryBuffer = null; 
		protected int CarryCount = 0;
		
		protected CipherTransformBase (byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding) {
			InputBlockLength = inputBlockSize;
			OutputBlockLength = outputBlockSize;
			ChainMode = mode;
			Padding = padding;

			// The IV is cloned twice so chaining can overwrite ChainBlock while InitialIV keeps
			// the given value. A null IV leaves both null, and the ECB routines never read
			// ChainBlock.
			ChainBlock = iv != null ? (byte[]) iv.Clone() : null;
			InitialIV = iv != null ? (byte[]) iv.Clone() : null;
			WorkBuffer = new byte [InputBlockLength];
			// Two blocks is what ProcessBufferedCts needs to hold back the final pair of CTS
			// blocks.
			CarryBuffer = new byte[2 * InputBlockLength];
			CarryCount = 0;
		}
		//
		// ICryptoTransform
		//
		public abstract byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount);

		// specific for AES
		protected abstract void ProcessEcb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);			// cipher
		protected abstract void ProcessCbc(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);			// CBC
		protected abstract void ProcessOfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);			// OFB
		protected abstract void ProcessCfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);			// CFB
		/// <summary>
		/// ProcessDirect serves the bypass path, with no chaining.
		/// </summary>
		protected abstract void ProcessDirect(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);			// for internal
		/// <summary>
		/// ProcessCts runs at the end of a CTS stream and returns all remaining output at once.
		/// </summary>
		protected abstract byte[] ProcessCts(byte[] inputBuffer, int inputOffset, int inputCount);	// CTS

		//
		// public methodds
		//
		public virtual bool ReadReusable() {
			return reusable;
		}
		public virtual bool ReadMultiBlock() {
			return multiBlockEnabled;
		}
		public virtual int ReadInputBlockLength() {
			return InputBlockLength;
		}
		public virtual int ReadOutputBlockLength() {
			return OutputBlockLength;
		}
		
		#region Property for ICryptoTransform 
		/// <summary>
		/// Each ICryptoTransform property forwards to the matching virtual Read method, so
		/// overriding either one changes what callers see.
		/// </summary>
		public virtual bool CanReuseTransform {
			get { 
				return ReadReusable();
			}
		}
		public virtual bool CanTransformMultipleBlocks  {
			get {
				return ReadMultiBlock();
			}	
		}
		public virtual int InputBlockSize {
			get {
				return ReadInputBlockLength();
			}
		}
		public virtual int OutputBlockSize {
			get {
				return ReadOutputBlockLength();
			}
		}
		#endregion

		//
		// IDisposable functions
		//
		protected virtual void ReleaseResources(bool disposing) {
			// Only marks the object disposed; repeated calls return at once.
			if (disposed) {
				return;
			}
			disposed = true;
		}
		// Finalize/Destructor
		~CipherTransformBase () {
			// false means being called off finalize - don't do managed cleanup!
			ReleaseResources(false);
		}
		// Public implementation of Dispose pattern callable by consumers.
		public void Dispose() {
			// true is they called us...of course we want to do both managed/unmanaged cleanup
			ReleaseResources(true);
		}
	
		/// <summary>
		/// Both ranges are checked against inputCount, because every mode writes as many bytes as
		/// it reads.
		/// </summary>
		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			const string C = "Output offset and length combination goes beyond bounds of array.";
			if ((inputOffset + inputCount) > inputBuffer.Length) {
				throw (new System.Exception("Input offset and length combination goes beyond bounds of array."));
			}
			if ((outputOffset + inputCount) > outputBuffer.Length) {
				throw (new System.Exception(C));
			}
			
			// Bypass sends the whole span through ProcessDirect as a single unit of inputCount
			// bytes.
			if (bypass) {
				ProcessDirect(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
				return inputCount;
			}

			// Outside CFB and OFB only whole blocks are handled. For example, 40 bytes with
			// 16-byte blocks become 32, and the trailing 8 bytes are neither processed nor counted
			// in the return value.
			if ((ChainMode != CipherMode.CFB) && (ChainMode != CipherMode.OFB)) {
				inputCount = inputCount / InputBlockLength * InputBlockLength;
			}
			return DispatchBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
		}
		
		/// <summary>
		/// Chooses the mode routine from ChainMode. ECB, CBC, OFB and CFB write all inputCount
		/// bytes and return that count; CTS may hold bytes back and returns only what it wrote.
		/// </summary>
		public int DispatchBlocks(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			if (ChainMode == CipherMode.ECB) {
				ProcessEcb(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			else if (ChainMode == CipherMode.CBC) {
				ProcessCbc(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			else if (ChainMode == CipherMode.OFB) {
				ProcessOfb(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			else if (ChainMode == CipherMode.CFB) {
				ProcessCfb(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			else if (ChainMode == CipherMode.CTS) {
				return ProcessBufferedCts(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
			}
			return inputCount;
		}
		protected int ProcessBufferedCts(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			// The last two blocks are always kept in the carry buffer; everything before them is run through CBC.
			int N = 0;
			// N grows by whole blocks while more than two blocks would remain. With 16-byte
			// blocks, CarryCount 0 and 40 input bytes give N = 16, so 16 bytes go through CBC and
			// 24 stay carried; with 30 bytes N stays 0.
			while (CarryCount + inputCount - N > 2 * InputBlockLength) {
				N += InputBlockLength;
			}
			if (N > 0) {
				// Carried bytes come first and the new input follows, so CBC sees the stream in
				// order.
				byte[] m = new byte[CarryCount + inputCount];
				Array.Copy(CarryBuffer, 0, m, 0, CarryCount);
				Array.Copy(inputBuffer, inputOffset, m, CarryCount, inputCount);
				ProcessCbc(m, 0, N, outputBuffer, outputOffset);

				// Whatever follows the N processed bytes, at most two blocks, becomes the new
				// carry.
				CarryCount = m.Length - N;
				Array.Copy(m, N, CarryBuffer, 0, CarryCount);
			}
			else {
				// Nothing is output yet. The loop condition guarantees CarryCount + inputCount is
				// at most two blocks, so the append fits the buffer.
				Array.Copy(inputBuffer, inputOffset, CarryBuffer, CarryCount, inputCount);
				CarryCount += inputCount;
			}
			// Returns how many bytes were written to outputBuffer.
			return N;
		}
	}	
	
	//
	// protected classes
	//
	
	internal abstract class EncryptionTransformBase : CipherTransformBase {
		protected EncryptionTransformBase (byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding) : base(iv, inputBlockSize, outputBlockSize, mode, padding) {
		}

		/// <summary>
		/// Transforms WorkBuffer in place. Every mode routine below loads WorkBuffer, calls this
		/// and then reads the result back.
		/// </summary>
		abstract protected void EncryptBlock();

		/// <summary>
		/// Each block is encrypted on its own. The loop takes off one full block per pass, so
		/// callers pass whole blocks.
		/// </summary>
		protected override void ProcessEcb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			while (inputCount > 0) {
			    Array.Copy(inputBuffer, inputOffset, WorkBuffer, 0, InputBlockLength);
			    inputOffset += InputBlockLength;
				EncryptBlock();
			    Array.Copy(WorkBuffer, 0, outputBuffer, outputOffset, InputBlockLength);
			    outputOffset += InputBlockLength;
			    inputCount -= InputBlockLength;
			}
		}
		protected override void ProcessCbc(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			// WorkBuffer starts as the previous ciphertext or the IV. XORing the plaintext into it
			// and encrypting gives the next ciphertext, which then stays in WorkBuffer as the
			// chain value for the following block.
			Array.Copy(this.ChainBlock, 0, this.WorkBuffer, 0, InputBlockLength);
			while (inputCount > 0) {
			    for (int i = 0; i < InputBlockLength; ++i) {
					WorkBuffer[i] ^= inputBuffer[inputOffset++];
				}
				EncryptBlock();
			    Array.Copy(WorkBuffer, 0, outputBuffer, outputOffset, InputBlockLength);
			    outputOffset += InputBlockLength;
			    inputCount -= InputBlockLength;
			}
			// Saving the last ciphertext block lets the next TransformBlock call continue the
			// chain.
			Array.Copy(this.WorkBuffer, 0, this.ChainBlock, 0, InputBlockLength);
		}
		protected override void ProcessOfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {  // OFB
			// OFB currently fixed to 128bit.
			Array.Copy(this.ChainBlock, 0, this.WorkBuffer, 0, InputBlockLength);
			// WorkBuffer is encrypted again on each pass and never mixed with data, so it forms
			// the keystream. A short final block uses only its first N bytes; 20 bytes are handled
			// as 16 and then 4.
			while (inputCount > 0) {
				EncryptBlock();
				int N = Math.Min((int)inputCount, (int)InputBlockLength);
				for (int i = 0; i < N; i ++, inputOffset++, inputCount--) {
					outputBuffer[outputOffset++] = (byte) (WorkBuffer[i] ^ inputBuffer[inputOffset]);
				}
			}
			// The last keystream block becomes the chain value for the next call.
			Array.Copy(this.WorkBuffer, 0, this.ChainBlock, 0, InputBlockLength);
		}
		protected override void ProcessCfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {  // CFB
			// CFB currently fixed to 128bit.
			Array.Copy(this.ChainBlock, 0, this.WorkBuffer, 0, InputBlockLength);
			while (inputCount > 0) {
				EncryptBlock();
				int N = Math.Min((int)inputCount, (int)InputBlockLength);
				for (int i = 0; i < N; i ++, inputOffset++, inputCount--) {
					// The ciphertext byte x replaces the keystream byte, so the next encryption
					// runs on the previous ciphertext. A short tail replaces only its first N
					// bytes.
					byte x = (byte) (WorkBuffer[i] ^ inputBuffer[inputOffset]);
					WorkBuffer[i] = x;
					outputBuffer[outputOffset++] = x;
				}
			}
			Array.Copy(this.WorkBuffer, 0, this.ChainBlock, 0, InputBlockLength);
		}
		protected override void ProcessDirect(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			// WorkBuffer is resized to exactly inputCount before the primitive runs on it.
			if ((WorkBuffer == null) || (WorkBuffer.Length != inputCount)) {
				WorkBuffer = new byte[inputCount]; 
			}
			Array.Copy(inputBuffer, inputOffset, WorkBuffer, 0, inputCount);
			EncryptBlock();
			Array.Copy(WorkBuffer, 0, outputBuffer, outputOffset, inputCount);
		}
		protected override byte[] ProcessCts(byte[] inputBuffer, int inputOffset, int inputCount) {   // CBC CTS 
			byte[] T = new byte[inputCount];
			// Earlier blocks are flushed through ProcessBufferedCts into T (P bytes). The final
			// two blocks, one full and one possibly partial, stay in CarryBuffer.
			int P = ProcessBufferedCts(inputBuffer, inputOffset, inputCount, T, 0);

			// More than one full block must be carried, or there would be no block to steal bytes
			// from.
			if (CarryCount <= InputBlockLength) {
				throw (new System.Exception("CTS require the plaintext to be longer than one block."));
			}
			// Padding the rest of the data for en/decrypt.
			byte[] PL = new byte[InputBlockLength];	// for decrypt
			// The full next-to-last block is CBC-encrypted first; PL holds that ciphertext, and
			// ChainBlock now equals it.
			ProcessCbc(CarryBuffer, 0, InputBlockLength, PL, 0);

			// The partial last block is zero-filled to a full block before it is chained to PL.
			for (int i = CarryCount; i < CarryBuffer.Length; i++) {
				CarryBuffer[i] = 0;
			}
			byte[] KL = new byte[InputBlockLength];
			ProcessCbc(CarryBuffer, InputBlockLength, InputBlockLength, KL, 0);		// m(n-1)  full block(16bytes)
		
			// Generate output concatinate(m(n-2) (except last 16bytes) , n(n) output, padding plaintext)
			byte[] R = new byte[P + CarryCount];
			// The output swaps the last two blocks: T, then the ciphertext of the padded last
			// block, then only the first CarryCount - 16 bytes of PL. For 40 bytes that is 16 + 16
			// + 8 = 40, as long as the input.
			Array.Copy(T, 0, R, 0, P);
			Array.Copy(KL, 0, R, P, KL.Length);
			Array.Copy(PL, 0, R, P + KL.Length, CarryCount - InputBlockLength);
			
			return R;
		}
		public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
			if (inputOffset + inputCount > inputBuffer.Length) {
				throw (new System.Exception("Offset and length combination goes beyond bounds of array."));
			}
			if (bypass) {	// for internal use!
				byte[] T0 = new byte[inputCount];
				ProcessDirect(inputBuffer, inputOffset, inputCount, T0, 0);
				return T0;
			}
			if (ChainMode == CipherMode.CTS) {
				byte[] R = ProcessCts(inputBuffer, inputOffset, inputCount);
				// After CTS, the chain goes back to the initial IV and the carry is emptied, so
				// the next message starts fresh.
				ChainBlock = InitialIV != null ? (byte[]) InitialIV.Clone() : null;
				CarryCount = 0;
				return R;
			}
			
			// N is the length of the partial last block, e.g. 20 % 16 = 4.
			int N = inputCount % InputBlockLength;	// InputBlockSize
			if ((ChainMode != CipherMode.CFB) && (ChainMode != CipherMode.OFB)) {
				// Without padding, block modes other than CFB and OFB need whole blocks.
				if ((N > 0) && (Padding == PaddingMode.None)) {
					throw (new System.Exception("Length is not a multiple of InputBlockSize and Padding is set to None."));
				}
				if (Padding != PaddingMode.None) {
					// P is never 0: input that is already whole blocks (N = 0) gets a full extra
					// block of 16 padding bytes.
					int P = InputBlockLength - N;	// InputBlockSize - remainder
					if (P > 0) {
						byte[] S = new byte[inputCount + P];
						Array.Copy(inputBuffer, inputOffset, S, 0, inputCount);

						// SP is the value of the final pad byte. It is the pad length for PKCS7,
						// ANSIX923 and ISO10126, and zero for Zeros.
						byte SP = 0;
						switch (Padding) {
						    case PaddingMode.PKCS7:
						    case PaddingMode.ANSIX923:
						    case PaddingMode.ISO10126:
								SP = (byte) P;
						      	break;
						    case PaddingMode.Zeros:
								SP = 0;
						      	break;
						}
						// ISO10126 filler bytes come from CryptoHelper.ra's output, indexed by
						// position modulo the block length.
						byte[] RO = CryptoHelper.ra(InputBlockLength);
						// Every pad byte except the last becomes 0 for ANSIX923 or an RO byte for
						// ISO10126; PKCS7 and Zeros use SP throughout. With 20 input bytes, PKCS7
						// appends twelve bytes of 12, and ANSIX923 appends eleven zeros and then
						// 12.
						for (int i = inputCount; i < (inputCount+P); i++) {
							byte FL = SP;
							if (i < (inputCount + P - 1)) {
								if (Padding == PaddingMode.ANSIX923) {
									FL = 0;
								} 
								if (Padding == PaddingMode.ISO10126) {
									FL = RO[i % InputBlockLength];
								} 
							}
							S[i] = FL;
						}
						// The padded copy replaces the caller's span, so the caller's buffer is
						// never written to.
						inputBuffer = S;
						inputOffset = 0;
						inputCount += P;
					}
				}
			}
			
			byte[] T = new byte[inputCount];
			DispatchBlocks(inputBuffer, inputOffset, inputCount, T, 0);
			// The chain and carry are reset so the reusable transform can start a new message.
			ChainBlock = InitialIV != null ? (byte[]) InitialIV.Clone() : null;
			CarryCount = 0;
			return T;
		}
	}
	internal sealed class EncryptingTransform : EncryptionTransformBase {
		// storing encryption keys
		private uint[] roundKeys = new uint[64];
		// number of rounds to use during encryption
		private int rounds = 10;

		internal EncryptingTransform (byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 16, 16, mode, padding) {
			// roundKeys goes in the slot used for encryption, and the returned value replaces the
			// default round count of 10. The array in the third slot is discarded.
			rounds = AesTables.ExpandKey(key, this.roundKeys, new uint[64]);
			// Setting both flags lets callers reuse this transform and pass several blocks per
			// call.
			reusable = true;
			multiBlockEnabled = true;
		}
		
		protected override void EncryptBlock() {
			AesTables.EncryptBlock(WorkBuffer, this.roundKeys, rounds);
		}
	}
	internal abstract class DecryptionTransformBase : CipherTransformBase {

		protected DecryptionTransformBase (byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding) : base(iv, inputBlockSize, outputBlockSize, mode, padding) {
		}
		
		/// <summary>
		/// Transforms WorkBuffer in place. For CFB and OFB, DecryptingTransform runs the forward
		/// cipher here.
		/// </summary>
		abstract protected void DecryptBlock();

		/// <summary>
		/// count is the value of the last decrypted byte and must lie between 1 and the block
		/// length. For PKCS7 every earlier pad byte must equal count, and for ANSIX923 each must be
		/// zero; for ISO10126 only the range is checked. Differences are ORed into diff, so every
		/// byte is examined before the result is returned.
		/// </summary>
		private bool PaddingIsWellFormed(byte[] data, int count) {
			if (count == 0 || count > InputBlockLength || count > data.Length) {
				return false;
			}
			int diff = 0;
			// i starts at 2 because the last byte is count itself.
			for (int i = 2; i <= count; i++) {
				byte b = data[data.Length - i];
				if (Padding == PaddingMode.PKCS7) {
					diff |= b ^ count;
				}
				else if (Padding == PaddingMode.ANSIX923) {
					diff |= b;
				}
			}
			return diff == 0;
		}

		/// <summary>
		/// As on the encrypting side, the loop takes off one full block per pass.
		/// </summary>
		protected override void ProcessEcb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			while (inputCount > 0) {
			    Array.Copy(inputBuffer, inputOffset, WorkBuffer, 0, InputBlockLength);
			    inputOffset += InputBlockLength;
				DecryptBlock();
			    Array.Copy(WorkBuffer, 0, outputBuffer, outputOffset, InputBlockLength);
			    outputOffset += InputBlockLength;
			    inputCount -= InputBlockLength;
			}
		}
		/// <summary>
		/// Each ciphertext block is decrypted and XORed with ChainBlock, then copied into
		/// ChainBlock. The copy comes after the XOR, so ChainBlock always holds the previous
		/// ciphertext, across calls as well.
		/// </summary>
		protected override void ProcessCbc(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			while (inputCount > 0) {
			    Array.Copy(inputBuffer, inputOffset, WorkBuffer, 0, InputBlockLength);
				DecryptBlock();
			    for (int i = 0; i < InputBlockLength; ++ i) {
					WorkBuffer[i] ^= ChainBlock[i];
					ChainBlock[i] = inputBuffer[inputOffset++];
				}
			    Array.Copy(WorkBuffer, 0, outputBuffer, outputOffset, InputBlockLength);
			    outputOffset += InputBlockLength;
			    inputCount -= InputBlockLength;
			}
		}
		protected override void ProcessOfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {  // OFB
			// OFB currently fixed to 128bit.
			Array.Copy(this.ChainBlock, 0, this.WorkBuffer, 0, InputBlockLength);
			while (inputCount > 0) {
				DecryptBlock();
				int N = Math.Min((int)inputCount, (int)InputBlockLength);
				for (int i = 0; i < N; i ++, inputOffset++, inputCount--) {
					outputBuffer[outputOffset++] = (byte) (WorkBuffer[i] ^ inputBuffer[inputOffset]);
				}
			}
			Array.Copy(this.WorkBuffer, 0, this.ChainBlock, 0, InputBlockLength);
		}
		protected override void ProcessCfb(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {  // CFB
			// CFB currently fixed to 128bit.
			Array.Copy(this.ChainBlock, 0, this.WorkBuffer, 0, InputBlockLength);
			while (inputCount > 0) {
				DecryptBlock();
				int N = Math.Min((int)inputCount, (int)InputBlockLength);
				for (int i = 0; i < N; i ++, inputOffset++, inputCount--) {
					byte x = (byte) (WorkBuffer[i] ^ inputBuffer[inputOffset]);
					// The feedback is the ciphertext byte from the input, matching the x that the
					// encrypting side feeds back.
					WorkBuffer[i] = inputBuffer[inputOffset];
					outputBuffer[outputOffset++] = x;
				}
			}
			Array.Copy(this.WorkBuffer, 0, this.ChainBlock, 0, InputBlockLength);
		}
		protected override void ProcessDirect(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			if ((WorkBuffer == null) || (WorkBuffer.Length != inputCount)) {
				WorkBuffer = new byte[inputCount]; 
			}
			Array.Copy(inputBuffer, inputOffset, WorkBuffer, 0, inputCount);
			DecryptBlock();
			Array.Copy(WorkBuffer, 0, outputBuffer, outputOffset, inputCount);
		}
		protected override byte[] ProcessCts(byte[] inputBuffer, int inputOffset, int inputCount) {  // CBC CTS 
			byte[] T = new byte[inputCount];
			// As on the encrypting side, earlier blocks are CBC-decrypted into T, and the last
			// full block plus the partial tail stay in CarryBuffer.
			int P = ProcessBufferedCts(inputBuffer, inputOffset, inputCount, T, 0);
			
			// More than one full carried block is required, as when encrypting.
			if (CarryCount <= InputBlockLength) {
				throw (new System.Exception("CTS require the cipher text to be longer than one block."));
			}

			// Decrypt m(n-1){full block of C(n-1), except last 16bytes and padding}
			byte[] PL = new byte[InputBlockLength];		// for decrypt
			// ProcessCbc rewrites ChainBlock, so the chain value before the stolen pair is saved
			// in PL and restored before the second decrypt.
			Array.Copy(this.ChainBlock, 0, PL, 0, InputBlockLength);	// save ChainBlock

			// Set padding for C(n) for decryption.
			Array.Copy(CarryBuffer, InputBlockLength, ChainBlock, 0, CarryCount - InputBlockLength);
			for (int i = CarryCount - InputBlockLength; i < InputBlockLength; i++) {
				ChainBlock[i] = 0;
			}
			// Decrypt m(n-1){except last block and padding}
			byte[] KL = new byte[InputBlockLength];
			ProcessCbc(CarryBuffer, 0, InputBlockLength, KL, 0);	

			Array.Copy(PL, 0, ChainBlock, 0, InputBlockLength);	// retore ChainBlock
				
			
			// Decrypt final then it would concatenat with decrypted M(n-1) for M(n)
			// M(n) = Decrypt(C(n-1) << padding_count(n-1)) | (Decrypt(C(n-1) << padding_count(n-1))  ^ DB(n (16bytes)))
			byte[] IN = new byte[InputBlockLength];
			// IN rebuilds the full ciphertext of the next-to-last block from the carried tail
			// bytes and the recovered end of KL; for 40 bytes that is 8 from the carry and 8 from
			// KL.
			Array.Copy(CarryBuffer, InputBlockLength, IN, 0, CarryCount - InputBlockLength);
			Array.Copy(KL, CarryCount - InputBlockLength , IN, CarryCount - InputBlockLength, 2 * InputBlockLength - CarryCount);

			byte[] KL_T = new byte[InputBlockLength];
			// Decrypting IN under the restored chain gives the next-to-last plaintext block.
			ProcessCbc(IN, 0, InputBlockLength, KL_T, 0);

			// Generate output concatinate(m(n-1) (except last block, m(n)).
			byte[] R = new byte[P + CarryCount];
			// The output is T, then that block, then the last CarryCount - 16 plaintext bytes: 16
			// + 16 + 8 for 40 bytes.
			Array.Copy(T, 0, R, 0, P);
			Array.Copy(KL_T, 0, R, P, KL_T.Length);
			Array.Copy(KL, 0, R, P + KL_T.Length, CarryCount - InputBlockLength);
			
			return R;
		}

		public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
			if (inputOffset + inputCount > inputBuffer.Length) {
				throw (new System.Exception("Offset and length combination goes beyond bounds of array."));
			}
			if (bypass) {
				byte[] T0 = new byte[inputCount];
				ProcessDirect(inputBuffer, inputOffset, inputCount, T0, 0);
				return T0;
			}
			if (ChainMode == CipherMode.CTS) {
				byte[] R = ProcessCts(inputBuffer, inputOffset, inputCount);
				ChainBlock = InitialIV != null ? (byte[]) InitialIV.Clone() : null;
				CarryCount = 0;
				return R;
			}
			
			if ((ChainMode != CipherMode.CFB) && (ChainMode != CipherMode.OFB)) {
				// Block modes other than CFB and OFB accept only whole blocks here.
				if ((inputCount % this.InputBlockLength) != 0) {
					throw (new System.Exception("Length must be a multiple of InputBlockSize."));
				}
			}
			byte[] T = new byte[inputCount];
			DispatchBlocks(inputBuffer, inputOffset, inputCount, T, 0);
			// The chain and carry are reset before padding is checked, so a padding error still
			// leaves the transform ready for a new message.
			ChainBlock = InitialIV != null ? (byte[]) InitialIV.Clone() : null;
			CarryCount = 0;
			
			if ((ChainMode != CipherMode.CFB) && (ChainMode != CipherMode.OFB)) {
				int N = 0;
				switch (Padding) {
				    case PaddingMode.PKCS7:
				    case PaddingMode.ANSIX923:
				    case PaddingMode.ISO10126:
						// The pad length is read from the last byte; a final byte of 12 means
						// twelve bytes to strip, once PaddingIsWellFormed accepts it.
						N = (byte) T[T.Length-1];
						if (!PaddingIsWellFormed(T, N)) {
							throw(new System.Security.Cryptography.CryptographicException("Invalid padding. This may be an indication that the key is incorrect."));
						}
				      	break;
				    case PaddingMode.Zeros:
						// Zeros counts and strips every trailing zero byte, including any that
						// were part of the data.
						while(T.Length > N && T[T.Length - (1 + N)] == 0) {
							N++;
						}
				      	break;
				}
				// Guards the copy below against a pad length larger than the output.
				if (N > T.Length) {
					throw(new System.Security.Cryptography.CryptographicException("Invalid padding. This may be an indication that the key is incorrect."));
				}
				if (N > 0) {
					// Padding is removed by copying the rest into a shorter array.
					byte[] T_RM = new byte[T.Length - N];
					Array.Copy(T, 0, T_RM, 0, T_RM.Length);
					T = T_RM;
				}
			}
			return T;
		}
	}
	internal sealed class DecryptingTransform : DecryptionTransformBase {
		// storing encryption keys
		private uint[] roundKeys = new uint[64];
		// number of rounds to use during encryption
		private int rounds = 10;

		internal DecryptingTransform (byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 16, 16, mode, padding) {
			// for OFB and CFB, use forward cipher for decryption
			if ((ChainMode == CipherMode.CFB) || (ChainMode == CipherMode.OFB)) {
				// CFB and OFB keep roundKeys in the encryption slot, to match the forward cipher
				// used in DecryptBlock.
				rounds = AesTables.ExpandKey(key, this.roundKeys, new uint[64]);
			} 
			else {
				// Other modes put roundKeys in the third slot, the one used with
				// AesTables.DecryptBlock, and discard the second.
				rounds = AesTables.ExpandKey(key, new uint[64], this.roundKeys);
			}
			reusable = true;
			multiBlockEnabled = true;
		}

		protected override void DecryptBlock() {
			// This must match the key slot chosen in the constructor: CFB and OFB encrypt
			// WorkBuffer here, and the other modes decrypt it.
			if ((ChainMode == CipherMode.CFB) || (ChainMode == CipherMode.OFB)) {
				AesTables.EncryptBlock(WorkBuffer, this.roundKeys, rounds);
			} 
			else {
				AesTables.DecryptBlock(WorkBuffer, this.roundKeys, rounds);
			}
		}
	}
}
