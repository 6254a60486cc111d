/*
 * Implements EXP: parses one argument as a float and returns e raised to that value as text.
 */
using System;


namespace SqlFunctions
{
    class ExpFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='EXP ( float_expression )' desc='Returns the exponential value of the specified float expression. For example, EXP(LOG(20)) is 20.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='float_expression' desc='The float expression.' req=true /><output desc='The exponent of the float expression.' xs:type='float''/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l("EXP", "You must set one parameter.", new object[0]);
            }

            float[] dArgvalue = new float[1];

            // The input is parsed as a float, not a double, so it keeps only single precision
            // before exponentiation. A failed parse always throws through ThrowCastToFloat.
            bool bCanParse = MathHelper.TryParseFloat(args[0], dArgvalue);
            if (!bCanParse)
            {
                MathHelper.ThrowCastToFloat("EXP", args[0]);
            }

            // The float widens to double for Math.Pow, and concatenation formats the double result
            // with the current culture.
            return System.Math.Pow(Math.E, dArgvalue[0]) + "";
        }

    }
}
