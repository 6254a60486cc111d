/*
 * Overrides Random so that every draw comes from a cryptographic generator.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
	/// <summary> Random source backed by a cryptographic generator, used for key material.</summary>
	internal sealed class CryptoRandom : Random
	{
		private readonly RandomNumberGenerator generator = new RNGCryptoServiceProvider();

		protected override double Sample()
		{
			byte[] buffer = new byte[8];
			generator.GetBytes(buffer);
			// The top 53 of 64 random bits are divided by 2^53, giving a double in [0, 1). With
			// all bits set, the result is (2^53 - 1) / 2^53, just under 1.
			return (BitConverter.ToUInt64(buffer, 0) >> 11) / (double)(1UL << 53);
		}

		public override int Next()
		{
			return (int)(Sample() * int.MaxValue);
		}

		public override int Next(int minValue, int maxValue)
		{
			if (minValue > maxValue)
				throw new ArgumentOutOfRangeException("minValue");
			return (int)(minValue + (long)(Sample() * ((long)maxValue - minValue)));
		}

		public override void NextBytes(byte[] buffer)
		{
			generator.GetBytes(buffer);
		}
	}
}
