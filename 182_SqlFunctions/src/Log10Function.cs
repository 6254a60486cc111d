/*
 * Implements LOG10: parses the first argument as a double and returns its base-10 logarithm as
 * text.
 */
using System;

namespace SqlFunctions
{
    class Log10Function : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='LOG10 ( float_expression )' desc='Returns the base-10 logarithm of the specified float expression.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The expression of type float.' required='true' /><output desc='The base-10 logarithm of the specified float expression.' xs:type='double'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            // Only a missing argument fails; any extra arguments are ignored.
            if (args.Length < 1)
            {
                throw CacheErrors.l("LOG10", "You must set one parameter.", new object[0]);
            }

            double[] dArgValue = new double[1];

            bool bCanParse = MathHelper.TryParseDouble(args[0], dArgValue);
            if (!bCanParse)
            {
                MathHelper.ThrowCastToNumber("LOG10", args[0]);
            }


            // Math.Log10 returns negative infinity for zero and NaN for negative input, and these
            // come back as text rather than as an error. An input of 1000 gives 3.
            return System.Math.Log10(dArgValue[0]) + "";
        }

    }
}
