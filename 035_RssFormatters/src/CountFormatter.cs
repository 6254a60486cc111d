/*
 * Counts non-overlapping occurrences of the first parameter in the attribute value and returns the
 * count through FormatterHelpers.VB. A call with no parameter throws an RSBException.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class CountFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | count(substring)]' desc='Returns the number of occurrences of a substring specified by the first parameter, in the attribute value.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='substring' desc='The substring to search for in the attribute value.' required='true' />" +
				"<output desc='The number of occurrence of the substring.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{ 
			if(parameters.Length < 1) 
			{
				throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
			}
			
			int i, index;

			string substring= parameters[0];

			// Each match moves the search past the whole substring, so "aaaa" searched for "aa"
			// matches at 0 and 2 and yields 2. When FormatterHelpers.Ve returns true for the
			// substring, the loop never runs and the count is 0.
			for(i=0, index=0; !FormatterHelpers.Ve(substring) && (index=s.IndexOf( substring, index))!= -1; index+=substring.Length, i++);
		
			return FormatterHelpers.VB(i);
    	}
	}
}
