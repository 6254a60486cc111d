using MelmeTro;

namespace RssFormatters
{
    /// <summary>
    /// Adds nothing, so it matches exactly as RegexMatchFormatter does.
    /// </summary>
    class RegexMatchFormatterAlias : RegexMatchFormatter
    {
    }
}
