using System;

namespace SqlFunctions
{
	internal sealed class DsaPemKey : DsaKeyBase
	{
		/// <summary>
		/// Reads a public key: parameters followed by the public value, either bare or inside a bit
		/// string.
		/// </summary>
		internal DsaPemKey(byte[] keyData, string password)
		{
			try
			{
				Asn1Stream stream = new Asn1Stream(keyData);
				Asn1Stream parameters = stream;
				byte[] array = null;
				try
				{
					stream.TruncateToElement();
					array = stream.ReadBytes();
				}
				catch (Exception e)
				{
					string text = "Error decoding key: password was incorrect.";
					throw new Asn1Exception(280, text);
				}
				if ((stream.GetTag() & 16) == 16)
				{
					Asn1Stream inner = new Asn1Stream(array);
					string s = inner.ReadObjectIdentifier();
					parameters = new Asn1Stream(inner.ReadBytes());
					array = parameters.ReadBytes();
				}
				if ((parameters.GetTag() & 2) != 2)
				{
					string text = "Unknown ASN.1 format for DSA key.";
					throw new Asn1Exception(280, text);
				}
				this.Prime = new BigNumber(1, array);
				this.SubPrime = new BigNumber(1, parameters.ReadBytes());
				this.Generator = new BigNumber(1, parameters.ReadBytes());
				array = stream.ReadBytes();
				// The first bit string byte is the unused-bits count and is dropped.
				if ((stream.GetTag() & 3) == 3)
				{
					int num = (int)array[0];
					stream = new Asn1Stream(ByteArrayUtils.CopyRange(array, 1, array.Length - 1));
					array = stream.ReadBytes();
				}
				if ((stream.GetTag() & 2) != 2)
				{
					string text = "Unknown ASN.1 format for DSA key.";
					throw new Asn1Exception(280, text);
				}
				// No private value is read, so only the public key is built.
				this.PublicValue = new BigNumber(1, array);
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
