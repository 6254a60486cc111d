/*
 * Static helpers shared by the SQL math functions. They cover parse helpers that report failure
 * through a boolean and write into a one-element array, and rounding and truncation to a number of
 * decimal digits. They also provide random numbers, angle conversion and error helpers that always
 * throw.
 */
using System;

namespace SqlFunctions
{
    class MathHelper
    {
        /// <summary>
        /// The array acts as an out parameter: on success element 0 is set. On any exception (null,
        /// bad format, overflow) the method returns false and element 0 keeps its previous value.
        /// Double.Parse uses the current culture.
        /// </summary>
        public static bool TryParseDouble(string szValue, double[] ratingValue)
        {
            bool bCanParse = false;
            try
            {
			    ratingValue[0] = Double.Parse(szValue);
                bCanParse = true;
            }
            catch (Exception ex)
            {
                
            }

            return bCanParse;
        }

        /// <summary>
        /// Same pattern for Int32, so "1.5" fails.
        /// </summary>
        public static bool TryParseInt(string szValue, int[] ratingValue)
        {
            bool bCanParse = false;
            try
            {
                ratingValue[0] = Int32.Parse(szValue);
                bCanParse = true;
            }
            catch (Exception ex)
            {
                
            }

            return bCanParse;
        }

        /// <summary>
        /// Same pattern, parsed as a single-precision float.
        /// </summary>
        public static bool TryParseFloat(string szValue, float[] ratingValue)
        {
            bool bCanParse = false;
            try
            {
                ratingValue[0] = float.Parse(szValue);
                bCanParse = true;
            }
            catch (Exception ex)
            {
                
            }

            return bCanParse;
        }

        public static double RandomNumber()
        {
            // Draws from one shared generator, so calls in the same millisecond still differ.
            lock (sharedRandomLock)
            {
                return sharedRandom.NextDouble();
            }
        }

        /// <summary>
        /// Guards sharedRandom, because System.Random instance methods must not be called from
        /// several threads at once.
        /// </summary>
        private static readonly object sharedRandomLock = new object();

        /// <summary>
        /// Seeded once from the current Unix milliseconds cast to int.
        /// </summary>
        private static readonly Random sharedRandom = new Random((int)SystemHelper.CurrentUnixMillis());

        /// <summary>
        /// A new generator is created on each call, so the same seed always yields the same number;
        /// the seed is cast to int.
        /// </summary>
        public static double SeededRandom(long nSeed)
        {
            Random rand = new Random((int)nSeed);

            return rand.NextDouble();

        }

        /// <summary>
        /// Positive digits scale up before rounding and back down after: RoundTo(1, 2.25) gives
        /// 22.5, then 23, then 2.3. Negative digits round to tens, hundreds and so on: RoundTo(-2,
        /// 1250) divides to 12.5, rounds to 13 and gives 1300.
        /// </summary>
        public static double RoundTo(int digits, double value)
        {
            double value2;
            if (digits == 0)
                value2 = RoundHalfAway(value);
            else if (digits > 0)
            {
                double num = System.Math.Pow(10, digits);
                value2 = MathHelper.RoundHalfAway(value * num) /num;
            
            }
            else {
                double num = System.Math.Pow(10, System.Math.Abs(digits));
                value2 = MathHelper.RoundHalfAway(value / num) * num;
            }
            return value2;

        }

        /// <summary>
        /// Halves move away from zero: 2.5 gives 3 and -2.5 gives -3, because the sign is removed
        /// before adding 0.5 and restored afterwards.
        /// </summary>
        public static double RoundHalfAway(double value)
        {
            int sign = value < 0 ? -1 : 1;

            value = Math.Abs(value);

            double result = sign * Math.Floor(value + 0.5);

            return result;
        }

        public static double Ceiling(double value)
        {
            return System.Math.Ceiling(value);
        }

        /// <summary>
        /// Uses Floor, so negative values move toward negative infinity: TruncateTo(1, -1.25) gives
        /// -12.5, then -13, then -1.3.
        /// </summary>
        public static double TruncateTo(int digits, double value)
        {
            double value2;
            // to support all integer based digits eg (digits = -2)
            if (digits == 0)
                value2 = Math.Floor(value);
            else if (digits > 0)
            {
                double num = System.Math.Pow(10, digits);
                value2 = System.Math.Floor(value * num) / num;
                
            }
            else
            {
                double num = System.Math.Pow(10, System.Math.Abs(digits));
                value2 = System.Math.Floor(value / num) * num;
            }
            return value2;
 
           
        }

        public static double RadiansToDegrees(double value)
        {
            return value * 57.29577951308232;
        }

        public static double DegreesToRadians(double value)
        {
            return value * 0.017453292519943295;
        }

        /// <summary>
        /// This and the three helpers below always throw. Callers still see a void return, so code
        /// after the call is never reached.
        /// </summary>
        public static void ThrowCastToFloat(string szFunction, string szText)
        {
            throw CacheErrors.l(szFunction, "Unable to cast [{0}] to a float.", new object[] { szText });
        }

        public static void ThrowCastToInteger(string szFunction, string szText)
        {
            throw CacheErrors.l(szFunction, "Unable to cast [{0}] to an integer.", new object[] { szText });
        }

        public static void ThrowCastToNumber(string szFunction, string szText)
        {
            throw CacheErrors.l(szFunction, "Unable to cast [{0}] to number.", new object[] { szText });
        }

        public static void ThrowNegativeArgument(string szFunction, string szText)
        {
            throw CacheErrors.l(szFunction, "This argument requires a positive number. Provided: [{0}].", new object[] { szText });
        }

        /// <summary>
        /// The cast drops the fractional part toward zero: 3.9 gives 3 and -3.9 gives -3.
        /// </summary>
        public static long ToLong(double dDoubleValue)
        {
            return (long)dDoubleValue;
        }
    }
}
