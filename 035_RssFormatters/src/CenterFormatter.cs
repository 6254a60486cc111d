/*
 * Pads the attribute value on both sides to a total width taken from FormatterHelpers.R with 0 as
 * its second argument. The fill character is a space unless a non-empty second parameter supplies
 * its first character. Values already at or beyond the width are returned unchanged and are never
 * truncated.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class CenterFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | center(width[, character])]' desc='Returns the attribute value centered in a string of width specified by the first parameter. Padding is done using the fillchar specified by the second parameter (default is a space).'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='width'     desc='The total width of the output string.' required='true'/>" +
				"<input name='character' desc='The character used for padding, if not specified this defaults to a space.' default=' ' />" +
				"<output desc='The centered string.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{ 
			if(parameters.Length < 1) 
			{
				throw new RSBException(FormatterHelpers.GD(this), "You must set one parameter.");
			}

			char padding = ' ';
			if(parameters.Length > 1 && !string.IsNullOrEmpty(parameters[1]))
			{
				padding = parameters[1][0];
			}
			
			long size = FormatterHelpers.R(parameters[0], 0);

			if(s.Length < size)
			{
				string padstr = "";

				long len = size - s.Length;

				for(int padcount = 0; padcount < len/2; ++padcount)
				{
					padstr += padding;
				}

				// With an odd gap the extra fill character goes on the left. For example, "ab" at
				// width 7 leaves a gap of 5: two characters on each side plus one more on the
				// left, giving three before and two after.
				s = padstr +
					(((len)-((len/2)*2)) == 0 ? "" : padding.ToString()) +
					s + padstr;
			}

    		return s;
		}
  }
}
