/*
 * Builds paged, filtered, sorted and relevance-scored Elasticsearch search requests for the index
 * record types, plus terms-aggregation requests, by chaining NEST descriptors. The public entry
 * points first set paging and the target index, then attach a query. The sorted variants then add
 * a sort chosen by the record type's runtime descriptor type. The scored variant wraps a fuzzy
 * match in a function_score query, whose filters are built by separate helpers that skip empty
 * clause lists. Every method returns the descriptor it was given or extended, so calls can be
 * chained fluently.
 */
using Elasticsearch.Net;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Level = jaltaRen.Framework.Common.Logging.Level;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search
{
    /// <summary>
    /// https://www.elastic.co/guide/en/elasticsearch/reference/6.5/search-request-from-size.html
    /// </summary>
    public static class SearchDescriptorExtension
    {
        #region Public Methods

        /// <summary>
        /// Same query as the unsorted GetSearchDescriptor, with no site restriction, followed by
        /// the type-specific sort. A null or empty sortFields list falls back to the record type's
        /// default sort.
        /// </summary>
        public static SearchDescriptor<TIndexRecord> GetSortedSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor,
            string queryString,
            int skip,
            int take,
            string aliasOrIndex,
            IList<ISort> sortFields = null,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            return GetSearchDescriptor(searchDescriptor, queryString, skip, take, aliasOrIndex, orConditions)
                .GetSortedSearchDescriptor(sortFields);
        }

        /// <summary>
        /// Restricts results to one site. The query_string sits in the scored must clause, while
        /// the site key is an exact term in filter context, so it narrows hits without changing
        /// their relevance score.
        /// </summary>
        public static SearchDescriptor<TIndexRecord> GetSortedSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor,
            string queryString,
            Guid siteKey,
            int skip,
            int take,
            string aliasOrIndex,
            IList<ISort> sortFields = null,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            // Without OR conditions the bool query gets no should clause at all, rather than an
            // empty one.
            if (orConditions == null || !orConditions.Any())
            {
                return GetSearchDescriptor(searchDescriptor, skip, take, aliasOrIndex)
                    .Query(q => q.Bool(b => b
                        .Must(must => must
                            .QueryString(qs => qs
                                .Query(queryString)
                                .DefaultOperator(Operator.And)
                                .Lenient()
                            )
                        ).Filter(filter => filter
                            .Term(t => t.SiteKey, siteKey)
                        )
                    )
                ).GetSortedSearchDescriptor(sortFields);
            }

            // At least one of the OR conditions must match, in addition to the query string and
            // the site filter. ToQueryContainerList turns the key/value pairs into the should
            // clauses.
            return GetSearchDescriptor(searchDescriptor, skip, take, aliasOrIndex)
                .Query(q => q.Bool(b => b
                    .Must(must => must
                        .QueryString(qs => qs
                            .Query(queryString)
                            .DefaultOperator(Operator.And)
                            .Lenient()
                        )
                    ).Should(orConditions.ToQueryContainerList<TIndexRecord>().ToArray())
                    .Filter(filter => filter
                        .Term(t => t.SiteKey, siteKey)
                    ).MinimumShouldMatch(1)
                )
            ).GetSortedSearchDescriptor(sortFields);
        }

        /// <summary>
        /// No sort is applied, so hits come back in Elasticsearch's default relevance order.
        /// DefaultOperator(And) makes every bare term required: "red car" means red AND car.
        /// Lenient() ignores format mismatches, such as text run against a numeric field, instead
        /// of failing the request.
        /// </summary>
        public static SearchDescriptor<TIndexRecord> GetSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor,
            string queryString,
            int skip,
            int take,
            string aliasOrIndex,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            if (orConditions == null || !orConditions.Any())
            {
                // With no OR conditions the query string is the whole query, with no bool wrapper.
                return GetSearchDescriptor(searchDescriptor, skip, take, aliasOrIndex)
                    .Query(q => q.QueryString(qs => qs
                        .Query(queryString)
                        .DefaultOperator(Operator.And)
                        .Lenient()
                    )
                );
            }

            // Wraps the query string in a bool must and adds the OR conditions as should clauses
            // with minimum_should_match 1. This is needed because should clauses beside a must are
            // otherwise optional.
            return GetSearchDescriptor(searchDescriptor, skip, take, aliasOrIndex)
                .Query(q => q
                .Bool(b => b
                    .Must(must => must
                        .QueryString(qs => qs.Query(queryString)
                        .DefaultOperator(Operator.And)
                        .Lenient()
                        )
                    )
                    .Should(orConditions.ToQueryContainerList<TIndexRecord>().ToArray())
                    .MinimumShouldMatch(1)
                )
            );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets paging and the target index shared by every search variant. For example, skip 20
        /// and take 10 return hits 21 to 30.
        /// </summary>
        private static SearchDescriptor<TIndexRecord> GetSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor,
            int skip,
            int take,
            string aliasOrIndex) where TIndexRecord : IndexRecordBase
        {
            return searchDescriptor
                .From(skip)
                .Size(take)
                .Index(aliasOrIndex);
        }

        /// <summary>
        /// Picks the sort logic by testing the descriptor's closed generic type. Because
        /// SearchDescriptor&lt;T&gt; is a class, each check matches only when TIndexRecord is
        /// exactly that record type, not a subtype. Each sortField appends one sort entry, in list
        /// order, so earlier entries take precedence.
        /// </summary>
        private static SearchDescriptor<TIndexRecord> GetSortedSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor, IList<ISort> sortFields) where TIndexRecord : IndexRecordBase
        {
            // A null or empty list uses the record type's default sort instead of sending no sort.
            if (sortFields == null || !sortFields.Any())
            {
                return GetSortedSearchDescriptor(searchDescriptor);
            }
            else if (searchDescriptor is SearchDescriptor<MsgRecord>)
            {
                return searchDescriptor
                    .Sort((s) =>
                    {
                        foreach (ISort sortField in sortFields)
                        {
                            PropertyName sortPropertyName;
                            // The sort key name is parsed case-insensitively against the message
                            // property enum. Enum.TryParse also accepts numeric strings that map
                            // to an enum value.
                            if (Enum.TryParse(sortField.SortKey.Name, true, out sortPropertyName))
                            {
                                var sortProperty = sortPropertyName.ToLowerCaseString();
                                // Properties listed in RawSortProperties are sorted on their
                                // ".lower_case_sort" subfield instead of the main field.
                                if (RawSortProperties.MessageSortProperties.Contains(sortPropertyName))
                                {
                                    sortProperty = sortProperty + ".lower_case_sort";
                                }
                                // A missing Order counts as ascending. Ascending puts documents
                                // without the field last, and descending puts them first.
                                if (!sortField.Order.HasValue || sortField.Order.Value == SortOrder.Ascending)
                                {
                                    s = s.Field(f => f
                                    .Field(sortProperty)
                                    .Order(SortOrder.Ascending).MissingLast()
                                    );
                                }
                                else
                                {
                                    s = s.Field(f => f
                                    .Field(sortProperty)
                                    .Order(SortOrder.Descending).MissingFirst()
                                    );
                                }
                            }
                            else
                            {
                                // An unrecognised key name does not fail the request. Each such
                                // entry appends a newest-first DateCreated sort instead.
                                s = s.Descending(f => f.DateCreated);
                            }
                        }
                        return s;
                    });
            }
            else if (searchDescriptor is SearchDescriptor<VoiceRecord>)
            {
                // Same logic as the message branch, but parsed against VoicePropertyName, with the
                // voice list of ".lower_case_sort" properties.
                return searchDescriptor
                    .Sort((s) =>
                    {
                        foreach (ISort sortField in sortFields)
                        {
                            VoicePropertyName sortPropertyName;
                            if (Enum.TryParse(sortField.SortKey.Name, true, out sortPropertyName))
                            {
                                var sortProperty = sortPropertyName.ToLowerCaseString();
                                if (RawSortProperties.VoiceSortProperties.Contains(sortPropertyName))
                                {
                                    sortProperty = sortProperty + ".lower_case_sort";
                                }
                                if (!sortField.Order.HasValue || sortField.Order.Value == SortOrder.Ascending)
                                {
                                    s = s.Field(f => f
                                    .Field(sortProperty)
                                    .Order(SortOrder.Ascending).MissingLast()
                                    );
                                }
                                else
                                {
                                    s = s.Field(f => f
                                    .Field(sortProperty)
                                    .Order(SortOrder.Descending).MissingFirst()
                                    );
                                }
                            }
                            else
                            {
                                s = s.Descending(f => f.DateCreated);
                            }
                        }
                        return s;
                    });
            }
            else if (searchDescriptor is SearchDescriptor<CaseRecord>)
            {
                // Case records sort directly on the field name, with no subfield and no explicit
                // missing-value placement. An unrecognised key appends DateModified descending
                // rather than DateCreated.
                return searchDescriptor
                   .Sort((s) =>
                   {
                       foreach (ISort sortField in sortFields)
                       {
                           CasePropertyName sortPropertyName;
                           if (Enum.TryParse(sortField.SortKey.Name, true, out sortPropertyName))
                           {
                               if (!sortField.Order.HasValue || sortField.Order.Value == SortOrder.Ascending)
                               {
                                   s = s.Ascending(sortPropertyName.ToLowerCaseString());
                               }
                               else
                               {
                                   s = s.Descending(sortPropertyName.ToLowerCaseString());
                               }
                           }
                           else
                           {
                               s = s.Descending(f => f.DateModified);
                           }
                       }
                       return s;
                   });
            }
            else if (searchDescriptor is SearchDescriptor<ContactRecord>)
            {
                // Contacts sort directly on the field name. An unrecognised key appends an
                // ascending sort on the name field.
                return searchDescriptor
                    .Sort((s) =>
                    {
                        foreach (ISort sortField in sortFields)
                        {
                            ContactPropertyName sortPropertyName;
                            if (Enum.TryParse(sortField.SortKey.Name, true, out sortPropertyName))
                            {
                                if (!sortField.Order.HasValue || sortField.Order.Value == SortOrder.Ascending)
                                {
                                    s = s.Ascending(sortPropertyName.ToLowerCaseString());
                                }
                                else
                                {
                                    s = s.Descending(sortPropertyName.ToLowerCaseString());
                                }
                            }
                            else
                            {
                                s = s.Ascending(ContactPropertyName.Name.ToLowerCaseString());
                            }
                        }
                        return s;
                    });
            }
            else if (searchDescriptor is SearchDescriptor<ReplyTemplateRecord>)
            {
                // Reply templates use the ".lower_case_sort" subfield logic like messages, but
                // fall back to DateModified descending.
                return searchDescriptor
                    .Sort((s) =>
                    {
                        foreach (ISort sortField in sortFields)
                        {
                            ReplyTemplatePropertyName sortPropertyName;
                            if (Enum.TryParse(sortField.SortKey.Name, true, out sortPropertyName))
                            {
                                var sortProperty = sortPropertyName.ToLowerCaseString();
                                if (RawSortProperties.ReplyTemplateSortProperties.Contains(sortPropertyName))
                                {
                                    sortProperty = sortProperty + ".lower_case_sort";
                                }
                                if (!sortField.Order.HasValue || sortField.Order.Value == SortOrder.Ascending)
                                {
                                    s = s.Field(f => f
                                    .Field(sortProperty)
                                    .Order(SortOrder.Ascending).MissingLast()
                                    );
                                }
                                else
                                {
                                    s = s.Field(f => f
                                    .Field(sortProperty)
                                    .Order(SortOrder.Descending).MissingFirst()
                                    );
                                }
                            }
                            else
                            {
                                s = s.Descending(f => f.DateModified);
                            }
                        }
                        return s;
                    });
            }
            else
            {
                // Any other record type logs an error and gets the default sort, so the request
                // still carries a sort.
                Logger.Log(Level.Error, "GetSortedSearchDescriptor invoked for a record type that is not fully implemented!");
                return GetSortedSearchDescriptor(searchDescriptor);
            }
        }

        /// <summary>
        /// Default sorts: contacts by name ascending, cases by DateModified descending, and every
        /// other type by DateCreated descending.
        /// </summary>
        private static SearchDescriptor<TIndexRecord> GetSortedSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor) where TIndexRecord : IndexRecordBase
        {
            if (searchDescriptor is SearchDescriptor<ContactRecord>)
            {
                return searchDescriptor
                       .Sort((s) => s
                       .Ascending(ContactPropertyName.Name.ToLowerCaseString())
                       );
            }
            else if (searchDescriptor is SearchDescriptor<CaseRecord>)
            {
                return searchDescriptor
                       .Sort((s) => s
                       .Descending(f => f.DateModified)
                       );
            }
            else
            {
                return searchDescriptor
                       .Sort((s) => s
                       .Descending(f => f.DateCreated)
                       );
            }
        }

        /// <summary>
        /// No sort is set here, so hits are ordered by the function_score result built below.
        /// Paging and the index are applied before the query, like the other variants.
        /// </summary>
        public static SearchDescriptor<TIndexRecord> GetScoreSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor,
            string queryString,
            bool filterOnCustomerText,
            Guid siteKey,
            string caseIdToExclude,
            int skip,
            int take,
            string aliasOrIndex,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            return GetSearchDescriptor(searchDescriptor, skip, take, aliasOrIndex)
                .Query(q => q
                    .FunctionScore(fs => fs
                        .GetFunctionScoreQueryDescriptor(queryString, filterOnCustomerText, siteKey, caseIdToExclude, orConditions)));
        }



        /// <summary>
        /// Scores hits by combining the text match with four functions. suggestable is used as a
        /// raw multiplier, defaulting to 1 when absent. likes and reuses are dampened with log2p,
        /// and creation date decays on a Gauss curve. Offset, scale, decay, factors, max boost and
        /// min score all come from Settings.Default.
        /// </summary>
        private static FunctionScoreQueryDescriptor<TIndexRecord> GetFunctionScoreQueryDescriptor<TIndexRecord>(
            this FunctionScoreQueryDescriptor<TIndexRecord> functionScoreQueryDescriptor,
            string queryString,
            bool filterOnCustomerText,
            Guid siteKey,
            string caseIdToExclude,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            // ScoreMode Multiply multiplies the four function results together. MaxBoost caps that
            // product, and BoostMode Multiply multiplies it into the query score. A suggestable
            // value of 0 therefore zeroes the whole score. For likes absent, Missing(0) gives
            // log10(2 + factor*0) ≈ 0.301, and times weight 3.3333 that is ≈ 1.0. With no origin
            // set on the date function, the decay is measured from now. MinScore drops hits below
            // the threshold.
            return functionScoreQueryDescriptor
                .Query(q => q
                    .Bool(b => b
                        .GetFunctionScoreBoolQueryDescriptor(queryString, filterOnCustomerText, siteKey, caseIdToExclude, orConditions)))
                .Functions(f => f
                    .FieldValueFactor(fvfl => fvfl
                        .Field("suggestable")
                        .Modifier(FieldValueFactorModifier.None)
                        .Missing(1)
                    )
                    .FieldValueFactor(fvfl => fvfl
                        .Field("likes")
                        .Weight(3.3333)
                        .Factor(Settings.Default.LikesFactor)
                        .Modifier(FieldValueFactorModifier.Log2P)
                        .Missing(0.0)
                    )
                    .FieldValueFactor(fvfl => fvfl
                        .Field("reuses")
                        .Weight(3.3333)
                        .Factor(Settings.Default.ReusesFactor)
                        .Modifier(FieldValueFactorModifier.Log2P)
                        .Missing(0.0)
                    )
                    .GaussDate(gd => gd
                        .Field(gdf => gdf.DateCreated)
                        .Offset($"{Settings.Default.ScoreDecayOffsetInDays}d")
                        .Scale($"{Settings.Default.ScoreDecayScaleInDays}d")
                        .Decay(Settings.Default.ScoreDecayAtOffsetPlusScale)
                    )
                )
                .ScoreMode(FunctionScoreMode.Multiply)
                .MaxBoost(Settings.Default.MaxPopularityBoost)
                .BoostMode(FunctionBoostMode.Multiply)
                .MinScore(Settings.Default.MinScore);
        }

        /// <summary>
        /// Chooses the text field to match by record type. For messages, filterOnCustomerText
        /// selects customertext over bodytext, and the filter helper below makes the
        /// customertext-exists check agree with that choice.
        /// </summary>
        public static BoolQueryDescriptor<TIndexRecord> GetFunctionScoreBoolQueryDescriptor<TIndexRecord>(
            this BoolQueryDescriptor<TIndexRecord> boolQueryDescriptor,
            string queryString,
            bool filterOnCustomerText,
            Guid siteKey,
            string caseIdToExclude,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            // An empty fieldName means the record type has no scoring field defined.
            var fieldName = typeof(TIndexRecord) == typeof(MsgRecord) ? filterOnCustomerText ? "customertext" : "bodytext"
                : typeof(TIndexRecord) == typeof(CaseRecord) ? "usernotes.customertext"
                : typeof(TIndexRecord) == typeof(ReplyTemplateRecord) ? "customertext"
                : string.Empty;
            // Unsupported types log a warning and get the bool descriptor back with no clause
            // added, not even the site filter.
            if (fieldName == string.Empty)
            {
                Logger.Log(Level.Warning, "Unsupported record type detected during scoring: {0}", typeof(TIndexRecord).ToString());
                return boolQueryDescriptor;
            }

            // Fuzziness AUTO allows edits scaled to term length, while PrefixLength(1) requires
            // the first character to be exact. For example, "invoce" can match "invoice", but
            // "nvoice" cannot. The filters are placed in a nested bool inside filter context, so
            // they do not affect the score.
            return boolQueryDescriptor
                    .Must(m => m
                        .Match(ma => ma
                            .Field(fieldName)
                            .Query(queryString)
                            .Fuzziness(Fuzziness.Auto)
                            .PrefixLength(1)
                        )
                    ).Filter(f => f
                        .Bool(b => b
                        .GetFunctionScoreFilterBoolQueryDescriptor(filterOnCustomerText, siteKey, caseIdToExclude, orConditions)
                    ));
        }

        /// <summary>
        /// Collects must and must_not filter lambdas by record type, adds the site filter, then
        /// appends each non-empty list plus the OR conditions. Types other than messages and cases
        /// get only the site filter and the OR conditions.
        /// </summary>
        public static BoolQueryDescriptor<TIndexRecord> GetFunctionScoreFilterBoolQueryDescriptor<TIndexRecord>(
            this BoolQueryDescriptor<TIndexRecord> boolQueryDescriptor,
            bool filterOnCustomerText,
            Guid siteKey,
            string caseIdToExclude,
            List<KeyValuePair<string, string>> orConditions = null) where TIndexRecord : IndexRecordBase
        {
            // The filters are kept as lambdas so they can be handed to Must and MustNot in one
            // call each.
            var mustFilters = new List<Func<QueryContainerDescriptor<TIndexRecord>, QueryContainer>>();
            var mustNotFilters = new List<Func<QueryContainerDescriptor<TIndexRecord>, QueryContainer>>();

            // Only messages in the "handled" folder are eligible. The customertext existence check
            // follows filterOnCustomerText, so the field matched above is present on every hit, or
            // customertext is absent when bodytext is used.
            if (typeof(TIndexRecord) == typeof(MsgRecord))
            {
                // Must only be handled
                mustFilters.Add(f => f.Term(t => t.Field("folder").Value("handled")));

                // Either exists or doesn't exist depending on preference
                if (filterOnCustomerText)
                {
                    mustFilters.Add(f => f.QueryString(qs => qs
                        .Query("_exists_:customertext")
                    ));
                }
                else
                {
                    mustFilters.Add(f => f.QueryString(qs => qs
                        .Query("!_exists_:customertext")
                    ));
                }

                // For messages, the excluded case is matched on the message's "case" field. For
                // cases it is matched on the document _id.
                if (!string.IsNullOrEmpty(caseIdToExclude))
                {
                    mustNotFilters.Add(f => f.Term(t => t
                        .Field("case")
                        .Value(caseIdToExclude)
                    ));
                }
            }
            else if (typeof(TIndexRecord) == typeof(CaseRecord))
            {
                if (!string.IsNullOrEmpty(caseIdToExclude))
                {
                    mustNotFilters.Add(f => f.Term(t => t
                        .Field("_id")
                        .Value(caseIdToExclude)
                    ));
                }
            }

            // Add Site key filter, if present
            if (siteKey != Guid.Empty)
            {
                // A site key equal to Guid.Empty adds no site restriction.
                mustFilters.Add(f => f
                    .Term(t => t.SiteKey, siteKey)
                );
            }

            // Each append helper returns the descriptor unchanged when its input is null or empty,
            // so only clauses with content are added.
            return boolQueryDescriptor
                .AppendMustFiltersIfAny(mustFilters)
                .AppendMustNotFiltersIfAny(mustNotFilters)
                .AppendShouldFiltersIfAny(orConditions);
        }

        /// <summary>
        /// Adds all collected filters as a single must clause. Nothing is added for a null or empty
        /// list.
        /// </summary>
        private static BoolQueryDescriptor<TIndexRecord> AppendMustFiltersIfAny<TIndexRecord>(
            this BoolQueryDescriptor<TIndexRecord> boolQueryDescriptor,
            List<Func<QueryContainerDescriptor<TIndexRecord>, QueryContainer>> mustFilters) where TIndexRecord : IndexRecordBase
        {
            if (mustFilters == null || !mustFilters.Any())
            {
                return boolQueryDescriptor;
            }
            return boolQueryDescriptor
                    .Must(mustFilters);
        }

        /// <summary>
        /// Adds the exclusions as one must_not clause, only when there are any.
        /// </summary>
        private static BoolQueryDescriptor<TIndexRecord> AppendMustNotFiltersIfAny<TIndexRecord>(
            this BoolQueryDescriptor<TIndexRecord> boolQueryDescriptor,
            List<Func<QueryContainerDescriptor<TIndexRecord>, QueryContainer>> mustNotFilters) where TIndexRecord : IndexRecordBase
        {
            if (mustNotFilters == null || !mustNotFilters.Any())
            {
                return boolQueryDescriptor;
            }

            return boolQueryDescriptor
                    .MustNot(mustNotFilters);
        }

        /// <summary>
        /// In this filter bool, minimum_should_match 1 requires at least one OR condition to hold.
        /// </summary>
        private static BoolQueryDescriptor<TIndexRecord> AppendShouldFiltersIfAny<TIndexRecord>(
            this BoolQueryDescriptor<TIndexRecord> boolQueryDescriptor, List<KeyValuePair<string, string>> orConditions) where TIndexRecord : IndexRecordBase
        {
            if (orConditions == null || !orConditions.Any())
            {
                return boolQueryDescriptor;
            }

            return boolQueryDescriptor
                    .Should(orConditions.ToQueryContainerList<TIndexRecord>().ToArray())
                    .MinimumShouldMatch(1);
        }

        #endregion

        #region Aggregation

        /// <summary>
        /// Returns no hits (Size 0), only a terms aggregation over keyField with at most 10000
        /// buckets, using global ordinals. No query is set, so the whole index is aggregated unless
        /// searchTerms narrows it.
        /// </summary>
        public static SearchDescriptor<TIndexRecord> GetSortedAggregationSearchDescriptor<TIndexRecord>(
            this SearchDescriptor<TIndexRecord> searchDescriptor,
            string keyField,
            string aliasOrIndex,
            string searchTerms,
            ISort sortField) where TIndexRecord : IndexRecordBase
        {
            // Without search terms, the terms aggregation sits at the top level under the name
            // "my_agg".
            if (string.IsNullOrWhiteSpace(searchTerms))
            {
                return searchDescriptor
                    .Index(aliasOrIndex)
                    .Size(0)
                    .Aggregations(a => a
                        .Terms("my_agg", st => st
                            .Field(keyField)
                            .Size(10000)
                            .GetSortedTermsAggregationDescriptor(sortField)
                            .ExecutionHint(TermsAggregationExecutionHint.GlobalOrdinals)
                        )
                    );
            }

            // With search terms, a filter aggregation named "my_agg" wraps a terms aggregation
            // also named "my_agg". Readers of the response must look one level deeper than in the
            // unfiltered case.
            return searchDescriptor
                .Index(aliasOrIndex)
                .Size(0)
                .Aggregations(a => a
                    .Filter("my_agg", f => f
                        .GetFilterAggregationDescriptor(searchTerms)
                        .Aggregations(b => b
                            .Terms("my_agg", st => st
                                .Field(keyField)
                                .Size(10000)
                                .GetSortedTermsAggregationDescriptor(sortField)
                                .ExecutionHint(TermsAggregationExecutionHint.GlobalOrdinals)
                            )
                        )
                    )
                );
        }

        /// <summary>
        /// Bucket order accepts only the "_key" and "_count" sort names. A null sortField or any
        /// other name orders buckets by key ascending.
        /// </summary>
        private static TermsAggregationDescriptor<TIndexRecord> GetSortedTermsAggregationDescriptor<TIndexRecord>(
            this TermsAggregationDescriptor<TIndexRecord> termsAggregationDescriptor,
            ISort sortField) where TIndexRecord : IndexRecordBase
        {
            if (sortField == null || !(sortField.SortKey.Name == "_key" || sortField.SortKey.Name == "_count"))
            {
                return termsAggregationDescriptor
                    .Order(o => o
                        .Ascending("_key")
                    );
            }
            else
            {
                return termsAggregationDescriptor
                    .Order(o =>
                    {
                        // A missing Order counts as ascending. For example, "_count" with
                        // Descending lists the largest buckets first.
                        if (sortField.Order.HasValue && sortField.Order.Value != SortOrder.Ascending)
                        {
                            return o.Descending(sortField.SortKey.Name);
                        }
                        else
                        {
                            return o.Ascending(sortField.SortKey.Name);
                        }
                    });
            }
        }

        /// <summary>
        /// Uses the same query_string settings as the search queries, with all terms required and
        /// lenient parsing, so only matching documents feed the inner terms buckets.
        /// </summary>
        private static FilterAggregationDescriptor<TIndexRecord> GetFilterAggregationDescriptor<TIndexRecord>(
            this FilterAggregationDescriptor<TIndexRecord> filterAggregationDescriptor,
            string searchTerms) where TIndexRecord : IndexRecordBase
        {
            return filterAggregationDescriptor
                .Filter(filter => filter
                    .QueryString(qs => qs
                        .Query(searchTerms)
                        .DefaultOperator(Operator.And)
                        .Lenient()
                    )
                );
        }

        #endregion
    }
}
