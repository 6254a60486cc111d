using System;

namespace SqlFunctions
{
	internal sealed class EncryptedRsaKey : RsaKey
	{
		/// <summary>
		/// Accepts a bare private key sequence, or one wrapped with an algorithm identifier whose
		/// octet string holds that sequence.
		/// </summary>
		public EncryptedRsaKey(byte[] keyData, string password)
		{
			Asn1Stream stream = new Asn1Stream(keyData);
			int num;
			try
			{
				// A failure reading the first element is reported as a wrong password.
				stream.TruncateToElement();
				num = stream.ReadInt();
			}
			catch (Exception)
			{
				string text = "Error decoding key: password was incorrect.";
				throw new Asn1Exception(280, text);
			}
			byte[] array = stream.ReadBytes();
			// A constructed element here means the wrapped form; its algorithm identifier and null
			// parameters are read and not checked.
			if ((stream.GetTag() & 16) == 16)
			{
				Asn1Stream inner = new Asn1Stream(array);
				string s = inner.ReadObjectIdentifier();
				inner.ReadNull();
				array = stream.ReadBytes();
				// Octet string content is reparsed as the inner sequence, and its leading version
				// integer is skipped.
				if ((stream.GetTag() & 4) == 4)
				{
					stream = new Asn1Stream(array);
					stream.TruncateToElement();
					int num2 = stream.ReadInt();
					array = stream.ReadBytes();
				}
			}
			// The modulus must be an integer element.
			if ((stream.GetTag() & 2) != 2)
			{
				string text = "Unknown ASN.1 format for RSA key.";
				throw new Asn1Exception(280, text);
			}
			try
			{
				// Values are read in their fixed sequence order: modulus, public exponent, private
				// exponent, primes, CRT exponents, coefficient.
				this.Modulus = new BigNumber(1, array);
				this.PublicExponent = new BigNumber(1, stream.ReadBytes());
				this.PrivateExponent = new BigNumber(1, stream.ReadBytes());
				this.Prime1 = new BigNumber(1, stream.ReadBytes());
				this.Prime2 = new BigNumber(1, stream.ReadBytes());
				this.Exponent1 = new BigNumber(1, stream.ReadBytes());
				this.Exponent2 = new BigNumber(1, stream.ReadBytes());
				this.Coefficient = new BigNumber(1, stream.ReadBytes());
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
