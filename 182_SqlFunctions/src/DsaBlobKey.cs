using System;

namespace SqlFunctions
{
	internal sealed class DsaBlobKey : DsaKeyBase
	{
		/// <summary>
		/// Skips two 32-bit header fields; each value is a bit length followed by its bytes.
		/// </summary>
		public DsaBlobKey(byte[] keyData, string password)
		{
			PacketBuffer buffer = new PacketBuffer(keyData);
			try
			{
				buffer.ReadUInt32();
				buffer.ReadUInt32();
				this.Prime = new BigNumber(1, buffer.ReadBigInteger());
				// The stored order is p, g, q, y, x, which differs from field order.
				this.Generator = new BigNumber(1, buffer.ReadBigInteger());
				this.SubPrime = new BigNumber(1, buffer.ReadBigInteger());
				this.PublicValue = new BigNumber(1, buffer.ReadBigInteger());
				this.PrivateValue = new BigNumber(1, buffer.ReadBigInteger());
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
