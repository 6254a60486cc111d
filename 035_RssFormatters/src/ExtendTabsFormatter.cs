/*
 * Replaces every tab in the attribute value with a run of spaces. The run length comes from the
 * first parameter through FormatterHelpers.R and is 8 by default.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class ExtendTabsFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | extendtabs([width])]' desc='Replaces all tab characters found in the attribute value with spaces. If the tabsize specified by the parameter is not given, a default tab size of 8 characters is used.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='width' desc='The tab width, defaults to 8 if not specified.' default='8' />" +
				"<output desc='The original string value with tabs replaced by space characters.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{ 
			int number = 8;

			if(parameters!= null && parameters.Length > 0) 
				number = FormatterHelpers.R(parameters[0], 8);

			string three = "";

			for (int i = 0; i < number; i++)
			{
				three += " ";
			}

			// Every tab becomes the same fixed run regardless of its column, so width 4 turns
			// "a\tb" into "a    b". A width of zero or less removes tabs entirely.
			string s2 = s.Replace("\t", three);

    		return s2;

		}
	}
}
