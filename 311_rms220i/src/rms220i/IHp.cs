/*
 * Holds a secret in a new array of the same length. Each B call builds a fresh IHA over label and
 * nonce and returns its first bits/8 bytes.
 */
using System.Data.Common;
using System.Security;
using System.Security.Permissions;

namespace rms220i {
	internal sealed class IHp {
		private byte[] secret = null;

		internal IHp(byte[] secret) {
			this.secret = new byte[secret.Length];
			Msw.N(secret, 0, this.secret, 0, secret.Length);
		}

		public byte[] B(byte[] label, byte[] nonce, int bits) {
			IHA generator = new IHA(this.secret, label, nonce);
			byte[] result = generator.S(bits, 0);
			return result;
		}
	}
}
