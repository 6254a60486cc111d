/*
 * Adds no members, so it behaves exactly like BaseFormatter.
 */
using MelmeTro;

namespace RssFormatters
{
    class FormatterShell : BaseFormatter
    {
    }
}
