/*
 * Implements LOWER: returns the single argument converted to lowercase, passing null through.
 */
using System;


namespace SqlFunctions
{
    class LowerFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='LOWER ( character_expression )' desc='Returns the character expression with the uppercase character data converted to lowercase.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='character_expression' desc='The character expression.' required='true' /><output desc='The string in lowercase.'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            // [0] input value
            
            if (args.Length != 1)
            {
                throw CacheErrors.l("lower", "You must set one parameter.", new object[0]);
            }

            // Null stays null instead of raising an error.
            if (args[0] == null)
            {
                return null;
            }

            // ToLower() with no culture argument uses the current culture's casing rules.
            return args[0].ToLower();
        }

    }
}
