/*
 * Tests whether a whole input string matches a wildcard pattern. '*' matches any run of
 * characters, '?' matches exactly one, and a class between '<' and '>' matches one character from
 * a list of single characters or ranges; any other pattern character must match literally. IsMatch
 * walks the pattern and the input with two indexes and, at each '*', recursively retries the rest
 * of the pattern against every remaining suffix of the input.
 */
namespace SqlFunctions {
    /// <summary>
    /// Provides wildcard/pattern matching for matching different characters.
    /// </summary>
    internal class WildcardMatcher2 {
        /// <summary>
        /// Determines if an input string matches a pattern.
        /// </summary>
        /// <param name="stringToBeMatched">Input string that need to matched.</param>
        /// <param name="pattern">A pattern used for matching the input string.</param>
        /// <returns>true if the pattern matches the input string; otherwise returns false.</returns>
        public static bool IsMatch(string stringToBeMatched, string pattern) {
            int patternIndex = 0;
            int inputIndex = 0;
            while (true) {
                // The pattern is used up, so this is a match only if the input is used up too.
                if (pattern.Length == patternIndex) {
                    return stringToBeMatched.Length == inputIndex;
                }

                // The input is used up but the pattern still holds a non-'*' character. This check
                // also keeps the '?', class and literal steps below from reading past the end of
                // the input.
                if (stringToBeMatched.Length == inputIndex && pattern[patternIndex] != '*') {
                    return false;
                }

                if (pattern[patternIndex] == '*') {
                    patternIndex++;
                    // A trailing '*' matches whatever input is left, including nothing.
                    if (pattern.Length == patternIndex) {
                        return true;
                    }

                    // Tries the rest of the pattern against each suffix, starting at the current
                    // one, so '*' may match zero characters. For example, "a*c" on "abc" fails on
                    // "bc", then succeeds on "c". The empty suffix is tried before giving up.
                    while (true) {
                        if (IsMatch(stringToBeMatched.Substring(inputIndex), pattern.Substring(patternIndex))) {
                            return true;
                        }

                        if (stringToBeMatched.Length == inputIndex) {
                            return false;
                        }

                        inputIndex++;
                    }
                }

                if (pattern[patternIndex] == '?') {
                    patternIndex++;
                    inputIndex++;
                } else if (pattern[patternIndex] == ClassOpen) {
                    patternIndex++;
                    char current = stringToBeMatched[inputIndex];
                    while (true) {
                        if (pattern.Length == patternIndex || pattern[patternIndex] == ClassClose) {
                            return false;
                        }

                        if (pattern[patternIndex] == current) {
                            break;
                        }

                        // A range such as "a-c". A '-' with no character after it leaves the class
                        // malformed, and the match fails.
                        if (patternIndex + 1 < pattern.Length && pattern[patternIndex + 1] == '-') {
                            if (pattern.Length <= patternIndex + 2) {
                                return false;
                            }

                            char upper = pattern[patternIndex + 2];
                            if (pattern[patternIndex] <= current && upper >= current) {
                                break;
                            }

                            // Bounds may be written in either order, so "<c-a>" matches 'b' just
                            // as "<a-c>" does.
                            if (pattern[patternIndex] >= current && upper <= current) {
                                break;
                            }

                            // Skips the '-' and the upper bound; the increment below then moves to
                            // the next entry.
                            patternIndex += 2;
                        }

                        patternIndex++;
                    }

                    // After a hit, skips the rest of the class up to its '>'.
                    while (patternIndex < pattern.Length && pattern[patternIndex] != ClassClose) {
                        patternIndex++;
                    }

                    if (pattern.Length == patternIndex) {
                        // With no closing '>', steps back so the increment below leaves
                        // patternIndex at the end of the pattern.
                        patternIndex--;
                    }

                    patternIndex++;
                    inputIndex++;
                } else {
                    if (pattern[patternIndex] != stringToBeMatched[inputIndex]) {
                        return false;
                    }

                    patternIndex++;
                    inputIndex++;
                }
            }
        }
        internal static char NegateChar = '^';
        internal static char ClassOpen = '<';
        internal static char ClassClose = '>';
    }
}
