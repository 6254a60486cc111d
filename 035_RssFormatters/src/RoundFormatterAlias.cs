using MelmeTro;

namespace RssFormatters
{
    /// <summary>
    /// Adds nothing, so it rounds exactly as RoundFormatter does.
    /// </summary>
    class RoundFormatterAlias : RoundFormatter
    {
    }
}
