/*
 * Turns a parsed SQL query into the parts of a Google Analytics style request: a filter string,
 * dimension and metric lists, start and end dates and a sort order, each exposed as an extra
 * column name through GetColumnNames. FormatValue asks BuildAnalyticsValue for the part named by
 * the column and falls back to the base SqlFragmentBuilder when that gives nothing. Most parts
 * combine the query's WHERE condition with a defaultFilter setting parsed by ParseCondition. The
 * query's own values win for dimensions and dates, and default filter terms are dropped for
 * columns the query already filters. Whether a column is a dimension comes from the
 * other:dimension flag in state.matchedRows. hasDimensions, filteredColumns and the selected
 * dimension and metric lists persist across calls, so the order in which columns are formatted
 * changes the output.
 */
using System;
using System.Windows.Forms;

namespace SqlFunctions
{
	internal class AnalyticsQueryBuilder : SqlFragmentBuilder
	{
		/// <summary>
		/// Becomes true once any dimension is found in the select list, the query's WHERE clause or
		/// defaultFilter; nothing here sets it back to false. While it is false, the
		/// AnalyticsDimensionsWhere value is null.
		/// </summary>
		private bool hasDimensions;
		/// <summary>
		/// Lowercased column names from state.matchedRows, each passed to Ji with its
		/// other:dimension flag parsed with default false; filled by LoadDimensionColumns.
		/// </summary>
		private EntryMap<string, bool> dimensionColumns;
		/// <summary>
		/// Lowercased columns that already received a filter term; default filter terms on these
		/// columns are skipped. Nothing here clears it.
		/// </summary>
		private TypedList<string> filteredColumns;
		/// <summary>
		/// Lowercased dimension columns taken from the select list, so that a dimensions comparison
		/// in WHERE does not list them a second time.
		/// </summary>
		private TypedList<string> selectedDimensions;
		/// <summary>
		/// Lowercased metric columns taken from the select list, so that a metrics comparison in
		/// WHERE does not list them a second time.
		/// </summary>
		private TypedList<string> selectedMetrics;

		public AnalyticsQueryBuilder() : base()
		{
			this.hasDimensions = false;

			dimensionColumns = new EntryMap<string, bool>();
			filteredColumns = new TypedList<string>();
			selectedDimensions = new TypedList<string>();
			selectedMetrics = new TypedList<string>();
		}

		/// <summary>
		/// Adds the seven Analytics column names to the base list, so callers can ask FormatValue
		/// for each request part.
		/// </summary>
		public override ItemList<string> GetColumnNames()
		{
			ItemList<string> names = base.GetColumnNames();
			names.Add(AnalyticsFilter);
			names.Add(AnalyticsDimensionsSelectCols);
			names.Add(AnalyticsDimensionsWhere);
			names.Add(AnalyticsMetrics);
			names.Add(AnalyticsStartDate);
			names.Add(AnalyticsEndDate);
			names.Add(AnalyticsOrderBy);
			return names;
		}

		/// <summary>
		/// A null or empty Analytics value falls through to the base formatter, with one exception
		/// handled below.
		/// </summary>
		public override string FormatValue(string name, QueryState state)
		{
			string value = this.BuildAnalyticsValue(name, state);
			if (value != null && value.Length > 0)
			{
				return value;
			}
			else
			{
			  // Only AnalyticsDimensionsWhere, while no dimension has been found, returns null;
			  // every other empty result goes to base.FormatValue.
			  if (hasDimensions || !StringUtil.Jc(name, AnalyticsDimensionsWhere))
			  {
				return base.FormatValue(name, state);
			  }
			  else
			  {
				return null;
			  }
			}
		}

		/// <summary>
		/// Builds the value for one Analytics column name and returns "" for any other name. Each
		/// branch reads the query's condition through state.Source.Z().adb.
		/// </summary>
		private string BuildAnalyticsValue(string name, QueryState state)
		{
			if (StringUtil.Jc(name, AnalyticsFilter))
			{
				TextBuilder filter = new TextBuilder();
				TextBuilder defaultFilter = new TextBuilder();
				// The query's filter is built first, so filteredColumns holds its columns before
				// the default filter runs with isDefault true. Swapping the two calls would let
				// default terms through for columns the query also filters.
				if (state.Source != null && state.Source.Z() != null)
				{
					// LoadDimensionColumns must run before AppendFilter, which chooses dimension
					// or metric operators from dimensionColumns.
					this.LoadDimensionColumns(state);
					this.AppendFilter(state.Source.Z().adb, filter, state.parameters, false);
				}
				// parameters is null for the default filter, so a parameter token in defaultFilter
				// keeps its token text.
				string filterDefault = state.settings.i("defaultFilter");
				if (!CoreHelpers.IsNullOrEmpty(filterDefault))
				{
					// When state.Source or its Z() is null, LoadDimensionColumns is not called
					// here. Every default filter column then counts as a dimension, unless an
					// earlier call loaded the map.
					this.AppendFilter(this.ParseCondition(filterDefault).Z().adb, defaultFilter, null, true);
				}
				string filterText = filter.ToString();
				string defaultFilterText = defaultFilter.ToString();
				// A trailing ';' or ',' can remain when the right side of an AND or OR is a
				// comparison that AppendFilter skips, such as a dimensions comparison. It is cut
				// before the two parts are joined.
				if (filterText.Length > 0 && (filterText.EndsWith(";") || filterText.EndsWith(",")))
				{
					filterText = StringUtil.H(filterText, 0, filterText.Length - 1);
				}
				if (defaultFilterText.Length > 0 && (defaultFilterText.EndsWith(";") || defaultFilterText.EndsWith(",")))
				{
					defaultFilterText = StringUtil.H(defaultFilterText, 0, defaultFilterText.Length - 1);
				}
				// Joined with ";" only when both sides have text, so an empty side leaves no
				// separator.
				return (filterText.Length > 0 && defaultFilterText.Length > 0) ? string.Concat(filterText, ";", defaultFilterText) : string.Concat(filterText, defaultFilterText);
			}
			else
			{
				if (StringUtil.Jc(name, AnalyticsDimensionsWhere))
				{
					TextBuilder dimensions = new TextBuilder();
					TextBuilder defaultDimensions = new TextBuilder();
					// Only comparisons on the dimensions column are gathered, first from
					// defaultFilter and then from the query.
					string whereDefault = state.settings.i("defaultFilter");
					if (!CoreHelpers.IsNullOrEmpty(whereDefault))
					{
						AppendValues(this.ParseCondition(whereDefault).Z().adb, defaultDimensions, null, "dimensions");
						if (defaultDimensions.JH() > 0)
						{
							this.hasDimensions = true;
						}
					}
					this.LoadDimensionColumns(state);
					if (state.Source != null && state.Source.Z() != null)
					{
						AppendValues(state.Source.Z().adb, dimensions, state.parameters, "dimensions");
					}
					// The query's list is used when dimensions.JH() is positive, otherwise the
					// default's. With no dimension found anywhere the result is null, and
					// FormatValue passes that null on.
					return (this.hasDimensions) ? ((dimensions.JH() > 0) ? dimensions.ToString() : defaultDimensions.ToString()) : null;
				}
				else
				{
					if (StringUtil.Jc(name, AnalyticsDimensionsSelectCols))
					{
						TextBuilder dimensions = new TextBuilder();
						this.LoadDimensionColumns(state);
						// Walks the selected columns in select-list order and keeps those whose
						// dimensionColumns flag is true. A selected column absent from
						// state.matchedRows is left out.
						ItemList<SqlArgument> selectedColumns = state.Source.aeo.acy;
						EntryEnumerator<SqlArgument> selectEnumerator = selectedColumns.JX();
						try
						{
							while (selectEnumerator.MoveNext())
							{
								SqlArgument column = selectEnumerator.Current;
								string columnName = column.Name.ToLower();
								if (dimensionColumns.ContainsKey(columnName))
								{
									if (dimensionColumns.JY(columnName))
									{
										if (dimensions.JH() > 0)
										{
											dimensions.JY(",");
										}
										// Recording the column here lets a later
										// AnalyticsDimensionsWhere call leave it out of the
										// dimensions comparison items.
										selectedDimensions.Add(columnName);
										dimensions.JY(columnName);
										this.hasDimensions = true;
									}
								}
							}
						}
						finally
						{
							if (selectEnumerator != null)
							{
								((IDisposable) selectEnumerator).Dispose();
							}
						}
						// Gives "" when another branch already set hasDimensions but no selected
						// column is a dimension, and null when no dimension was ever found.
						// FormatValue sends both cases to the base formatter.
						return (this.hasDimensions) ? ((dimensions.JH() > 0) ? dimensions.ToString() : "") : null;
					}
					else
					{
						if (StringUtil.Jc(name, AnalyticsMetrics))
						{
							TextBuilder metrics = new TextBuilder();
							// Rebuilt from state.matchedRows on every call, unlike
							// dimensionColumns. A column with no other:dimension value counts as a
							// metric.
							EntryMap<string, bool> metricColumns = new EntryMap<string, bool>();
							EntryEnumerator<ColumnInfo2> columnEnumerator = state.matchedRows.JX();
							try
							{
								while (columnEnumerator.MoveNext())
								{
									ColumnInfo2 columnInfo = columnEnumerator.Current;
									// The flag is inverted here: a column counts as a metric
									// unless marked as a dimension, and a missing marker defaults
									// to not a dimension (false), so unmarked columns are metrics.
									metricColumns.Ji(columnInfo.lZ("columnname").ToLower(), !CoreHelpers.ParseBoolOrDefault(columnInfo.lZ("other:dimension"), false));
								}
							}
							finally
							{
								if (columnEnumerator != null)
								{
									((IDisposable) columnEnumerator).Dispose();
								}
							}
							// Selected metric columns come first, in select-list order. Then come
							// metrics from the query's metrics comparison that are not already
							// selected. E.g. SELECT sessions, users with a metrics comparison
							// whose value is users,pageviews gives sessions,users,pageviews,
							// provided both selected columns are unflagged in state.matchedRows.
							ItemList<SqlArgument> selectedColumns = state.Source.aeo.acy;
							EntryEnumerator<SqlArgument> selectEnumerator = selectedColumns.JX();
							try
							{
								while (selectEnumerator.MoveNext())
								{
									SqlArgument column = selectEnumerator.Current;
									string columnName = column.Name.ToLower();
									if (metricColumns.ContainsKey(columnName))
									{
										if (metricColumns.JY(columnName))
										{
											if (metrics.JH() > 0)
											{
												metrics.JY(",");
											}
											selectedMetrics.Add(columnName);
											metrics.JY(columnName);
										}
									}
								}
							}
							finally
							{
								if (selectEnumerator != null)
								{
									((IDisposable) selectEnumerator).Dispose();
								}
							}
							if (state.Source.Z() != null)
							{
								// defaultFilter is not consulted for metrics; only the query's
								// condition adds to the list.
								AppendValues(state.Source.Z().adb, metrics, state.parameters, "metrics");
							}
							// Returns a string even when it is empty; FormatValue then uses the
							// base formatter.
							return metrics.ToString();
						}
						else
						{
							if (StringUtil.Jc(name, AnalyticsStartDate) || StringUtil.Jc(name, AnalyticsEndDate))
							{
								// One branch serves both dates. dateField picks which comparison
								// column AppendValues collects, and any operator other than = on
								// that column throws there.
								string dateField = StringUtil.Jc(name, AnalyticsStartDate) ? "startdate" : "enddate";
								TextBuilder date = new TextBuilder();
								TextBuilder defaultDate = new TextBuilder();
								string dateDefault = state.settings.i("defaultFilter");
								if (!CoreHelpers.IsNullOrEmpty(dateDefault))
								{
									AppendValues(this.ParseCondition(dateDefault).Z().adb, defaultDate, null, dateField);
								}
								if (state.Source != null && state.Source.Z() != null)
								{
									AppendValues(state.Source.Z().adb, date, state.parameters, dateField);
								}
								string dateText = date.ToString();
								string defaultDateText = defaultDate.ToString();
								if (dateText.Length > 0 && dateText.EndsWith(","))
								{
									dateText = StringUtil.H(dateText, 0, dateText.Length - 1);
								}
								if (defaultDateText.Length > 0 && defaultDateText.EndsWith(","))
								{
									defaultDateText = StringUtil.H(defaultDateText, 0, defaultDateText.Length - 1);
								}
								// The query's date wins, and the defaultFilter date is used only
								// when the query gives none. E.g. a default startdate with a query
								// that sets only enddate keeps the default start.
								return (dateText.Length > 0) ? dateText : defaultDateText;
							}
							else
							{
								if (StringUtil.Jc(name, AnalyticsOrderBy))
								{
									TextBuilder sort = new TextBuilder();
									// The base value for "orderby" is split on commas and each
									// item on spaces. E.g. "sessions DESC, date" becomes
									// "-ga:sessions,ga:date".
									string[] orderItems = CoreHelpers.SplitAndTrim(base.FormatValue("orderby", state), true, ",");
									foreach (string orderItem in orderItems)
									{
										string[] parts = CoreHelpers.SplitAndTrim(orderItem, true, " ");
										if (sort.JH() > 0)
										{
											sort.JY(",");
										}
										// Each item is "column [direction]"; an item with no
										// direction sorts ascending. Any direction
										// other than ASC sorts descending, e.g. "sessions DESC"
										// becomes "-ga:sessions".
										sort.JY((parts.Length < 2 || parts[1].Trim().ToUpper().Equals("ASC")) ? ("ga:" + parts[0]) : ("-ga:" + parts[0]));
									}
									return sort.ToString();
								}
								else
								{
									// Any other name yields "", which sends FormatValue to the
									// base formatter.
									return "";
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks a condition tree into filter text. AND joins with ',' and OR with ';'. Each
		/// comparison becomes "ga:" plus column, operator and value. With isDefault true, a
		/// comparison on a column already in filteredColumns adds nothing.
		/// </summary>
		private void AppendFilter(SqlCondition condition, TextBuilder builder, ItemList<NamedValue> parameters, bool isDefault)
		{
			if (condition == null)
			{
				return;
			}

			if (condition is LogicalCondition)
			{
				LogicalCondition logical = (LogicalCondition) condition;

				// A connector other than OR or AND leaves the separator empty.
				string separator = "";
				switch (logical.Operator)
				{
					case ConnectorKind.OR:
						separator = ";";
						break;
					case ConnectorKind.AND:
						separator = ",";
						break;
				}

				// A separator goes in front of each side only when text is already present and
				// does not end in ',' or ';', so a side that adds nothing never produces a doubled
				// separator. E.g. country compared with FR AND sessions > 10, with sessions
				// flagged as not a dimension, gives ga:country==FR,ga:sessions>10.
				if (builder.JH() > 0 && !(builder.ToString().EndsWith(",") || (builder.ToString().EndsWith(";"))))
				{
					builder.JY(separator);
				}
				this.AppendFilter(logical.Left, builder, parameters, isDefault);
				if (builder.JH() > 0 && !(builder.ToString().EndsWith(",") || (builder.ToString().EndsWith(";"))))
				{
					builder.JY(separator);
				}
				this.AppendFilter(logical.Right, builder, parameters, isDefault);
			}
			else
			{
				ComparisonCondition comparison = (ComparisonCondition) condition;
				string op = comparison.Operator.ToUpper();
				string column = comparison.LeftToken.aer;
				string value = comparison.RightToken.aer.ToString();

				// When RightToken.E() holds and parameters were passed, a found NamedValue with a
				// non-null Value replaces the token text; otherwise the token text stays.
				if (comparison.RightToken.E() && parameters != null)
				{
					object parameter = DataTypeHelper.FindParameter(parameters, comparison.RightToken.aer);
					if (parameter != null && ((NamedValue) parameter).Value != null)
					{
						value = ((NamedValue) parameter).Value.ToString();
					}
				}

				// These five columns give no term and no separator here. dimensions, metrics and
				// the two dates are read by AppendValues in other branches.
				if (StringUtil.Jc(column, "dimensions") || StringUtil.Jc(column, "metrics") || StringUtil.Jc(column, "startdate") || StringUtil.Jc(column, "enddate") || StringUtil.Jc(column, "segments"))
				{
					return;
				}

				string gaOperator = "";

				// A column missing from dimensionColumns counts as a dimension, so a range
				// operator on it throws the Dimensions error. Only a false other:dimension flag
				// allows <, >, <= and >=.
				bool isDimension = true;
				if (dimensionColumns.ContainsKey(column.ToLower()))
				{
					isDimension = dimensionColumns.JY(column.ToLower());
				}

				if (isDimension)
				{
					if (op.Equals("="))
					{
						gaOperator = "==";
					}
					else if (op.Equals("<>") || op.Equals("!="))
					{
						gaOperator = "!=";
					}
					else if (op.Equals("LIKE"))
					{
						// %abc% gives =@abc, %abc gives =~abc$, abc% gives =~^abc, and abc without
						// % gives ==abc. The % signs are removed after the anchor is added.
						if (value.StartsWith("%") && value.EndsWith("%"))
						{
							gaOperator = "=@";
						}
						else if (value.StartsWith("%"))
						{
							gaOperator = "=~";
							value = value + "$";
						}
						else if (value.EndsWith("%"))
						{
							gaOperator = "=~";
							value = "^" + value;
						}
						else
						{
							gaOperator = "==";
						}
						value = value.Replace("%", "");
					}
					else if (op.Equals("NOT LIKE"))
					{
						// Mirrors LIKE, using !@, !~ and != in place of =@, =~ and ==.
						if (value.StartsWith("%") && value.EndsWith("%"))
						{
							gaOperator = "!@";
						}
						else if (value.StartsWith("%"))
						{
							gaOperator = "!~";
							value = value + "$";
						}
						else if (value.EndsWith("%"))
						{
							gaOperator = "!~";
							value = "^" + value;
						}
						else
						{
							gaOperator = "!=";
						}
						value = value.Replace("%", "");
					}
					else if (op.Equals(">=") || op.Equals("<=") || op.Equals("<") || op.Equals(">"))
					{
						throw ErrorMessages.CreateException("QueryItemImplException", "The operator '{0}' is not supported for Dimensions.", op);
					}
					else
					{
						throw ErrorMessages.CreateException("QueryItemImplException", "Unrecognized operator in WHERE clause: '{0}'.", op);
					}
				}
				else
				{
					if (op.Equals("="))
					{
						gaOperator = "==";
					}
					else if (op.Equals("<>") || op.Equals("!="))
					{
						gaOperator = "!=";
					}
					else if (op.Equals(">="))
					{
						gaOperator = ">=";
					}
					else if (op.Equals("<="))
					{
						gaOperator = "<=";
					}
					else if (op.Equals("<"))
					{
						gaOperator = "<";
					}
					else if (op.Equals(">"))
					{
						gaOperator = ">";
					}
					else if (op.Equals("LIKE") || op.Equals("NOT LIKE"))
					{
						throw ErrorMessages.CreateException("QueryItemImplException", "The operator '{0}' is not supported for Metrics.", op);
					}
					else
					{
						throw new ScriptException("QueryItemImplException", "Unrecognised operator in WHERE clause: '" + op + "'.");
					}
				}

				// Backslashes are doubled before ',' and ';' get their escape, so the backslashes
				// added for those are not doubled in turn. E.g. the value a,b;c becomes a\,b\;c.
				value = value.Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;");

				// Dropping a default term here lets the query's condition override the default for
				// the same column. The check comes after operator validation, so an unsupported
				// operator in defaultFilter still throws.
				if (isDefault && filteredColumns.Contains(column.ToLower()))
				{
					return;
				}
				builder.JY("ga:" + column + gaOperator + value);
				// Recorded only for terms actually added, so every column the query filters is
				// known before the default filter is processed.
				filteredColumns.Add(column.ToLower());
			}
		}

		/// <summary>
		/// Collects values from comparisons on one field (dimensions, metrics, startdate or
		/// enddate) into a comma list. AND and OR both join with ','. Comparisons on other columns
		/// add nothing, but parameter lookup still runs for them.
		/// </summary>
		private void AppendValues(SqlCondition condition, TextBuilder builder, ItemList<NamedValue> parameters, string field)
		{
			if (condition == null)
			{
				return;
			}

			if (condition is LogicalCondition)
			{
				LogicalCondition logical = (LogicalCondition) condition;

				string separator = "";
				switch (logical.Operator)
				{
					case ConnectorKind.OR:
						separator = ",";
						break;
					case ConnectorKind.AND:
						separator = ",";
						break;
				}

				if (builder.JH() > 0 && !builder.ToString().EndsWith(","))
				{
					builder.JY(separator);
				}
				AppendValues(logical.Left, builder, parameters, field);
				if (builder.JH() > 0 && !builder.ToString().EndsWith(","))
				{
					builder.JY(separator);
				}
				AppendValues(logical.Right, builder, parameters, field);
			}
			else
			{
				ComparisonCondition comparison = (ComparisonCondition) condition;
				string column = comparison.LeftToken.aer;
				string value = comparison.RightToken.aer.ToString();

				if (comparison.RightToken.E() && parameters != null)
				{
					object parameter = DataTypeHelper.FindParameter(parameters, comparison.RightToken.aer);
					if (parameter != null && ((NamedValue) parameter).Value != null)
					{
						value = ((NamedValue) parameter).Value.ToString();
					}
				}
				if (StringUtil.Jc(column, field.ToLower()))
				{
					// Only = is accepted on the requested field; e.g. a startdate comparison using
					// > throws the equals-only error.
					if (!comparison.Operator.ToUpper().Equals("="))
					{
						throw ErrorMessages.CreateException("QueryItemImplException", "Only 'equals' is supported for [{0}] in the WHERE clause.", field);
					}

					if (StringUtil.Jc(column, "dimensions"))
					{
						// Set before any item is listed, so a dimensions comparison whose items
						// are all already selected still marks the query as having dimensions.
						this.hasDimensions = true;

						// Items are matched in lower case against selectedDimensions but written
						// with their own case. An item already selected is skipped only if the
						// AnalyticsDimensionsSelectCols branch ran earlier.
						string[] items = CoreHelpers.SplitAndTrim(value, true, ",");
						foreach (string item in items)
						{
							if (!selectedDimensions.Contains(item.ToLower()))
							{
								if (builder.JH() > 0 && !builder.ToString().EndsWith(","))
								{
									builder.JY(",");
								}
								builder.JY(item.Trim());
							}
						}
					}
					else if (StringUtil.Jc(column, "metrics"))
					{
						string[] items = CoreHelpers.SplitAndTrim(value, true, ",");
						foreach (string item in items)
						{
							if (!selectedMetrics.Contains(item.ToLower()))
							{
								if (builder.JH() > 0 && !builder.ToString().EndsWith(","))
								{
									builder.JY(",");
								}
								builder.JY(item.Trim());
							}
						}
					}
					else
					{
						// Date fields keep the whole trimmed value; several comparisons on the
						// same date field are joined with ','.
						if (builder.JH() > 0 && !builder.ToString().EndsWith(","))
						{
							builder.JY(",");
						}

						builder.JY(value.Trim());
					}
				}
			}
		}

		/// <summary>
		/// Prefixes the bare condition with a fixed SELECT * FROM Foo WHERE so that SelectQuery can
		/// parse it as a full statement. Callers take the condition from the result's Z().adb, and
		/// any parse failure is rethrown as QueryItemImplException carrying the parser's message.
		/// </summary>
		private QueryDefinition ParseCondition(string condition)
		{
			try
			{
				SqlTokenizer tokenizer = new SqlTokenizer("SELECT * FROM Foo WHERE " + condition);
				SelectQuery query = new SelectQuery(tokenizer);
				QueryDefinition definition = new QueryDefinition("SELECT * FROM Foo WHERE " + condition, query);
				return definition;
			}
			catch (Exception ex)
			{
				throw ErrorMessages.CreateException("QueryItemImplException", "The SQL could not be parsed: {0}", CoreHelpers.GetExceptionMessage(ex));
			}
		}

		private void LoadDimensionColumns(QueryState state)
		{
			// The map is built only while dimensionColumns.JH() is zero, so later calls reuse the
			// first map built, even with a different state.
			if (dimensionColumns != null && dimensionColumns.JH() != 0)
			{
				return;
			}

			dimensionColumns = new EntryMap<string, bool>();

			EntryEnumerator<ColumnInfo2> columnEnumerator = state.matchedRows.JX();
			try
			{
				while (columnEnumerator.MoveNext())
				{
					ColumnInfo2 columnInfo = columnEnumerator.Current;
					// A column with no other:dimension value is recorded as false, which
					// AppendFilter then treats as a metric.
					dimensionColumns.Ji(columnInfo.lZ("columnname").ToLower(), CoreHelpers.ParseBoolOrDefault(columnInfo.lZ("other:dimension"), false));
				}
			}
			finally
			{
				if (columnEnumerator != null)
				{
					((IDisposable) columnEnumerator).Dispose();
				}
			}
		}

	  /// <summary>
	  /// Names of the extra columns that GetColumnNames exposes and that BuildAnalyticsValue
	  /// matches on.
	  /// </summary>
	  private static String AnalyticsFilter = "AnalyticsFilter";

	  private static String AnalyticsDimensionsSelectCols = "AnalyticsDimensionsSelectCols";

	  private static String AnalyticsDimensionsWhere = "AnalyticsDimensionsWhere";

	  private static String AnalyticsMetrics = "AnalyticsMetrics";

	  private static String AnalyticsStartDate = "AnalyticsStartDate";

	  private static String AnalyticsEndDate = "AnalyticsEndDate";

	  private static String AnalyticsOrderBy = "AnalyticsOrderBy";
	}
}
