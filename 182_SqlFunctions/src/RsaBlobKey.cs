using System;

namespace SqlFunctions
{
	internal sealed class RsaBlobKey : RsaKey
	{
		/// <summary>
		/// The leading 32-bit header is skipped; each value is a bit length followed by its bytes.
		/// </summary>
		public RsaBlobKey(byte[] keyData, string password)
		{
			try
			{
				PacketBuffer buffer = new PacketBuffer(keyData);
				buffer.ReadUInt32();
				this.PublicExponent = new BigNumber(1, buffer.ReadBigInteger());
				this.PrivateExponent = new BigNumber(1, buffer.ReadBigInteger());
				this.Modulus = new BigNumber(1, buffer.ReadBigInteger());
				this.Coefficient = new BigNumber(1, buffer.ReadBigInteger());
				// The stored order places the second prime before the first, and no CRT exponents
				// are stored; ImportKey derives them.
				this.Prime2 = new BigNumber(1, buffer.ReadBigInteger());
				this.Prime1 = new BigNumber(1, buffer.ReadBigInteger());
			}
			catch (Exception)
			{
				string text = "Error decoding key: password was incorrect.";
				throw new Asn1Exception(280, text);
			}
			this.ImportKey(password);
		}
	}
}
