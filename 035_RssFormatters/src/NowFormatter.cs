/*
 * Returns the current date and time from DateFormatter.n(), rendered by its m member. The format
 * is the first parameter, or null when none is given, and the attribute value is ignored. It
 * derives from ContextFormatterBase, and DateTimeNowFormatter reuses it under another name; Info
 * lowercases FormatterHelpers.GD(this) for the title.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
	internal class NowFormatter : ContextFormatterBase, RSBFormatter
	{
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this).ToLower() + "([outputformat])]' desc='Returns the current system date and time in the format specified by the parameter if one was provided.'>" +
				"<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
				"<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T long time pattern), file (windows file time), 'MM/dd/yy', etc.' default=' ' />" +
				"<output desc='The current system date fromatted as specified.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{ 
			return DateFormatter.n().m(parameters != null && parameters.Length > 0 ? parameters[0] : null);
    	}
	}
}
