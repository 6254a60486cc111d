/*
 * Divides the attribute value, taken from FormatterHelpers.E with 0D, by the first parameter,
 * taken from FormatterHelpers.E with 2D. The divisor is 2 when no parameter is given.
 */
using System;
using System.Data.SqlTypes;


using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class DivideFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value])]' desc='Returns the result of dividing the numeric attribute value with the specified value of the parameter.'>" +
				"<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
				"<input name='value' desc='The numeric value to devide the numeric attribute value by. Default is 2.' default='2'/>" +
				"<output desc='The results of dividing the numeric attribute value with the specified parameter value.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{
			double val = FormatterHelpers.E(s, 0D);
			double divisor = 2D;
			if ( parameters != null && parameters.Length > 0 )
			{
				divisor = FormatterHelpers.E(parameters[0], 2D);
			}
			// The division is in doubles, so a zero divisor produces infinity or NaN rather than
			// an exception. An attribute value of 7 with no parameter gives 3.5 before
			// FormatterHelpers.Vk formats it.
			return FormatterHelpers.Vk(val / divisor);
			
    	}
	}
}
