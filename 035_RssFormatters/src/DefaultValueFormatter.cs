/*
 * Distinguishes an attribute that arrives as null from one that is present. A null value yields
 * the first parameter, or "" when there is none. A present value yields the second parameter, or
 * the value itself when there is none.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;
using System.Windows.Forms;
using MelmeTro;

namespace RssFormatters
{
  internal class DefaultValueFormatter : ContextFormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | def([notexists][, exists])]' desc='Checks for the existence of an attribute and returns the specified parameter value if it does not.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='notexists'    desc='The value to return if the attribute value does not exist.' default=''/>" +
				"<input name='exists' desc='The value to return if the original attribute exists. If not specified, the original value of the attribute is returned.'/>" +
				"<output desc='Returns the first parameter if the attribute does not exist, the second parameter if it does.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{
			// With fewer than two parameters the existing value is echoed. An empty but present
			// attribute therefore stays empty rather than taking the first parameter.
			string str2 = (parameters.Length < 2) ? s : parameters[1];
			string result;
			if (s != null) 
			{
				result = str2;
			}
			else 
			{
				result = (parameters.Length < 1) ? "" : parameters[0];
			}
			return result;
		}
  }
}
