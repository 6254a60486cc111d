/*
 * Implements ISNULL: returns the first argument unless it is null or empty, in which case the
 * second is returned.
 */
namespace SqlFunctions
{
    class IsNullFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='ISNULL ( check_expression , replacement_value )' desc='Replaces null with the specified replacement value.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='check_expression' desc='The expression to be checked for null.' required='true' /><input name='replacement_value' desc='The expression to be returned if check_expression is null.' required='true' /><output desc='Returns the value of check_expression if it is not null; otherwise, replacement_value is returned.'/></rsb:info>";            
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            // [0] check_expression
            // [1] replacement_value
            
            if (args.Length != 2)
            {
                throw CacheErrors.l("isnull", "Two parameters are required.", new object[0]);
            }


            // An empty string counts as null here, so ISNULL("", "x") gives "x" while ISNULL(" ",
            // "x") gives " ".
            if ((args[0] == null) || (args[0].Length <= 0))
            {
                // The replacement is returned as is, so it may itself be null or empty.
                return args[1];
            }

            return args[0];
        }

    }
}
