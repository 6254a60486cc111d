/*
 * Implements LTRIM by checking for exactly one argument and returning the shared
 * TrimStartFormatter's result for it.
 */
using System;

namespace SqlFunctions
{
    class LtrimFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='LTRIM(character_expression)' desc='Returns the character expression with leading blanks removed.'><ns prefix=String         name=http://www.melmetro.com/formatters/string /><input name='character_expression' desc='The character expression.' req='true'/><output desc='The character expression with leading blanks removed.'/></rsb:info>";
            return szInfo;
        }

        /// <summary>
        /// Static, so one formatter instance is shared by every LtrimFunction.
        /// </summary>
        private static TrimStartFormatter trimFormatter = new TrimStartFormatter();

        public override string Evaluate(string[] args)
        {
            if (args.Length != 1)
            {
                throw CacheErrors.l(CoreHelpers.GetTypeName(this), "You must set one parameter.", new object[0]);
            }
            // The trimming rules, and handling of null input, are left to the formatter.
            return trimFormatter.Evaluate(args[0], new string[0]);
        }

    }
}
