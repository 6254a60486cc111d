/*
 * Shifts the date in the attribute value by a count of a named unit and returns it formatted. The
 * parameters are, in order, the unit name (Minute by default), the count (1 by default), the
 * output format and the input format. The value is read through FormatterHelpers.x with
 * DateFormatter.n() and the input format; one DateFormatter member chosen by the unit then
 * receives the count, and m renders the result.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class DateAddFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([interval][, value][, outputformat][, inputformat])]' desc='Returns a string value of the datetime that results from adding the specified number interval (a signed integer) to the specified date part of the date.'>" +
				"<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
				"<input name='interval' desc='The interval you want to add.  Specify Year, Month, Day, Hour, Minute, second, millisecond.' default='Minute' values='Year,Month,Day,Hour,Minute,Second,Millisecond'/>" +
				"<input name='value' desc='The number of intervals you want to add. Can either be positive for dates in the future or negative for dates in the past.' default='1'/>" +
				"<input name='outputformat' desc='The output format specifier. Valid specifiers include d(short date pattern), D(long date pattern), f(long date/short time pattern), F(long date/time pattern), g(general short date/time pattern), G(general short date/long time pattern), r or R(RFC1123 pattern), s(sortable date/time pattern), t(short time pattern), T(long time pattern), file(windows file time), 'MM/dd/yy', etc.' />" +
				"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
				"<output desc='String representation of the modified date and time.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{
			// Any exception in the body is caught and rethrown as a new RSBException carrying
			// FormatterHelpers.Gk of the original. This includes the RSBException raised for an
			// unknown interval.
			try{
			string engg = "Minute";

			int nTimes = 1;

			string outformat = null;
			string informat = null;

			if ( parameters != null )
			{
				if (parameters.Length > 0)
				{
					engg = FormatterHelpers.l(parameters[0], "Minute");
				}

				if (parameters.Length > 1)
				{
					nTimes = FormatterHelpers.R(parameters[1], 1);
				}

				if (parameters.Length > 2)
				{
					outformat = parameters[2];
				}

				if (parameters.Length > 3)
				{
					informat = parameters[3];
				}

				// When FormatterHelpers.Ve holds for the output format, the input format is used
				// for output as well. A value read as MM/dd/yy is then written back as MM/dd/yy.
				if (FormatterHelpers.Ve(outformat))
				{
					outformat = informat;
				}
			}

			DateFormatter tdate = FormatterHelpers.x(s, DateFormatter.n(), informat);

			// Lowercasing makes the unit name case-insensitive, so "Day", "DAY" and "day" all take
			// the same branch. Any name outside the seven listed ends in the exception below.
			engg = engg.ToLower();
			if (engg.Equals("year"))
			{
				tdate.o(nTimes);
			}
			else if (engg.Equals("month"))
			{
				tdate.T(nTimes);
			}
			else if (engg.Equals("day"))
			{
				tdate.j(nTimes);
			}
			else if (engg.Equals("hour"))
			{
				tdate.d(nTimes);
			}
			else if (engg.Equals("minute"))
			{
				tdate.c(nTimes);
			}
			else if (engg.Equals("second"))
			{
				tdate.P(nTimes);
			}
			else if (engg.Equals("millisecond"))
			{
				tdate.R(nTimes);
			}
			else
			{
				throw new RSBException(FormatterHelpers.GD(this), "Wrong interval specified.");
			}

			return tdate.m(outformat);
			}catch(Exception ex){ throw new RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(ex)); }
		}
  }
}
