using System;
using System.IO;

namespace SqlFunctions {
/// <summary>
/// This is special context object used in the redirect
/// actions and when an asp:parameter element has no
/// value attribute specified.
/// </summary>
/// <remarks>
/// This is the context for the rsb:redirect action element.
/// 
/// <b>URL: "_request"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - Body
///   All the values from the request body
///   
/// - QueryString:queryStringName
///
///   Any values from the query string
///   
/// - Form:formName
/// 
///   Any values from the posted form parameters 
///   
/// - Server:servername
/// 
///   Any values defined in the Server variables.
///   
/// <br/>
/// 
/// - Auth:IsAuthenticated
/// 
///   If the user is authenticated
///   
/// - Other:Applicationpath
/// 
///   The application path.
///   
/// - Transfer
///   A text/xml document that is transfered.
///
///  <br />
///   
///   Example:<code escaped="true">
///     <asp:parameter name="_request:queryString:q" />
///   </code>
///   
///   or
///   
///   <code escaped="true">
///     <asp:parameter name="_request:body" />
///   </code>
///   
///   or
///   
///   <code escaped="true">
///     <asp:parameter name="_request:form:q" />
///   </code>
/// </remarks>

internal sealed class RequestProvider : VirtualItem {
	/// <summary>
	/// The request source is captured once at construction; when it is null every read returns null
	/// and every write is ignored.
	/// </summary>
	private HeaderSource mHtpRequest = null;

	public RequestProvider() {
		mHtpRequest = ProviderFactory.Create();
		base.Label = "_request";
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		RequestProvider ret = new RequestProvider();
		// the data doesn't really matter since this object is really just a 
		// null object.
		return ret;
	}

	/// <summary>
	/// This returns the value specified by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	/// 
	public override string GetAttributeValue(string fullpath, bool strict) {
		string relname = "";
		string p = fullpath;
		string foundval = null;

		// Only the first colon splits the path, so "form:a:b" reads the form field named "a:b".
		int n = fullpath.IndexOf(":");

		if(n != -1) {
			// The prefix is lowercased but the remainder keeps its case, so field lookups see the
			// name as written.
			relname = StringUtil.Substr(fullpath, 0, n).ToLower();
			p = StringUtil.SubstrToEnd(fullpath, n+1);
		}

		if(mHtpRequest != null) {
			ApplicationInfo req = mHtpRequest.GetRequest();

			// A path with no colon is either "body" or a name handed to the request's general
			// value lookup.
			if(relname.Equals("")) {
				if(fullpath.ToLower().Equals("body")) {
					// We get the whole posted data, this can be xml or
					// any other format specified by the data contributer (who ever
					// is posting the data).
					
					try {
						return req.GetInput();
					} catch(IOException io_e) {
						// An unreadable body becomes a script error so the template reports it
						// under "_request.body".
						throw new ScriptException("_request.body", "Could not read request body." + CodedException.MessageOf(io_e));
					}				
				}  else {
					foundval = req.GetValue(p);
				}
			} else if(relname.Equals("qstring") || relname.Equals("querystring")) {
				foundval = req.GetQueryString(p);
			}  else if(relname.Equals("form")) {
				foundval = req.GetFormString(p);
			} else if(relname.Equals("server")) {
				foundval = req.GetServerString(p);
			}  else if(relname.Equals("auth")) {
				if(p.ToLower().Equals("isauthenticated")) {
					// Concatenating with "" turns the authentication result into its string form.
					foundval = req.GetAuthenticationInfo() + "";
				}
			}  else if(relname.Equals("other")) {
				if(p.ToLower().Equals("applicationpath")) {
					foundval = req.GetApplicationPath();
					// A null application path reads as an empty string, so callers can rely on a
					// non-null value here.
					if(foundval == null) {
						foundval = "";
					}
				}
			}
		}
		return foundval;
	}

	/// <summary>
	/// This returns all if any names that match the given fullpath parameter.
	/// The names are returned with their root e.g. 'qstring:' or 'form:'.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override ObjectList MatchAttributeNames(string fullpath, bool stricf) {
		// A null pattern matches every name.
		if(fullpath == null) {
			fullpath = "*";
		}
		
		ObjectList ret = new ObjectList();

		string templatename = "";
		// "body" is listed last and carries no prefix, unlike the query, form and server names.
		string[] names = { "body" };

		if(mHtpRequest != null) {
			// here we just add all of the names with their full paths
			
			string[] qs = mHtpRequest.GetRequest().GetQueryStrings();

			for(int i = 0; i < qs.Length; ++i) {
				templatename = "qstring:" + qs[i];

				if(WildcardMatcher2.IsMatch(templatename, fullpath)) {
					ret.Add(templatename);
				}
			}

			string[] forms = mHtpRequest.GetRequest().GetForms();

			for(int i = 0; i < forms.Length; ++i) {
				templatename = "form:" + forms[i];

				if(WildcardMatcher2.IsMatch(templatename, fullpath)) {
					ret.Add(templatename);
				}
			}

			string[] svs = mHtpRequest.GetRequest().GetServerStrings();

			for(int i = 0; i < svs.Length; ++i) {
				templatename = "server:" + svs[i];

				if(WildcardMatcher2.IsMatch(templatename, fullpath)) {
					ret.Add(templatename);
				}
			}

			for(int i = 0; i < names.Length; ++i) {
				templatename = names[i];
				if(WildcardMatcher2.IsMatch(templatename, fullpath)) {
					ret.Add(templatename);
				}
			}
		}

		return ret;
	}

	public override void SetAttribute(string fullpath, string val) {
		string relname = "";
		string p = fullpath;

		int n = fullpath.IndexOf(":");

		if(n != -1) {
			relname = StringUtil.Substr(fullpath, 0, n).ToLower();
			p = StringUtil.SubstrToEnd(fullpath, n+1);
		}

		// Only "transfer" is writable; the comparison is case-sensitive and ignores any prefix
		// before the colon.
		if(p.Equals("transfer")) {
			if(mHtpRequest != null) {
				mHtpRequest.GetRequest().SetQueryString(val);
			}
		}  else {
			// Any other name fails loudly instead of being silently dropped.
			throw new ScriptException("rsb:item", "You cannot set this attribute of the http request.");
		}
	}
}
}
