/*
 * Compares the date in the attribute value with a second date and returns DateFormatter.H's signed
 * result through FormatterHelpers.VB. The second date is DateFormatter.n() unless the first
 * parameter is present and FormatterHelpers.Ve does not hold for it; in that case it is read with
 * DateFormatter.k. The optional second parameter is the input format for both dates.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class DateCompareFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value][, inputformat])]' desc='Returns a signed number indicating the relative values of dates represented by the attribute value and parameter value.'>" +
				"<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
				"<input name='value' desc='String representation of the date that will be compared with the attribute value. Default is now.'/>" +
				"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
				"<output desc='A signed number that will be less than 0 if date represented by attribute value is after the date represented by parameter value, 0 if they are they same, greater than 0 if  if date represented by attribute value is before the date represented by parameter value.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{
			// Any exception is rethrown as an RSBException carrying FormatterHelpers.Gk of the
			// original.
			try{
			DateFormatter cdate;

			string iformat = null;

			cdate = DateFormatter.n();

			if ( parameters != null )
			{
				// The input format is read before the comparison date because DateFormatter.k
				// needs it.
				if (parameters.Length > 1 )
				{
					iformat = parameters[1];
				}

				if (parameters.Length > 0 && !FormatterHelpers.Ve(parameters[0]))
				{
					cdate = DateFormatter.k(parameters[0], iformat);
				}
			}

			DateFormatter sdate = FormatterHelpers.x(s, DateFormatter.n(), iformat);
			return FormatterHelpers.VB(sdate.H(cdate));
			}catch(Exception ex){ throw new RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(ex)); }
		}
  }
}
