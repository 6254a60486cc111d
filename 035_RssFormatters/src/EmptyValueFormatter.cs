/*
 * Replaces an empty attribute value with the required first parameter and otherwise returns the
 * value unchanged. A call with no parameter throws an RSBException.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class EmptyValueFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | empty(value)]' desc='Returns the specified value if the attribute value is empty, otherwise the original attribute value.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='value'      desc='The value that will be used if the attribute is empty.' required='true' />" +
				"<output desc='The result of the empty comparison.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{ 
			if(parameters.Length < 1) 
			{
				throw new RSBException(FormatterHelpers.GD(this), "You must set one parameter.");
			}
			
			string actualValue;
			
			// Only a zero-length value counts as empty, so whitespace such as " " is returned as
			// it is.
			if ( s.Length == 0 )
			{
				actualValue = parameters[0];
			}
			else
			{
				actualValue = s;
			}
				
			return actualValue;
    	}
	}
}
