/*
 * Declares the ElGamal encrypt, decrypt, import and export members for subclasses. The XML
 * conversion members are stubs, and FromXmlString ignores its input.
 */
using System.Security.Cryptography;

namespace SqlFunctions
{
	internal abstract class ElGamalAlgorithmBase : AsymmetricAlgorithm
	{
		public abstract byte[] Decrypt(byte[][] rgb);
		public abstract byte[][] Encrypt(byte[] rgb);
		public abstract ElGamalKeyParameters ExportParameters(bool includePrivateParameters);
		public abstract void ImportParameters(ElGamalKeyParameters parameters);

		public override void FromXmlString(string xmlString) { }

		public override string ToXmlString(bool includePrivateParameters)
		{
			string xmlString = "";
			return xmlString;
		}
	}
}
