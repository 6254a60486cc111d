using System;

namespace SqlFunctions
{
	internal sealed class DsaPublicBlobKey : DsaKeyBase
	{
		/// <summary>
		/// Reads p, q, g and y as length-prefixed blobs from the caller's reader; no private value
		/// is read.
		/// </summary>
		public DsaPublicBlobKey(PacketBuffer reader, string password)
		{
			try
			{
				this.Prime = new BigNumber(1, reader.ReadBlob());
				this.SubPrime = new BigNumber(1, reader.ReadBlob());
				this.Generator = new BigNumber(1, reader.ReadBlob());
				this.PublicValue = new BigNumber(1, reader.ReadBlob());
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
