/*
 * Tests whether the attribute value contains the first parameter. It returns "true" or "false", or
 * the optional second and third parameters in their place. At least one parameter is required;
 * otherwise an RSBException is thrown.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class ContainsFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(value[, ifcontains][, ifnotcontains])]' desc='Returns true(or ifcontains) if the attribute value contains the parameter value, false(or ifnotcontains) otherwise.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='value' desc='The string to find from the attribute value.' required='true' />" +
				"<input name='ifcontains'    desc='The value returned if the attribute value contains the parameter value.' default='true'  />" +
				"<input name='ifnotcontains' desc='The value returned if the attribute value does not contains the parameter value.' default='false' />" +
				"<output desc='The string true/false or ifcontains/ifnotcontains as described.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{ 
			string contains = "true";

			string notcontains = "false";

			if(parameters.Length < 1) 
			{
				throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
			}
			
			if(parameters.Length > 1)
			{
				contains = parameters[1];
			}

			if(parameters.Length > 2)
			{
				notcontains = parameters[2];
			}

			// String.IndexOf(string) compares using the current culture and finds an empty search
			// string at index 0. An empty first parameter therefore always selects the contains
			// result.
			return s.IndexOf(parameters[0]) >= 0 ? contains : notcontains;
		}
	}
}
