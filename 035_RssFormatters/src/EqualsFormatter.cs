/*
 * Compares the attribute value with the required first parameter. It returns "true" or "false", or
 * the optional second and third parameters in their place; a call with no parameter throws an
 * RSBException.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class EqualsFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(value[, ifequals][, ifnotequals])]' desc='Compares the attribute value with the first parameter value and returns true (or ifequals) if it they are equal and false (or ifnotequals) if they are not.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='value' desc='The string to compare with the attribute value.' required='true' />" +
				"<input name='ifequals' desc='The value returned if attribute value equals the value represented by the first parameter.' default= 'true' />" +
				"<input name='ifnotequals' desc='The value returned if attribute value does not equal the value represented by the first parameter.' default= 'false' />" +
				"<output desc='The string true/false or equals/notequals as described.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{ 
			string equals = "true";
			
			string notequals = "false";
			
			if(parameters.Length < 1) 
			{
				throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
			}
			
			if(parameters.Length > 1)
			{
				equals = parameters[1];
			}

			if(parameters.Length > 2)
			{
				notequals = parameters[2];
			}

			// String.Equals is an ordinal, case-sensitive comparison, so "Yes" and "yes" select
			// the not-equal result.
			return s.Equals(parameters[0]) ? equals : notequals;
		}
	}
}
