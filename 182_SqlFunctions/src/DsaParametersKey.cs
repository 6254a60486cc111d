using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
	internal sealed class DsaParametersKey : DsaKeyBase
	{
		/// <summary>
		/// Null or empty arrays leave the value null; a missing Y is derived in ImportKey from X.
		/// </summary>
		public DsaParametersKey(DSAParameters parameters, string password)
		{
			try
			{
				if (parameters.P != null && parameters.P.Length > 0)
				{
					this.Prime = new BigNumber(1, parameters.P);
				}
				if (parameters.Q != null && parameters.Q.Length > 0)
				{
					this.SubPrime = new BigNumber(1, parameters.Q);
				}
				if (parameters.G != null && parameters.G.Length > 0)
				{
					this.Generator = new BigNumber(1, parameters.G);
				}
				if (parameters.Y != null && parameters.Y.Length > 0)
				{
					this.PublicValue = new BigNumber(1, parameters.Y);
				}
				if (parameters.X != null && parameters.X.Length > 0)
				{
					this.PrivateValue = new BigNumber(1, parameters.X);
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
