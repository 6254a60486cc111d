using System;

namespace SqlFunctions {
/// <summary>
/// This is special context object used in the redirect
/// actions and when an asp:parameter element has no
/// value attribute specified.
/// </summary>
/// <remarks>
/// <b>URL: "_log"</b>
/// 
/// <b>Supported attributes</b>
/// 
/// - INFO
///   Any info written to the log
/// 
/// - ERROR
///   Any error that was logged
///   
///  <br />
///   
///   Example:<code escaped="true">
///   <asp:parameter name="_log:info" />
///   </code>
///   
/// </remarks>

internal sealed class LogProvider : VirtualItem {
	internal ErrorLogger2 Sink = null;
	internal RequestContext Host = null;
	/// <summary>
	/// This is the last info written to the log.
	/// </summary>
	internal string InfoMessage = "";
	/// <summary>
	/// This is the last error written to the log.
	/// </summary>
	internal string ErrorMessage = "";

	public LogProvider(RequestContext processor) {
		base.Label = LogProvider.LogName;
		Host = processor;
	}

	public override DataItem ProjectAttributes(string name, bool clone_data) {
		// Projection returns this instance, so all views share one set of last messages.
		DataItem ret = this; 
		return ret;
	}

	/// <summary>
	/// This returns the value specified by the full path.
	/// </summary>
	/// <param name="fullpath"></param>
	/// <returns></returns>
	public override string GetAttributeValue(string fullpath, bool strict) {
		string ret;

		if(fullpath.ToLower().Equals("info")) {
			ret = InfoMessage;
		} else if(fullpath.ToLower().Equals("error")) {
			ret = ErrorMessage;
		} else {
			ret = null;
		}

		return ret;
	}

	public override void SetAttribute(string fullpath, string value) {
		// The logger is taken from the host lazily on the first write and then kept.
		if(Sink == null) {
			Sink = Host.engineOptions;
		}
		// With no logger, writes are dropped and the stored last messages stay unchanged.
		if(Sink != null) {
			// Names are matched without regard to case; names other than info and error are
			// ignored.
			if(fullpath.ToLower().Equals("info")) {
				InfoMessage = value;
				// now write this to the logger
				Sink.WriteLog(Host.response.InstanceName, "info", value);
			} else if(fullpath.ToLower().Equals("error")) {
				ErrorMessage = value;
				Sink.WriteLog(Host.response.InstanceName, "error", value);
			}
		}
	}

	public override ObjectList MatchAttributeNames(string fullpath, bool stricf) {
		ObjectList ret = new ObjectList();
		ret.Add("error");
		ret.Add("info");
		return ret;
	}

	public static string LogName = "_log";
}
}
