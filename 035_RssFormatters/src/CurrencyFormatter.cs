/*
 * Formats the attribute value, taken from FormatterHelpers.E with 0D as its second argument, as
 * en-US currency. The number of decimal places is 2 by default and can be overridden by the first
 * parameter through FormatterHelpers.R.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class CurrencyFormatter : FormatterBase, RSBFormatter
  {
		internal static char[] delimiters;

		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | currency([count])]' desc='Returns the numeric value formatted as currency.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='count' desc='Indicates how many places to the right of the decimal are displayed.' default='2'/>" +
				"<output desc='The original value, formatted as currency.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{ 
			int count = 2;
			
			if(parameters!= null && parameters.Length > 0) 
				count = FormatterHelpers.R(parameters[0], 2);
			
			double num = FormatterHelpers.E(s, 0D);

			// A new, writable en-US NumberFormatInfo without user overrides is built on each call.
			// A negative count leaves its standard two currency digits, so 1234.5 with count 2 or
			// -1 gives "$1,234.50".
			System.Globalization.NumberFormatInfo us = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
			if(count >= 0)
				us.CurrencyDecimalDigits = count;
			return num.ToString("C", us);
				
		}
	}
}
