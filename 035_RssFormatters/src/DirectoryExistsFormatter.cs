/*
 * Returns "true" or "false", or the first and second parameters in their place, for the path in
 * the attribute value. The choice depends on three FormatterHelpers checks.
 */
using System.Data.SqlTypes;

using System.Windows;
using System.Windows.Forms;
using MelmeTro;

namespace RssFormatters
{
  internal class DirectoryExistsFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | direxists([ifexist][, ifnotexist])]' desc='Returns true (or ifexist) if the directory exists, false (or ifnotexist) otherwise.'>" +
				"<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
				"<input name='ifexist' desc='The value returned if directory exists.' default= 'true' />" +
				"<input name='ifnotexist' desc='The value returned if directory does not exists.' default= 'false' />" +
				"<output desc='The string true/false or ifexist/ifnotexist as described.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{
			string exist = parameters != null && parameters.Length > 0 ? parameters[0] : "true";
			string notexist = parameters != null && parameters.Length > 1 ? parameters[1] : "false";

			string val;

			if ( FormatterHelpers.Ve(s) || !FormatterHelpers.I(s) || !FormatterHelpers.Q(s) )
			{
				val = notexist;
			}
			else
			{
				val = exist;
			}

			return val;
		}
	}
}
