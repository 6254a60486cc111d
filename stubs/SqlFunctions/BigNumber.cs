// Stand-in for the provider engine's arbitrary-precision integer and its crypto helpers, which 182's
// ElGamalAlgorithm and ManagedDsa (namespace SqlFunctions) call and no registry serves under these
// names: a signed integer built from a sign and a big-endian magnitude, or drawn at random (a probable
// prime when a certainty is given), with the modular arithmetic the algorithms use; the helpers give
// random bytes, the unsigned big-endian form of a number and the key-size test of the framework's
// asymmetric algorithms; the DSA base (the framework's DSA) and the engine's SHA-1 (the framework's).
// The arithmetic is handed on to BouncyCastle's BigInteger. Only the members called.
using System;
using System.Security.Cryptography;
using Org.BouncyCastle.Math;

namespace SqlFunctions
{
    public sealed class BigNumber : IComparable<BigNumber>
    {
        private readonly BigInteger value;

        private BigNumber(BigInteger value) { this.value = value; }

        /// <summary>The number with the given sign (-1, 0, 1) and big-endian magnitude.</summary>
        public BigNumber(int sign, byte[] magnitude) : this(new BigInteger(sign, magnitude)) { }

        /// <summary>A random number in [0, 2^bits).</summary>
        public BigNumber(int bits, Random random) : this(new BigInteger(bits, random)) { }

        /// <summary>A random number of exactly <paramref name="bits"/> bits that is prime with probability 1 - 2^-certainty.</summary>
        public BigNumber(int bits, int certainty, Random random) : this(new BigInteger(bits, certainty, random)) { }

        public static readonly BigNumber Zero = new BigNumber(BigInteger.Zero);

        public static readonly BigNumber One = new BigNumber(BigInteger.One);

        public static BigNumber ValueOf(long value) => new BigNumber(BigInteger.ValueOf(value));

        public int GetSign() => value.SignValue;

        public int GetBitLength() => value.BitLength;

        public BigNumber Add(BigNumber other) => new BigNumber(value.Add(other.value));

        public BigNumber Subtract(BigNumber other) => new BigNumber(value.Subtract(other.value));

        public BigNumber Multiply(BigNumber other) => new BigNumber(value.Multiply(other.value));

        public BigNumber Divide(BigNumber other) => new BigNumber(value.Divide(other.value));

        public BigNumber ShiftLeft(int bits) => new BigNumber(value.ShiftLeft(bits));

        public BigNumber Mod(BigNumber modulus) => new BigNumber(value.Mod(modulus.value));

        public BigNumber ModInverse(BigNumber modulus) => new BigNumber(value.ModInverse(modulus.value));

        public bool IsProbablePrime(int certainty) => value.IsProbablePrime(certainty);

        public BigNumber ModPow(BigNumber exponent, BigNumber modulus) => new BigNumber(value.ModPow(exponent.value, modulus.value));

        public int CompareTo(BigNumber other) => value.CompareTo(other.value);

        public override bool Equals(object obj) => obj is BigNumber other && value.Equals(other.value);

        public override int GetHashCode() => value.GetHashCode();

        /// <summary>Two's complement, big-endian, in the fewest bytes that hold the sign.</summary>
        public byte[] ToByteArray() => value.ToByteArray();

        internal byte[] ToUnsignedByteArray() => value.ToByteArrayUnsigned();
    }

    public static class CryptoHelper
    {
        private static readonly RandomNumberGenerator Generator = RandomNumberGenerator.Create();

        public static byte[] GetRandomBytes(int count)
        {
            byte[] bytes = new byte[count];
            Generator.GetBytes(bytes);
            return bytes;
        }

        public static void FillRandom(byte[] buffer, int offset, int count)
        {
            Buffer.BlockCopy(GetRandomBytes(count), 0, buffer, offset, count);
        }

        /// <summary>The magnitude, big-endian, without a sign byte.</summary>
        public static byte[] ToUnsignedByteArray(BigNumber number) => number.ToUnsignedByteArray();

        public static bool IsLegalKeySize(KeySizes[] legalSizes, int size)
        {
            foreach (KeySizes sizes in legalSizes)
            {
                if (size < sizes.MinSize || size > sizes.MaxSize) continue;
                if (sizes.SkipSize == 0 ? size == sizes.MinSize : (size - sizes.MinSize) % sizes.SkipSize == 0) return true;
            }
            return false;
        }

        public static void ThrowInvalidKeySize(KeySizes[] legalSizes)
        {
            throw new CryptographicException("Specified key is not a valid size for this algorithm.");
        }
    }

    public abstract class DsaAlgorithmBase : DSA
    {
    }

    public class ManagedSha1 : SHA1Managed
    {
    }
}
