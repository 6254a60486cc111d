using System.Collections;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Packs up to eight flags (bit i for index i, as the days of the week by DayOfWeek) into
    /// one byte column and back.
    /// </summary>
    public static class BitUtil
    {
        public const int cBitsInAByte = 8;

        public static byte PackToByte(this BitArray aBits)
        {
            int packed = 0;
            for (int i = 0; i < aBits.Length && i < cBitsInAByte; i++)
                if (aBits[i]) packed |= 1 << i;
            return (byte)packed;
        }

        /// <summary>True when both arrays hold the same bits (null equals only null).</summary>
        public static bool AreEqual(this BitArray aBits1, BitArray aBits2)
        {
            if (aBits1 == null || aBits2 == null) return aBits1 == aBits2;
            if (aBits1.Length != aBits2.Length) return false;
            for (int i = 0; i < aBits1.Length; i++)
                if (aBits1[i] != aBits2[i]) return false;
            return true;
        }

        public static BitArray ToBitArray(byte aPacked)
        {
            var bits = new BitArray(cBitsInAByte);
            for (int i = 0; i < cBitsInAByte; i++)
                bits[i] = (aPacked & (1 << i)) != 0;
            return bits;
        }
    }
}
