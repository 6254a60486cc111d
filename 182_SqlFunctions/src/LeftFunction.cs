/*
 * Implements LEFT: returns the first count characters of the first argument, clamped to its
 * length.
 */
using System;
using System.Linq;


namespace SqlFunctions
{
    class LeftFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='LEFT ( character_expression , integer_expression )' desc='Returns the specified number of characters counting from the left of the specified string.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='character_expression' desc='The character expression.' required='true' /><input name='integer_expression' desc='The positive integer that specifies how many characters will be returned counting from the left of character_expression.' required='true' /><output desc='The substring.'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            // [0] input value
            // [1] characters to count from left

            
            if (args.Length != 2)
            {
                throw CacheErrors.l("left", "Two parameters are required.", new object[0]);
            }

            // Null input returns null before the count is checked, so LEFT(null, "abc") does not
            // fail.
            if (args[0] == null)
            {
                return null;
            }

            string szInput = args[0];
            // -1 marks a count that failed to parse, so bad text and negative numbers both reach
            // the same error.
            int nCount = -1;

            try
            {
                nCount = Int32.Parse(args[1]);
            }
            catch (Exception pEx)
            {
            }

            if (nCount < 0)
            {
                throw CacheErrors.l("left", "The count value requires a positive number.", new object[0]);
            }

            // Math.Min keeps Substring in range: LEFT("abc", 5) gives "abc", and a count of 0
            // gives "".
            return szInput.Substring(0, Math.Min(szInput.Length,nCount));
        }
    }
}
