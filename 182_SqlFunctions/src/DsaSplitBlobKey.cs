using System;

namespace SqlFunctions
{
	internal sealed class DsaSplitBlobKey : DsaKeyBase
	{
		/// <summary>
		/// Domain parameters and the public value come from the first reader; only the private
		/// value comes from the second.
		/// </summary>
		public DsaSplitBlobKey(PacketBuffer publicReader, PacketBuffer privateReader, string password)
		{
			try
			{
				this.Prime = new BigNumber(1, publicReader.ReadBlob());
				this.SubPrime = new BigNumber(1, publicReader.ReadBlob());
				this.Generator = new BigNumber(1, publicReader.ReadBlob());
				this.PublicValue = new BigNumber(1, publicReader.ReadBlob());
				this.PrivateValue = new BigNumber(1, privateReader.ReadBlob());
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
