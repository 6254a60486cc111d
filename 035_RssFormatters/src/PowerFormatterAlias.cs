using MelmeTro;

namespace RssFormatters
{
    /// <summary>
    /// Adds nothing, so it formats exactly as PowerFormatter does.
    /// </summary>
    class PowerFormatterAlias : PowerFormatter
    {
    }
}
