using System;

namespace SqlFunctions {
/// <summary>
/// This is special context object used in the redirect
/// actions and when an asp:parameter element has no
/// value attribute specified.
/// </summary>
/// <remarks>
/// <b>URL: "_session"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - Name
///   Any values that exist in the current http session.
/// 
///   <br />
///   
///   Example:<code escaped="true">
///     <asp:parameter name="_session:id" />
///   </code>
///   
/// </remarks>

internal sealed class SessionProvider : VirtualItem {
	public string KeyFilter = "*";
	/// <summary>
	/// Without a request source or a session, reads and writes throw, while name listing returns an
	/// empty list.
	/// </summary>
	private HeaderSource mHttpRequest = null;

	public SessionProvider() {
		mHttpRequest = ProviderFactory.Create();
		base.Label = "_session";
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		SessionProvider ret = new SessionProvider();
		ret.KeyFilter = name;
		return ret;
	}

	/// <summary>
	/// This returns the value specified by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override string GetAttributeValue(string fullpath, bool strict) {
		string foundval = null;

		if(mHttpRequest != null && mHttpRequest.GetSession() != null) {
			// Keys are lowercased on both read and write, so session names here are
			// case-insensitive.
			foundval = mHttpRequest.GetSession().GetValue(fullpath.ToLower());
		}  else {
			throw new ScriptException("rsb:session", "An http session is not associated with the current request.");
		}

		return foundval;
	}

	/// <summary>
	/// This returns all if any session keys that match the given fullpath parameter
	/// and the filter of this object.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override ObjectList MatchAttributeNames(string fullpath, bool stricf) {
		if(fullpath == null) {
			fullpath = "*";
		}

		ObjectList ret = new ObjectList();

		if(mHttpRequest != null && mHttpRequest.GetSession() != null) {
			string[] notfound = mHttpRequest.GetSession().GetKeys();

			for(int i = 0; i < notfound.Length; ++i) {
				// A key must match both the requested pattern and this instance's filter.
				if(WildcardMatcher2.IsMatch(notfound[i], fullpath) && WildcardMatcher2.IsMatch(notfound[i], this.KeyFilter)) {
					ret.Add(notfound[i]);
				}
			}
		}

		return ret;
	}

	public override void SetAttribute(string fullpath, string val) {

		if(mHttpRequest != null && mHttpRequest.GetSession() != null) {
			mHttpRequest.GetSession().SetValue(fullpath.ToLower(), val);
		}  else {
			throw new ScriptException("rsb:session", "An http session is not associated with the current request.");
		}
	}
}
}
