/*
 * Returns the English weekday name for the date in the attribute value, read through
 * FormatterHelpers.x with DateFormatter.n() and the optional input format. Any exception is
 * rethrown as an RSBException carrying FormatterHelpers.Gk of the original.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;
using System.Windows.Forms;
using MelmeTro;

namespace RssFormatters
{
  internal class DayOfWeekFormatter2 : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([inputformat])]' desc='Returns the day of week for the date represented by attribute value.'>" +
				"<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
				"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
				"<output desc='The day of the week.' />" +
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

			// Subtracting one from DateFormatter.B's value and wrapping -1 to 6 makes index 0
			// Monday and 6 Sunday. A B value of 1 gives Monday, and a B value of 0 gives Sunday.
			int wday = sdate.B() - 1;
			if ( wday < 0 )
			{
				wday = 6;
			}

			switch ( wday )
			{
				case 0:
					return "Monday";
				case 1:
					return "Tuesday";
				case 2:
					return "Wednesday";
				case 3:
					return "Thursday";
				case 4:
					return "Friday";
				case 5:
					return "Saturday";
				case 6:
					return "Sunday";
				default:
					throw new RSBException(FormatterHelpers.GD(this), "Unknown day of week.");
			}
			}catch(Exception ex){ throw new RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(ex)); }
		}
  }
}
