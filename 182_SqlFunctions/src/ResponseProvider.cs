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
/// <b>URL: "_response"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - Redirect
///   The redirect location of the response.
/// - Buffer
///   Whether the response is buffered.
///   
///  <br />
///   
///   <code escaped="true">
///   <asp:parameter ... >_response:redirect</asp:parameter>
///   </code>
///   
///   or (you must specify the ':' though)
///   
///   <code escaped="true">
///   <asp:parameter ... >_response:buffer</asp:parameter>
///   </code>
///   
/// <b>Setting Values (from scripts)</b>
/// 
/// - WriteFile
///   Writes a file to the HTTP response.
///   
/// - Header
///   Write values to the http header e.g. o_response.setvalue("header:Content-Type"
/// 
/// <br />
///   
///   Example:<code escaped="true">
///   o_response.setvalue("writefile", o_file);
///   o_response.setvalue("redirect", "http://www.site.example");
///   o_response.setvalue("header:Content-Type", "Application/Pdf");
///   </code>
/// </remarks>

internal sealed class ResponseProvider : VirtualItem {
	public string KeyFilter = "*";
	private RequestContext mProcessor = null;
	private HeaderSource mHtpRequest = null;

	public ResponseProvider(RequestContext processor) {
		mProcessor = processor;
		mHtpRequest = ProviderFactory.Create();

		base.Label = "_response";
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		ResponseProvider ret = new ResponseProvider(mProcessor);
		// The projected name becomes the key filter of the copy; the original instance keeps "*".
		ret.KeyFilter = name;
		return ret;
	}

	/// <summary>
	/// This returns the value specified by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override string GetAttributeValue(string fullpath, bool strict) {
		string relname = "";
		string p = fullpath;
		string foundval = null;

		int n = fullpath.IndexOf(":");

		if(n != -1) {
			relname = StringUtil.Substr(fullpath, 0, n).ToLower();
			p = StringUtil.SubstrToEnd(fullpath, n+1);
		}

		// Only the part after the first colon is compared, so "_response:redirect" and "redirect"
		// both resolve here.
		if(p.Equals("redirect")) {
			if(mHtpRequest != null) {
				foundval = mHtpRequest.GetResponse().GetRedirect();
			}
		} else if(p.Equals("buffer")) {
			if(mHtpRequest != null) {
				// The buffer flag is returned as its string form.
				foundval = mHtpRequest.GetResponse().GetBuffer() + "";
			}
		}

		return foundval;
	}

	/// <summary>
	/// This returns the names of the attributes that can be set on the response.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override ObjectList MatchAttributeNames(string fullpath, bool stricf) {
		if(fullpath == null) {
			fullpath = "*";
		}

		ObjectList ret = new ObjectList();

		// This fixed list is returned whatever the pattern or filter is, so the pattern is never
		// applied.
		string[] notfound = { "writefile", "header", "redirect", "statuscode" };

		for(int i = 0; i < notfound.Length; ++i) {
			ret.Add(notfound[i]);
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

		// A header write does not return early, so it also falls through to the named checks
		// below.
		if(relname.Equals("header")) {
			if(mHtpRequest != null) {
					mHtpRequest.GetResponse().SetHeader(p, val);
			}
		}

		if(p.Equals("statuscode")) {
			if(mHtpRequest != null) {
				// The status text is parsed as a number by BoolParser before being narrowed to
				// int.
				mHtpRequest.GetResponse().SetStatus((int)BoolParser.ToInteger(val));
			}
		} else if(p.Equals("statusdescription")) {
			if(mHtpRequest != null) {
				mHtpRequest.GetResponse().SetStatusDescription(val);
			}
		} else if(p.Equals("redirect")) {
			if(mHtpRequest != null) {
				try {
					mHtpRequest.GetResponse().Redirect(val);
				} catch(IOException io_e) {
					throw new ScriptException("_response.redirect", "Could not redirect." + CodedException.MessageOf(io_e));
				}
			}
		} else if(p.Equals("writefile")) {
			if(mHtpRequest != null) {
				// The path is resolved against the current request context before the file is
				// written.
				string path = EngineHelpers.ResolvePath(mProcessor, val);
				try {
					mHtpRequest.GetResponse().WriteFile(path);
				} catch(IOException io_e) {
					throw new ScriptException("_response.writefile", "Could not write the file to response." + CodedException.MessageOf(io_e));
				}
			}
		} else if(p.Equals("buffer")) {
			if(mHtpRequest != null) {
				// The text value is parsed as a boolean.
				mHtpRequest.GetResponse().SetBuffer(BoolParser.ToBool(val));
			}
		}
	}
}
}
