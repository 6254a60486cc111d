/*
 * Implements LOG with an optional base. Both arguments are parsed as doubles, and the result is
 * computed by change of base as ln(value) / ln(base).
 */
using System;

namespace SqlFunctions
{
    class LogFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='LOG ( float_expression [, base ] )' desc='Returns the natural logarithm of the specified float expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression.' required='true' /><input name='base' desc='The optional integer argument that sets the base for the logarithm.'/><output desc='The natural logarithm.' xs:type='double'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length < 1)
            {
                throw CacheErrors.l("LOG", "At least one parameter is required.", new object[0]);
            }

            // The same one-element array receives both parses.
            double[] dArgValue = new double[1];

            bool bCanParse = MathHelper.TryParseDouble(args[0], dArgValue);
            if (!bCanParse)
            {
                MathHelper.ThrowCastToNumber("LOG", args[0]);
            }

            // Copied out before the base parse overwrites the array slot.
            double dLogValue = dArgValue[0];
            // Used as the base when no second argument is given.
            double dBaseValue = 2.718281828459045;

            if (args.Length > 1)
            {
                bCanParse = MathHelper.TryParseDouble(args[1], dArgValue);
                if (!bCanParse)
                {
                   MathHelper.ThrowCastToNumber("LOG", args[1]);
                }
                dBaseValue = dArgValue[0];
            }

            // For LOG(8, 2) this is ln 8 / ln 2 = 3. A base of 1 makes the divisor zero, giving
            // infinity or NaN as text. Arguments after the second are ignored.
            return (System.Math.Log(dLogValue) / System.Math.Log(dBaseValue)) + "";
        }

    }
}
