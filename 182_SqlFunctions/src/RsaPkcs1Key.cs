using System;

namespace SqlFunctions
{
	internal sealed class RsaPkcs1Key : RsaKey
	{
		/// <summary>
		/// Reads a public key: bare modulus and exponent, or the same wrapped with an algorithm
		/// identifier and a bit string.
		/// </summary>
		public RsaPkcs1Key(byte[] keyData, string password)
		{
			Asn1Stream stream = new Asn1Stream(keyData);
			byte[] array = null;
			try
			{
				stream.TruncateToElement();
				array = stream.ReadBytes();
			}
			catch (Exception)
			{
				string text = "Error decoding key: password was incorrect.";
				throw new Asn1Exception(280, text);
			}
			if ((stream.GetTag() & 16) == 16)
			{
				Asn1Stream inner = new Asn1Stream(array);
				string s = inner.ReadObjectIdentifier();
				inner.ReadNull();
				array = stream.ReadBytes();
			}
			// The first bit string byte is the unused-bits count; it is dropped before reparsing
			// the rest.
			if ((stream.GetTag() & 3) == 3)
			{
				int num = (int)array[0];
				stream = new Asn1Stream(ByteArrayUtils.CopyRange(array, 1, array.Length - 1));
				stream.TruncateToElement();
				array = stream.ReadBytes();
			}
			if ((stream.GetTag() & 2) != 2)
			{
				string text = "Unknown ASN.1 format for RSA key.";
				throw new Asn1Exception(280, text);
			}
			try
			{
				// Only a modulus and public exponent are read, so ImportKey builds just the public
				// key.
				this.Modulus = new BigNumber(1, array);
				this.PublicExponent = new BigNumber(1, stream.ReadBytes());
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
