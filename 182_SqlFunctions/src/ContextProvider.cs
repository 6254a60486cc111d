using System;

namespace SqlFunctions {
/// <summary>
/// This is special context object used in the redirect
/// actions and when an asp:parameter element has no
/// value attribute specified.
/// </summary>
/// <remarks>
/// <b>URL: "_context"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - Name
///   The attributes of the named item as a comma separated list
///   of name=value pairs.
///   
///  <br />
///   
///   Example:<code escaped="true">
///   <asp:parameter name="_context:output" />
///   </code>
///   
///   <b>Setting Values (from scripts)</b>
/// 
/// - OutputFormat
///   
///   just use "_context:settings:OutputFormat"
/// </remarks>

internal sealed class ContextProvider : VirtualItem {

	public override void SetAttribute(string fullname, string val) {
		// "settings:" may appear anywhere in the name.
		int n = fullname.IndexOf("settings:");

		if(n == -1) {
			throw new ScriptException("rsb:context", "You can only change the settings using the context object.");
		}

		// The remainder after the "settings:" prefix gives the setting name.
		string p = StringUtil.SubstrToEnd(fullname, n + "settings:".Length);
		p = p.ToLower();

		if(p.Equals("outputformat")) {
			// OutputFormat has been modified.
			mProcessor.response.OutputFormat = val;
		} else {
			throw new ScriptException("rsb:context", "Invalid setting " + fullname);
		}
	}

	public string KeyFilter = "*";
	private RequestContext mProcessor = null;

	public ContextProvider(RequestContext processor) {
		mProcessor = processor;
		base.Label = "_context";
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		ContextProvider ret = new ContextProvider(mProcessor);
		ret.KeyFilter = name;
		return ret;
	}

	/// <summary>
	/// This returns the attributes of the item named by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override string GetAttributeValue(string fullpath, bool strict) {
		string ret;

		// The bare label returns the fixed marker "CONTEXT".
		if(fullpath.Equals("_context")) {
			ret = "CONTEXT";
		} else {
			DataItem item = mProcessor.FindItem(fullpath);
			string list = "";

			if(item != null) {
				// Names are sorted so the list order is stable from call to call.
				ObjectList names = item.GetAttributeValues("*");
				names.Sort();

				for(int i = 0; i < names.ItemCount(); ++i) {
					if(i != 0) {
						list += ",";
					}

					string name = (string)names.GetItem(i);
					int count = item.CountAttributeValues(name);

					// Repeated attributes are numbered from 1, for example two values of "a" give
					// "a#1=x,a#2=y"; a single value gives "a=x".
					if(count > 1) {
						for(int j = 1; j <= count; ++j) {
							if(j != 1) {
								list += ",";
							}

							string v = item.GetAttributeValueAt(name, j);
							// Missing values print as empty so every entry keeps the name=value
							// form.
							if(v == null) {
								v = "";
							}
							list = list + name + "#" + j + "=" + v;
						}
					} else {
						string v = item.GetAttribute(name);
						if(v == null) {
							v = "";
						}
						list = list + name + "=" + v;
					}
				}
			}

			ret = list;
		}

		return ret;
	}

	public override ObjectList MatchAttributeNames(string fullpath, bool stricf) {
		if(fullpath == null) {
			fullpath = "*";
		}

		ObjectList ret = new ObjectList();

		for(ArrayListEnumerator en = mProcessor.GetItems().ToEnumerator(); en.HasMore(); ) {
			string name = (string)en.NextItem();
			if(WildcardMatcher2.IsMatch(name, fullpath) && WildcardMatcher2.IsMatch(name, this.KeyFilter)) {
				ret.Add(name);
			}
		}

		ret.Sort();
		return ret;
	}
}
}
