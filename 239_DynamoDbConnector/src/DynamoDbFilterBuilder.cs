/*
 * Turns parts of a parsed SQL statement into JSON fragments in DynamoDB's request format, one kind
 * per operation key. The kinds are the attribute list for a select, query conditions for a where
 * clause, a key-only verdict, expected-value conditions for updates and deletes, and attribute
 * values for adds and updates. BuildOperationValue asks BuildValue first and hands any empty
 * result to the base class. Every builder maps a SQL column name to an attribute name and type
 * through the ColumnInfo rows, matched by their ColumnName value, and appends comma-separated
 * entries to a TextBuffer. Conditions may be joined only by AND; an OR anywhere in the tree
 * throws.
 */
using System;
using System.Data.Common;

namespace DynamoDbConnector {
	class DynamoDbFilterBuilder : OperationBase {
		/// <summary>
		/// These are the seven keys BuildValue recognises, compared case-insensitively;
		/// GetSupportedOperations appends them to whatever the base class already lists.
		/// </summary>
		private static string SelectKey = "DynamoDBSelect";
		private static string UpdateFilterKey = "DynamoDBUpdateFilter";
		private static string DeleteKey = "DynamoDBDelete";
		private static string WhereKey = "DynamoDBWhere";
		private static string AddKey = "DynamoDBAdd";
		private static string UpdateKey = "DynamoDBUpdate";
		private static string FilterOnlyKeysKey = "DynamoDBFilterOnlyKeys";
		
		public DynamoDbFilterBuilder()
			: base()
		{
		}

		public override ItemList<string> GetSupportedOperations() {
			ItemList<string> c = base.GetSupportedOperations();
			c.Add(SelectKey);
			c.Add(FilterOnlyKeysKey);
			c.Add(UpdateFilterKey);
			c.Add(DeleteKey);
			c.Add(WhereKey);
			c.Add(AddKey);
			c.Add(UpdateKey);
			return c;
		}

		public override string BuildOperationValue(string a, OperationContext b) {
			string c = this.BuildValue(a, b);
			// An empty string from BuildValue covers both unknown keys and known keys whose
			// statement part is missing or yields nothing, so either case falls through to the
			// base class.
			if (c == null || c.Length == 0) c = base.BuildOperationValue(a, b);
			return c;
		}
		
		private string BuildValue(string n, OperationContext c) {
			ItemList<ColumnInfo> d = c.S;
			
			if (StringHelper.EqualsIgnoreCase(n, SelectKey)) {
				String columns = "";
				ItemCollection columnsL = new ItemCollection();
				// Each column reference of the statement is matched to the first ColumnInfo row
				// with the same ColumnName. Rows without an attribute name add nothing, and an
				// attribute already collected is skipped, so each attribute appears once, in the
				// order first referenced.
				if (c.h != null && c.h.k() != null && c.h.k().acc != null) {
					using (ItemCursor<ColumnReference> refs = c.h.k().acc.v()) {
						while (refs.MoveNext()) {
							ColumnReference rn = refs.Current;
							using (ItemCursor<ColumnInfo> rows = d.v()) {
								while (rows.MoveNext()) {
									ColumnInfo r = rows.Current;
									if (r.LQ("ColumnName") != null && NameComparer.Z(r.LQ("ColumnName"), rn.o)) {
										if (!ConnectorUtils.IsNullOrEmpty(r.LQ(DescribeTableCommand.AttributeNameTag))) {
											String an = r.LQ(DescribeTableCommand.AttributeNameTag);
											if (!columnsL.Contains(an)) columnsL.Add(an);
										}
										break;
									}
								}
							}
						}
					}
				}
				// Collected names are joined with commas, each passed through ConnectorUtils.yL.
				// With no matches the result is empty and BuildOperationValue defers to the base
				// class.
				for (int z = 0; z < columnsL.b(); z++) {
					if (z > 0) columns += ",";
					columns += ConnectorUtils.yL((String) columnsL.R(z));
				}
				return columns;
			}
			else if (StringHelper.EqualsIgnoreCase(n, WhereKey)) {
				TextBuffer d2 = new TextBuffer();
				// With no condition on the statement the buffer stays empty and the key falls
				// through to the base class.
				if (c.h != null && c.h.k() != null && ((DatabaseConnection) c.h.k()).N != null) AppendQueryCondition(((DatabaseConnection) c.h.k()).N, d2, c.y, d, c.h.k().acc);
				return d2.ToString();
			}
			else if (StringHelper.EqualsIgnoreCase(n, FilterOnlyKeysKey)) {
				// s starts as unknown and CheckKeyOnlyFilter may set true or false. Anything other
				// than true, including an untouched unknown, is reported as false.
				String s = "unknown";
				if (c.h != null && c.h.k() != null && ((DatabaseConnection) c.h.k()).N != null) s = CheckKeyOnlyFilter(((DatabaseConnection) c.h.k()).N, d, c.h.k().acc, s);
				if (!s.Equals("true")) s = "false";
				return s == null ? "" : s;
			}
			else if (StringHelper.EqualsIgnoreCase(n, UpdateFilterKey)) {
				TextBuffer d2 = new TextBuffer();
				// Updates and deletes share AppendUpdateCondition, each fed the condition tree and
				// column references of its own statement.
				if (c.h != null && c.h.j() != null && c.h.j().N != null) AppendUpdateCondition(c.h.j().N, d2, c.y, d, c.h.j().acc);
				return d2.ToString();
			}
			else if (StringHelper.EqualsIgnoreCase(n, DeleteKey)) {
				TextBuffer d2 = new TextBuffer();
				if (c.h != null && c.h.s() != null && c.h.s().N != null) AppendUpdateCondition(c.h.s().N, d2, c.y, d, c.h.s().acc);
				return d2.ToString();
			}
			else if (StringHelper.EqualsIgnoreCase(n, AddKey)) {
				TextBuffer d2 = new TextBuffer();
				// Adds and updates write attribute values rather than conditions, so only the
				// statement's references are walked.
				if (c.h != null && c.h.d() != null && c.h.d().acc != null) AppendAddValues(d2, c.y, c.h.d().acc, d);
				return d2.ToString();
			}
			else if (StringHelper.EqualsIgnoreCase(n, UpdateKey)) {
				TextBuffer d2 = new TextBuffer();
				if (c.h != null && c.h.j() != null && c.h.j().acc != null) AppendUpdateValues(d2, c.y, c.h.j().acc, d);
				return d2.ToString();
			}
			// An unrecognised key returns an empty string, which BuildOperationValue treats as a
			// miss.
			return "";
		}

		/// <summary>
		/// Walks the condition tree depth first. An AND node writes its left side, then its right,
		/// into the same buffer, so nested ANDs flatten into one comma-separated list of
		/// per-attribute entries. An OR node throws before either of its sides is written.
		/// </summary>
		private static void AppendQueryCondition(ConditionNode a, TextBuffer b, ItemList<ValueInfo> c, ItemList<ColumnInfo> d, ItemList<ColumnReference> f) {
			if (a is LogicalExpression) {
				LogicalExpression s = (LogicalExpression) a;
				if (s.p == LogicalOperator.Or) throw ErrorFactory.j("SQL Exception", "OR is not available: DynamoDB supports combining conditions with only the AND operator.", new object[0]);
				AppendQueryCondition(s.T, b, c, d, f);
				AppendQueryCondition(s.o, b, c, d, f);
				return;
			}
			ComparisonExpression c2 = (ComparisonExpression) a;
			// The SQL operator is upper-cased and mapped to a comparison name, for example <> or
			// != to NE and IS NOT to NOT_NULL. An operator not listed here leaves s3 empty.
			String s2 = c2.acx.ToUpper();
			String s3 = "";
			if (s2.Equals("=")) s3="EQ";
			else if (s2.Equals(">=")) s3 = "GE";
			else if (s2.Equals("<>") || s2.Equals("!=")) s3 = "NE";
			else if (s2.Equals("<=")) s3 = "LE";
			else if (s2.Equals("<")) s3 = "LT";
			else if (s2.Equals(">")) s3 = "GT";
			else if (s2.Equals("IS")) s3 = "NULL";
			else if (s2.Equals("IS NOT")) s3 = "NOT_NULL";
			else if (s2.Equals("BEGINSWITH")) s3 = "BEGINS_WITH";
			else if (s2.Equals("CONTAINS")) s3 = "CONTAINS";
			else if (s2.Equals("NOT CONTAINS")) s3 = "NOT_CONTAINS";
			else if (s2.Equals("BETWEEN")) s3 = "BETWEEN";
			else if (s2.Equals("IN")) s3 = "IN";
			else if (s2.Equals("LIKE")) s3 = "LIKE";
			else if (s2.Equals("NOT LIKE")) s3 = "NOT LIKE";
			String s4 = c2.acw.k;
			
			// A non-alias reference whose n equals the column name case-insensitively replaces the
			// name with its o. The loop does not stop at a match, so the last matching reference
			// wins.
			using (ItemCursor<ColumnReference> refs = f.v()) {
				while (refs.MoveNext()) {
					ColumnReference rn = refs.Current;
					if (rn is ColumnAlias) continue;
					if (rn.n.ToLower().Equals(s4.ToLower())) s4 = rn.o;
				}
			}
			
			// The type defaults to S. A matching ColumnInfo row supplies its attribute type; when
			// that is null, DataType double, decimal, long, int or integer gives N and anything
			// else gives S. For example, a decimal Price column with no attribute type is compared
			// as N. The name then becomes the row's attribute name, or its ColumnName when none is
			// set.
			String type_ = "S";
			using (ItemCursor<ColumnInfo> rows = d.v()) {
				while (rows.MoveNext()) {
					ColumnInfo r = rows.Current;
					if (r.LQ("ColumnName") != null && NameComparer.Z(r.LQ("ColumnName"), s4)) {
						type_ = r.LQ(DescribeTableCommand.AttributeTypeTag);
						if (type_ == null) {
							String systemDataType = r.LQ("DataType");
							if (systemDataType.Equals("double") || systemDataType.Equals("decimal") || systemDataType.Equals("long") || systemDataType.Equals("int") || systemDataType.Equals("integer")) {
								type_ = "N";
							}
							else {
								type_ = "S";
							}
						}
						if (!ConnectorUtils.IsNullOrEmpty(r.LQ(DescribeTableCommand.AttributeNameTag))) s4 = r.LQ(DescribeTableCommand.AttributeNameTag);
						else s4 = r.LQ("ColumnName");
						break;
					}
				}
			}
			
			ItemCollection wl = new ItemCollection();
			// IN and BETWEEN take every item of the value list. Items for which W() holds are
			// looked up through KeyResolver.q and dropped when no value is found, while a null
			// literal becomes an empty string.
			if (s3.Equals("IN") || s3.Equals("BETWEEN")) {
				ValueList cc = (ValueList) c2.acy;
				for (int i = 0; i < cc.V(); i++) {
					if (cc.j(i).W() && c != null) {
						ValueInfo c3 = KeyResolver.q(c, cc.j(i).k);
						if (c3 != null && c3.V != null) wl.Add("" + c3.V);
					}
					else {
						wl.Add(cc.j(i).k != null ? cc.j(i).k : "");
					}
				}
			}
			else {
			    // Any other operator keeps one value: the literal, replaced by the KeyResolver.q
			    // result when W() holds and that lookup yields a value.
			    wl.Add(c2.acy.k);
			    if (c2.acy.W() && c != null) {
					ValueInfo c3 = KeyResolver.q(c, c2.acy.k);
					if (c3 != null && c3.V != null) wl.E(0, "" + c3.V);
				}
			}
			// LIKE with no leading % but a trailing %, such as 'abc%', becomes BEGINS_WITH. Any
			// other LIKE, such as '%abc%', becomes CONTAINS, and NOT LIKE becomes NOT_CONTAINS,
			// after StringHelper calls adjust the % at either end. A one-character pattern keeps
			// its text and still becomes CONTAINS or NOT_CONTAINS.
			if (s3.Equals("LIKE") || s3.Equals("NOT LIKE")) {
			    String s5 = (String) wl.l(0);
			    if (s3.Equals("LIKE") && s5.Length > 1 && s5.IndexOf('%') != 0 && s5.LastIndexOf('%') == s5.Length - 1) {
    		        s5 = StringHelper.P(s5, 0, s5.Length - 1);
    		        s3 = "BEGINS_WITH";
		        }
			    else {
			        if (s5.Length > 1 && s5.IndexOf('%') == 0) s5 = StringHelper.v(s5, 1);
			        if (s5.Length > 1 && s5.LastIndexOf('%') == s5.Length - 1) s5 = StringHelper.P(s5, 0, s5.Length - 1);
			        s3 = s3.Equals("LIKE") ? "CONTAINS" : "NOT_CONTAINS";
			    }
			    wl.E(0, s5);
			}

			// Set-typed attributes (SS, NS, BS) accept only CONTAINS, BETWEEN, NULL and NOT_NULL;
			// any other comparison throws before the entry is written.
			if ((type_.Equals("SS") || type_.Equals("NS") || type_.Equals("BS")) && !s3.Equals("CONTAINS") && !s3.Equals("BETWEEN") && !s3.Equals("NOT_NULL") && !s3.Equals("NULL")) {
			    throw ErrorFactory.j("SQL Exception", "An array column must be filtered by the CONTAINS or BETWEEN keyword.", new object[0]);
			}
			if (b.k() > 0) b.Lh(",\r\n");
			b.Lh("    " + ConnectorUtils.yL(s4) + ": {\r\n");
			// NULL and NOT_NULL carry no value list, only the comparison operator.
			if (!s3.EndsWith("NULL") && !s3.Equals("NOT_NULL")) {
    			b.Lh("      \"AttributeValueList\": [\r\n");
    			// IN and BETWEEN write one list element per collected value, each tagged from
    			// StringHelper.P applied to the type; other operators write the single value.
    			if (s3.Equals("IN") || s3.Equals("BETWEEN")) {
    			    for (int i = 0; i < wl.b(); i++) {
    			        if (i > 0) b.Lh(",\r\n");
    			        b.Lh("        {\r\n");
    			        b.Lh("          " + ConnectorUtils.yL(StringHelper.P(type_, 0, 1)) + ": " + ConnectorUtils.yL((String) wl.R(i)));
    			        b.Lh("\r\n        }");
    			    }
    			}
    			else {
    				b.Lh("        {\r\n");
    				if (s3.Equals("CONTAINS") && type_.Length == 2) type_ = StringHelper.P(type_, 0, 1);
    				b.Lh("          " + ConnectorUtils.yL(type_) + ": " + ConnectorUtils.yL((String) wl.R(0)) + "\r\n");
    				b.Lh("        }");
    			}
    			b.Lh("\r\n      ],\r\n");
			}
			b.Lh("      \"ComparisonOperator\": " + ConnectorUtils.yL(s3) + "\r\n");
			b.Lh("    }");
		}

		/// <summary>
		/// Decides whether the conditions fit a key lookup, threading s through the tree. A
		/// comparison on a HASH key using = sets true, and one on a RANGE key using an allowed
		/// operator leaves s unchanged. Any other operator or column sets false, after which
		/// remaining comparisons return at once; a column with no ColumnInfo row leaves s
		/// unchanged. For Id = 1 AND Ts &gt; 5, with Id as HASH and Ts as RANGE, the result is
		/// true. With Ts as a plain column it is false, and Ts &gt; 5 alone stays unknown.
		/// </summary>
		private static String CheckKeyOnlyFilter(ConditionNode a, ItemList<ColumnInfo> d, ItemList<ColumnReference> f, String s) {
			if (a is LogicalExpression) {
				LogicalExpression s2 = (LogicalExpression) a;
				if (s2.p == LogicalOperator.Or) throw ErrorFactory.j("SQLException", "OR is not available: DynamoDB supports combining conditions with only the AND operator.", new object[0]);
				s = CheckKeyOnlyFilter(s2.T, d, f, s);
				s = CheckKeyOnlyFilter(s2.o, d, f, s);
				return s;
			}
			else if (s.Equals("false")) return s;
			ComparisonExpression c3 = (ComparisonExpression) a;
			String s3 = c3.acx.ToUpper();
			if (!s3.Equals("=") && !s3.Equals(">=") && !s3.Equals("<=") && !s3.Equals(">") && !s3.Equals("<") && !s3.Equals("BETWEEN") && !s3.Equals("BEGINSWITH")) {
				s = "false";
				return s;
			}
			String s4 = c3.acw.k;
			
			using (ItemCursor<ColumnReference> refs = f.v()) {
				while (refs.MoveNext()) {
					ColumnReference rn = refs.Current;
					if (rn is ColumnAlias) continue;
					if (rn.n.ToLower().Equals(s4.ToLower())) s4 = rn.o;
				}
			}
			
			using (ItemCursor<ColumnInfo> rows = d.v()) {
				while (rows.MoveNext()) {
					ColumnInfo r = rows.Current;
					if (r.LQ("ColumnName") != null && NameComparer.Z(r.LQ("ColumnName"), s4)) {
						bool isKey = ConnectorUtils.O(r.LQ("IsKey"), false);
						String keyType = r.LQ(DescribeTableCommand.KeyTypeTag);
						if (isKey && keyType.Equals("HASH") && s3.Equals("=")) s = "true";
						else if (!(isKey && keyType.Equals("RANGE"))) s = "false";
						break;
					}
				}
			}
			return s;
		}

		/// <summary>
		/// Builds expected-value entries for updates and deletes, flattening AND nodes as
		/// AppendQueryCondition does. Only = and IS are accepted: = writes the value to expect, and
		/// IS writes Exists false whatever the right side holds.
		/// </summary>
		private static void AppendUpdateCondition(ConditionNode a, TextBuffer b, ItemList<ValueInfo> c, ItemList<ColumnInfo> d, ItemList<ColumnReference> f) {
			if (a is LogicalExpression) {
				LogicalExpression s = (LogicalExpression) a;
				if (s.p == LogicalOperator.Or) throw ErrorFactory.j("SQLException", "OR is not available: DynamoDB supports combining conditions with only the AND operator.", new object[0]);
				AppendUpdateCondition(s.T, b, c, d, f);
				AppendUpdateCondition(s.o, b, c, d, f);
				return;
			}
			ComparisonExpression c2 = (ComparisonExpression) a;
			String s2 = c2.acx.ToUpper();
			String s3 = "";
			if (s2.Equals("=")) {
				s3="EQ";
			}
			else if (s2.Equals("IS")) {
				s3="NULL";
			}
			else {
				throw ErrorFactory.j("SQLException", "The conditions for an update must use the = or IS operator. More advanced conditions are not supported by DynamoDB.", new object[0]);
			}
			
			String s4 = c2.acw.k;
			using (ItemCursor<ColumnReference> refs = f.v()) {
				while (refs.MoveNext()) {
					ColumnReference rn = refs.Current;
					if (rn is ColumnAlias) continue;
					if (rn.n.ToLower().Equals(s4.ToLower())) s4 = rn.o;
				}
			}
			// Without an attribute type, the row's lower-cased SystemDataType gives N for int,
			// integer, double, decimal or long, and S for everything else, boolean included.
			// Unlike AppendQueryCondition, the name stays as mapped by the references when the row
			// has no attribute name, and a column with no row keeps type S.
			String type_ = "S";
			using (ItemCursor<ColumnInfo> rows = d.v()) {
				while (rows.MoveNext()) {
					ColumnInfo r = rows.Current;
					if (r.LQ("ColumnName") != null && NameComparer.Z(r.LQ("ColumnName"), s4)) {
						if (ConnectorUtils.IsNullOrEmpty(r.LQ(DescribeTableCommand.AttributeTypeTag))) {
							String systemDataType = r.LQ("SystemDataType").ToLower();
							if (systemDataType.Equals("int") || systemDataType.Equals("integer") || systemDataType.Equals("double") || systemDataType.Equals("decimal") || systemDataType.Equals("long")) {
								type_ = "N";
							}
							else if (systemDataType.Equals("boolean")) {
								type_ = "S";
							}
							else {
								type_ = "S";
							}
						}
						else type_ = r.LQ(DescribeTableCommand.AttributeTypeTag);
						if (!ConnectorUtils.IsNullOrEmpty(r.LQ(DescribeTableCommand.AttributeNameTag))) s4 = r.LQ(DescribeTableCommand.AttributeNameTag);
						break;
					}
				}
			}
			// The expected value is the literal, or the KeyResolver.q result when W() holds and a
			// value is found.
			String s5 = c2.acy.k;
			if (c2.acy.W() && c != null) {
				ValueInfo c3 = KeyResolver.q(c, c2.acy.k);
				if (c3 != null && c3.V != null) s5 = "" + c3.V;
			}
			if ((type_.Equals("SS") || type_.Equals("NS") || type_.Equals("BS")) && !(s3.Equals("CONTAINS") || !s3.Equals("BETWEEN"))) {
			    throw ErrorFactory.j("SQLException", "An array column must be filtered by the CONTAINS or BETWEEN keyword.", new object[0]);
			}
			if (b.k() > 0) b.Lh(",\r\n");
			b.Lh("    " + ConnectorUtils.yL(s4) + ": {\r\n");
			if (s3.Equals("EQ")) {
				b.Lh("      \"Value\": {\r\n");
				// N and S values go through ConnectorUtils.yL, while a value of any other type is
				// written as the text supplied, such as a bracketed list.
				if (type_.Equals("N") || type_.Equals("S")) b.Lh("      " + ConnectorUtils.yL(type_) + ": " + ConnectorUtils.yL(s5) + "\r\n");
				else b.Lh("      " + ConnectorUtils.yL(type_) + ": " + s5 + "\r\n");
				b.Lh("      }\r\n");
			}
			else {
				b.Lh("      \"Exists\": \"false\"\r\n");
			}
			b.Lh("    }");
		}
		
		/// <summary>
		/// Writes one entry per non-alias reference of an insert, keyed by the reference's n, or by
		/// the row's attribute name when it has one. A value that is empty or null after parameter
		/// lookup gets no entry at all, so the attribute is left out of the item.
		/// </summary>
		private static void AppendAddValues(TextBuffer a, ItemList<ValueInfo> b, ItemList<ColumnReference> c, ItemList<ColumnInfo> d) {
			using (ItemCursor<ColumnReference> refs = c.v()) {
				while (refs.MoveNext()) {
					ColumnReference rn = refs.Current;
					if (rn is ColumnAlias) continue;
					String n = rn.n;
					String v = rn.acq.k;
					if (rn.acq.W() && b != null) {
						ValueInfo c2 = KeyResolver.q(b, rn.acq.k);
						if (c2 != null && c2.V != null) v = "" + c2.V;
					}
					if (ConnectorUtils.IsNullOrEmpty(v)) continue;
					String s = "";
					using (ItemCursor<ColumnInfo> rows = d.v()) {
						while (rows.MoveNext()) {
							ColumnInfo r = rows.Current;
							if (r.LQ("ColumnName") != null && NameComparer.Z(r.LQ("ColumnName"), n)) {
								s = r.LQ(DescribeTableCommand.AttributeTypeTag);
								if (!ConnectorUtils.IsNullOrEmpty(r.LQ(DescribeTableCommand.AttributeNameTag))) n = r.LQ(DescribeTableCommand.AttributeNameTag);
								break;
							}
						}
					}
					// An attribute type from the ColumnInfo row is used as is. Otherwise the value
					// picks the type: N when ConnectorUtils.yr accepts it; NS or SS, depending on
					// IsNumericArray, for text starting with [ and ending with ]; and S for
					// anything else.
					String type_ = "S";
					if (ConnectorUtils.IsNullOrEmpty(s)) {
						bool isNum = ConnectorUtils.yr(v);
						if (isNum) {
							type_ = "N";
						}
						else if (v.StartsWith("[") && v.EndsWith("]")) {
							bool isNumArr = IsNumericArray(n, v);
							if (isNumArr) {
								type_ = "NS";
							}
							else {
								type_ = "SS";
							}
						}
					}
					else type_ = s;
					if (a.k() > 0) a.Lh(",\r\n");
					a.Lh("    " + ConnectorUtils.yL(n) + ": {\r\n");
					if (type_.Equals("N") || type_.Equals("S")) a.Lh("      " + ConnectorUtils.yL(type_) + ": " + ConnectorUtils.yL(v) + "\r\n");
					else a.Lh("      " + ConnectorUtils.yL(type_) + ": " + v + "\r\n");
					a.Lh("    }");
				}
			}
		}

		/// <summary>
		/// Writes one entry per non-alias reference of an update, keyed by its o and mapped to an
		/// attribute name as in AppendAddValues. Typing follows the same rules, but a value that is
		/// empty or null after parameter lookup produces a DELETE action for the attribute instead
		/// of being skipped.
		/// </summary>
		private static void AppendUpdateValues(TextBuffer a, ItemList<ValueInfo> b, ItemList<ColumnReference> c, ItemList<ColumnInfo> d) {
			using (ItemCursor<ColumnReference> refs = c.v()) {
				while (refs.MoveNext()) {
					ColumnReference rn = refs.Current;
					if (rn is ColumnAlias) continue;
					String n = rn.o;
					String v = rn.acq.k;
					if (rn.acq.W() && b != null) {
						ValueInfo c2 = KeyResolver.q(b, rn.acq.k);
						if (c2 != null && c2.V != null) v = "" + c2.V;
					}
					String s = "";
					using (ItemCursor<ColumnInfo> rows = d.v()) {
						while (rows.MoveNext()) {
							ColumnInfo r = rows.Current;
							if (r.LQ("ColumnName") != null && NameComparer.Z(r.LQ("ColumnName"), n)) {
								s = r.LQ(DescribeTableCommand.AttributeTypeTag);
								if (!ConnectorUtils.IsNullOrEmpty(r.LQ(DescribeTableCommand.AttributeNameTag))) n = r.LQ(DescribeTableCommand.AttributeNameTag);
								break;
							}
						}
					}
					// The separator is written before the empty check because every reference
					// yields an entry, either PUT or DELETE.
					if (a.k() > 0) a.Lh(",\r\n");
					if (!ConnectorUtils.IsNullOrEmpty(v)) {
						bool isNum = ConnectorUtils.yr(v);
						String type_ = "S";
						if (ConnectorUtils.IsNullOrEmpty(s)) {
							if (isNum) {
								type_ = "N";
							}
							else if (v.StartsWith("[") && v.EndsWith("]")) {
								bool isNumArr = IsNumericArray(n, v);
								if (isNumArr) {
									type_ = "NS";
								}
								else {
									type_ = "SS";
								}
							}
						}
						else type_ = s;
						a.Lh("    " + ConnectorUtils.yL(n) + ": {\r\n");
						a.Lh("      \"Value\": {\r\n");
						if (type_.Equals("N") || type_.Equals("S")) a.Lh("        " + ConnectorUtils.yL(type_) + ": " + ConnectorUtils.yL(v) + "\r\n");
						else a.Lh("        " + ConnectorUtils.yL(type_) + ": " + v + "\r\n");
						a.Lh("      },\r\n");
						a.Lh("      \"Action\": \"PUT\"\r\n");
						a.Lh("    }");
					}
					else {
						a.Lh("    " + ConnectorUtils.yL(n) + ": {\r\n");
						a.Lh("      \"Action\": \"DELETE\"\r\n");
						a.Lh("    }");
					}
				}
			}
		}

		/// <summary>
		/// Parses the bracketed text with JsonPathReader and steps through the paths /json/[1],
		/// /json/[2] and so on. An element with children throws. Any element whose text fails
		/// ConnectorUtils.yr, after UnquoteJson and ConnectorUtils.yU, makes the result false.
		/// Every exception inside the try, including the one for child elements, is rethrown as
		/// InvalidJSON naming the column.
		/// </summary>
		private static bool IsNumericArray(String c, String s) {
			bool result = true;
			JsonPathReader xj = new JsonPathReader();
			try {
				xj.W(s);
				xj.j("/json");
				for (int i = 0; i < xj.u(); i++) {
					xj.j("/json/[" + (i + 1) + "]");
					if (xj.u() > 0) throw ErrorFactory.j("SQL Exception", "Invalid JSON input for the column {0}. Input the array in JSON format with no child elements.", new object[] { c } );
					String s2 = xj.M();
					s2 = ConnectorUtils.yU(UnquoteJson(s2));
					if (!ConnectorUtils.yr(s2)) result = false;
					
					// Returning to /json before the next pass keeps the loop condition evaluated
					// at the array level.
					xj.j("/json");
				}
			}
			catch (Exception) {
				throw ErrorFactory.j("InvalidJSON", "Invalid JSON input for the column {0}. Input the array in JSON format with no child elements.", new object[] { c } );
			}
			return result;
		}

		/// <summary>
		/// Only a string of at least two characters that both starts and ends with a double quote
		/// is passed to StringHelper.P. A lone quote character or an unquoted string is returned as
		/// is.
		/// </summary>
		public static string UnquoteJson(string ts)
		{
		    if (ts.StartsWith("\"") && ts.EndsWith("\"") && ts.Length > 1)
		    {
		        return StringHelper.P(ts, 1, ts.Length - 1);
		    }
		    return ts;
		}
	}
}
