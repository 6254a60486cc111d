using System;

namespace SqlFunctions
{
	internal sealed class RsaPublicBlobKey : RsaKey
	{
		/// <summary>
		/// Reads length-prefixed blobs from the caller's reader, advancing its position: exponent
		/// first, then modulus.
		/// </summary>
		public RsaPublicBlobKey(PacketBuffer reader, string password)
		{
			try
			{
				this.PublicExponent = new BigNumber(1, reader.ReadBlob());
				this.Modulus = new BigNumber(1, reader.ReadBlob());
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
