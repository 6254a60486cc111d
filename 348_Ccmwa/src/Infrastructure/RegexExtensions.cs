/*
 * Returns the capture-group values of the first match, skipping group 0, which holds the whole
 * matched text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ccmwa.Infrastructure
{
  public static class RegexExtensions
  {
    public static IEnumerable<string> FindMatches(this Regex regex, string value)
    {
      return regex.Match(value).Groups.Cast<Group>().Skip(1).Select(g => g.Value);
    }
  }
}
