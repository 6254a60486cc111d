/*
 * Evaluates formatter expressions for template attributes and wraps any failure in a
 * ScriptSyntaxException that names the formatter, its parameters and the node. Each public entry
 * point first evaluates the parameter list into m_params_values, which is shared instance state
 * overwritten on every call. It then resolves an operation through the RequestContext, or falls
 * back to the static default formatters when no expression was given. Format picks one of three
 * modes by its ll argument, FormatValue applies a handler to one value, and InvokeStatic calls a
 * named function in a library.
 */
using System;

namespace SqlFunctions {
/// <summary>
/// Evaluates a formatter together with its parameters.
/// </summary>
internal sealed class Formatter {

	public Formatter(ElementNode node, string r) {
		f_node = node;
		f_fullname = r;
	}

	/// <summary>
	/// This constructor requires a non-empty expression. The two-argument constructor leaves
	/// f_expression null, so Format uses the static defaults f_ops, f_val and f_evaltor instead of
	/// resolving a name.
	/// </summary>
	public Formatter(string func, ObjectList parms, string r, ElementNode node) {
		if(func == null || func.Length <= 0) {
			throw new ScriptSyntaxException("rsb:format", "Malformed formatter, null formatter.", node);
		}

		f_node = node;
		f_expression = func;
		f_params = parms;
		f_fullname = r;
	}

	/// <summary>
	/// With no parameter list, m_params_values is left as it is, which stays null because f_params
	/// is only set by a constructor.
	/// </summary>
	private void EvaluateParameters(RequestContext p) {
		if(f_params == null) {
			return;
		}

		// evaluate all the params
		m_params_values = new string[f_params.ItemCount()];
		for(int i = 0; i < f_params.ItemCount(); ++i) {
			m_params_values[i] = ((AttributeValue)f_params.ItemAt(i)).Evaluate(p);
		}
	}

	public string Format(RequestContext p, DataItem tc, bool strict, string name, int ll) {
		string ret = "";
		// at this point we should try and reevaluate the
		// attribute.
		try {
			// first lets evaluate the parameters.
			this.EvaluateParameters(p);
			// ll 2 formats one named attribute, 3 formats the whole item and 4 formats a feed. Any
			// other value returns an empty string.
			switch(ll)
			{
				case 2:
				{
					// A name that fails to parse leads to the invalid-name syntax error below.
					ItemOptions fa = EngineHelpers.ParseUri(name);
	
					if(fa != null) {
						if(fa.IsEnabled) {

							IItemFormatter ca = f_expression == null ? f_val : p.ResolveSymbol(f_expression);

							DataItem ca_ctx = null;
							// The whole item is passed only when strict is set, the tag is null or
							// "*", and the value is "*". Any narrower name is first projected onto
							// the item.
							if(strict && !(fa.Tag != null && !fa.Tag.Equals("*") || !fa.Value.Equals("*"))) {
								ca_ctx = tc;
							} else {
								ca_ctx = tc.ProjectAttributes(name, strict);
							}
							ret = ca.FormatAttributes(new RsbItemAdapter(ca_ctx), m_params_values);

							break;
						} else {
							IFunction nr = f_expression == null ? f_ops : p.ResolveHandler(f_expression);

							// For example, tag "a" and value "b" give "a:b", while a null tag
							// gives just "b".
							string nm = fa.Tag == null ? fa.Value : fa.Tag + ":" + fa.Value;

							ObjectList names = tc.CollectValues(nm, strict);

							string[] ev = null;

							// Without an index, every collected value is passed on, or a single
							// null if nothing was collected.
							if(!fa.IsRequired) {
								// then return all evaluated values
								if(names == null) {
									ev = new string[] {null};
								} else {
									ev = new string[names.ItemCount()];
									for(int j = 0; j < names.ItemCount();++j) {
										ev[j] = (string)names.ItemAt(j);
									}
								}
							} else {
								// otherwise return just the index requested

								if(names == null || names.ItemCount() < fa.Position) {
									ev = new string[] {null};
								} else {
									ev = new string[1];
									if(fa.Position == -1) {
										if(fa.Label != null) {
											throw new ScriptSyntaxException("rsb:format", "Invalid array suffix " + fa.Label, f_node);
										} else {
											ev[0] = names.ItemCount() + "";
										}
									} else {
										ev[0] = (string)names.ItemAt(fa.Position-1);
									}
								}
							}
						
							ret = nr.Evaluate(ev, m_params_values);
						}
					} else {
						throw new ScriptSyntaxException("rsb:format", "Attempt to reference the value of an attribute using an invalid name " + name, f_node);
					}
				} break;
				// Formats the whole item with the item formatter, without projecting it by name.
				case 3:
				{
					IItemFormatter ca;
					if(f_expression == null) {
						ca = f_val;
					} else {
						ca = p.ResolveSymbol(f_expression);
					}

					ret = ca.FormatAttributes(new RsbItemAdapter(tc), m_params_values);
				} break;
				case 4:
				{
					IFeedFormatter evaltor;
					if(f_expression == null) {
						evaltor = f_evaltor;
					} else {
						evaltor = p.ResolveFunction(f_expression);
					}
			
					// The attribute's value is a key into scratchItems for a list of items. The
					// first item gives the header (with parameters), each later item adds a table,
					// and the footer closes the output.
					ObjectList urls = (ObjectList)p.scratchItems.GetObject(tc.GetAttribute(name));
					if(urls == null || urls.ItemCount() == 0) {
						throw new ScriptSyntaxException("rsb:format", "No feed url found in :" + name, f_node);
					}

					ret = evaltor.FormatHeader(new RsbItemAdapter((DataItem)urls.ItemAt(0)), m_params_values);
					for(int urlind = 1; urlind < urls.ItemCount(); ++urlind) {
						ret = ret + evaltor.FormatTable(new RsbItemAdapter((DataItem)urls.ItemAt(urlind)));
					}
					ret = ret + evaltor.GetFooter();
				} break;
			}
			return ret;
		} catch (Exception e) {
			// Builds a diagnostic such as "[ name | expr(\"a\") ]". With no expression the bracket
			// closes early, giving "[ name ](\"a\")".
			bool no_ops = false;

			string details = "[ " + name;
			if(f_expression == null) {
				details = details + " ]";
				no_ops = true;
			} else {
				details = details + " | " + f_expression;
			}

			string param_format = "";
			if(f_params != null) {
				param_format += "(";
				for(int i = 0; i < f_params.ItemCount(); ++i) {
					if(i == 0) {
						param_format = param_format + "\"";
					} else {
						param_format = param_format + ", \"";
					}

					// Each parameter is re-evaluated on its own, so one failing parameter is
					// marked inline between FAILED markers without hiding the others.
					try {
						param_format = param_format + ((AttributeValue)f_params.ItemAt(i)).Evaluate(p);
					} catch(Exception) {
						param_format = param_format + " FAILED -> " + ((AttributeValue)f_params.ItemAt(i)).ToString() + " <- FAILED ";
					}
					param_format = param_format + "\"";
				}
				param_format = param_format + ")";
			}

			details = details + param_format;
			if(no_ops == false) {
				details = details + " ]";
			}
			throw new ScriptSyntaxException("rsb:format", "Formatter " + details + " failed in the evaluation of " + f_fullname.Trim() + ". The error was:\n" + CodedException.MessageOf(e), f_node);
		}
	}

	public string FormatValue(RequestContext p, string val) {
		string ret;
		try {
			// first lets evaluate the parameters.
			this.EvaluateParameters(p);
				
			IFunction nr = p.ResolveHandler(f_expression);
			// The single value is wrapped in a one-element array to match the handler's signature.
			string[] vals = new string[] {val};
			ret = nr.Evaluate(vals, m_params_values);

			return ret;
		} catch (Exception e) {
			// now if the values are bound, tell the deveoper what they are
			string expression = f_expression;
			// A null expression is labelled in the message instead of printing null.
			if(expression == null) {
				expression = "[] - ValueOf";
			}

			string vo_format = "";
			if(f_params != null) {
				for(int i = 0; i < f_params.ItemCount(); ++i) {
					try {
						vo_format = vo_format + "\n";
						vo_format = vo_format + ((AttributeValue)f_params.ItemAt(i)).Evaluate(p);
					} catch(Exception) {
						vo_format = vo_format + "Unable to evaluate: " + ((AttributeValue)f_params.ItemAt(i)).ToString();
					}
				}
			}

			throw new ScriptSyntaxException("rsb:format", "Formatter " + expression + " failed in the evaluation of " + f_fullname.Trim() + ". The error was:\n" + CodedException.MessageOf(e) + "\nValue: " + val + "\nParameters: " + vo_format, f_node);
		}
	}

	public string InvokeStatic(RequestContext p, string library, string exp) {
		string ret;
		try {
			// first lets evaluate the parameters.
			this.EvaluateParameters(p);

			// A library name "x" becomes "x.x", and no library selects the built-in default class.
			if(library != null) {
				library = library + "." + library;
			} else {
				// no library prefix so we default
				library = "MelmeTro.RsbOps.RSBFunctions";
			}

			object args = p.InvokeFunction(library, exp, m_params_values);
			// A null result is returned as an empty string.
			if(args == null) {
				ret = "";
			} else {
				ret = args.ToString();
			}
		} catch (Exception e) {
			string details = "[ " + library + "." + exp;

			// now if the values are bound, tell the deveoper what they are
			string param_format = "";
			if(f_params != null) {
				param_format += "(";
				for(int i = 0; i < f_params.ItemCount(); ++i) {
					if(i == 0) {
						param_format = param_format + "\"";
					} else {
						param_format = param_format + ", \"";
					}
					try {
						param_format = param_format + ((AttributeValue)f_params.ItemAt(i)).Evaluate(p);
					} catch(Exception) {
						param_format = param_format + " FAILED -> " + ((AttributeValue)f_params.ItemAt(i)).ToString() + " <- FAILED ";
					}
					param_format = param_format + "\"";
				}
				param_format = param_format + ")";
			}

			details = details + param_format;
			details = details + " ]";
			throw new ScriptSyntaxException("rsb:format", "Static function " + details + " failed in the evaluation of " + f_fullname.Trim() + ". The error was:\n" + CodedException.MessageOf(e), f_node);
		}
		return ret;
	}

	/// <summary>
	/// These defaults are shared by every instance and are used whenever f_expression is null.
	/// </summary>
	private static IFunction f_ops = new AttributeValueFunction();
	private static IFeedFormatter f_evaltor = new HtmlTableFormatter();
	private static IItemFormatter f_val = new AttributeTableFormatter();
		
	/// <summary>
	/// This holds the attributes list for the formatter.
	/// </summary>
	private ObjectList f_params;
	/// <summary>
	/// This is an array can contains the evaluation
	/// of f_params.
	/// </summary>
	private string[] m_params_values;
	/// <summary>
	/// This contains the operations to execute.
	/// </summary>
	private string f_expression;
	/// <summary>
	/// This is the non namespace qualified again of a node.
	/// </summary>
	private string f_fullname = "";
	/// <summary>
	/// This is the current node where the expression was executed.
	/// </summary>
	private ElementNode f_node;
} // end of class
} // end of package
