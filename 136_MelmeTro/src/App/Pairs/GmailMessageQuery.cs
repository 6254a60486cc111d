/*
 * Turns a parsed SQL SELECT into an IMAP SEARCH string with Gmail extensions (X-GM-RAW,
 * X-GM-LABELS, X-GM-THRID, X-GM-MSGID) and exposes it as a query attribute. GetAttr asks
 * GetQueryAttr first and falls back to the base class when the answer is null or empty. For the
 * search-criteria attribute, AppendCriteria walks the WHERE tree recursively. It resolves each
 * value through GetCriteriaValue, quotes it with EscapeQuoted and reformats dates with FormatDate.
 * For the count attribute, GetCountCriteria checks the select columns for COUNT(*) or COUNT(Id)
 * and yields "ALLMAIL".
 */
using System;
using System.Text;

namespace App.Pairs {

internal class GmailMessageQuery : global::QueryItemBase {
	public GmailMessageQuery() {
		dateKeywords.Add("TODAY");
		dateKeywords.Add("YESTERDAY");
		dateKeywords.Add("LAST_7_DAYS");
		dateKeywords.Add("THIS_WEEK_SUN_TODAY");
		dateKeywords.Add("THIS_WEEK_MON_TODAY");
		dateKeywords.Add("LAST_WEEK");
		dateKeywords.Add("LAST_14_DAYS");
		dateKeywords.Add("LAST_30_DAYS");
		dateKeywords.Add("LAST_BUSINESS_WEEK");
		dateKeywords.Add("LAST_WEEK_SUN_SAT");
		dateKeywords.Add("THIS_MONTH");
	}

	/// <summary>
	/// Only the search-criteria name is advertised here, but GetQueryAttr still answers the count
	/// attribute when asked by name.
	/// </summary>
	public override AttributeList<string> ListAttrs() {
		AttributeList<string> attrs = base.ListAttrs();
		attrs.Add(SearchCriteriaAttribute);
		return attrs;
	}

	/// <summary>
	/// Unknown names make GetQueryAttr return "", so they always reach the base lookup; so does a
	/// search with no WHERE clause.
	/// </summary>
	public override string GetAttr(string name, QueryContext query) {
		string value = GetQueryAttr(name, query);
		if (value == null || value.Length <= 0) {
			value = base.GetAttr(name, query);
		}
		return value;
	}

	private string GetQueryAttr(string name, QueryContext query) {
		if (StringHelper.EqualsIgnoreCase(name, SearchCriteriaAttribute)) {
			StringBuilder builder = new StringBuilder();
			if (query.Statement != null && query.Statement.GetSelect() != null && query.Statement.GetSelect().Where != null) {
				// The root call passes first=true, which only affects the separator check at the
				// end of AppendCriteria.
				AppendCriteria(query.Statement.GetSelect().Where, builder, query.Parameters, true);
			}
			return builder.ToString();
		} else {
			if (StringHelper.EqualsIgnoreCase(name, MessagesCountAttribute)) {
				if (query.Statement != null && query.Statement.GetSelect() != null) {
					return GetCountCriteria(query.Statement.GetSelect(), query.Parameters);
				}
			}
			return "";
		}
	}

	/// <summary>
	/// Non-OR compounds (AND) just join left and right with spaces, since IMAP ANDs adjacent keys.
	/// OR uses prefix form, so Subject='a' OR From='b' becomes OR (SUBJECT "a") (FROM "b"). A
	/// comparison on a column in neither list appends nothing, so that condition is dropped rather
	/// than rejected.
	/// </summary>
	private static void AppendCriteria(CriteriaNode criteria, StringBuilder builder, AttributeList<QueryParameter> parameters, bool first) {
		if (criteria is CompoundCriteria) {
			CompoundCriteria compound = (CompoundCriteria)criteria;
			string logicalOperator = compound.Operator.ToString();
			if (StringHelper.EqualsIgnoreCase(logicalOperator, "OR")) {
				// The space is skipped when the builder is empty, so a leading OR has no leading
				// blank.
				if (builder.Length > 0) {
					builder.Append(" ");
				}
				builder.Append("OR (");
			}
			AppendCriteria(compound.Left, builder, parameters, false);
			if (StringHelper.EqualsIgnoreCase(logicalOperator, "OR")) {
				builder.Append(") (");
			}
			AppendCriteria(compound.Right, builder, parameters, false);
			if (StringHelper.EqualsIgnoreCase(logicalOperator, "OR")) {
				builder.Append(")");
			}
		} else {
			ComparisonCriteria comparison = (ComparisonCriteria)criteria;
			string clause = "";
			// All of these lookups go through ContainsValue and ignore case, so "subject" and
			// "Subject" both match.
			string[] otherColumns = { "Flags", "Date", "Size", "Labels", "Attachments", "HasAttachments", "ThreadId", "MsgId" };
			string[] textColumns = { "BCC", "CC", "From", "MessageBody", "Subject", "To" };
			string[] textOperators = { "=", "<>", "LIKE" };
			string[] flags = { "ANSWERED", "DELETED", "DRAFT", "FLAGGED", "NEW", "OLD", "RECENT", "SEEN", "UNANSWERED", "UNDELETED", "UNDRAFT", "UNFLAGGED", "UNSEEN" };
			string[] equalityOperators = { "=", "<>" };
			string[] attachmentOperators = { "=", "LIKE" };
			string[] idOperators = { "=", "<>" };
			string[] dateOperators = { "=", "<", "<=", ">", ">=" };
			string[] sizeOperators = { "<", ">" };
			string op = comparison.Operator;
			string column = comparison.Column.Text;
			if (ContainsValue(textColumns, column) || ContainsValue(otherColumns, column)) {
				if (ContainsValue(textColumns, column) && ContainsValue(textOperators, op)) {
					// <> on a text column becomes a NOT prefix, e.g. Subject <> 'x' gives NOT
					// SUBJECT "x".
					if (op.Equals("<>")) {
						clause += "NOT ";
					}
					if (StringHelper.EqualsIgnoreCase(column, "MessageBody")) {
						clause += "BODY ";
					} else {
						clause = clause + column.ToUpper() + " ";
					}
					// For LIKE, GetCriteriaValue has already removed every %, so Subject LIKE
					// '%report%' searches SUBJECT "report".
					clause = clause + "\"" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
				} else if (StringHelper.EqualsIgnoreCase(column, "Flags") && ContainsValue(equalityOperators, op)) {
					if (op.Equals("<>")) {
						clause += "NOT ";
					}
					// The value is upper-cased before the check, so 'seen' becomes SEEN; a name
					// outside the flags list throws.
					string flag = GetCriteriaValue(comparison, parameters, op).ToUpper();
					if (ContainsValue(flags, flag)) {
						clause += flag;
					} else {
						throw new OperationException("Invalid flag '" + flag + "' included in the search criteria.");
					}
				} else if (StringHelper.EqualsIgnoreCase(column, "Labels") && ContainsValue(equalityOperators, op)) {
					if (op.Equals("<>")) {
						clause += "NOT ";
					}
					clause = clause + "X-GM-LABELS \"" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
				} else if (StringHelper.EqualsIgnoreCase(column, "Date") && ContainsValue(dateOperators, op)) {
					// Every date operator reformats the value first, so an unparseable date fails
					// before any clause is built.
					string date = FormatDate(GetCriteriaValue(comparison, parameters, op));
					if (op.Equals("<>")) {
						clause = clause + "NOT ON \"" + date + "\"";
					} else if (op.Equals("=")) {
						clause = clause + "ON \"" + date + "\"";
					} else if (op.Equals("<")) {
						clause = clause + "BEFORE \"" + date + "\"";
					} else if (op.Contains("<=")) {
						clause = clause + "OR (BEFORE \"" + date + "\") (ON \"" + date + "\")";
					} else if (op.Equals(">")) {
						clause = clause + "SINCE \"" + date + "\"";
					} else if (op.Contains(">=")) {
						clause = clause + "OR (SINCE \"" + date + "\") (ON \"" + date + "\")";
					}
				} else if (StringHelper.EqualsIgnoreCase(column, "Size") && ContainsValue(sizeOperators, op)) {
					if (op.Equals("<")) {
						clause = clause + "SMALLER \"" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
					} else {
						clause = clause + "LARGER \"" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
					}
				} else if (StringHelper.EqualsIgnoreCase(column, "HasAttachments") && op.Equals("=")) {
					string hasAttachments = GetCriteriaValue(comparison, parameters, op);
					// Any value other than "true" (case-insensitive), such as "false" or "1",
					// produces the negated -has:attachment search.
					if (StringHelper.EqualsIgnoreCase(hasAttachments, "true")) {
						clause += "X-GM-RAW \"has:attachment\"";
					} else {
						clause += "X-GM-RAW \"-has:attachment\"";
					}
				} else if (StringHelper.EqualsIgnoreCase(column, "Attachments") && ContainsValue(attachmentOperators, op)) {
					if (op.Equals("<>")) {
						clause = clause + "X-GM-RAW \"-filename:" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
					} else {
						clause = clause + "X-GM-RAW \"filename:" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
					}
				} else if (StringHelper.EqualsIgnoreCase(column, "ThreadId") && ContainsValue(idOperators, op)) {
					if (op.Equals("<>")) {
						clause += "NOT ";
					}
					clause = clause + "X-GM-THRID \"" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
				} else if (StringHelper.EqualsIgnoreCase(column, "MsgId") && ContainsValue(idOperators, op)) {
					if (op.Equals("<>")) {
						clause += "NOT ";
					}
					clause = clause + "X-GM-MSGID \"" + EscapeQuoted(GetCriteriaValue(comparison, parameters, op)) + "\"";
				} else {
					string errorCode = "GmailProvderQueryValidation";
					// A known column with a disallowed operator is an error, unlike an unknown
					// column, which is silently skipped.
					throw new MelmeTro.RSBException(errorCode, "The operator '" + op + "' is not supported for column '" + column + "' in ProviderGmail.");
				}
			} else {
				return;
			}
			// A space goes in only between clauses: not into an empty builder, not right after "("
			// or " ", and not at the root call. Inside OR groups the left clause follows "("
			// directly.
			if (builder.Length > 0 && builder[builder.Length - 1] != '(' && builder[builder.Length - 1] != ' ' && !first) {
				builder.Append(" ");
			}
			builder.Append(clause);
		}
	}

	/// <summary>
	/// A parameter reference is replaced by the matching parameter's value via ToString. If no
	/// parameter matches or its value is null, the reference text itself is used. LIKE removes
	/// every %, not just leading or trailing ones.
	/// </summary>
	private static string GetCriteriaValue(ComparisonCriteria comparison, AttributeList<QueryParameter> parameters, string op) {
		ColumnRef value = comparison.Value;
		if (comparison.Value.IsParameter() && parameters != null) {
			QueryParameter parameter = BehaviorMapper.FindParameter(parameters, comparison.Value.Text);
			if (parameter != null && parameter.Value != null) {
				ColumnKind kind = ColumnKind.Literal;
				value = new ColumnRef(parameter.Value.ToString(), kind);
			}
		}
		string result = value.Text;
		if (StringHelper.EqualsIgnoreCase(op, "LIKE")) {
			result = value.Text.Replace("%", "");
		}
		return result;
	}

	private static string EscapeQuoted(string value) {
		// Backslashes are doubled before quotes are escaped, so the backslash added in front of
		// each quote is not doubled again.
		return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
	}

	private static string FormatDate(string value) {
		DateParser date = DateParser.Parse(value, false, true);
		// dd-MMM-yyyy yields IMAP's day-month abbreviation-year date form.
		string formatted = date.Format("dd-MMM-yyyy");
		return formatted;
	}

	/// <summary>
	/// A linear, case-insensitive scan; an empty array always returns false.
	/// </summary>
	private static bool ContainsValue(string[] values, string value) {
		int i = 0;
		while (i < values.Length) {
			string candidate = values[i];
			if (StringHelper.EqualsIgnoreCase(candidate, value)) {
				return true;
			}
			i++;
		}
		return false;
	}

	/// <summary>
	/// Columns that are not functions, and functions other than COUNT, are ignored, so a select
	/// with no COUNT returns "". COUNT(*) or COUNT(Id) with no WHERE gives "ALLMAIL". More than one
	/// argument, any other argument, or any WHERE clause ends in the shared exception.
	/// </summary>
	private static string GetCountCriteria(QuerySelect select, AttributeList<QueryParameter> parameters) {
		MelmeTro.RSBException unsupported = new MelmeTro.RSBException("gmailadoGmailQueryItemImpl", "Only COUNT(*) and COUNT(Id) are supported. Filtering with WHERE clauses is not supported.");
		string criteria = "";
		using (ColumnIterator<SelectColumn> columns = select.Columns.GetIterator()) {
			while (columns.MoveNext()) {
				SelectColumn column = columns.Current;
				if (column.Kind == ItemKind.Function) {
					string name = column.Name;
					if (StringHelper.EqualsIgnoreCase(name, "COUNT")) {
						// A function column named COUNT is assumed to be an AggregateExpression;
						// its first argument is read as a SelectColumn name.
						AggregateExpression aggregate = (AggregateExpression)column;
						if (aggregate.Arguments.Size() > 1) {
							throw unsupported;
						}
						string argument = ((SelectColumn)aggregate.Arguments.Get(0)).Name;
						if (StringHelper.EqualsIgnoreCase(argument, "*") || StringHelper.EqualsIgnoreCase(argument, "Id")) {
							if (select.Where == null) {
								criteria = "ALLMAIL";
							} else if (select.Where is CompoundCriteria) {
								throw unsupported;
							} else {
								ComparisonCriteria comparison = (ComparisonCriteria)select.Where;
								string op = comparison.Operator;
								string columnName = comparison.Column.Text;
								if (!op.Equals("=") || !StringHelper.EqualsIgnoreCase(columnName, "Flags")) {
									throw unsupported;
								}
								string flag = GetCriteriaValue(comparison, parameters, op);
								if (StringHelper.EqualsIgnoreCase(flag, "RECENT")) {
									throw unsupported;
								}
								throw unsupported;
							}
						} else {
							throw unsupported;
						}
					}
				}
			}
		}
		return criteria;
	}

	/// <summary>
	/// Both names are compared case-insensitively by GetQueryAttr.
	/// </summary>
	private static string SearchCriteriaAttribute = "MailMessagesSearchCriteria";
	private static string MessagesCountAttribute = "MailMessagesCount";
	/// <summary>
	/// Held by each instance and filled once by its constructor.
	/// </summary>
	private AttributeList<string> dateKeywords = new AttributeList<string>();
}
}
