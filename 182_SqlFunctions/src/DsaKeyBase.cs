using System;

namespace SqlFunctions
{
	internal abstract class DsaKeyBase : KeyBase
	{
		protected internal BigNumber PrivateValue = null;
		protected internal BigNumber Prime = null;
		protected internal BigNumber SubPrime = null;
		protected internal BigNumber Generator = null;
		protected internal BigNumber PublicValue = null;

		protected internal DsaKeyBase()
		{
			AlgorithmId = 2;
		}

		/// <summary>
		/// Requires all domain parameters and at least one of the public or private values.
		/// </summary>
		protected internal void ImportKey(string password)
		{
			string text;
			if (this.Prime == null || this.SubPrime == null || this.Generator == null)
			{
				text = "DSA key data is missing one or more parameters.";
				throw new Asn1Exception(280, text);
			}
			if (this.PublicValue == null && this.PrivateValue == null)
			{
				text = "DSA key data contained no public or private values.";
				throw new Asn1Exception(280, text);
			}
			// A missing public value is derived as y = g^x mod p; for example g=2, x=3, p=11 gives
			// 8.
			if (this.PublicValue == null)
			{
				this.PublicValue = this.Generator.ModPow(this.PrivateValue, this.Prime);
			}
			try
			{
				CryptoProviderFactory factory = KeyBase.CreateAlgorithmProvider("DSA", password);
				// After that derivation the public value is always set, so the public key is
				// always built.
				if (this.PublicValue != null)
				{
					PublicKeyHandle = factory.CreatePublicKey(new DsaPublicKeyValue(this.PublicValue, this.Prime, this.SubPrime, this.Generator));
				}
				if (this.PrivateValue != null)
				{
					this.Key = factory.CreatePrivateKey(new DsaKeyParameters(this.PrivateValue, this.Prime, this.SubPrime, this.Generator));
				}
			}
			catch (Exception)
			{
				text = "Could not validate DSA key data.";
				throw new Asn1Exception(280, text);
			}
		}

		/// <summary>
		/// Key size is the bit length of the prime p, or 0 when absent.
		/// </summary>
		public override int GetKeySize()
		{
			return (this.Prime != null) ? this.Prime.BitLength() : 0;
		}
	}
}
