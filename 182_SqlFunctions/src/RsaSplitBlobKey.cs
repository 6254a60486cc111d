using System;

namespace SqlFunctions
{
	internal sealed class RsaSplitBlobKey : RsaKey
	{
		/// <summary>
		/// Public values come from one reader and private values from the other, each as
		/// length-prefixed blobs in this order.
		/// </summary>
		public RsaSplitBlobKey(PacketBuffer publicReader, PacketBuffer privateReader, string password)
		{
			try
			{
				this.PublicExponent = new BigNumber(1, publicReader.ReadBlob());
				this.Modulus = new BigNumber(1, publicReader.ReadBlob());
				this.PrivateExponent = new BigNumber(1, privateReader.ReadBlob());
				this.Prime1 = new BigNumber(1, privateReader.ReadBlob());
				this.Prime2 = new BigNumber(1, privateReader.ReadBlob());
				// CRT exponents are absent here and are derived in ImportKey.
				this.Coefficient = new BigNumber(1, privateReader.ReadBlob());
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
