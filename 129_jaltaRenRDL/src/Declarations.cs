/*
 * Holds the report definition XML namespace as a compile-time string constant.
 */
namespace jaltaRen.RDL
{
    public struct Declarations
    {
        public const string SchemaVersion = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
    }
}
