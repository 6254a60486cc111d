/*
 * Tests whether the attribute value ends with the required first parameter. It returns "true" or
 * "false", or the optional second and third parameters in their place.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class EndsWithFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | endswith(substring[, iftrue][, iffalse])]' desc='Determines whether the attribute values starts with the specified parameter.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='substring' desc='The string expected at the end.' required='true' />" +
				"<input name='iftrue' desc='The value returned if the attribute value ends with the parameter value.' default= 'true' />" +
				"<input name='iffalse' desc='The value returned if the attribute value does not ends with the parameter value.' default= 'false' />" +
				"<output desc='The string true/false or iftrue/iffalse as described.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{ 
			if(parameters.Length < 1) 
			{
				throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
			}

			string retvaltrue = parameters!= null && parameters.Length > 1 ? parameters[1] : "true";
			string retvalfalse = parameters!= null && parameters.Length > 2 ? parameters[2] : "false";
			
			// String.EndsWith(string) compares with the current culture and is case-sensitive, so
			// "report.PDF" does not end with ".pdf".
			return s.EndsWith(parameters[0]) ? retvaltrue : retvalfalse;
    	}
	}
}
