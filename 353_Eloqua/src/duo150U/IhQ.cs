/*
 * Abstract SymmetricAlgorithm base that exposes KeySize, BlockSize, FeedbackSize, IV and Key
 * through virtual getter and setter methods. H and jh store copies of the arrays they are given,
 * so later edits to the caller's array do not reach the stored IV or key.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal abstract class IhQ : SymmetricAlgorithm {
				
		public virtual Int32 E() {
			return this.KeySize;
		}
		
		public virtual void Q(Int32 size) {
			this.KeySize = size;
		}
		
		public virtual Int32 L() {
			return this.BlockSize;
		}
		
		public virtual void B(Int32 size) {
			this.BlockSize = size;
		}
		
		public virtual Int32 D() {
			return this.FeedbackSize;
		}
		
		public virtual void M(Int32 size) {
			this.FeedbackSize = size;
		}
		
		public virtual Byte[] k() {
			return this.IV;
		}
		
		public virtual void H(Byte[] iv) {
			this.IV = (Byte[])iv.Clone();
		}
		
		public virtual Byte[] V() {
			return this.Key;
		}
		
		public virtual void jh(Byte[] key) {
			this.Key = (Byte[])key.Clone();
		}
		
		public override CipherMode Mode {
			get {
				return base.Mode;
			}
			set {
				// CBC, ECB, OFB, CFB and CTS skip the base setter and only update ModeValue; any
				// other value is passed to base.Mode first.
				if(!(value == CipherMode.CTS || value >= CipherMode.CBC && value <= CipherMode.CFB)) {
					base.Mode = value;
				}
				this.ModeValue = value;
			}
		}
	}
}
