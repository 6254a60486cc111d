/*
 * Carries an EC key's curve index, coordinates and private scalar.
 */
namespace SqlFunctions
{
  internal sealed class EccKeyParameters
	{
    public int CurveIndex;
    public byte[] PrivateKey = null;
		public byte[] QX = null;
		public byte[] QY = null;
  }
}
