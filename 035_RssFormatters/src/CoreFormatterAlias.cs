/*
 * Declares no members of its own, so it behaves exactly like RootDirectoryFormatter.
 */
using MelmeTro;

namespace RssFormatters
{
    class CoreFormatterAlias : RootDirectoryFormatter
    {
    }
}
