/*
 * Returns the directory part of the path in the attribute value, using FormatterHelpers.y. The
 * result is empty when FormatterHelpers.Ve holds for the value.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;
using System.Windows.Forms;
using MelmeTro;

namespace RssFormatters
{
  internal class DirectoryNameFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns the directory name from the path represented by the attribute value.'>" +
				"<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
				"<output desc='The directory name.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{
			string val;
			int lPosition;

			if ( FormatterHelpers.Ve(s) )
			{
				val = "";
			}
			else
			{
				try
				{
					val = FormatterHelpers.y(s);
				}
				catch(Exception)
				{
					// If FormatterHelpers.y throws, the later of the last backslash and the last
					// slash splits the path; "a/b\c.txt" splits at index 3. A path without
					// separators is kept whole before the "." and ".." check.
					lPosition = Math.Max(s.LastIndexOf("\\"), s.LastIndexOf("/"));
					val = s;
					if ( lPosition >= 0 )
						val = StringHelper.Y(s, 0, lPosition);			
					if ( val.Equals("..") || val.Equals(".") )
					{
						val = "";

					}
				}
			}

			return val;
		}
	}
}
