/*
 * Adds no members; every behavior comes from EqualsFormatter.
 */
namespace SqlFunctions
{
    internal class PlaceholderFormatter : EqualsFormatter { }
}
