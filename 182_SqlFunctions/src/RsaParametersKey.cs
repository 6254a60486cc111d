using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
	internal sealed class RsaParametersKey : RsaKey
	{
		/// <summary>
		/// Empty or null parameter arrays leave the matching value null, so ImportKey decides which
		/// keys can be built.
		/// </summary>
		public RsaParametersKey(RSAParameters parameters, string password)
		{
			try
			{
				if (parameters.Exponent != null && parameters.Exponent.Length > 0)
				{
					this.PublicExponent = new BigNumber(1, parameters.Exponent);
				}
				if (parameters.Modulus != null && parameters.Modulus.Length > 0)
				{
					this.Modulus = new BigNumber(1, parameters.Modulus);
				}
				if (parameters.D != null && parameters.D.Length > 0)
				{
					this.PrivateExponent = new BigNumber(1, parameters.D);
				}
				if (parameters.P != null && parameters.P.Length > 0)
				{
					this.Prime1 = new BigNumber(1, parameters.P);
				}
				if (parameters.Q != null && parameters.Q.Length > 0)
				{
					this.Prime2 = new BigNumber(1, parameters.Q);
				}
				if (parameters.InverseQ != null && parameters.InverseQ.Length > 0)
				{
					// The DP and DQ fields are not read; ImportKey derives both exponents from D
					// and the primes.
					this.Coefficient = new BigNumber(1, parameters.InverseQ);
				}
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
