using MelmeTro;

namespace RssFormatters
{
    /// <summary>
    /// Adds nothing, so it subtracts exactly as SubtractFormatter does.
    /// </summary>
    class SubtractFormatterAlias : SubtractFormatter
    {
    }
}
