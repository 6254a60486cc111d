/*
 * Implements FLOOR: parses one argument as a double, rounds it down toward negative infinity and
 * returns it as an integer string.
 */
using System;

namespace SqlFunctions
{
    class FloorFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='FLOOR ( numeric_expression )' desc='Returns the largest integer less than or equal to the numeric expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='numeric_expression' desc='The expression of an indeterminate numeric data type except for the bit data type.' required='true' /><output desc='The largest integer less than or equal to the specified number.' xs:type='int'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l("FLOOR", "You must set one parameter.", new object[0]);
            }

            // Output slot for TryParseDouble; an unparsable value always ends in
            // ThrowCastToNumber.
            double[] dArgValue = new double[1];
            bool bCanParse = MathHelper.TryParseDouble(args[0], dArgValue);
            if (!bCanParse)
            {
                MathHelper.ThrowCastToNumber("FLOOR", args[0]);
            }

            // Math.Floor gives a whole double, which ToLong then casts, so the text has no decimal
            // part. For example, -2.5 becomes -3 and 2.5 becomes 2.
            return MathHelper.ToLong(System.Math.Floor(dArgValue[0])) + "";
        }

    }
}
