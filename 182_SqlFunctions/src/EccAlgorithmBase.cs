using System.Security.Cryptography;

namespace SqlFunctions
{
	// Base for elliptic curve algorithms that exchange their key parameters.
  internal abstract class EccAlgorithmBase : AsymmetricAlgorithm
	{
    /// <summary>
    /// Carries a curve index and raw coordinates rather than DSA-style parameters.
    /// </summary>
    public abstract EccKeyParameters ExportKeyParameters(bool includePrivateParameters);
    public abstract void ImportKeyParameters(EccKeyParameters parameters);
  }
}
