/*
 * Turns a query context's filter tree and sort fields into a CAML Query element when the CAMLQuery
 * display type is asked for, and otherwise defers to the base provider. BuildQuery calls
 * BuildCAMLQueryScript, which walks the filter tree recursively through buildQueryString to build
 * the Where part and then appends an OrderBy part from the sort fields. Both parts turn
 * user-facing column names into internal ones by searching the filter property bags. The
 * internalcolumnname and datasourcedatatype keys read there are the ones ColumnMetadataLoader
 * writes. An empty result makes BuildQuery fall back to the base implementation.
 */
using System;
using System.Text;

namespace SharePointOperations
{
	/// <summary>
	/// CAML Query building based off of filter definition.
	/// </summary>
	internal class CamlQueryProvider : QueryProviderBase
	{
		/// <summary>
		/// GetViewFields advertises this display type and BuildCAMLQueryScript tests for it, so
		/// both depend on this one value.
		/// </summary>
		private static string camlQueryType = "CAMLQuery";

		/// <summary>
		/// Method returning the supported display types.
		/// </summary>
		/// <returns>ItemList<string> of supported display types.</returns>
		public override ItemList<string> GetViewFields()
		{
			// Starts from the base provider's list, so CAMLQuery is added next to the types the
			// base already supports.
			ItemList<string> flags = base.GetViewFields ();
			flags.Add (camlQueryType);
			return flags;
		}
		
		/// <summary>
		/// Evaluates the filter and returns the appropriate script.
		/// </summary>
		/// <param name="displayType">A display type.</param>
		/// <param name="displayData">The query context holding the filter.</param>
		/// <returns>A query builder script as string object.</returns>
		public override string BuildQuery(string displayType, QueryContext displayData)
		{
			string buildQueryScript = BuildCAMLQueryScript(displayType, displayData);
			// An empty script means the display type was not CAMLQuery or there was neither a
			// filter nor a sort, and the base provider then builds the query instead.
			if (buildQueryScript == null || buildQueryScript.Length <= 0)
			{
				buildQueryScript = base.BuildQuery(displayType, displayData);
			}
			return buildQueryScript;
		}
		
		private string BuildCAMLQueryScript(string displayType, QueryContext displayData)
		{
			// Both the Where and the OrderBy steps search these property bags to find a column's
			// internal name and data type.
			ItemList<PropertyBag> filters = displayData.pj;

			// Any other display type returns an empty string, which BuildQuery treats as the
			// signal to fall back.
			if(StringSlicer.bF (displayType, camlQueryType))
			{
				string camlQuery = "";
				string whereScript = "";
				string orderScript = "";
				StringBuilder filterScriptBase = new StringBuilder();

				// Each link down to the root filter node is null-checked, so a context without a
				// filter just yields no Where element.
				if(displayData.h != null && displayData.h.Z() != null && displayData.h.Z().afb != null)
				{
					buildQueryString (displayData.h.Z().afb, filterScriptBase, displayData.pl, filters, displayData.h.Z().aey);
				}

				// filterScriptBase stays empty when the tree wrote nothing, for example when its
				// only comparison is on viewid, and then no Where element is emitted.
				if(filterScriptBase.Length > 0)
				{
					string whereTemplate = "<Where>{0}</Where>";
					whereScript = CommonHelper.II(whereTemplate, new[] { filterScriptBase.ToString() });
				}

				if(displayData.h != null && displayData.h.agn != null && displayData.h.agn.afd != null)
				{
					ItemList<SortField> sortFields = displayData.h.agn.afd;
					if(sortFields.bp() > 0)
					{
						orderScript += "<OrderBy>";
					}

					using (ItemEnumerator<SortField> sortEnumerator = sortFields.bW())
					{
						while (sortEnumerator.MoveNext())
						{
							SortField sortField = sortEnumerator.Current;
							string columnName = sortField.agj;
							// The first filter whose FieldKeys.acy entry matches the sort column
							// supplies the internal column name; the break ignores any later
							// matches.
							using (ItemEnumerator<PropertyBag> filterEnumerator = filters.bW())
							{
								while (filterEnumerator.MoveNext())
								{
									PropertyBag filter = filterEnumerator.Current;
									if (filter.tZ(FieldKeys.acy) != null && ComparisonHelper.bW(filter.tZ(FieldKeys.acy), columnName))
									{
										columnName = CommonHelper.bC(filter.tZ("internalcolumnname"), columnName);
										break;
									}
								}
							}

							string keywordTemplate = "<FieldRef Name='{0}' Ascending='{1}'/>";
							// SortDirection.ascending gives Ascending='True'; every other
							// direction gives 'False'.
							orderScript += CommonHelper.II(keywordTemplate, new[] { columnName, sortField.agk == SortDirection.ascending ? "True" : "False" });
						}
					}

					if(sortFields.bp() > 0)
					{
						orderScript += "</OrderBy>";
					}
				}

				// Example: a filter with no sort gives <Query><Where>…</Where></Query>, while
				// neither part gives an empty string, so BuildQuery falls back.
				if(whereScript.Length > 0 || orderScript.Length > 0)
				{
					camlQuery = "<Query>" + whereScript + orderScript + "</Query>";
				}

				return camlQuery;
			}

			return "";
		}
		
		/// <summary>
		/// Keeps only the characters a to z and drops everything else, including spaces,
		/// parentheses, digits and capitals; for example "(number)" becomes "number".
		/// </summary>
		private static string removeWhiteSpace(string str)
		{
		    string sb = "";
		    for (int i = 0; i < str.Length; i++) {
				char cn = str[i];

		        if (cn >= 'a' && cn <= 'z')
		            sb = sb + cn;
		    }

			string stringToReturn = sb;
			
		    return stringToReturn;
		}
		
		/// <summary>
		/// Appends the CAML for one filter node to sb, recursing through compound nodes so the
		/// output nests in the same shape as the tree. A comparison has its column name mapped
		/// through viewOptions and then filters, and its values replaced through aliases and
		/// converted by data type. An unsupported operator throws.
		/// </summary>
		private static void buildQueryString(IFilterNode termExp, StringBuilder sb, ItemList<NativeParameter> aliases, ItemList<PropertyBag> filters, ItemList<FieldMapping> viewOptions)
		{
			if (termExp is CompoundFilter)
			{
				CompoundFilter lex = (CompoundFilter)termExp;
				string expType = "";
				
				switch (lex.h)
				{
				case LogicalOperator.and:
					expType = "And"; break;
				case LogicalOperator.or:
					expType = "Or"; break;
				}

				// The And/Or wrapper is dropped when either operand is a comparison on
				// queryoptions or viewid, compared in lower case, or when the operator is neither
				// and nor or; the operands are then written without a wrapper.
				bool combinable = true;
				if ( (lex.afy is FilterComparison && 
					(((FilterComparison)lex.afy).agb.agq.ToLower().Equals("queryoptions") 
					|| ((FilterComparison)lex.afy).agb.agq.ToLower().Equals("viewid")))
				    || (lex.t is FilterComparison && 
					(((FilterComparison)lex.t).agb.agq.ToLower().Equals("queryoptions") 
					|| ((FilterComparison)lex.t).agb.agq.ToLower().Equals("viewid")))
				    || expType.Equals(""))
				{
					combinable = false;
				}
				
				if (combinable == true)
				{
					sb.Append("<" + expType + ">");
				}

				// A comparison on queryoptions is skipped outright, while a viewid comparison
				// still recurses and is stopped by the viewid check further down.
				if (! (lex.afy is FilterComparison && 
					((FilterComparison)lex.afy).agb.agq.ToLower().Equals("queryoptions")))
				{
					buildQueryString(lex.afy, sb, aliases, filters, viewOptions);
				}
				if (! (lex.t is FilterComparison && 
					((FilterComparison)lex.t).agb.agq.ToLower().Equals("queryoptions")))
				{
					buildQueryString(lex.t, sb, aliases, filters, viewOptions);
				}

				if (combinable == true)
				{
					sb.Append("</" + expType + ">");
				}
			}
			else
			{
				FilterComparison rex = (FilterComparison)termExp;
				// The operator is upper-cased, so "is" and "IS" both match. An operator not listed
				// here leaves exp empty and ends in the exception, unless it is LIKE, which is
				// handled further down.
				string col = rex.agc.ToUpper();
				string exp = "";
				
				if (col.Equals("="))
				{
					exp = "Eq";
				}
				else if (col.Equals(">="))
				{
					exp = "Geq";
				}
				else if (col.Equals("<>") || col.Equals("!="))
				{
					exp = "Neq";
				}
				else if (col.Equals("<="))
				{
					exp = "Leq";
				}
				else if (col.Equals("<"))
				{
					exp = "Lt";
				}
				else if (col.Equals(">"))
				{
					exp = "Gt";
				}
				else if (col.Equals("IS"))
				{
					exp = "IsNull";
				}
				else if (col.Equals("IS NOT"))
				{
					exp = "IsNotNull";
				}
				else if (col.Equals("BEGINSWITH"))
				{
					exp = "BeginsWith";
				}
				else if (col.Equals("CONTAINS"))
				{
					exp = "Contains";
				}
				else if (col.Equals("IN"))
				{
					exp = "In";
				}
				
				string exp_a = rex.agb.agq;
				
				// Each FieldMapping that is not a FieldAlias and matches the name
				// case-insensitively renames the column. With no break, a later mapping can match
				// the already renamed name, and the last match wins.
				using (ItemEnumerator<FieldMapping> optionEnumerator = viewOptions.bW())
				{
					while (optionEnumerator.MoveNext())
					{
						FieldMapping option = optionEnumerator.Current;
						if (!(option is FieldAlias) && option.b.ToLower().Equals(exp_a.ToLower()))
						{
							exp_a = option.t;
						}
					}
				}
				
				// The type stays text when no filter matches the column or the matching filter has
				// no datasourcedatatype.
				string exp_d = "text";
				bool yyyymmdd = false;
				bool dtFormat = false;

				using (ItemEnumerator<PropertyBag> filterEnumerator = filters.bW())
				{
					while (filterEnumerator.MoveNext())
					{
						PropertyBag filter = filterEnumerator.Current;
						// Only the first matching filter is used. Its type is lower-cased, so
						// User_id from the metadata loader becomes user_id.
						if (filter.tZ(FieldKeys.acy) != null && ComparisonHelper.bW(filter.tZ(FieldKeys.acy), exp_a))
						{
							string expDataType = filter.tZ("datasourcedatatype");

							exp_a = CommonHelper.bC(filter.tZ("internalcolumnname"), exp_a);

							if (expDataType != null && expDataType.Length > 0)
							{
								exp_d = expDataType.ToLower();
							}
							break;
						}
					}
				}

				string exp_b = exp_a;

				ObjectList columnValues = new ObjectList();

				// An IN value must be a ValueArray. Each entry with r() true is replaced by the
				// abt of the alias found through FieldLookup.I, and is dropped when no such alias
				// exists. Other entries, and every entry when aliases is null, are added as they
				// are, with null turned into "".
				if (exp.Equals("In"))
				{
                    ValueArray terms = (ValueArray)rex.agd;
                    for (int i = 0; i < terms.C(); i++)
                    {
                        if (terms.e(i).r() && aliases != null)
                        {
                            NativeParameter alias = FieldLookup.I(aliases, terms.e(i).agq);
                            
                            if (alias != null && alias.abt != null)
                            {
                                columnValues.Add("" + alias.abt);
                            }
                        }
                        else
                        {
                            columnValues.Add((terms.e(i).agq == null ? "" : terms.e(i).agq));
                        }
                    }
				}
				else
				{
				    // A single value is added first and then overwritten by the alias value, so,
				    // unlike IN, an unresolved alias keeps the original value.
				    columnValues.Add(rex.agd.agq);
				    
				    if (rex.agd.r() && aliases != null)
				    {
                        NativeParameter alias = FieldLookup.I(aliases, rex.agd.agq);
                        
                        if (alias != null && alias.abt != null)
                        {
                            columnValues.bF(0, "" + alias.abt);
                        }
				    }
				}

				// Conversion needs the exact lower-cased type. datetime values go through
				// DateTimeValue with yyyy-MM-dd'T'HH:mm:ss plus a trailing Z and turn on the time
				// attributes, and boolean values become 1 or 0. calculated(datetime) does not
				// match here.
				for (int i = 0; i < columnValues.be(); i++) {
				    if (exp_d.Equals("datetime"))
				    {
				        string timeFormat = "yyyy-MM-dd'T'HH:mm:ss";
				        DateTimeValue columnDateTime = DateTimeValue.bG((string)columnValues.bJ(i)).bC();
				        columnValues.bF(i, columnDateTime.ba(timeFormat) + "Z");

				        yyyymmdd = true;
				    }
				    else if (exp_d.Equals("boolean"))
				    {
				        columnValues.bF(i, BooleanParser.FQ((string)(columnValues.bJ(i)))? "1" : "0");
				    }
				}
				
				// For example, calculated(number) is cut down to number, but once the operator
				// check passes exp_d is set to Calculated, so the Value type written is
				// Calculated.
				if (exp_d.StartsWith("calculated"))
				{
				    dtFormat = true;
				    exp_d = exp_d.Substring("calculated".Length);
				    exp_d = removeWhiteSpace(exp_d);
				}
				
				// Only the first value is examined, and its % signs are removed afterwards: %abc%
				// and %abc give Contains, abc% gives BeginsWith, and abc gives Eq.
				if(col.Equals("LIKE"))
				{
					if(((string)columnValues.bJ(0)).StartsWith("%") && ((string)columnValues.bJ(0)).EndsWith("%"))
					{
						exp = "Contains";
					}
					else if(((string)columnValues.bJ(0)).StartsWith("%"))
					{
						exp = "Contains";
					}
					else if(((string)columnValues.bJ(0)).EndsWith("%"))
					{
						exp = "BeginsWith";
					}
					else
					{
						exp = "Eq";
					}
					columnValues.bF(0, ((string)columnValues.bJ(0)).Replace("%", ""));
				}
				
				// Comes after the LIKE mapping so that LIKE is not reported as unsupported; the
				// message carries the upper-cased operator.
				if (exp.Equals(""))
				{
				    throw ErrorFactory.p("SharePoint Exception", "Unsupported operator in filter criteria: [{0}]", new object[] { col });
				}

				if (dtFormat)
				{
				    exp_d = "Calculated";
				}

				if (!exp_b.ToLower().Equals("viewid"))
				{
				    // IsNull and IsNotNull take no Value element. IN writes one Value per
				    // collected entry, all with the same type and without the time attributes.
				    if (exp.Equals("IsNull") || exp.Equals("IsNotNull"))
				    {
				        sb.Append(CommonHelper.II("<{0}><FieldRef Name='{1}'/></{0}>", new[] { exp, exp_b }));
				    }
				    else if (exp.Equals("In"))
				    {
				        sb.Append(CommonHelper.II("<{0}><FieldRef Name='{1}'/><Values>", new[] { exp, exp_b }));
				        for (int i = 0; i < columnValues.be(); i++)
				        {
				            sb.Append(CommonHelper.II("<Value Type='{0}'>{1}</Value>", new[]{exp_d,CommonHelper.IJ((string)(columnValues.bJ(i)))}));
				        }
				        sb.Append(CommonHelper.II("</Values></{0}>", new[] { exp }));
				    }
				    else
				    {
				        string v = "";
				        if (yyyymmdd)
				        {
				            v = CommonHelper.II("<Value IncludeTimeValue='TRUE' StorageTZ='TRUE' Type='{0}'>{1}</Value>", new[] { exp_d, CommonHelper.IJ((string) (columnValues.bJ(0))) });
				        }
				        else
				        {
				            v = CommonHelper.II("<Value Type='{0}'>{1}</Value>", new[] { exp_d, CommonHelper.IJ((string) (columnValues.bJ(0))) });
				        }
						// These types come from the _ID rows of ColumnMetadataLoader, which append
						// _id to the column type. Their FieldRef gets LookupId='TRUE'.
						if(exp_d.Equals("user_id") || exp_d.Equals("lookup_id") || exp_d.Equals("taxonomyfieldtype_id"))
						{
					        sb.Append(CommonHelper.II("<{0}><FieldRef Name='{1}' LookupId='TRUE'/>{2}</{0}>", new[] { exp, exp_b, v }));
						}
						else
						{
					        sb.Append(CommonHelper.II("<{0}><FieldRef Name='{1}'/>{2}</{0}>", new[] { exp, exp_b, v }));
						}
				    }
				}
			}
		}
	}
}
