/*
 * Formats the attribute value, taken from FormatterHelpers.E with 0D as its second argument, as an
 * en-US grouped number using the "N" format. The number of decimal places is 2 by default.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;

using System.Windows;
using System.Windows.Forms;
using MelmeTro;

namespace RssFormatters
{
  internal class DecimalFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | decimal([count])]' desc='Returns the numeric value formatted as a decimal number.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
				"<input name='count' desc='Indicates how many places to the right of the decimal are displayed.' default='2'/>" +
				"<output desc='The original value formated as decimal.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{ 
			int count = 2;
			
			if(parameters!= null && parameters.Length > 0) 
				count = FormatterHelpers.R(parameters[0], 2);
			
			double num = FormatterHelpers.E(s, 0D);

			// A negative count keeps the en-US standard of two decimals. For example, 1234.5 with
			// count 3 gives "1,234.500", and with count -1 it gives "1,234.50".
			System.Globalization.NumberFormatInfo us = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
			if(count >= 0)
				us.NumberDecimalDigits = count;
			return num.ToString("N", us);
				
		}
	}
}
