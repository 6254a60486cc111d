/*
 * Turns a request's filter tree into Sage criteria text. SageCriteriaBuilder answers the column
 * name SageCriteria by walking the filter expression: each logical node becomes a parenthesized
 * AND or OR pair, and each comparison is checked against the table's column rows before it is
 * written. Any other column name, or an empty result, falls back to base.U. SageCriteriaProvider
 * forwards D and U to its single builder.
 */
using System;
using System.Text;
using Sage.Peachtree.API;

namespace Sage50Connector
{
	internal class SageCriteriaBuilder : Gr
	{
		private SortItemCollection<ItemRowCollection> _cols;
		private SortItemCollection<GA> _invMaps;

		public override string U(string sColumnName, Y oRow)
		{
			string val = QueryReport(sColumnName, oRow);
			string ret;
			if (StringHelper.Ai(val))
				val = base.U (sColumnName, oRow);

			ret = val;
			return ret;
		}

		/// <summary>
		/// Stores b.og and b.oi in fields first, because ParseBSONExpression reads them. Every
		/// exception, including the column errors thrown during parsing, is rethrown as an
		/// AdapterException built by StringHelper.Aq.
		/// </summary>
		private string QueryReport(string a, Y b)
		{
			try
			{
				AK pRow = b.f;
				_cols = b.og;
				_invMaps = b.oi;

				if (a.Equals("SageCriteria"))
				{
					if (pRow.z() != null &&
                        pRow.z().afk != null)
					{
						var sr = new StringBuilder();
						ParseBSONExpression(pRow.z().afk, sr);
						var s1 = sr.ToString();
						if (s1.Length > 2)
                        {
							s1 = cH.s(s1, 1, s1.Length - 1);
                        }
                        var ret = s1;
						return ret;
					}
				}
			}
			catch (Exception ex)
			{
				throw new AdapterException (StringHelper.Aq (ex));
			}

			return "";
		}

		private void ParseBSONExpression(FilterNode f, StringBuilder r)
		{
			if (f is LogicalCondition)
			{
				LogicalCondition orig = (LogicalCondition)f;

				// An And of comparisons L and R yields "(L AND R)". An operator other than And or
				// Or adds nothing between the two halves.
				r.Append("(");
				ParseBSONExpression (orig.i, r);
				r.Append(" ");
				switch (orig.f)
				{
				case LogicalOperator.And :
					r.Append ("AND ");
					break;
				case LogicalOperator.Or :
					r.Append ("OR ");
					break;
				}
				ParseBSONExpression (orig.Q, r);
				r.Append(")");
			} 
			else if(f is ComparisonExpression)
			{
				ComparisonExpression orig = (ComparisonExpression)f;

				String h = orig.agj.agy;
				String t = "";
				bool found = false;
				bool searchable = false;

				using (SortItemEnumerator<ItemRowCollection> enumerator = _cols.Gs())
				{
					while (enumerator.MoveNext())
					{
						ItemRowCollection row = enumerator.Current;
						String n = row.rz(Gi.adh);
						// On a match, the column's stored spelling replaces the one from the
						// filter, and its type is kept in lower case for the number check below.
						if (cH.Gt(h, n))
						{
							h = n;
							t = row.rz(Gi.rM).ToLower();
							searchable = StringHelper.Gp(row.rz("other:searchable"),false);
							found = true;
							break;
						}
					}
				}

				if (!found)
					throw new AdapterException("Cannot find the column " + h + " in the specified table.");

				if (!searchable)
					throw new AdapterException ("The column " + h + " is not searchable in Sage.");

				r.Append("(");
				r.Append(h);
				r.Append(" ").Append(orig.agk.ToUpper ()).Append(" ");

					//Check the custom mapping
				FilterOperand e = orig.agl;
				if (orig.agl.K () && _invMaps != null) 
				{
					GA g = p.A (_invMaps, e.agy);
					if (g != null && g.acb != null) 
					{
						OperandKind a = OperandKind.Column;
						e = new FilterOperand ((string)g.acb, a);
					}
				}
				// Any column whose type is not "string" has its operand marked Number, so only
				// string columns keep the operand's own kind.
				if (!t.Equals ("string"))
					e.f = OperandKind.Number;

				r.Append(QueryTokenizer.Y (e));
				r.Append(")");

			}
		}
	}

	internal class SageCriteriaProvider : Gf
	{
        private SageCriteriaBuilder _field = new SageCriteriaBuilder ();

		public override SortItemCollection<string> D()
		{
			SortItemCollection<string> ret = _field.D ();
			return ret;
		}

		public override string U(string a, Y b)
		{
			string ret = _field.U (a, b);
			return ret;
		}
	}
}
