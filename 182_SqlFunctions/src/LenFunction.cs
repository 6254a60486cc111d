/*
 * Implements LEN by checking for exactly one argument and returning whatever the shared
 * LengthFormatter produces for that text.
 */
namespace SqlFunctions
{
    class LenFunction : SqlFunction, IFunction
    {
        /// <summary>
        /// Static, so all LenFunction instances use one formatter.
        /// </summary>
        private static LengthFormatter lengthFormatter = new LengthFormatter();

        public string Documentation()
        {
            string szInfo = "<rsb:info title='LEN(string_expression)' desc='Returns the number of characters of the specified string expression.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='string_expression' desc='The string expression.' req='true'/><output desc='The number of characters of the specified string expression.' xs:type='int'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set one parameter.", new object[0]);
            }


            // No extra formatter arguments are passed; handling of null or empty input is up to
            // the formatter.
            return lengthFormatter.Evaluate(args[0], new string[0]);

        }

    }
}
