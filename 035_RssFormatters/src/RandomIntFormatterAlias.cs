using MelmeTro;

namespace RssFormatters
{
    /// <summary>
    /// Adds nothing and shares the static Random generator of RandomIntFormatter.
    /// </summary>
    class RandomIntFormatterAlias : RandomIntFormatter
    {
    }
}
