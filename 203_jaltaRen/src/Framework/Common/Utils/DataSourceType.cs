/*
 * Distinguishes System (0) from User (1) data sources.
 */
namespace jaltaRen.Framework.Common.Utils
{
    public enum DataSourceType
    {
        System, 
        User
    }
}
