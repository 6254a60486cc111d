/*
 * Translates a user's search term into Elasticsearch query-string text of the form name:value,
 * expanding an alias into one or more index property names that are joined with OR. SplitKeyValue
 * is the entry point: it trims trailing operators, keeps a quoted phrase whole and otherwise
 * splits on spaces and hands the words to the private SplitKeyValues overloads, which strip
 * dangling AND, OR and NOT words and route dates to DateQueryParser and single words to
 * ParsePropertyValue. Subclasses supply the alias table, the property-type predicates, the
 * wildcard rule and Parse; SearchQueryBuilder must be set before date values or embedded
 * property-value words are parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ninject.Infrastructure.Language;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;
using QueryTerm = jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.QueryTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser
{
    /// <summary>
    /// Property names are written into the query as ToString().ToLower(), so that text is what
    /// appears before each colon.
    /// </summary>
    internal abstract class QueryParserBase<TPropertyName> : IQueryParser<TPropertyName>
        where TPropertyName : IConvertible
    {
        /// <summary>
        /// Keys are looked up after ToLower, so only lowercase keys can match; each value lists the
        /// property names one alias expands to.
        /// </summary>
        protected abstract Dictionary<string, IEnumerable<TPropertyName>> Aliases { get; }
        /// <summary>
        /// Shared by single-value and multi-value date handling; created once per parser.
        /// </summary>
        private readonly DateQueryParser mDateQueryParser;

        protected QueryParserBase()
        {
            mDateQueryParser = new DateQueryParser();
        }

        protected abstract bool IsDateTimeProperty(TPropertyName propertyName);
        protected abstract bool IsEmailAddressProperty(TPropertyName propertyName);
        protected abstract bool IsEmailAddressNameProperty(TPropertyName propertyName);
        protected abstract bool IsNumericProperty(TPropertyName propertyName);
        protected abstract bool ShouldValueEndWithWildcard(TPropertyName propertyName, QueryTerm.TermValue value);

        /// <summary>
        /// Turns one word into query text; it receives the lowercased property name, or the left
        /// side of the latest property-value word, and a negated word arrives with
        /// AppendNotOperator applied.
        /// </summary>
        protected abstract string Parse(string property, QueryTerm.TermValue value);

        /// <summary>
        /// Read by date conversion and by embedded property-value words, so it must be assigned
        /// before any value reaching either path is parsed.
        /// </summary>
        public IElasticsearchQueryBuilder SearchQueryBuilder { protected get; set; }

        /// <summary>
        /// Virtual so a subclass can change alias resolution; GetKeywordPattern resolves names
        /// through it.
        /// </summary>
        public virtual IEnumerable<TPropertyName> GetCorrespondingPropertyNames(string property)
        {
            return TranslateAliasToPropertyNames(property);
        }

        /// <summary>
        /// Example: for names [subject, body] and the value foo, each name yields its own clause
        /// and the result is (subject:foo OR body:foo), before any wildcard the subclass adds; one
        /// name gets no outer parentheses and an empty name list gives an empty string.
        /// </summary>
        public string SplitKeyValue(IEnumerable<TPropertyName> propertyNames, QueryTerm.TermValue value)
        {
            var builder = new StringBuilder();
            var names = propertyNames as IList<TPropertyName> ?? propertyNames.ToEnumerable();
            if (names.Count() > 1)
            {
                builder.Append("(");
            }

            // Trailing operators and spaces are trimmed on a copy so the caller's value is left as
            // it was.
            var orginalValue = value.Copy();
            orginalValue.TrimEndingOr();
            orginalValue.TrimEndingAnd();
            orginalValue.TrimEndingSpaces();
            // Kept unmodified so each quoted iteration restarts from it, because TrimQuotes and
            // RemoveNotTerm change orginalValue in place.
            var orginalValueCopy = orginalValue.Copy();
            foreach (var propertyName in names)
            {
                if (orginalValueCopy.IsQuoted())
                {
                    orginalValue = orginalValueCopy.Copy();
                    orginalValue.TrimQuotes();
                    // A negated phrase becomes -name:("phrase"), with the minus before the field
                    // name and the phrase bracketed.
                    var hasNotTerm = orginalValue.IsNotTerm();
                    if (hasNotTerm)
                    {
                        builder.Append("-");
                    }

                    builder.AppendFormat("{0}:", propertyName.ToString()
                                                             .ToLower());
                    if (hasNotTerm)
                    {
                        builder.Append("(");
                    }

                    builder.Append(@"""");
                    if (hasNotTerm)
                    {
                        orginalValue.RemoveNotTerm();
                    }

                    builder.AppendFormat(@"{0}""", orginalValue);
                    if (hasNotTerm)
                    {
                        builder.Append(")");
                    }
                }
                else
                {
                    // Unquoted text is split into words; a multi-word result is bracketed so its
                    // inner clauses stay grouped against the OR that joins property names.
                    var splitValues = orginalValue.SplitBySpace();
                    if (splitValues.Any())
                    {
                        var keyValues = SplitKeyValues(propertyName, splitValues.ToArray());
                        builder.Append(splitValues.Length == 1 ? keyValues : string.Format("({0})", keyValues));
                    }
                }

                // Every name adds a separator and the last one is removed below; the length check
                // keeps an empty name list from removing past the start.
                builder.Append(@" OR ");
            }

            if (builder.Length >= 4)
            {
                builder.Remove(builder.Length - 4, 4);
            }

            if (names.Count() > 1)
            {
                builder.Append(@")");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Builds a clause with a leading space, such as " (k:to OR k:cc)" for keyword k and an
        /// alias naming two properties, or " k:to" for one; an alias with no properties returns an
        /// empty string before the trailing-separator removal could run on an empty builder.
        /// </summary>
        public string GetKeywordPattern(string keyword, string property)
        {
            var properties = GetCorrespondingPropertyNames(property);
            var names = properties as IList<TPropertyName> ?? properties.ToList();
            if (!names.Any())
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            builder.Append(names.Count > 1 ? " (" : " ");
            foreach (var name in names)
            {
                builder.Append(keyword);
                builder.Append(":");
                builder.Append(name.ToString()
                                   .ToLower());
                builder.Append(@" OR ");
            }

            builder.Remove(builder.Length - 4, 4);
            if (names.Count > 1)
            {
                builder.Append(")");
            }

            return builder.ToString();
        }

        protected IEnumerable<TPropertyName> TranslateAliasToPropertyNames(string synonym)
        {
            // Unknown aliases give an empty array rather than null, so callers can enumerate the
            // result directly.
            return !Aliases.TryGetValue(synonym.ToLower(), out var propertyNames) ? new TPropertyName[0] : propertyNames;
        }

        /// <summary>
        /// Normalises the word list recursively before building: a leading AND or OR is dropped,
        /// then a trailing AND or OR, then a leading NOT is folded onto the next word, then a
        /// trailing NOT is dropped. Example: [and, not, foo, or] becomes [not, foo, or], then [not,
        /// foo], then [foo marked negated]. A list holding only an operator returns an empty
        /// string.
        /// </summary>
        private string SplitKeyValues(TPropertyName propertyName, QueryTerm.TermValue[] values)
        {
            var builder = new StringBuilder();

            if (values.First().IsAndOperator() || values.First().IsOrOperator())
            {
                if (values.Length == 1)
                {
                    return string.Empty;
                }

                var newValues = new QueryTerm.TermValue[values.Length - 1];
                for (var index = 1; index < values.Length; index++)
                {
                    newValues[index - 1] = values[index];
                }

                return SplitKeyValues(propertyName, newValues);
            }

            if (values.Length > 1)
            {
                if (values.Last()
                          .IsAndOperator()
                    || values.Last()
                             .IsOrOperator())
                {
                    var newValues = new QueryTerm.TermValue[values.Length - 1];
                    Array.Copy(values, newValues, values.Length - 1);
                    return SplitKeyValues(propertyName, newValues);
                }
            }

            if (values.First()
                      .IsNotOperator())
            {
                if (values.Length == 1)
                {
                    return string.Empty;
                }

                var newValues = new QueryTerm.TermValue[values.Length - 1];
                newValues[0] = values.ElementAt(1)
                                     .AppendNotOperator();
                for (var index = 2; index < values.Length; index++)
                {
                    newValues[index - 1] = values[index];
                }

                return SplitKeyValues(propertyName, newValues);
            }

            if (values.Length > 1 && values.Last()
                                           .IsNotOperator())
            {
                var newValues = new QueryTerm.TermValue[values.Length - 1];
                Array.Copy(values, newValues, values.Length - 1);
                return SplitKeyValues(propertyName, newValues);
            }

            // A word carrying the not character, rather than a separate NOT word, is negated here;
            // RemoveNotTerm changes the first word in place.
            var mustNotTerm = false;
            if (values.First()
                      .IsNotCharacterTerm())
            {
                mustNotTerm = true;
                values.First()
                      .RemoveNotTerm();
            }

            if (values.Length == 1)
            {
                // Phone fields match the number as a prefix or with a leading plus, e.g. 555 on
                // contacts.phone gives contacts.phone:(555* OR \+555). The test uses the raw
                // ToString value, so case matters here.
                if (propertyName.ToString() == string.Format("{0}.{1}", "contacts", "phone")
                    || propertyName.ToString() == string.Format("{0}.{1}", "contacts", "mobilephone")
                    || propertyName.ToString() == string.Format("{0}.{1}", "directory", "phone")
                    || propertyName.ToString() == string.Format("{0}.{1}", "directory", "mobilephone"))
                {
                    var parsedValue = values.First()
                                            .GetElasticSearchReservedCharEscapedString();
                    if (mustNotTerm)
                    {
                        builder.Append(@"-");
                    }

                    builder.Append(propertyName.ToString()
                                               .ToLower());
                    builder.Append(@":(");
                    builder.Append(parsedValue);
                    builder.Append(@"* OR \+");
                    builder.Append(parsedValue);
                    builder.Append(@")");
                }
                else
                {
                    builder.Append(ParsePropertyValue(propertyName, values.First(), mustNotTerm));
                }
            }
            else if (IsDateTimeProperty(propertyName))
            {
                if (mustNotTerm)
                {
                    builder.Append(@"-");
                }

                builder.AppendFormat("{0}:", propertyName.ToString()
                                                         .ToLower());

                if (mustNotTerm)
                {
                    builder.Append("(");
                }

                builder.Append(mDateQueryParser.ConvertClientToServerTimeZone(
                                   SearchQueryBuilder,
                                   values.Select(v => (string) v)
                                         .ToArray()));

                if (mustNotTerm)
                {
                    builder.Append(")");
                }
            }
            else
            {
                // Any other multi-word list goes to the overload that reads AND, OR and NOT words
                // in sequence.
                builder.Append(SplitKeyValues(propertyName, values, mustNotTerm));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Walks the words left to right: AND or an empty word closes an open OR group, NOT negates
        /// only the next word, and a property-value word switches propName for the rest of the
        /// list. Example with Parse giving p:a and p:b and no wildcard: [a, or, b] builds p:a ,
        /// then ((p:a ) OR , then ((p:a ) OR p:b, and the closing bracket gives ((p:a ) OR p:b).
        /// </summary>
        private string SplitKeyValues(TPropertyName propertyName, IEnumerable<QueryTerm.TermValue> values, bool mustNotTerm)
        {
            var builder = new StringBuilder();
            var propName = propertyName.ToString()
                                       .ToLower();
            var bracket = false;
            foreach (var value in values)
            {
                var @operator = ((string) value).ToLower();
                switch (@operator)
                {
                    case @"":
                    case @"and":
                        if (bracket)
                        {
                            builder.Append(')');
                            bracket = false;
                        }

                        // continue skips the reset and the separating space below, so these words
                        // add nothing to the output.
                        continue;
                    case "or":
                        // On the first OR the previous clause gets its own opening bracket, placed
                        // before the last (name: or else name: in the text; every OR also adds an
                        // outer bracket at position zero.
                        if (!bracket)
                        {
                            bracket = true;
                            var index = builder.ToString()
                                               .LastIndexOf(string.Format("({0}:", propName));
                            if (index == -1)
                            {
                                index = builder.ToString()
                                               .LastIndexOf(string.Format("{0}:", propName));
                            }

                            builder.Insert(index, "(");
                        }

                        builder.Insert(0, "(");
                        builder.Append(@") OR ");
                        continue;
                    case "not":
                        mustNotTerm = true; //reset at the end of this loop
                        continue;
                    default:
                        // A word carrying its own property name is delegated to SearchQueryBuilder
                        // and its name becomes propName for later words; a NOT on its right side
                        // instead negates the next word.
                        if (value.IsPropertyValueTerm())
                        {
                            var valueSplit = value.SplitByPropertyValueSplitChar();
                            propName = valueSplit[0];

                            if (valueSplit[1].IsNotOperator())
                            {
                                mustNotTerm = true;
                                continue;
                            }

                            builder.Append(SearchQueryBuilder.SplitKeyValue(value));
                        }
                        else
                        {
                            builder.Append(Parse(propName, mustNotTerm ? value.AppendNotOperator() : value));

                            //These properties don't have analyzers on them so we want to manipulate the search for wildcards
                            if (
                                !mustNotTerm
                                && ShouldValueEndWithWildcard(propertyName, value)
                                && !builder.ToString()
                                           .EndsWith(@"*")
                                && !builder.ToString()
                                           .EndsWith(@")")
                                && !builder.ToString()
                                           .Contains(@"\"))
                            {
                                // The wildcard is skipped when anything already in the builder
                                // holds a backslash, so one escaped word earlier in the list turns
                                // off wildcards for all later words.
                                builder.Append("*");
                            }
                        }

                        break;
                }

                // Reached only by words that produced output, so a NOT consumed above still
                // applies to the following word.
                mustNotTerm = false;
                builder.Append(@" ");
            }

            // Drops the space appended after the last processed word.
            builder.Remove(builder.Length - 1, 1);

            // An OR group still open at the end is closed here.
            if (bracket)
            {
                builder.Append(')');
            }

            return builder.ToString();
        }

        /// <summary>
        /// Builds one name:value clause, prefixed with - when negated. Dates go through
        /// DateQueryParser, numeric fields and attachment comparisons are written unescaped, and
        /// the rest are escaped and shaped by ParseNonDateNonNumericPropertyValue.
        /// </summary>
        public virtual string ParsePropertyValue(TPropertyName propertyName, QueryTerm.TermValue value, bool mustNotBePresent)
        {
            var builder = new StringBuilder();
            if (mustNotBePresent)
            {
                builder.Append(@"-");
            }

            if (IsDateTimeProperty(propertyName))
            {
                return builder.AppendFormat(
                                  @"{0}:" + @"{1}",
                                  propertyName.ToString()
                                              .ToLower(),
                                  mDateQueryParser.ConvertClientToServerTimeZone(
                                      SearchQueryBuilder,
                                      new[] { (string) value })
                              )
                              .ToString();
            }

            // The attachment-all field takes this path only when the value starts with a
            // comparison operator; otherwise it is escaped like text.
            if (IsNumericProperty(propertyName) || (IsAttachmentAllProperty(propertyName) && value.StartsWithComparisonOperator()))
            {
                return builder.AppendFormat(
                                  @"{0}:" + @"{1}",
                                  propertyName.ToString()
                                              .ToLower(),
                                  value.IsAttachmentSize(out var sizeValue)
                                      ? sizeValue
                                      : value) //translate human readable size (ie 4.7MB) to a number value that is indexed
                              .ToString();
            }

            // Escaping is told whether the field is an email address field, and the escaped value
            // is also what the wildcard rule sees below.
            var escapedValue = value.GetElasticSearchReservedCharEscapedString(IsEmailAddressProperty(propertyName));
            builder.Append(ParseNonDateNonNumericPropertyValue(propertyName, escapedValue));
            // No wildcard is added to a negated clause or to one already ending in ) or *, so
            // bracketed email forms are left as built.
            if (!mustNotBePresent
                && ShouldValueEndWithWildcard(propertyName, escapedValue)
                && !builder.ToString()
                           .EndsWith(@")")
                && !builder.ToString()
                           .EndsWith(@"*"))
            {
                builder.Append("*");
            }

            return builder.ToString();
        }

        /// <summary>
        /// For most fields returns name:value with the value as given. Email address and
        /// address-name fields treat a leading @ as a domain search, name:domain*; the remaining
        /// rules apply only to address fields.
        /// </summary>
        private string ParseNonDateNonNumericPropertyValue(TPropertyName propertyName, QueryTerm.TermValue escapedValue)
        {
            var searchTermBuilder = new StringBuilder();
            searchTermBuilder.AppendFormat(@"{0}:", propertyName.ToString()
                                                                .ToLower());

            if (IsEmailAddressProperty(propertyName) || IsEmailAddressNameProperty(propertyName))
            {
                if (escapedValue.StartsWithAtCharacter())
                {
                    escapedValue.RemoveStartingAtCharacter();
                    searchTermBuilder.AppendFormat(@"{0}*", escapedValue);
                    return searchTermBuilder.ToString();
                }

                if (IsEmailAddressProperty(propertyName))
                {
                    Action prependOpenBracket = () => { searchTermBuilder.Insert(0, "("); };
                    Action<QueryTerm.TermValue> appendTermWithAsterik = t => { searchTermBuilder.AppendFormat(@"{0}* ", t); };
                    // Each piece from splitting on dashes is appended with a trailing wildcard and
                    // a space.
                    Action<QueryTerm.TermValue> processAddressTermWithDash = term => { term.SplitByChar('-')
                                                                                            .ForEach(appendTermWithAsterik); };
                    Action<QueryTerm.TermValue, Action> processAddressTermSplitByDot = (term, processAddressTermWithoutDash) =>
                                                                                       {
                                                                                           if (term.ContainsDashCharacter())
                                                                                           {
                                                                                               processAddressTermWithDash(term);
                                                                                               return;
                                                                                           }

                                                                                           processAddressTermWithoutDash();
                                                                                       };
                    // Splits one side of an address on dots. Segments before the last are joined
                    // back with dots, except one ending in a digit, which gets the same handling
                    // as the last segment and makes the whole side also OR-ed in as name:side*.
                    // appendAsterik decides whether those segments get a wildcard.
                    Action<QueryTerm.TermValue, bool> processAddressTerm = (addressTerm, appendAsterik) =>
                                                                           {
                                                                               var addressTerms = addressTerm.SplitByChar('.');
                                                                               var wrapAllWithAnotherOrClause = false;
                                                                               for (var i = 0; i < addressTerms.Length; i++)
                                                                               {
                                                                                   var term = addressTerms[i];
                                                                                   if (i == addressTerms.Length - 1 || term.EndsWithNumericChar())
                                                                                   {
                                                                                       processAddressTermSplitByDot(term,
                                                                                                                    appendAsterik
                                                                                                                        ? (Action) (() => { appendTermWithAsterik(term); })
                                                                                                                        : () => { searchTermBuilder.AppendFormat(@"{0} ", term); });
                                                                                       if (i != addressTerms.Length - 1)
                                                                                       {
                                                                                           wrapAllWithAnotherOrClause = true;
                                                                                       }
                                                                                   }
                                                                                   else
                                                                                   {
                                                                                       processAddressTermSplitByDot(term, () => { searchTermBuilder.AppendFormat(@"{0}.", term); });
                                                                                   }
                                                                               }

                                                                               // Trimmed before the closing brackets, which pair
                                                                               // with the two opening brackets the caller prepends.
                                                                               searchTermBuilder.RemoveLast();
                                                                               if (wrapAllWithAnotherOrClause)
                                                                               {
                                                                                   searchTermBuilder.AppendFormat(@") OR {0}:{1}*)", propertyName.ToString()
                                                                                                                                                 .ToLower(), addressTerm);
                                                                               }
                                                                               else
                                                                               {
                                                                                   searchTermBuilder.AppendFormat(@"))");
                                                                               }
                                                                           };

                    // A trailing @ searches the local part without a wildcard.
                    if (escapedValue.EndsWithAtCharacter())
                    {
                        var valueCopy = escapedValue.Copy();
                        valueCopy.RemoveEndingAtCharacter();
                        searchTermBuilder.Append(valueCopy);
                        return searchTermBuilder.ToString();
                    }

                    // A full address is split at @: the local part is matched without a wildcard
                    // on its last segment and the domain with one, each group bracketed and both
                    // wrapped in one more pair of brackets.
                    if (escapedValue.ContainsAtCharacter())
                    {
                        prependOpenBracket();
                        prependOpenBracket();
                        var splitValues = escapedValue.SplitByChar('@');
                        processAddressTerm(splitValues[0], false);
                        searchTermBuilder.AppendFormat(@" (({0}:", propertyName.ToString()
                                                                               .ToLower());
                        processAddressTerm(splitValues[1], true);
                        prependOpenBracket();
                        searchTermBuilder.Append(@")");
                        return searchTermBuilder.ToString();
                    }

                    // Without @, a dotted value is treated like a domain side, with a wildcard on
                    // its last segment.
                    if (escapedValue.ContainsDotCharacter())
                    {
                        prependOpenBracket();
                        prependOpenBracket();
                        processAddressTerm(escapedValue, true);
                        return searchTermBuilder.ToString();
                    }

                    // A dashed value without dots is split on dashes, every piece taking a
                    // wildcard and no brackets.
                    if (escapedValue.ContainsDashCharacter())
                    {
                        processAddressTermWithDash(escapedValue);
                        return searchTermBuilder.ToString();
                    }

                    // A plain word is searched as a prefix of the address.
                    searchTermBuilder.AppendFormat(@"{0}*", escapedValue);
                    return searchTermBuilder.ToString();
                }
            }

            // Non-email fields, and address-name fields without a leading @, keep the escaped
            // value unchanged.
            searchTermBuilder.Append(escapedValue);
            return searchTermBuilder.ToString();
        }

        /// <summary>
        /// Matches the property's string form exactly against the attachment-all term.
        /// </summary>
        private static bool IsAttachmentAllProperty(TPropertyName propertyName)
        {
            return (propertyName.ToString() == MessagePropertyTerm.AttachmentAllPropertyTerm);
        }
    }
}
