using System;

namespace SqlFunctions {
/// <summary>
/// This is special context object used in the redirect
/// actions and when an asp:parameter element has no
/// value attribute specified.
/// </summary>
/// <remarks>
/// <b>URL: "_rsb"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - Script
///   Returns the fullpath of the current .tmpl being used.
/// 
/// - templateCacheFile
///   If the templateCacheStream was used, this will be a distinct
///   name of the file used to cache output.
///   
/// - templateCacheKey
///   A unique id to identify the current running template.
///   
///  <br />
///   
///   Example:<code escaped="true">
///   <asp:parameter name="_rsb:script" />
///   </code>
///   
///   <b>Setting Values (from scripts)</b>
///   
/// - templateCacheFile;templateCacheKey
///   This sets the current cache file/key of the cached output.
///   
///   just use "_rsb:templateCacheFile"
///   
/// </remarks>

internal sealed class TemplateProvider : VirtualItem {
	public string KeyFilter = "*";
	private RequestContext mProcessor = null;

	public TemplateProvider(RequestContext processor) {
		mProcessor = processor;
		base.Label = "_rsb";
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		TemplateProvider ret = new TemplateProvider(mProcessor);
		ret.KeyFilter = name;
		return ret;
	}

	/// <summary>
	/// This returns the value specified by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override string GetAttributeValue(string fullpath, bool strict) {
		string ret = null;
		// The script at the top of the stack is the one currently running.
		ScriptBlock block = (ScriptBlock)mProcessor.response.Scripts.Peek();

		if(fullpath.Equals("script")) {
			string path = EngineHelpers.ToForwardSlashes(EngineHelpers.GetFullFilePath(block.GetName()));
			HeaderSource htp = ProviderFactory.Create();

			ret = path;

			if(htp != null) {
				string root = EngineHelpers.ToForwardSlashes(mProcessor.response.ApplicationPath);

				// A script path under the application root is shown relative to it, for example
				// root "/app" and path "/app/t.tmpl" give "~/t.tmpl"; when the root is not
				// shorter the full path is returned.
				if(path.StartsWith(root) && root.Length < path.Length) {
					ret = "~/" + StringUtil.SubstrToEnd(path, root.Length).TrimStart('/');
				}
			} 
		} else if(StringUtil.StringsMatch(fullpath, "templateCacheFile")) {
			object output = mProcessor.parentOutput;
			// The cache values exist only when output goes through a TeeStream; otherwise reads
			// return null and writes do nothing.
			if(output is TeeStream) {
				TeeStream tee = (TeeStream)output;
				FileCacheStream fcs = tee.GetCacheStream();
				ret = fcs.ToArray2();
			} 
		} else if(StringUtil.StringsMatch(fullpath, "templateCacheKey")) {
			object output = mProcessor.parentOutput;
			if(output is TeeStream) {
				TeeStream tee = (TeeStream)output;
				FileCacheStream fcs = tee.GetCacheStream();
				ret = fcs.GetCacheKey();
			}
		}
		return ret;
	}

	public override void SetAttribute(string fullpath, string val) {
		// templateCacheFile and templateCacheKey can be set on the output
		// when it is cached to a file.
		if(StringUtil.StringsMatch(fullpath, "templateCacheFile")) {
			object output = mProcessor.parentOutput;
			if(output is TeeStream) {
				TeeStream tee = (TeeStream)output;
				FileCacheStream fcs = tee.GetCacheStream();
				// The literal "NULL" clears the stored value, since a template can only pass text.
				if(val.Equals("NULL")) {
					fcs.SetFilePath(null);
				} else {
					fcs.SetFilePath(val);
				}
			} 
		} else if(StringUtil.StringsMatch(fullpath, "templateCacheKey")) {
			object output = mProcessor.parentOutput;
			if(output is TeeStream) {
				TeeStream tee = (TeeStream)output;
				FileCacheStream fcs = tee.GetCacheStream();
				if(val.Equals("NULL")) {
					fcs.SetCacheKey(null);
				} else {
					fcs.SetCacheKey(val);
				}
			}
		} else {
			throw new ScriptException("rsb", "The attribute " + fullpath + " cannot be set.");
		}
	}

	/// <summary>
	/// This returns the names of the supported attributes.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override ObjectList MatchAttributeNames(string fullpath, bool stricf) {
		ObjectList ret = new ObjectList();

		// This fixed list ignores the pattern and the filter.
		string[] notfound = { "script", "templateCacheFile", "templateCacheKey" };

		for(int i = 0; i < notfound.Length; ++i) {
			ret.Add(notfound[i]);
		}
		
		return ret;
	}
}
}
