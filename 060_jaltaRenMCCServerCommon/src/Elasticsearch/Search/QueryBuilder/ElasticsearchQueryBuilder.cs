/*
 * Turns a user search string into an Elasticsearch query string. MakeQuery converts the raw text
 * into the search string type and hands it to SetPattern. SetPattern takes out the date
 * restrictions, then builds a part for each term and wraps it in parentheses, optionally prefixed
 * by NOT. SplitKeyValueOrWords separates quoted phrases, negations, plain words and property:value
 * pairs. SplitKeyValue turns each pair into a part via id queries, the collection parser or the
 * virtual Parse, which subclasses override. Both parsers hold a back-reference to this builder so
 * they can call these public methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder
{
    #region ELASTIC SEARCH QUERY BUILDER BASE

    internal abstract class ElasticsearchQueryBuilderBase<TQueryParser, TPropertyName, TSearchString, TPropertyTerm>
        : IElasticsearchQueryBuilder
        where TQueryParser : IQueryParser<TPropertyName>, new()
        where TPropertyName : struct, IConvertible
        where TSearchString : SearchStringBase<TSearchString>, new()
        where TPropertyTerm : PropertyTermBase<TPropertyTerm>, new()
    {
        #region FIELDS

        /// <summary>
        /// Parser for the entity-specific property names. It is created in the constructor with
        /// this builder attached.
        /// </summary>
        protected readonly TQueryParser mQueryParser;
        /// <summary>
        /// Parser for collection-style and nested properties. Parse overrides and SplitKeyValue use
        /// it when the entity parser has no match.
        /// </summary>
        protected readonly CollectionPropertyQueryParser mCollectionQueryParser;

        #endregion FIELDS

        #region CONSTRUCTORS

        protected ElasticsearchQueryBuilderBase()
        {
            // Each parser gets this builder as SearchQueryBuilder so it can call back into
            // SplitKeyValue and SplitKeyValueOrWords.
            mQueryParser = new TQueryParser
            {
                SearchQueryBuilder = this,
            };

            mCollectionQueryParser = new CollectionPropertyQueryParser
            {
                SearchQueryBuilder = this,
            };
        }

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Default mapping of one property and value to query text. Names the parser knows go to
        /// that parser. With no match, the whole value is treated as free words. Subclasses
        /// override this to add fallbacks.
        /// </summary>
        protected virtual string Parse(
            string property,
            TermValue value)
        {
            var correspondingPropertyNames = mQueryParser.GetCorrespondingPropertyNames(property);

            if (!correspondingPropertyNames.Any())
            {
                return SplitKeyValueOrWords(value);
            }

            return mQueryParser.SplitKeyValue(correspondingPropertyNames, value);
        }

        #endregion METHODS

        #region PROPERTIES

        /// <summary>
        /// Date details taken from the last term that carried them during the latest SetPattern
        /// run. The value is reset to empty at the start of every run, so it reflects only the most
        /// recent MakeQuery call on this instance.
        /// </summary>
        public string DateDetails { get; private set; }

        #endregion PROPERTIES

        #region IElasticsearchQueryBuilder IMPLEMENTATION

        public string MakeQuery(string searchString)
        {
            string queryPattern = null;

            try
            {
                // The implicit operator creates a new TSearchString holding the text and returns
                // it under its base type. That is why the downcast to TSearchString succeeds.
                queryPattern = SetPattern((TSearchString)(ImplicitStringBase<TSearchString>)searchString);
            }
            catch (Exception e)
            {
                // Any failure while building is logged and the method returns null, not the
                // match-all "*".
                Logger.Log(this, e);
            }

            return queryPattern;
        }

        #endregion IElasticsearchQueryBuilder IMPLEMENTATION

        #region SEARCH QUERY BUILDER UTILITY METHODS

        /// <summary>
        /// Expands each OR condition key into every property name the parser maps it to, lowercased
        /// and with the same value. Keys with no mapping are kept as they are. A null or empty
        /// input returns null rather than an empty list.
        /// </summary>
        public List<KeyValuePair<string, string>> MakeOrQuery(List<KeyValuePair<string, string>> orConditions)
        {
            if (orConditions == null || !orConditions.Any())
            {
                return null;
            }

            var parsedOrConditions = new List<KeyValuePair<string, string>>();

            orConditions.ForEach(kvp =>
            {
                var properties = mQueryParser.GetCorrespondingPropertyNames(kvp.Key);
                if (properties.Any())
                {
                    properties.ToList().ForEach(p => parsedOrConditions.Add(new KeyValuePair<string, string>(p.ToString().ToLower(), kvp.Value)));
                }
                else
                {
                    parsedOrConditions.Add(kvp);
                }
            });

            return parsedOrConditions;
        }

        #endregion SEARCH QUERY BUILDER UTILITY METHODS

        #region QUERY STRINGS

        #region SUB-QUERY BUILDING

        private string SetPattern(TSearchString searchString)
        {
            // The where restrictions are read before Clean runs and are appended after all term
            // parts at the end.
            var dateDetails = searchString.GetWhereRestrictions();
            searchString.Clean();
            DateDetails = "";

            var query = new StringBuilder();

            foreach (var searchTerm in searchString.Terms)
            {
                // The draft and tag markers are taken off each term before it is tested for date
                // details or emptiness.
                searchTerm.RemoveIncludeExcludeDrafts();
                searchTerm.RemoveTags();

                if (searchTerm.HasDateDetails())
                {
                    // A date-detail term adds no query part. If several terms carry details, the
                    // last one wins.
                    DateDetails = searchTerm.GetDateDetails();
                    continue;
                }
                else if (string.IsNullOrEmpty(searchTerm))
                {
                    continue;
                }

                // The no-value keyword is checked first, then the has-value keyword, and only then
                // general splitting. The checks below use the term as it stands after these calls.
                var pattern = searchTerm.HasNoValueKeyword() ? searchTerm.GetNoValuePattern(mQueryParser) :
                              searchTerm.HasValueKeyword() ? searchTerm.GetHasValuePattern(mQueryParser) :
                              SplitKeyValueOrWords(searchTerm);

                if (!string.IsNullOrWhiteSpace(searchTerm))
                {
                    // Any "!" anywhere in the term adds a NOT before its parenthesised part.
                    query.Append(IsNotTerm(searchTerm) ? " NOT" : "");
                    query.Append(" (");
                    query.Append(pattern);
                    query.Append(")");
                }
            }

            // A separating space is added only when both the term parts and the restrictions are
            // non-empty. For example, " (x)" plus "d" gives " (x) d", which becomes "(x) d" after
            // the leading space is trimmed.
            if (query.Length > 0 && !string.IsNullOrWhiteSpace(dateDetails))
            {
                query.Append(" ");
            }

            query.Append(dateDetails);

            var result = query.ToString().TrimStart();
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            else
            {
                // An input that yields nothing becomes "*", so the search matches everything.
                return "*";
            }
        }

        private bool IsNotTerm(string searchPattern)
        {
            return !string.IsNullOrEmpty(searchPattern) && searchPattern.Contains("!");
        }

        public string SplitKeyValueOrWords<TSearchTerm>(TSearchTerm searchTerm)
            where TSearchTerm : SearchTermBase<TSearchTerm>, new()
        {
            // A blank term gives an empty string before any cleaning is done.
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                return string.Empty;
            }

            searchTerm.Clean();

            // Quotes are checked before negation, so a quoted phrase is kept whole with its
            // reserved characters escaped. A negated quoted phrase becomes -"phrase".
            if (searchTerm.IsQuoted())
            {
                searchTerm.TrimQuotes();
                return $"\"{searchTerm.GetElasticSearchReservedCharEscapedString(false)}\"";
            }
            else if (searchTerm.IsNotTerm())
            {
                searchTerm.RemoveNotTerm();
                searchTerm.Clean();

                if (searchTerm.IsQuoted())
                {
                    searchTerm.TrimQuotes();
                    return $"-\"{searchTerm.GetElasticSearchReservedCharEscapedString(false)}\"";
                }
                else
                {
                    return $"-{SurroundWithParenthesisIfNeeded(searchTerm)}";
                }
            }
            else if (!searchTerm.ContainsPropertyValuePair())
            {
                return SurroundWithParenthesisIfNeeded(searchTerm);
            }
            else
            {
                return SplitKeyValue(searchTerm);
            }
        }

        /// <summary>
        /// Builds unqualified words. A term with OR becomes "(a* OR b*)", each part escaped with a
        /// trailing wildcard. If the first OR part is a property:value pair, it is built with
        /// SplitKeyValue and the flag skips it inside the loop.
        /// </summary>
        private string SurroundWithParenthesisIfNeeded<TS>(TS searchTerm)
            where TS : SearchTermBase<TS>, new()
        {
            var builder = new StringBuilder();
            if (searchTerm.ContainsOrTerm())
            {
                var orSplit = searchTerm.SplitByOrTerm();

                builder.Append("(");
                bool startsWithPropertyValuePair = false;

                if (orSplit[0].IsPropertyValueTerm())
                {
                    builder.Append(SplitKeyValue(orSplit[0]));
                    startsWithPropertyValuePair = true;
                }
                foreach (var split in orSplit)
                {
                    if (!startsWithPropertyValuePair)
                    {
                        builder.Append(split.GetElasticSearchReservedCharEscapedString(false));
                        builder.Append("*");
                    }
                    else
                    {
                        startsWithPropertyValuePair = false;
                    }
                    builder.Append(" OR ");
                }

                // Drops the trailing " OR " (four characters) left after the last part.
                builder.Remove(builder.Length - 4, 4);
                builder.Append(")");

                return builder.ToString();
            }
            else
            {
                // Without OR, the term is split on spaces and boolean keywords are skipped.
                // Negated words become "-word". Other words are escaped and get a "*" when
                // ShouldEndWithWildcard allows it. Each word appended is followed by a space.
                foreach (var term in searchTerm.SplitBySpace())
                {
                    if (term.IsBooleanTerm())
                    {
                        continue;
                    }

                    if (term.IsNotTerm())
                    {
                        term.RemoveNotTerm();
                        builder.AppendFormat("-{0} ", term.GetElasticSearchReservedCharEscapedString(false));
                    }
                    else
                    {
                        builder.Append(term.GetElasticSearchReservedCharEscapedString(false));

                        if (term.ShouldEndWithWildcard())
                        {
                            builder.Append("*");
                        }

                        builder.Append(' ');
                    }
                }

                builder.RemoveLast();

                return builder.ToString();
            }
        }

        /// <summary>
        /// Builds one space-separated part per property:value pair. Id keys use the id query of the
        /// value. Nested keys go to the collection parser. All other keys go through the virtual
        /// Parse.
        /// </summary>
        public string SplitKeyValue<TSearchTerm>(TSearchTerm searchTerm)
            where TSearchTerm : SearchTermBase<TSearchTerm>, new()
        {
            var propertyValues = searchTerm.BuildPropertyValuePairs<TPropertyTerm>();
            var builder = new StringBuilder();

            foreach (var (negatableKey, value) in propertyValues)
            {
                // A key negated by a "-" or NOT before it is built without its minus sign, and
                // the part it yields is excluded as a whole.
                var isNegatedKey = ((string)negatableKey).StartsWith("-");
                // The key without its "-" is converted back into the property term type, so the
                // checks below see the plain key.
                var key = isNegatedKey ? (TPropertyTerm)((string)negatableKey).Substring(1) : negatableKey;
                // Records where this pair's output starts so a negated key can wrap only that
                // part.
                var keyStart = builder.Length;

                if (key.IsId())
                {
                    builder.Append(value.GetIdQuery());
                }
                else if (key.IsNestedProperty())
                {
                    builder.Append(mCollectionQueryParser.SplitKeyValue(new[] { key.ToString() }, value));
                }
                else
                {
                    var parsed = Parse(key, value);
                    // Parsed output that begins with an escaped ">" is left out of the query.
                    if (!parsed.StartsWith("\\>"))
                    {
                        builder.Append(parsed);
                    }
                }

                // Only output actually appended is wrapped. For key "-status", a built part P
                // becomes "-(P)", and nothing is added if P was empty.
                if (isNegatedKey && builder.Length > keyStart)
                {
                    builder.Insert(keyStart, "-(").Append(")");
                }

                // A value ending in OR keeps the OR, joining this part to the next pair.
                if (value.EndsWithOr())
                {
                    builder.Append(" OR");
                }

                builder.Append(" ");
            }

            builder.RemoveLast();

            return builder.ToString();
        }

        #endregion SUB-QUERY BUILDING

        #endregion QUERY STRINGS
    }

    #endregion ELASTIC SEARCH QUERY BUILDER BASE
}
