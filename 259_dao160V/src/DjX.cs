namespace dao160V {
	using System;
	using EvdeFen.Sql;

	/// <summary>
	/// Represents a SQL statement parsed into a Google Analytics OAM query.
	/// </summary>
	internal partial class DjX {
		#region Private Fields

		/// <summary>
		/// Holds the dimension, metric and date info.
		/// </summary>
		public Dye<HC> H = new Dye<HC>();

		/// <summary>
		/// Holds metadata about valid API fields.
		/// </summary>
		public Dyq w = new Dyq();

		/// <summary>
		/// Filters specific to dimensions and metrics.
		/// </summary>
		private string filter = "";

		/// <summary>
		/// Filters parsed from the custom filters.
		/// </summary>
		private string queryFilter = "";

		/// <summary>
		/// Date range start in Google format (2013-01-01).
		/// </summary>
		private string startDate = "";

		/// <summary>
		/// Date range end in the Google date format.
		/// </summary>
		private string endDate = "";

		/// <summary>
		/// Segment to use if there is no segment criteria.
		/// </summary>
		private string segment = "";

		/// <summary>
		/// List of columns to sort by.
		/// </summary>
		private string sort = "";

		/// <summary>
		/// Custom filters explicitly provided by the user.
		/// </summary>
		private string customFilters = "";

		/// <summary>
		/// The query statement we're parsing.
		/// </summary>
		private SqlQueryStatement query = null;

		/// <summary>
		/// List of all dimensions and metrics referenced via criteria.
		/// </summary>
		private Dye<HC> criteriaColumns = new Dye<HC>();

		/// <summary>
		/// List of all dimension or metric names referenced either as columns or in criteria.
		/// </summary>
		private Dye<string> referencedNames = new Dye<string>();

		/// <summary>
		/// Holds column alias info.
		/// </summary>
		private Az columnAliases = new Az();

		/// <summary>
		/// Whether or not the value in the current criteria being processed is a dimension.
		/// This will help us understand whether we need to include a metric or not.
		/// </summary>
		private bool criteriaIsDimension = false;
		#endregion

		#region Public Methods

		/// <summary>
		/// Creates a new instance of the AnalyticsDataQuery class given the query statement.
		/// </summary>
		/// <param name="statement"></param>
		public DjX(SqlQueryStatement statement) {
			query = statement;
		}

		/// <summary>
		/// Gets the filter in Google format.
		/// </summary>
		public string F() {
			// Trailing ";" or "," is dropped from each part first so the join below never yields
			// an empty clause such as "a;;b". Example: filter "ga:x==1;" and queryFilter "ga:y==2"
			// give "ga:x==1;ga:y==2".
			var result = "";

			if (filter.Length > 0 && (filter.EndsWith(";") || filter.EndsWith(","))) {
				filter = filter.N(0, filter.Length - 1);
			}

			if (this.queryFilter.Length > 0 && (this.queryFilter.EndsWith(";") || this.queryFilter.EndsWith(","))) {
				this.queryFilter = this.queryFilter.N(0, this.queryFilter.Length - 1);
			}

			// The parts are joined with ";", which is AND in the filter syntax; an empty filter
			// yields queryFilter alone with no leading separator.
			result = this.filter + (this.filter.Equals("") || this.queryFilter.Equals("") ? "" : ";") + this.queryFilter;
			return result;
		}

		/// <summary>
		/// Returns a hash set with all the dimensions identified in the query.
		/// </summary>
		public Dye<string> W() {
			var result = new Dye<string>();
			foreach (HC item in H) {
				if (item.v == Hx.Dimension) {
					result.W(item.d.ToLower());
				}
			}

			return result;
		}

		/// <summary>
		/// Returns a hash set with all the dimensions referenced via criteria.
		/// </summary>
		public Dye<string> U() {
			var result = new Dye<string>();
			foreach (HC item in criteriaColumns) {
				if (item.v == Hx.Dimension) {
					result.W(item.d.ToLower());
				}
			}

			return result;
		}

		/// <summary>
		/// Returns a hash set with all the metrics identified in the query that are not explicitly dimensions.
		/// </summary>
		public Dye<string> R() {
			var result = new Dye<string>();
			foreach (HC item in H) {
				if (item.v == Hx.Metric) {
					result.W(item.d.ToLower());
				}
			}

			// Metrics named only in criteria are added too, so a metric used in a filter is
			// requested even when it is not selected as a column.
			foreach (HC item in criteriaColumns) {
				if (item.v == Hx.Metric) {
					result.W(item.d.ToLower());
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the start date of the query.
		/// </summary>
		public string o() {
			string result = this.startDate;
			return result;
		}

		/// <summary>
		/// Returns the segment of the query.
		/// </summary>
		public string s() {
			string result = this.segment;
			return result;
		}

		/// <summary>
		/// Returns the end date of the query.
		/// </summary>
		public string T() {
			string result = this.endDate;
			return result;
		}

		/// <summary>
		/// Returns the sort.
		/// </summary>
		public string G() {
			string result = this.sort;
			return result;
		}

		/// <summary>
		/// Sets the filters.
		/// </summary>
		public void m(string filters) {
			this.customFilters = filters;
		}

		/// <summary>
		/// Sets the column alias info.
		/// </summary>
		public void a(Az aliases) {
			this.columnAliases = aliases;
		}

		/// <summary>
		/// Parses the given SQL query and configures the properties.
		/// </summary>
		public void i() {
			// Scan for explicit column info hints provided by the user by adding columns to the proper collections.
			foreach (ColumnInfo column in this.columnAliases.m()) {
				// Alias hints are registered first because the column loop below rejects any name
				// not found in w.
				string name = column.GetColumnName().ToLower();
				bool isDimension = column.GetExtraInfo(Djc.b).H(false);
				// A column is a metric only if it is not a pseudo column, not a dimension and not
				// flagged Djc.X, and it defaults to metric when "other:metric" is absent. Anything
				// else stays Unknown.
				bool isMetric = !this.o(column) && !isDimension && !column.GetExtraInfo(Djc.X).H(false) && column.GetExtraInfo("other:metric").H(true);
				Hx type = Hx.Unknown;

				if (isDimension) {
					type = Hx.Dimension;
				} else if (isMetric) {
					type = Hx.Metric;
				}

				// Add the column to the API column list.
				this.w.F(name, new HC(column.GetColumnName(), type));
			}

			foreach (SqlColumn sqlColumn in this.query.GetColumns()) {
				// Project any columns specified in the SQL query down to a list that is API-compatible.
				if (sqlColumn is SqlWildcardColumn) {
					// Select all.
					this.H.Add(new HC("*", Hx.Group));
					// A wildcard ends the scan, so columns listed after "*" are never projected.
					break;
				} else if (sqlColumn is SqlFormulaColumn) {
				} else if (sqlColumn is SqlGeneralColumn) {
					// Make sure that it exists in the API.
					if (this.w.ContainsKey(sqlColumn.GetColumnName().ToLower())) {
						var item = (HC)this.w.j(sqlColumn.GetColumnName().ToLower());
						if (!this.H.Contains(item)) {
							this.H.Add(item);
						}
					} else {
						throw DjR.T("GetAnalyticsDataException", "Unrecognized column {0}.", sqlColumn.GetColumnName());
					}
				}
			}

			// Add dimensions from criteria so that our output is complete.
			this.ParseCustomFilters();

			// Scan for segments and date ranges to be pulled off.
			if (query.GetCriteria() != null) {
				var criteria = new DAt();
				this.ParseExpression(query.GetCriteria(), criteria, false, false);
				this.filter = criteria.ToString();
			}

			// Do sort info.
			this.sort = this.GetSort(query);
		}

		/// <summary>
		/// Examines the SQL sorts and their respective columns. This needs to be called after the column aliases have been processed.
		/// </summary>
		private string GetSort(SqlQueryStatement statement) {
			var sortBuffer = new DAt();

			foreach (SqlOrderSpec orderSpec in statement.GetOrderBy()) {
				if (orderSpec.GetExpr() is SqlGeneralColumn) {
					// Normalize it to what we want.
					var column = (SqlGeneralColumn)orderSpec.GetExpr();
					ColumnInfo info = null;
					try {
						// An unresolvable alias throws; it is swallowed so that ORDER BY on an
						// unknown column is skipped rather than failing the query.
						info = columnAliases.a(column.GetColumnName());
					}
					catch (by) {
					}

					if (info != null) {
						string name = info.GetColumnName();

						if (sortBuffer.m() > 0) {
							sortBuffer.DI(",");
						}

						// Order 0 is ascending. Any other order gets a leading "-" for descending,
						// e.g. "-ga:sessions".
						sortBuffer.DI(orderSpec.GetOrder() == 0 ? "ga:" + name : "-ga:" + name);
					}
				}
			}

			string result = sortBuffer.ToString();
			return result;
		}

		/// <summary>
		/// Takes the properties of the class and scans them for any additional dimensions that need to
		/// be added in so as to find them as output columns from the query. This will also add in metrics
		/// because they have the same format and all API comparison is case-insensitive.
		/// </summary>
		private void ParseCustomFilters() {
			// Parse the criteria to get out all of the column references as alias names or formulas.
			if (!customFilters.At()) {
				// The filter text is wrapped in a dummy SELECT so the regular SQL parser can read
				// it as a WHERE clause.
				SqlParser parser = SqlParser.Parse("SELECT * FROM Foo WHERE " + customFilters);
				var output = new DAt();
				this.ParseExpression(parser.GetSelect().GetCriteria(), output, true, false);
				this.queryFilter = output.ToString();
			}
		}

		/// <summary>
		/// Parses expressions and checks for alias references. Returns whether any alias references were found.
		/// </summary>
		/// <param name="expression"></param>
		/// <param name="output"></param>
		/// <param name="isCustomFilter"></param>
		/// <param name="negated"></param>
		private bool ParseExpression(SqlExpression expression, DAt output, bool isCustomFilter, bool negated) {
			// Returns true when this expression was consumed (date, segment, list, negated,
			// unresolvable) and so produced no filter text of its own.
			bool handled = false;

			if (expression is SqlCondition) {
				// NOT is only passed down to single criteria; a negated AND/OR is dropped as a
				// whole and reported as handled.
				if (negated) {
					return true;
				}

				// Both sides must resolve for compound.
				var condition = (SqlCondition)expression;
				SqlLogicalOperator logicOp = condition.GetLogicOp();
				if (logicOp == SqlLogicalOperator.And || logicOp == SqlLogicalOperator.Or) {
					string separator = logicOp == SqlLogicalOperator.And ? ";" : ",";
					var buffer = new DAt();

					bool leftHandled = false, rightHandled = false;

					// Handle left first.
					leftHandled = this.ParseExpression(condition.GetLeft(), buffer, isCustomFilter, negated);

					// The separator is written only after non-empty left output, so a consumed
					// left side leaves no leading separator.
					if (buffer.m() > 0) {
						buffer.DI(separator);
					}

					// Handle right second.
					rightHandled = this.ParseExpression(condition.GetRight(), buffer, isCustomFilter, negated);

					// For OR, if either side was consumed the whole group is dropped, because an
					// OR missing one side would narrow the results. For AND, only the filtering
					// sides are kept.
					if (!(leftHandled || rightHandled) || logicOp == SqlLogicalOperator.And) {
						if (!leftHandled && !rightHandled) {
							// Neither side returned any valid hits, so we just add the whole buffer.
							output.DI(buffer);
						} else if (buffer.m() > 0) {
							if (!leftHandled && rightHandled) {
								// Right side consumed: the trailing separator is trimmed. Left
								// side consumed: no separator was written, so the buffer is kept whole.
								output.DI(DAD.j(buffer, 0, buffer.m() - 1));
							} else if (leftHandled && !rightHandled) {
								output.DI(buffer);
							} else {
								// both returned
								output.DI(buffer);
							}
						}
					}
				}
			} else if (expression is SqlConditionNot) {
				handled = this.ParseExpression(((SqlConditionNot)expression).GetCondition(), output, isCustomFilter, true);
			} else if (expression is SqlCriteria) {
				// Cannot do not on a non-compound statement.
				var criteria = (SqlCriteria)expression;
				ComparisonType comparison = criteria.GetOperator();
				// Only LIKE has negated operators in GetOperator; any other negated comparison is
				// skipped and reported as handled.
				if (negated && comparison != ComparisonType.LIKE) {
					return true;
				}

				var left = new so();
				var right = new so();

				try {
					if (!yj.H(criteria, left, right, this.columnAliases, comparison, null)) {
						return true;
					}
				}
				catch (by ex) {
					// Resolution errors from custom filters are ignored and the criterion is
					// skipped; errors in the SQL WHERE clause are rethrown.
					if (!isCustomFilter) {
						throw ex;
					}
				}

				if (left.d != null && !right.m.At()) {
					HC item = (HC)this.w.j(left.m.ToLower());
					var valueBuffer = new DAt();
					valueBuffer.DI(right.m);

					string op = GetOperator(comparison, item.v, valueBuffer, negated);

					// No operator exists for this comparison and type (for example, LIKE on a
					// metric), so the criterion is marked handled.
					if (op == null) {
						handled = true;
					}

					string value = valueBuffer.ToString();

					// Check for special date fields that need to get extracted into start/end dates for date range.
					if (left.d.GetExtraInfo(Djc.X).H(false) || this.o(left.d)) {
						if (item.d.v("dimensions") || item.d.v("metrics")) {
							// Set the context of the value, whether it is a dimension or metric.
							this.criteriaIsDimension = item.d.v("dimensions");

							// Value represents a list of dimensions. Make sure to normalize all to dimensions
							// since metric/dimension naming is the same except for the prefix.
							var values = value.C(true, ",");

							foreach (string name in values) {
								HC column = (HC)this.w.j(name.ToLower());
								if (column == null) {
									column = new HC(name.ToLower(), this.criteriaIsDimension ? Hx.Dimension : Hx.Metric);
								}

								if (!this.criteriaColumns.Contains(column)) {
									this.criteriaColumns.W(column);
								}
							}
						} else if (item.d.v("startdate")) {
							// A WHERE value always wins; a custom filter value is used only when
							// none is set yet.
							if (!isCustomFilter || this.startDate.At()) {
								this.startDate = value;
							}
						} else if (item.d.v("enddate")) {
							if (!isCustomFilter || this.endDate.At()) {
								this.endDate = value;
							}
						} else if (item.d.v("segments")) {
							if (!isCustomFilter || this.segment.At()) {
								this.segment = value;
							}
						}

						handled = true;
					} else {
						// Escape reserved characters.
						value = value.Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;");

						// Keeps "not" comparisons as consolidated into one since we don't know when
						// or how the query will evaluate them in the query against OAM.
						if (op != null && !(isCustomFilter && this.criteriaColumns.Contains(item.d.ToLower()))) {
							output.DI("ga:" + item.d + op + value);
							this.referencedNames.W(item.d.ToLower());
						} else {
							handled = true;
						}
					}
				}
			}
			return handled;
		}

		/// <summary>
		/// Translates a SQL query comparison operator and a column type (dimension or metric) to a Google OAM operator.
		/// </summary>
		private string GetOperator(ComparisonType comparison, Hx type, DAt value, bool negated) {
			string text = value.ToString();
			string op = null;

			if (type == Hx.Dimension) {
				if (comparison == ComparisonType.EQUAL) {
					op = "==";
				} else if (comparison == ComparisonType.NOT_EQUAL) {
					op = "!=";
				} else if (comparison == ComparisonType.LIKE) {
					if (!negated) {
						// LIKE wildcards map to operators: "%x%" becomes contains, "%x" becomes
						// regex "x$", "x%" becomes regex "^x", and no % becomes equality. Example:
						// "foo%" becomes "=~^foo".
						if (text.StartsWith("%") && text.EndsWith("%")) {
							op = "=@";
						} else if (text.StartsWith("%")) {
							op = "=~";
							text += "$";
						} else if (text.EndsWith("%")) {
							op = "=~";
							text = "^" + text;
						} else {
							op = "==";
						}

						// Every "%" is removed after the operator is chosen, including inner ones.
						// The text is not regex-escaped.
						text = text.Replace("%", "");
					} else {
						if (text.StartsWith("%") && text.EndsWith("%")) {
							op = "!@";
						} else if (text.StartsWith("%")) {
							op = "!~";
							text += "$";
						} else if (text.EndsWith("%")) {
							op = "!~";
							text = "^" + text;
						} else {
							op = "!=";
						}

						text = text.Replace("%", "");
					}
				}
			} else {
				if (comparison == ComparisonType.EQUAL) {
					op = "==";
				} else if (comparison == ComparisonType.NOT_EQUAL) {
					op = "!=";
				} else if (comparison == ComparisonType.BIGGER_EQUAL) {
					op = ">=";
				} else if (comparison == ComparisonType.SMALLER_EQUAL) {
					op = "<=";
				} else if (comparison == ComparisonType.SMALLER) {
					op = "<";
				} else if (comparison == ComparisonType.BIGGER) {
					op = ">";
				}
			}

			// The buffer is passed by reference: its contents are replaced with the rewritten
			// value that the caller emits.
			value.U(0, value.m());
			value.DI(text);

			string result = op;
			return result;
		}

		/// <summary>
		/// Determines if the schema column is one that is mapped to some special internal value or not.
		/// </summary>
		public bool o(ColumnInfo column) {
			bool result = column.GetExtraInfo("IsPseudoColumn").H(false);
			return result;
		}
		#endregion

		/// <summary>
		/// Dimension/metric on/off switch.
		/// </summary>
		public sealed class HC {
			/// <summary>
			/// The dimension or metric selected by the user.
			/// </summary>
			public string d = "";

			/// <summary>
			/// Whether or not the item is a dimension or metric or to be determined.
			/// </summary>
			public Hx v = Hx.Unknown;

			/// <summary>
			/// Constructs a Metric object.
			/// </summary>
			public HC(string name, Hx type) {
				this.d = name;
				this.v = type;
			}
		}
	}
}
