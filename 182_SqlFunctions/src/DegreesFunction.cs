/*
 * Implements DEGREES: parses one argument as a double, multiplies it by MathHelper's fixed
 * radians-to-degrees factor and returns the product as text.
 */
namespace SqlFunctions
{
    class DegreesFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='DEGREES ( numeric_expression )' desc='Returns the angle in degrees for the angle specified in radians.'><ns prefix=SqlMath        name=http://www.melmetro.com/formatters/string /><input name='numeric_expression' desc='The angle in radians, an expression of an indeterminate numeric data type except for the bit data type.' required='true' /><output desc='The angle in degrees for the angle specified in radians.' xs:type='double'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            /* [0] is the angle value*/

            if (args.Length != 1)
            {
                throw CacheErrors.l("DEGREES", "You must set one parameter.", new object[0]);
            }

            // One-element array used as the output slot for TryParseDouble; it stays 0 if parsing
            // fails.
            double[] dArgvalue = new double[1];
            bool bCanParse = MathHelper.TryParseDouble(args[0], dArgvalue);
            if (!bCanParse)
            {
                // ThrowCastToNumber always throws, so execution never reaches the conversion with
                // an unparsed value.
                MathHelper.ThrowCastToNumber("DEGREES", args[0]);
            }

            // Concatenating with "" formats the double with its default ToString, which follows
            // the current culture.
            return MathHelper.RadiansToDegrees(dArgvalue[0]) + "";
        }

    }
}
