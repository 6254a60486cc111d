/*
 * Supplies computed query attributes for the table reader: a criteria string, newline-separated
 * lists of operators, values and columns, a COUNT flag and a reset attribute. SAPQueryItem
 * forwards every request to one static SapQueryAttributes, so all items share its state, including
 * the static iqlOperators list. That list is built from the criteria tree on the first operator,
 * value or column request and reused until SAPClearQueryInfo sets it back to null. The three lists
 * therefore describe the same query only between resets. Any computed value that is null or empty
 * falls back to the base AttributeStore.
 */
using System;
using System.Data.SqlClient;

using MelmeTro;

namespace MelmeTro.SapadoOps {
	public class SAPQueryItem : Lookups.QueryItemBase {
		#region Item Implementation
		public override Lookups.ItemList<String> ListAttrs() {
			return _sapAttrInfo.ListAttrs();
		}

		public override String GetAttr(String name, Lookups.QueryContext qryContext) {
			return _sapAttrInfo.GetAttr(name, qryContext);
		}
		#endregion

		// Statics
		static Lookups.SapQueryAttributes _sapAttrInfo = new Lookups.SapQueryAttributes();
	}
}

namespace Lookups {
	class SapQueryAttributes : AttributeStore {

		public SapQueryAttributes() {}

		/// <summary>
		/// Adds five names to the base list; SAPCount is answered by GetAttr but not listed here.
		/// </summary>
		public override ItemList<String> ListAttrs() {
			// Add to the default list of attrs
			ItemList<String> attrs = base.ListAttrs();
			attrs.Add(_criteria);
			attrs.Add(_operators);
			attrs.Add(_values);
			attrs.Add(_columns);
			attrs.Add(_clear);
			return attrs;
		}

		public override String GetAttr(String name, QueryContext qryContext) {
			// Names are matched against the static attribute names ignoring case.
			String val = name.ToLower();
			String attrValue = null;
			if (val.Equals(_criteria.ToLower())) { // Sapcriteria
				attrValue = toSAPCriteria(qryContext);

			} else if (val.Equals(_operators.ToLower())) {
				// The first of the three list requests builds iqlOperators. A query without
				// criteria leaves it empty, which gives an empty string and thus the base value.
				if (iqlOperators == null) { // generate if it has not been generated yet
					iqlOperators = new ColumnList();
					if (qryContext.qryObj != null && qryContext.qryObj.GetQuery() != null && qryContext.qryObj.GetQuery().criteria != null) {
						storeOperatorDetails(qryContext.qryObj.GetQuery().criteria, qryContext.parameters);
					}
				}

				attrValue = toSAPQueryOperators();

			} else if (val.Equals(_values.ToLower())) {
				if (iqlOperators == null) { // generate if it has not been generated yet
					iqlOperators = new ColumnList();
					if (qryContext.qryObj != null && qryContext.qryObj.GetQuery() != null && qryContext.qryObj.GetQuery().criteria != null) {
						storeOperatorDetails(qryContext.qryObj.GetQuery().criteria, qryContext.parameters);
					}
				}

				attrValue = toSAPQueryValues();

			} else if (val.Equals(_columns.ToLower())) {
				if (iqlOperators == null) { // generate if it has not been generated yet
					iqlOperators = new ColumnList();
					if (qryContext.qryObj != null && qryContext.qryObj.GetQuery() != null && qryContext.qryObj.GetQuery().criteria != null) {
						storeOperatorDetails(qryContext.qryObj.GetQuery().criteria, qryContext.parameters);
					}
				}
					
				attrValue = toSAPQueryColumns();

			} else if (val.Equals(_clear.ToLower())) { // SapclearQueryInfo
				// Clearing makes the next list request rebuild from the current query.
				iqlOperators = null;
				attrValue = "";

			} else if (val.Equals(_count.ToLower())) { // SapCount
				// Set to "true" only when a select part is a COUNT function that the model treats
				// as a backend column. "false" is non-empty, so this attribute does not fall back
				// to the base store.
				attrValue = "false";
				if (qryContext.qryObj.GetQuery().selectParts != null) {
					foreach (FilterPart part in qryContext.qryObj.GetQuery().selectParts) {
						if (part.Kind == FilterPartKind.Function) {
							ColumnFunction func = (ColumnFunction)part;
							if (qryContext.connection.model.IsSapColumn(func) && func.Name.ToUpper().Equals("COUNT")) {
								attrValue = "true";
								break;
							}
						}
					}
				}
			}

			if (attrValue == null || attrValue.Length == 0) {
				attrValue = base.GetAttr(name, qryContext);
			}
			return attrValue;
		}

		String toSAPCriteria(QueryContext qryContext) {
			try {
				System.Text.StringBuilder strCrit = new System.Text.StringBuilder();
				if (qryContext.qryObj != null && qryContext.qryObj.GetQuery() != null && qryContext.qryObj.GetQuery().criteria != null) {
					ItemList<RSBItem> qryCols = qryContext.cols;
					// Sorted column details are used instead of the plain list when present.
					if (qryContext.sortedCols != null) { qryCols = qryContext.sortedCols; }
					encodeCriteria(qryContext.qryObj.GetQuery().criteria, strCrit, qryContext.parameters, qryCols, qryContext.qryObj.GetQuery().selectParts, qryContext);
				}

				return strCrit.ToString();
			} catch(Exception) {
				return "";
			}
		}

		private void encodeCriteria(FilterNode crit, System.Text.StringBuilder strCrit, ItemList<FilterValue> parameters, ItemList<RSBItem> colsDetails, ItemList<FilterPart> selectParts, QueryContext qryContext) {
			Boolean isInitialQuery = false;
			// Initial-value mode is on when the connection's initialvaluemode is empty or "null";
			// NULL tests then also match the column's initial value.
			if (Conversions.IsEmptyString(qryContext.connection.GetAttr("initialvaluemode")) || StringCompare.EqualsIgnoreCase("null", qryContext.connection.GetAttr("initialvaluemode"))) {
				isInitialQuery = true;
			}

			// Logical nodes recurse into both sides and wrap them as "(left AND right)" or "(left
			// OR right)".
			if (crit is LogicalFilter) {
				LogicalFilter logical = (LogicalFilter)crit;
				strCrit.Append("(");
				encodeCriteria(logical.Left, strCrit, parameters, colsDetails, selectParts, qryContext);
				strCrit.Append(" ");
				switch (logical.Operator) {
				case LogicalOperator.And:
					strCrit.Append("AND ");
					break;
				case LogicalOperator.Or:
					strCrit.Append("OR ");
					break;
				}
				encodeCriteria(logical.Right, strCrit, parameters, colsDetails, selectParts, qryContext);
				strCrit.Append(")");
				return;
			}

			ComparisonFilter comparison = (ComparisonFilter)crit;
			String tableCol = comparison.Left.Value;
			// Select-list aliases are mapped back to column names; the last matching alias wins.
			foreach (FilterPart part in selectParts) {
				if (part.Alias.Equals(tableCol)) {
					tableCol = part.Name;
				}
			}

			String type = "string";
			String initialVal = "";
			// The first column detail matching by name, ignoring case, supplies the type and an
			// optional properties name. Its initial value is token 2 of OTHER with the outer
			// characters stripped, and a "..." ending is expanded to token-1 repetitions of the
			// first character.
			foreach (RSBItem colDetails in colsDetails) {
				if (colDetails.GetAttr(SchemaKeys.ColumnName) != null && StringCompare.EqualsIgnoreCase(colDetails.GetAttr(SchemaKeys.ColumnName), tableCol)) {
					type = colDetails.GetAttr(SchemaKeys.DataType).ToLower();
					if (!Conversions.IsEmptyString(colDetails.GetAttr("PROPERTIES"))) {
						tableCol = colDetails.GetAttr("PROPERTIES");
					}
					String[] caps = Conversions.Tokenize(colDetails.GetAttr("OTHER"), ",");
					if (caps.Length >= 3) {
						initialVal = caps[2];
						if (initialVal.Length > 2) {
							initialVal = initialVal.Substring(1, initialVal.Length-2);
						}
						if (initialVal.EndsWith("...")) {
							char initChar = initialVal[0];
							initialVal = "";
							int leng = Int32.Parse(caps[1]);
							for (int il=0; il<leng; il++) {
								initialVal += initChar;
							}
						}
					}
					break;
				}
			}

			String oper = comparison.Operator.ToUpper();
			ColumnList val = new ColumnList();
			// IN and NOT IN take each list entry, resolving parameters by name and skipping
			// parameters with no value. Other operators take the single right value, replaced by
			// its parameter value when one is found.
			if (oper.Equals("IN") || oper.Equals("NOT IN")) {
				ValueList valList = (ValueList)comparison.Right;
				for (int i = 0; i < valList.Count(); i++) {
					if (valList.Get(i).IsParameter() && parameters != null) {
						FilterValue param = ValueLookup.Find(parameters, valList.Get(i).Value);
						if (param != null && param.Value != null) {
							val.Add("" + param.Value);
						}
					} else {
						val.Add(valList.Get(i).Value ?? "");
					}
				}
			} else {
				val.Add(comparison.Right.Value);
				if (comparison.Right.IsParameter() && parameters != null) {
					FilterValue param = ValueLookup.Find(parameters, comparison.Right.Value);
					if (param != null && param.Value != null) {
						val.Set(0, "" + param.Value);
					}
				}
			}

			// Date and time values are normalized to digit strings, and "null" in any case becomes
			// "NULL" for the checks below.
			for (int i = 0; i < val.GetSize(); i++) {
				if (type.Equals("date")) {
					val.Set(i, correctSAPDate((String)val.GetAt(i)));
				} else if (type.Equals("time")) {
					val.Set(i, correctSAPTime((String)val.GetAt(i)));
				}
				if (StringCompare.EqualsIgnoreCase((String)val.GetAt(i), "null")) {
					val.Set(i, "NULL");
				}
			}

			strCrit.Append("(");
			strCrit.Append(tableCol);
			strCrit.Append(" " + oper + " ");
			String newVal = "";
			// List output, e.g. IN with a and NULL where the initial value is "0", gives "(COL IN
			// ('a', NULL, '0'))".
			if (val.GetSize() > 1 || oper.Equals("IN") || oper.Equals("NOT IN")) {
				strCrit.Append("(");
				for (int i = 0; i < val.GetSize(); i++) {
					newVal = (String)val.GetAt(i);
					if (i > 0) { strCrit.Append(", "); }
					if (newVal.Equals("NULL")) {
						strCrit.Append(newVal);
						if (isInitialQuery && initialVal.Length > 0) {
							strCrit.Append(", " + quoteSAPValue(initialVal));
						}
					} else {
						strCrit.Append(quoteSAPValue(newVal));
					}
				}
				strCrit.Append(")");
			} else {
				newVal = (String)val.GetAt(0);
				if (StringCompare.EqualsIgnoreCase(newVal, "null")) {
					strCrit.Append("NULL");
					if (isInitialQuery && initialVal.Length > 0) {
						string strOp = oper.ToUpper();
						// IS NULL becomes "(COL IS NULL OR COL = 'init')", and IS NOT NULL gains
						// "AND COL <> 'init'".
						if (strOp.Equals("IS")) {
							strCrit.Append(" OR " + tableCol + " = " + quoteSAPValue(initialVal));
						} else if (strOp.Equals("IS NOT")) {
							strCrit.Append(" AND " + tableCol + " <> " + quoteSAPValue(initialVal));
						}
					}
				} else {
					strCrit.Append(quoteSAPValue(newVal));
					// Comparing with the initial value widens the test the other way: "= 'init'"
					// also matches NULL, and "<> 'init'" also requires NOT NULL.
					if (isInitialQuery && initialVal.Length > 0 && newVal.Equals(initialVal)) {
						string strOp = oper.ToUpper();
						if (strOp.Equals("=")) {
							strCrit.Append(" OR " + tableCol + " IS NULL");
						} else if (strOp.Equals("<>")) {
							strCrit.Append(" AND " + tableCol + " IS NOT NULL");
						}
					}
				}
			}
			strCrit.Append(")");
		}

		// Wraps a value in quotes, doubling any quotes it contains
		private static String quoteSAPValue(String value) {
			// For example, it's becomes 'it''s', and null becomes ''.
			return "'" + (value ?? "").Replace("'", "''") + "'";
		}

		/// <summary>
		/// Joins the stored operators with CRLF in tree order. toSAPQueryValues and
		/// toSAPQueryColumns do the same for values and columns, so line i of each describes one
		/// comparison.
		/// </summary>
		private string toSAPQueryOperators() {
			System.Text.StringBuilder strCrit = new System.Text.StringBuilder();
			for (int i=0; i<iqlOperators.GetSize(); i++) {
				FilterCondition dOperatorDetails = (FilterCondition)iqlOperators.Get(i);
				if (strCrit.Length > 0) {
					strCrit.Append("\r\n");
				}
				strCrit.Append(dOperatorDetails.oper);
			}
			return strCrit.ToString();
		}

		private string toSAPQueryValues() {
			System.Text.StringBuilder strCrit = new System.Text.StringBuilder();
			for (int i=0; i<iqlOperators.GetSize(); i++) {
				FilterCondition dOperatorDetails = (FilterCondition)iqlOperators.Get(i);
				if (strCrit.Length > 0) {
					strCrit.Append("\r\n");
				}
				strCrit.Append(dOperatorDetails.val);
			}
			return strCrit.ToString();
		}

		private string toSAPQueryColumns() {
			System.Text.StringBuilder strCrit = new System.Text.StringBuilder();
			for (int i=0; i<iqlOperators.GetSize(); i++) {
				FilterCondition dOperatorDetails = (FilterCondition)iqlOperators.Get(i);
				if (strCrit.Length > 0) {
					strCrit.Append("\r\n");
				}
				strCrit.Append(dOperatorDetails.col);
			}
			return strCrit.ToString();
		}

		/// <summary>
		/// Walks the tree left before right and adds one FilterCondition per comparison to the
		/// static list. The parameters are passed along, but values are stored as written, not
		/// resolved.
		/// </summary>
		private static void storeOperatorDetails(FilterNode crit, ItemList<FilterValue> parameters) {
			if (crit is LogicalFilter) {
				LogicalFilter crite = (LogicalFilter)crit;
				storeOperatorDetails(crite.Left, parameters);
				storeOperatorDetails(crite.Right, parameters);

			} else {
				ComparisonFilter crite = (ComparisonFilter)crit;
				FilterCondition od = new FilterCondition(crite.Left.Value, crite.Operator, crite.Right.Value, crite.Right.Value);
				// LIKE wildcards % become * in both stored values.
				if (od.oper.ToUpper().Equals("LIKE")) {
					od.val = Conversions.Replace(od.val, "%", "*");
					od.val_raw = Conversions.Replace(od.val_raw, "%", "*");
				}

				iqlOperators.Add(od);
			}
		}

		/// <summary>
		/// Pads values below 10 with a leading zero, e.g. 7 gives "07" and 12 gives "12".
		/// </summary>
		private static String toHexString(int val) {
			if (val > 9) {
				return val + "";
			} else {
				return "0" + val;
			}
		}

		// Converts a date value to SAP's YYYYMMDD format
		private static String correctSAPDate(String sapDate) {
			try {
				SapDateTime dt = SapDateTime.Parse(sapDate);
				// The year is written unpadded. If parsing fails, the input is returned unchanged.
				return "" + dt.GetYear() + toHexString(dt.GetMonth()) + toHexString(dt.GetDay());
			} catch (Exception) { }
			return sapDate;
		}

		// Converts a time value to SAP's HHMMSS format
		private static String correctSAPTime(String sapTime) {
			try {
				SapDateTime dt = SapDateTime.Parse(sapTime);
				// If parsing fails, the input is returned unchanged.
				return toHexString(dt.GetHour()) + toHexString(dt.GetMinute()) + toHexString(dt.GetSecond());
			} catch (Exception) { }
			return sapTime;
		}

		// Statics
		static String _criteria = "SAPCriteria";
		static String _operators = "SAPQueryOperators";
		static String _values = "SAPQueryValues";
		static String _columns = "SAPQueryColumns";
		static String _clear = "SAPClearQueryInfo";
		static String _count = "SAPCount";
		/// <summary>
		/// Shared by every SapQueryAttributes; null means not yet built.
		/// </summary>
		static ColumnList iqlOperators = null;
	}

	sealed class SapQueryItemFactory : ItemFactoryBase {
		/// <summary>
		/// Each call creates a new SAPQueryItem, which still shares the one static attribute store.
		/// </summary>
		public override QueryItemBase CreateItem() {
			QueryItemBase item = new MelmeTro.SapadoOps.SAPQueryItem();
			return item;
		}
	}
}
