using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Client
{
    /// <summary>
    /// A list of terms evaluated strictly left to right, with no precedence, plus a
    /// case-insensitive lookup from field name to its terms.
    /// </summary>
    public class FilterExpression
    {
        Dictionary<string, List<FilterTerm>> m_filterTermsLookup = new Dictionary<string, List<FilterTerm>>();
        
        /// <summary>
        /// Ordered List of FilterTerms  
        /// </summary>
        List<FilterTerm> m_orderedFilterTerms = new List<FilterTerm>();
        
        /// <summary>
        /// Gets or sets the ordered filter terms.
        /// </summary>
        /// <value>
        /// The ordered filter terms.
        /// </value>
        public List<FilterTerm> OrderedFilterTerms
        {
            get { return m_orderedFilterTerms; }
            set { m_orderedFilterTerms = value; }
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="jaltaRen.EnterpriseServices.Client.FilterExpression">FilterExpression</see> class.
        /// </summary>
        public FilterExpression()
        {
        }

        /// <summary>
        /// Attempts to parse a specified filter string.
        /// </summary>
        /// <param name="s">The string containing the filter</param>
        /// <param name="result">When this method returns, this will
        /// contain the FilterExpression if <c>true</c>, otherwise 
        /// <c>null</c>.</param>
        /// <returns>
        /// If the filter string parses successfully, true
        /// is returned.
        /// </returns>
        public static bool TryParse(string s, out FilterExpression result)
        {
            bool success = false;
            result = new FilterExpression();
                try
                {
                    // Each match is [field] op "value" with an optional | or & after it. Backslash
                    // escapes are allowed inside the brackets and quotes but are kept in the
                    // captured text. The regex has no startsWith or endsWith, so those operators
                    // never come from parsing. Text that does not match is skipped without notice.
                    Regex r = new Regex(@"(?<!\\)(?:\\\\)*\[(?<field>(?:(?:\\.|[^\\[])*))\]\s*(?<comparisonOperator>=|contains|<>|<|>)\s*(?<!\\)(?:\\\\)*""(?<value>(?:(?:\\.|[^\\""])*))""\s?(?<logicalOperator>[|&]){0,1}");
                    for (Match m = r.Match(s); m.Success; m = m.NextMatch())
                    {
                        // Succeeds once at least one term matches. A string with no terms returns
                        // false and a null result.
                        success = true;
                        FilterTerm term = new FilterTerm(m.Groups["field"].Value,
                            m.Groups["comparisonOperator"].Value,
                            m.Groups["value"].Value,
                            m.Groups["logicalOperator"].Value);
                        result.AddFilterTerm(term);
                    }
                }
                catch (ArgumentException ex)
                {
                    Logger.Log(Level.Error, "Error in FilterExpression TryParse Regex {0}", ex.ToString());
                    success = false;
                }

            if (!success)
                result = null;
            return success;
        }

        /// <summary>
        /// Adds the given filter term to the current ordered list.
        /// </summary>
        /// <param name="aFilterTerm">
        /// A filter term to add to the ordered list
        /// </param>
        public void AddFilterTerm(FilterTerm aFilterTerm)
        {
            List<FilterTerm> termList = null;
            // The key is lower-cased with the current culture, so the same field in any case
            // shares one list.
            if (m_filterTermsLookup.TryGetValue(aFilterTerm.Field.ToLower(), out termList))
            {
                termList.Add(aFilterTerm);
            }
            else
            {
                termList = new List<FilterTerm>();
                termList.Add(aFilterTerm);
                m_filterTermsLookup.Add(aFilterTerm.Field.ToLower(), termList);
            }
            m_orderedFilterTerms.Add(aFilterTerm);
        }

        /// <summary>
        /// Returns one entry per distinct field in order of first appearance. Each key keeps the
        /// spelling of its first term, and each list holds all terms for that field.
        /// </summary>
        public List<KeyValuePair<string, List<FilterTerm>>> GetOrderedTermsGroupedByField()
        {
            List<KeyValuePair<string, List<FilterTerm>>> result = new List<KeyValuePair<string, List<FilterTerm>>>();
            foreach (FilterTerm term in m_orderedFilterTerms)
            {
                // Has this field been evaluated yet?
                if (result.Exists(t => term.Field.Equals(t.Key, StringComparison.OrdinalIgnoreCase)) == false)
                {
                    // No, evaluate all the filterterms for this field and add it to the result list
                    result.Add(new KeyValuePair<string, List<FilterTerm>>(term.Field, m_filterTermsLookup[term.Field.ToLower()]));
                }
            }

            return result;
        }

        /// <summary>
        /// Evaluates the specified target object against the filter.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public bool Evaluate(object target)
        {

            // With no terms the result is true.
            bool overallResult = true;

            FilterTermLogicalOperator lastLogicalOp = FilterTermLogicalOperator.None;

            for (int filterIndex = 0; filterIndex < m_orderedFilterTerms.Count; filterIndex++)
            {
                FilterTerm term = m_orderedFilterTerms[filterIndex];
                bool outcome = term.Evaluate(target);

                // Each term's connector applies to the next term. For example, A| B& C evaluates
                // as (A or B) and C.
                switch (lastLogicalOp)
                {
                    case FilterTermLogicalOperator.None:
                        if (filterIndex == 0)
                        {
                            overallResult = outcome;
                        }
                        // After the first term, a None connector leaves the result unchanged, so a
                        // later term that follows a term without & or | is ignored.
                        break;
                    case FilterTermLogicalOperator.And:
                        overallResult &= outcome;
                        break;
                    case FilterTermLogicalOperator.Or:
                        overallResult |= outcome;
                        break;
                }
                lastLogicalOp = term.LogicalOperator;
            }
            return overallResult;
        }
    }
}
