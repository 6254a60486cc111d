/*
 * Turns a comma-separated list of resource paths into HTML tags for one kind. The "javascript" and
 * "css" kinds emit one script or stylesheet tag per path, appended to a fixed YUI host and version
 * prefix. The "clearbody" and "jquery" kinds emit one fixed block each, on the first item only.
 * Any other kind yields an empty string.
 */
using System;



namespace SqlFunctions
{
	class YuiResourceBuilder
	{
		public static string BuildResourceTags(string resources, string kind)
		{
			string[] items = StringUtil.Split(resources, ",");
			string tags = "";
			string version = "2.8.0r4";

			for (int index = 0;
			index < items.Length;
			index++)
			{

				string jsLib = items[index];
				// The kind is compared in lowercase, so callers may pass "clearBody" or "CSS".
				kind = kind.ToLower();
				if (kind.Equals("javascript"))
					tags = tags + "<script type='text/javascript' src='http://yui.yahooapis.com/" + version + jsLib + "'></script>\r\n";
				else if (kind.Equals("css"))
					tags = tags + "<link rel='stylesheet' type='text/css' href='http://yui.yahooapis.com/" + version + jsLib + "'/>\r\n";
				else if (kind.Equals("clearbody") && index == 0)
					tags = tags + "<script>YAHOO.util.Event.onDOMReady(function(){" +
								"  document.body.className = 'yui-skin-sam';" +
								"});</script>" +
								"<style type='text/css'>" +
									"   body {" +
										"    margin:0;" +
										"    padding:0;" +
									"  }" +
									"  .yui-dt table { width:100%;}" +
								"</style>";
				else if (kind.Equals("jquery") && index == 0)
					tags = tags + "<script type='text/javascript' src='http://ajax.googleapis.com/ajax/libs/jquery/1.4/jquery.min.js'></script>";
			}

			string output = tags;

			return output;

		}
	}
}
