using System;

namespace SqlFunctions
{
	internal abstract class RsaKey : KeyBase
	{
		protected internal BigNumber Modulus = null;
		protected internal BigNumber PublicExponent = null;
		protected internal BigNumber PrivateExponent = null;
		protected internal BigNumber Prime1 = null;
		protected internal BigNumber Prime2 = null;
		protected internal BigNumber Exponent1 = null;
		protected internal BigNumber Exponent2 = null;
		protected internal BigNumber Coefficient = null;

		protected internal RsaKey()
		{
			AlgorithmId = 1;
		}

		/// <summary>
		/// Requires a modulus and at least one exponent; every failure inside the provider calls is
		/// rethrown as error 280.
		/// </summary>
		protected internal void ImportKey(string password)
		{
			string text;
			if (this.Modulus == null)
			{
				text = "RSA key data contained no modulus.";
				throw new Asn1Exception(280, text);
			}
			if (this.PublicExponent == null && this.PrivateExponent == null)
			{
				text = "RSA key data contained no public or private values.";
				throw new Asn1Exception(280, text);
			}
			try
			{
				CryptoProviderFactory factory = KeyBase.CreateAlgorithmProvider("RSA", password);
				if (this.PublicExponent != null)
				{
					PublicKeyHandle = factory.CreatePublicKey(new RsaPublicKeyValue(this.Modulus, this.PublicExponent));
				}
				if (this.PrivateExponent != null)
				{
					// The CRT values are filled in only when both primes and the public exponent
					// are present; otherwise a modulus and exponent private key is built.
					if (this.PublicExponent != null && this.Prime1 != null && this.Prime2 != null)
					{
						if (this.Exponent1 == null)
						{
							// Exponent1 = d mod (p-1); for example d=7, p=5 gives 3.
							this.Exponent1 = this.PrivateExponent.Mod(this.Prime1.Subtract(BigNumber.One));
						}
						if (this.Exponent2 == null)
						{
							this.Exponent2 = this.PrivateExponent.Mod(this.Prime2.Subtract(BigNumber.One));
						}
						if (this.Coefficient == null)
						{
							// Coefficient = q^-1 mod p; for example q=3, p=5 gives 2, since 3*2 =
							// 6 = 1 mod 5.
							this.Coefficient = this.Prime2.ModInverse(this.Prime1);
						}
						this.Key = factory.CreatePrivateKey(new RsaKeyParameters(this.Modulus, this.PublicExponent, this.PrivateExponent, this.Prime1, this.Prime2, this.Exponent1, this.Exponent2, this.Coefficient));
					}
					else
					{
						this.Key = factory.CreatePrivateKey(new RsaPrivateKeyValue(this.Modulus, this.PrivateExponent));
					}
				}
			}
			catch (Exception)
			{
				text = "Could not validate RSA key data.";
				throw new Asn1Exception(280, text);
			}
		}

		/// <summary>
		/// Key size is the modulus bit length, so a 2048-bit modulus gives 2048; with no modulus it
		/// is 0.
		/// </summary>
		public override int GetKeySize()
		{
			return (this.Modulus != null) ? this.Modulus.BitLength() : 0;
		}
	}
}
