/*
 * Holds the ElGamal modulus, generator and key values as byte arrays.
 */
namespace SqlFunctions
{
	internal sealed class ElGamalKeyParameters
	{
		public byte[] Modulus = null;
		public byte[] Generator = null;
		public byte[] PublicKey = null;
		public byte[] PrivateKey = null;
	}
}
