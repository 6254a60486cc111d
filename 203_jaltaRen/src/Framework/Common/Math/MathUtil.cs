/*
 * Gives generic Max and Min over a params list, plus IsEqual extensions for float, double, decimal
 * and DateTime. The numeric versions compare either within an absolute tolerance or after reducing
 * both values to a number of decimal places. The decimal-place overloads round or truncate both
 * operands and then call the matching tolerance overload with zero tolerance.
 */
using System;
using System.Linq;

namespace jaltaRen.Framework.Common.Math
{
    public static class MathUtil
    {
        /// <summary>
        /// Enumerable.Max returns null for an empty array of a reference type and throws
        /// InvalidOperationException for an empty array of a value type. Min behaves the same way.
        /// </summary>
        public static T Max<T>(params T[] aComparables) where T : IComparable
        {
            return aComparables.Max();
        }

        public static T Min<T>(params T[] aComparables) where T : IComparable
        {
            return aComparables.Min();
        }
        
        #region FloatExtensions

        /// <summary>
        /// Diff is the distance between the two values, and the sign of tolerance is ignored. The a
        /// == b test lets equal infinities match, since their difference is NaN. A NaN operand
        /// never matches. Example: 1.0f against 1.05f with tolerance -0.1f gives diff 0.05, which
        /// is within 0.1, so the result is true.
        /// </summary>
        public static bool IsEqual(this float a, float b, float tolerance)
        {
            var diff = (float)System.Math.Max(a, b) - (float)System.Math.Min(a, b);

            return a == b || diff <= System.Math.Abs(tolerance);
        }

        /// <summary>
        /// A negative count truncates both values to multiples of a power of ten: -2 gives a
        /// multiplier of 0.01, so 1234 and 1299 both become 1200 and are equal. A non-negative
        /// count rounds half to even, so 1.231 and 1.234 with 2 places both become 1.23.
        /// </summary>
        public static bool IsEqual(this float a, float b, int decimalPlaces)
        {
            if (System.Math.Sign(decimalPlaces) == -1)
            {
                var multiplier = (float) System.Math.Pow(10, decimalPlaces);
                a = (float) System.Math.Truncate(a*multiplier)/multiplier;
                b = (float) System.Math.Truncate(b*multiplier)/multiplier;
            }
            else
            {
                a = (float) System.Math.Round(a, decimalPlaces);
                b = (float) System.Math.Round(b, decimalPlaces);
            }
            return IsEqual(a, b, 0.0f);
        }
        #endregion

        #region DoubleExtensions

        public static bool IsEqual(this double a, double b, double tolerance)
        {
            var diff = (double)System.Math.Max(a, b) - (double)System.Math.Min(a, b);

            return a == b || diff <= System.Math.Abs(tolerance);
        }

        public static bool IsEqual(this double a, double b, int decimalPlaces)
        {
            if (System.Math.Sign(decimalPlaces) == -1)
            {
                var multiplier = (double)System.Math.Pow(10, decimalPlaces);
                a = System.Math.Truncate(a * multiplier) / multiplier;
                b = System.Math.Truncate(b * multiplier) / multiplier;
            }
            else
            {
                a = System.Math.Round(a, decimalPlaces);
                b = System.Math.Round(b, decimalPlaces);
            }
            return IsEqual(a, b, 0.0d);
        }

        #endregion

        #region DecimalExtensions
        public static bool IsEqual(this decimal a, decimal b, decimal tolerance)
        {
            var diff = (decimal)System.Math.Max(a, b) - (decimal)System.Math.Min(a, b);

            return a == b || diff <= System.Math.Abs(tolerance);
        }

        public static bool IsEqual(this decimal a, decimal b, int decimalPlaces)
        {
            if (System.Math.Sign(decimalPlaces) == -1)
            {
                // Math.Pow returns a double, and it is converted to decimal before it scales the
                // operands.
                var multiplier = (decimal)System.Math.Pow(10, decimalPlaces);
                a = System.Math.Truncate(a * multiplier) / multiplier;
                b = System.Math.Truncate(b * multiplier) / multiplier;
            }
            else
            {
                a = System.Math.Round(a, decimalPlaces);
                b = System.Math.Round(b, decimalPlaces);
            }
            return IsEqual(a, b, 0.0M);
        }

        #endregion

        #region DateTimeExtensions
        
        /// <summary>
        /// The difference is taken the positive way round, so argument order does not matter. A
        /// negative tolerance never matches.
        /// </summary>
        public static bool IsEqual(this DateTime a, DateTime b, TimeSpan tolerance)
        {
            var difference = a >= b ? (a - b) : (b - a);
            return difference <= tolerance;
        }

        #endregion

    }
}
