using System;

namespace SqlFunctions {
/// <summary>
/// This is special context object used in the redirect
/// actions and when an asp:parameter element has no
/// value attribute specified.
/// </summary>
/// <remarks>
/// <b>URL: "_profile"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - Name
///   Any values in your profile property settings section.
///   
///  <br />
///   
///   Example:<code escaped="true">
///   <asp:parameter name="_profile:myprofiledata" />
///   </code>
///   
/// </remarks>
internal sealed class ProfileProvider : VirtualItem, IFeedWriter {
	public string KeyFilter = "*";
	private RequestContext mProcessor = null;
	private NameTable mAllProperties = new NameTable();

	public ProfileProvider(RequestContext processor) {
		mProcessor = processor;
		// The label comes from the shared static ProfileName so other code can find this provider
		// by the same name.
		base.Label = ProfileProvider.ProfileName;
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		ProfileProvider ret = new ProfileProvider(mProcessor);
		ret.KeyFilter = name;
		return ret;
	}

	/// <summary>
	/// This returns the value specified by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override string GetAttributeValue(string fullpath, bool strict) {
		// Every read runs the "rsbProfile" operation with action "get"; that fills mAllProperties
		// through LoadProfiles before the lookup.
		DataItem tc = mProcessor.CreateItem();
		tc.SetAttribute("action", "get");
		DataItem p1 = mProcessor.CreateItem();
		DataItem p2 = mProcessor.CreateItem();

		mProcessor.ExecuteNamed("rsbProfile", tc, this, p1, p2);

		string val = (string)mAllProperties.GetObject(fullpath);
		return val;
	}

	public override void SetAttribute(string fullpath, string val) {
		DataItem tc = mProcessor.CreateItem();
		// A null value deletes the property; any other value, including empty, updates it.
		if(val == null) {
			tc.SetAttribute("action", "delete");
			tc.SetAttribute("profile:" + fullpath, "");
		} else {
			tc.SetAttribute("action", "update");
			tc.SetAttribute("profile:" + fullpath, val);
		}

		DataItem p1 = mProcessor.CreateItem();
		DataItem p2 = mProcessor.CreateItem();
		mProcessor.ExecuteNamed("rsbProfile", tc, this, p1, p2);
	}

	/// <summary>
	/// This returns all if any profile names that match the given fullpath parameter
	/// and the filter of this object.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override ObjectList MatchAttributeNames(string fullpath, bool strict) {
		ObjectList ret = new ObjectList();

		if(fullpath == null) {
			fullpath = "*";
		}

		// A filter other than "*" replaces the requested pattern.
		if(!KeyFilter.Equals("*")) {
			fullpath = KeyFilter;
		}
	
		// A failed profile load is swallowed so listing returns whatever was loaded before,
		// possibly nothing.
		try {
			DataItem tc = mProcessor.CreateItem();
			tc.SetAttribute("action", "get");
			DataItem p1 = mProcessor.CreateItem();
			DataItem p2 = mProcessor.CreateItem();
			mProcessor.ExecuteNamed("rsbProfile", tc, this, p1, p2);
		} catch(Exception) { }

		for(ArrayListEnumerator en = mAllProperties.ToEnumerator(); en.HasMore(); ) {
			string name = (string)en.NextItem();
			if(WildcardMatcher2.IsMatch(name, fullpath) && WildcardMatcher2.IsMatch(name, this.KeyFilter)) {
				ret.Add(name);
			}
		}

		ret.Sort();
		return ret;
	}

    public void LoadProfiles(RequestContext processor, DataItem response) {

		// retrieve all of the profile values
		ObjectList props = response.GetAttributeValues("profile:*");
		// The table is cleared first so names removed since the last load do not linger.
		mAllProperties.Clear();
		for(int i = 0; i < props.ItemCount(); ++i) {
			string et = (string)props.ItemAt(i);
			string v = response.GetAttribute(et);
			// The "profile:" prefix is stripped, so "profile:color" is stored as "color".
			et = StringUtil.SubstrToEnd(et, "profile:".Length);
			mAllProperties.AddObject(et, v);				
		}
	}

	public static string ProfileName = "_profile";
}
}
