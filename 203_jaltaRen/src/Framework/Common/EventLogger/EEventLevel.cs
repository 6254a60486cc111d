/*
 * An empty class marked obsolete; using it gives a compiler warning, not an error.
 */
namespace jaltaRen.Framework.Common.EventLogger
{
    [System.Obsolete("Not used anymore", false)]
    public class EEventLevel
    {
    }
}
