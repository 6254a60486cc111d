/*
 * Adds nothing, so it formats exactly as ModulusFormatter does.
 */
using MelmeTro;

namespace RssFormatters
{
    class ModulusFormatterAlias : ModulusFormatter
    {
    }
}
