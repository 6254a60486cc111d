/*
 * GETDATE reuses the current-timestamp behaviour inherited from CurrentTimestampFunction. Its only
 * member overrides GetHelpXml to supply the GETDATE help text.
 */
namespace SqlFunctions
{
    class GetDateFunction : CurrentTimestampFunction, IFunction
    {
        public override string GetHelpXml()
        {
            string szInfo = "<rsb:info title='GETDATE()' desc='Returns the current time stamp of the database system as a datetime value. This value is equal to CURRENT_TIMESTAMP and SYSDATETIME.'><ns prefix=SqlDate         name=http://www.melmetro.com/formatters/string /><output desc='Returns current time stamp of the database system.' xs:type='datetime'/></rsb:info>";
            return szInfo;
        }
    }
}
