/*
 * Measures the difference between the date in the attribute value and a second date in a chosen
 * unit. The parameters are the unit (Minute by default), the second date (DateFormatter.n() when
 * missing or empty) and the input format shared by both dates. The unit becomes a numeric option
 * passed with the second date to DateFormatter.x, and FormatterHelpers.Vu turns the result into
 * the returned string.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class DateDiffFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([interval][, value][, inputformat])]' desc='Returns the difference (in units specified by the first parameter) between now and the date specified by the second parameter.'>" +
				"<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
				"<input name='interval' desc='The interval you want the result in. Specify day, hour, minute, second, or millisecond.' default='Minute' values='Day,Hour,Minute,Second,Millisecond'/>" +
				"<input name='value' desc='String representation of the date to compare with attribute value. Default is now.'/>" +
				"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
				"<output desc='The difference between the two dates.'/>" +
				"</rsb:info>";

			return info;
		}

		public override string Format(string s, string[] parameters) 
		{
			try{
			string engg = "Minute";

			string informat = null;
				
			DateFormatter cdate = DateFormatter.n();

			if ( parameters != null )
			{
				if ( parameters.Length > 0 )
				{
					engg = FormatterHelpers.l(parameters[0], "Minute");
				}
			
				// The input format is read before the second date because DateFormatter.k uses it.
				if ( parameters.Length > 2 )
				{
					informat = parameters[2];
				}

				if ( parameters.Length > 1 && !string.IsNullOrEmpty(parameters[1]) )
				{
					cdate = DateFormatter.k(parameters[1], informat);
				}
			}
			
			engg = engg.ToLower();
			// Day, hour, minute, second and millisecond map to 0 through 4, case-insensitively.
			// Any other name leaves -1, which is passed on without raising an error here, unlike
			// the date-add formatter.
			int lOption = -1;
			if (engg.Equals("day"))
			{
				lOption = 0;
			}
			else if (engg.Equals("hour"))
			{
				lOption = 1;
			}
			else if (engg.Equals("minute"))
			{
				lOption = 2;
			}
			else if (engg.Equals("second"))
			{
				lOption = 3;
			}
			else if (engg.Equals("millisecond"))
			{
				lOption = 4;
			}
			
			DateFormatter sdate = FormatterHelpers.x(s, DateFormatter.n(), informat);
			
			return FormatterHelpers.Vu(sdate.x(cdate, lOption));
			}catch(Exception ex){ throw new RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(ex)); }
		}
  }
}
