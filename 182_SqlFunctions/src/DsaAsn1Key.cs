using System;

namespace SqlFunctions
{
	internal sealed class DsaAsn1Key : DsaKeyBase
	{
		/// <summary>
		/// Reads a private key sequence: version, domain parameters or an algorithm identifier
		/// holding them, then the private value, optionally preceded by a public value.
		/// </summary>
		internal DsaAsn1Key(byte[] keyData, string password)
		{
			try
			{
				Asn1Stream stream = new Asn1Stream(keyData);
				Asn1Stream parameters = stream;
				try
				{
					stream.TruncateToElement();
					int num = stream.ReadInt();
				}
				catch (Exception e)
				{
					string text = "Error decoding key: password was incorrect.";
					throw new Asn1Exception(280, text);
				}
				byte[] array = stream.ReadBytes();
				// In the wrapped form, the parameters are a separate sequence inside the
				// identifier.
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
				// An octet string wraps the private value integer.
				if ((stream.GetTag() & 4) == 4)
				{
					stream = new Asn1Stream(array);
					array = stream.ReadBytes();
				}
				if ((stream.GetTag() & 2) != 2)
				{
					string text = "Unknown ASN.1 format for DSA key.";
					throw new Asn1Exception(280, text);
				}
				// When another element follows, the current integer is the public value and the
				// next one is the private value.
				if (stream.HasMoreData())
				{
					this.PublicValue = new BigNumber(1, array);
					array = stream.ReadBytes();
					if ((stream.GetTag() & 2) != 2)
					{
						string text = "Unknown ASN.1 format for DSA key.";
						throw new Asn1Exception(280, text);
					}
				}
				this.PrivateValue = new BigNumber(1, array);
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
