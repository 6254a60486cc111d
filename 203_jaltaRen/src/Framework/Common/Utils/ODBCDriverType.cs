/*
 * ODBC driver kinds, numbered 0 to 6 in declared order.
 */
namespace jaltaRen.Framework.Common.Utils
{
    public enum ODBCDriverType
    {
        SQL,
        EXCEL,
        MSACCESS,
        ORACLE,
        MySQL,
        DB2,
        UNKNOWN
    }
}
