/*
 * Exposes two extra per-query attributes, QBMaxId and QBMinId, taken from comparisons on id in the
 * query's condition tree. TwitterQueryItem hands both listing and lookup to one static
 * QueryBoundAttributes instance that all items share. That class appends the two names to the base
 * list. When asked for either name, it walks the tree reached through context.t.O().abu and keeps
 * the value of the first id comparison with the matching direction. An empty result falls back to
 * the base lookup.
 */
using CertStore;

namespace MelmeTro.TwitteradoOps
{

		public class TwitterQueryItem : QueryItemBase
		{
			/// <summary>
			/// Shared by all instances; the query-specific data arrives through each call's
			/// QueryContext argument.
			/// </summary>
			private static QueryBoundAttributes qhitem = new QueryBoundAttributes();

			public override AttributeList<string> ListAttrs()
			{
				AttributeList<string> qhattrs = qhitem.ListAttrs();
				return qhattrs;
			}

			public override string GetAttr(string name, QueryContext qryContext)
			{
				string attrVal = qhitem.GetAttr(name, qryContext);
				return attrVal;
			}
		}
}

namespace CertStore
{
		internal class QueryBoundAttributes : BaseAttributeSource
		{
				private static string MaxIdAttr = "QBMaxId";

				private static string MinIdAttr = "QBMinId";

				public override AttributeList<string> ListAttrs()
				{
						// The two names are appended to whatever the base class lists.
						AttributeList<string> qhAttrList = base.ListAttrs();
						qhAttrList.Add(MaxIdAttr);
						qhAttrList.Add(MinIdAttr);
						return qhAttrList;
				}

				public override string GetAttr(string name, QueryContext context)
				{
						// A non-empty bound wins; null or empty text, which includes every name
						// other than these two, falls through to base.GetAttr.
						string text = this.ResolveBoundId(name, context);
						string attrVal;
						bool flag = text != null && text.Length > 0;
						if (flag)
						{
								attrVal = text;
						}
						else
						{
								text = base.GetAttr(name, context);
						}
						attrVal = text;
						return attrVal;
				}

				private string ResolveBoundId(string name, QueryContext context)
				{
						string text;
						System.Text.StringBuilder sb;
						// Any exception while reading the context or walking the tree is swallowed
						// and treated as an empty result.
						try
						{
								bool flag = StringUtil.Gq(name, QueryBoundAttributes.MaxIdAttr);
								if (flag)
								{
										sb = new System.Text.StringBuilder();
										// If any link of the t, O(), abu chain is null, the
										// builder stays empty and an empty string is returned,
										// which GetAttr then passes on to the base lookup.
										flag = (context.t == null || context.t.O() == null || context.t.O().abu == null);
										if (!flag)
										{
												// mh is passed as the list of parameter bindings
												// used when a comparison value needs resolving.
												QueryBoundAttributes.AppendUpperBound(context.t.O().abu, sb, context.mh);
										}
										text = sb.ToString();
										return text;
								}
								flag = StringUtil.Gq(name, QueryBoundAttributes.MinIdAttr);
								if (flag)
								{
										sb = new System.Text.StringBuilder();
										flag = (context.t == null || context.t.O() == null || context.t.O().abu == null);
										if (!flag)
										{
												QueryBoundAttributes.AppendLowerBound(context.t.O().abu, sb, context.mh);
										}
										text = sb.ToString();
										return text;
								}
						}
						catch (System.Exception)
						{
						}
						text = "";
						return text;
				}

				/// <summary>
				/// A depth-first walk that stops adding once sb has text. Each AndNode visits its
				/// acs side, then its G side, so only the first id comparison using &gt; or &gt;=
				/// contributes. For example, with two such comparisons under one AndNode, the one
				/// under acs is used and the one under G is skipped because sb is no longer empty.
				/// </summary>
				private static void AppendLowerBound(QueryNode node, System.Text.StringBuilder sb, AttributeList<ParameterBinding> bindings)
				{
						bool flag = sb.Length == 0;
						if (flag)
						{
								flag = (node is AndNode);
								if (flag)
								{
										AndNode andNode = (AndNode)node;
										QueryBoundAttributes.AppendLowerBound(andNode.acs, sb, bindings);
										QueryBoundAttributes.AppendLowerBound(andNode.G, sb, bindings);
								}
								else
								{
										// Any node that is not an AndNode is cast to
										// ComparisonNode, so other node kinds throw here, and
										// ResolveBoundId's catch turns that into an empty result.
										ComparisonNode comparison = (ComparisonNode)node;
										flag = IdentifierUtil.Ht(comparison.acv.adk, "id");
										if (flag)
										{
												flag = (comparison.acw.Equals(">") || comparison.acw.Equals(">="));
												if (flag)
												{
														QueryValue value = comparison.acx;
														// When F() is true for the value and bindings exist,
														// a matching binding's xn replaces it as a string
														// value; otherwise the comparison's own value is
														// appended.
														flag = (comparison.acx.F() && bindings != null);
														if (flag)
														{
																ParameterBinding binding = BoundResolver.H(bindings, comparison.acx.adk);
																flag = (binding != null && binding.xn != null);
																if (flag)
																{
																		ValueKind kind = ValueKind.String;
																		value = new QueryValue(string.Concat(binding.xn), kind);
																}
														}
														sb.Append(value.adk);
												}
										}
								}
						}
				}

				/// <summary>
				/// Mirror of AppendLowerBound that accepts only &lt; or &lt;= on id, producing the
				/// value for QBMaxId.
				/// </summary>
				private static void AppendUpperBound(QueryNode node, System.Text.StringBuilder sb, AttributeList<ParameterBinding> bindings)
				{
						bool flag = sb.Length == 0;
						if (flag)
						{
								flag = (node is AndNode);
								if (flag)
								{
										AndNode andNode = (AndNode)node;
										QueryBoundAttributes.AppendUpperBound(andNode.acs, sb, bindings);
										QueryBoundAttributes.AppendUpperBound(andNode.G, sb, bindings);
								}
								else
								{
										ComparisonNode comparison = (ComparisonNode)node;
										flag = IdentifierUtil.Ht(comparison.acv.adk, "id");
										if (flag)
										{
												flag = (comparison.acw.Equals("<") || comparison.acw.Equals("<="));
												if (flag)
												{
														QueryValue value = comparison.acx;
														flag = (comparison.acx.F() && bindings != null);
														if (flag)
														{
																ParameterBinding binding = BoundResolver.H(bindings, comparison.acx.adk);
																flag = (binding != null && binding.xn != null);
																if (flag)
																{
																		ValueKind kind = ValueKind.String;
																		value = new QueryValue(string.Concat(binding.xn), kind);
																}
														}
														sb.Append(value.adk);
												}
										}
								}
						}
				}
		}
}
