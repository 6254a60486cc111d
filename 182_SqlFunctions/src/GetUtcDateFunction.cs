/*
 * GETUTCDATE inherits Evaluate from SysUtcDateTimeFunction, so it returns the same
 * invariant-culture UTC timestamp. Only the virtual Documentation is overridden, to give its own
 * help text.
 */
namespace SqlFunctions
{
    class GetUtcDateFunction : SysUtcDateTimeFunction, IFunction
    {
        public override string Documentation()
        {
            string szInfo = "<rsb:info title='GETUTCDATE()' desc='Returns the current time stamp of the database system formatted as a UTC datetime value. This value is equal to SYSUTCDATETIME.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><output desc='The current time stamp of the database system formatted as a UTC datetime value.' xs:type='datetime'/></rsb:info>";
            return szInfo;
        }
    }
}
