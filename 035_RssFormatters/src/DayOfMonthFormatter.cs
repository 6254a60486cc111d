/*
 * Returns the day-of-month component of the date in the attribute value. The optional first
 * parameter is the input format; the value is read through FormatterHelpers.x with
 * DateFormatter.n() and that format, and DateFormatter.l's result is converted by
 * FormatterHelpers.VB. Any exception becomes an RSBException carrying FormatterHelpers.Gk of the
 * original.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;
using System.Windows.Forms;
using MelmeTro;

namespace RssFormatters
{
  internal class DayOfMonthFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([inputformat])]' desc='Returns the day component, expressed as a value between 1 and 31, of the date represented by the attribute value.'>" +
				"<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
				"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
				"<output desc='The number representation of the day of the month.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{
			try{
			string informat = null;

			if ( parameters != null && parameters.Length > 0 )
			{
				informat = parameters[0];
			}

			DateFormatter sdate = FormatterHelpers.x(s, DateFormatter.n(), informat);

			return FormatterHelpers.VB(sdate.l());
			}catch(Exception ex){ throw new RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(ex)); }
		}
  }
}
