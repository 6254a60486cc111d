namespace SqlFunctions {
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	
	/*<rsb:info title='[rss:attr | captcha(filename)]' desc='Returns a captcha image.  If the file name is not defined the result will be streamed.'>
	
	<ns prefix='Graphic'		name='http://www.melmetro.com/formatters/graphics' />				
	<input name='filename' desc='If defined, the filename to write the image to.' />
	<output desc='The captcha.'/>
	</rsb:info>*/
internal class CaptchaFormatter:SingleValueFormatterBase,IFunction {

// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | captcha(filename)]' desc='Returns a captcha image.  If the file name is not defined the result will be streamed.'>"
		+"<ns prefix='Graphic'		name='http://www.melmetro.com/formatters/graphics' />"
		+"<input name='filename' desc='If defined, the filename to write the image to.' />"
		+"<output desc='The captcha.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Draws the attribute value itself as the captcha text onto a width-by-height bitmap. The
	/// image is only delivered by writing it to a file, and the function returns an empty string.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


		string x = attrValue;
		       string filename="";
		       // Exactly one argument is read as the file name. With zero or two or more arguments
		       // the name stays empty, and the function fails once drawing is done.
		       if (args.Length==1) {
					 filename = args[0];
			   }

		       

		       // create a bitmap object
		       Bitmap bitmap = new Bitmap(this.width, this.height, PixelFormat.Format32bppArgb);
		       // create a graphics object for drawing
		       Graphics gfx  = Graphics.FromImage((Image)bitmap);

		       // smooth our drawing
		       gfx.SmoothingMode =  SmoothingMode.AntiAlias;
		       // coordinates to draw
		       Rectangle rect = new Rectangle(0, 0, this.width, this.height);
		       // change this if you want smaller letters on initial load
		       float fontSize = rect.Height + 1;
		       // set a brush
		       HatchBrush hatchBrush = new HatchBrush(HatchStyle.Weave, Color.LightGray, Color.White);
		       gfx.FillRectangle(hatchBrush, rect);

		       // The font size starts at the rectangle height plus one and drops by one before
		       // each measurement, so the first size tried equals the height. With the default 50
		       // pixels, the loop starts at 50 and shrinks until the Verdana Bold text fits within
		       // 140 pixels.
		       SizeF size;
		       //set the font size depending on the size of the rectangle
		       do {
		         fontSize--;
		         Font font = new Font("Verdana", fontSize, FontStyle.Bold);
		         size = gfx.MeasureString(x, font);
		         font.Dispose();
		       } while (size.Width > rect.Width && fontSize > 1);

		       // set it to make the font 5 bigger than necessary (no more need to centre vertically)
		       Font newFont = new Font("Verdana", fontSize+5, FontStyle.Bold);

		       // Centring on both axes inside the full rectangle lets the text built from the
		       // enlarged font sit in the middle without manual offsets.
		       StringFormat format = new StringFormat();
		       format.Alignment = StringAlignment.Center;
		       format.LineAlignment = StringAlignment.Center;
		       GraphicsPath path = new GraphicsPath();
		       path.AddString(x,newFont.FontFamily,(int)newFont.Style,newFont.Size,rect,format);
		       // Each warp corner moves inward by up to a quarter of the width or height. With 140
		       // by 50, horizontal shifts range from 0 to 34.75 and vertical shifts from 0 to
		       // 12.25.
		       float v = 4F;
		       PointF[] points = { 
		         new PointF(random.Next(rect.Width) / v,
		         random.Next(rect.Height) / v),
		         new PointF(rect.Width - random.Next(rect.Width) / v,
		         random.Next(rect.Height) / v),
		         new PointF(random.Next(rect.Width) / v,
		         rect.Height - random.Next(rect.Height) / v),
		         new PointF(rect.Width - random.Next(rect.Width) / v,
		         rect.Height - random.Next(rect.Height) / v)
		       };
		       // The identity translation leaves the path where AddString placed it. Only the
		       // perspective warp distorts the text.
		       Matrix matrix = new Matrix();
		       matrix.Translate(0F, 0F);
		       path.Warp(points, rect, matrix, WarpMode.Perspective, 0F);
		       matrix.Dispose();
		       format.Dispose();

		       // This confetti brush fills the text and is then reused for the noise dots, so both
		       // share one pattern.
		       hatchBrush.Dispose();
		       hatchBrush = new HatchBrush(HatchStyle.LargeConfetti,Color.LightSlateGray, Color.DarkGray);  
		       gfx.FillPath(hatchBrush, path);
		       path.Dispose();

		       // The noise uses one dot per 30 square pixels. With 140 by 50 that is 7000 / 30, or
		       // 233 dots.
		       int m = Math.Max(rect.Width, rect.Height);
		       for (int i = 0; i < (int)(rect.Width * rect.Height / 30F); i++) {
		         int x1 = random.Next(rect.Width);
		         int y1 = random.Next(rect.Height);
		         // The dot size bound is the larger side divided by 50. For 140 that is 2, so
		         // Random.Next gives each side 0 or 1 pixel.
		         int w1 = random.Next(m / 50);
		         int h1 = random.Next(m / 50);
		         gfx.FillEllipse(hatchBrush, x1, y1, w1, h1);
		       }

		       newFont.Dispose();
		       hatchBrush.Dispose();
		       gfx.Dispose();

		// An empty file name is rejected only after the image has been drawn. A non-empty name
		// always produces a JPEG file.
		if (filename.Equals("")) {
			bitmap.Dispose();
			throw new ScriptException("Captcha", "To use Captcha outside of web context, please provide a filename");
		} else {

		    bitmap.Save(filename, ImageFormat.Jpeg);
		    bitmap.Dispose();
		}

		string o = "";



		return o;
	}

// </FUNCTION>

// <FIELD>
       private int width = 140,height = 50;
       /// <summary>
       /// One Random per instance supplies every corner shift and dot position. Its default seed
       /// comes from the clock.
       /// </summary>
       private Random random = new Random();
}
}

namespace SqlFunctions {
	
	/*<rsb:info title='[rss:attr | ceiling()]' desc='Returns the smallest integer greater than or equal to a numeric attribute value.'>
	<ns prefix=Math	            name=http://www.melmetro.com/formatters/math />
	<output desc='The smallest integer greater than or equal to the specified attribute value.'/>
	</rsb:info>*/
internal class CeilingFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"()]' desc='Returns the smallest integer greater than or equal to a numeric attribute value.'>"
		+"<ns prefix=Math	            name=http://www.melmetro.com/formatters/math />"
		+"<output desc='The smallest integer greater than or equal to the specified attribute value.'/>"
		+"</rsb:info>";

		return x;
	}


	public override string Evaluate(string attrValue,string[] args) {

		string x=CoreHelpers.DoubleToString(System.Math.Ceiling(CoreHelpers.ParseDoubleOrDefault(attrValue,0)));
	    return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | center(width[, character])]' desc='Returns the attribute value centered in a string of width specified by the first parameter. Padding is done using the fillchar specified by the second parameter (default is a space).'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='width'     desc='The total width of the output string.' required='true'/>
	<input name='character' desc='The character used for padding, if not specified this defaults to a space.' default=' ' />
	<output desc='The centered string.'/>
	</rsb:info>*/
internal class CenterFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | center(width[, character])]' desc='Returns the attribute value centered in a string of width specified by the first parameter. Padding is done using the fillchar specified by the second parameter (default is a space).'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='width'     desc='The total width of the output string.' required='true'/>"
		+"<input name='character' desc='The character used for padding, if not specified this defaults to a space.' default=' ' />"
		+"<output desc='The centered string.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Centres the attribute value in a field of the given width. A width that is missing,
	/// non-numeric or not greater than the value's length returns the value unchanged.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {

		if (args.Length<1)
		throw new ScriptException(CoreHelpers.GetTypeName(this),"You must set one parameter.");

		char blank = ' ';
		// When a padding character is given only its first character is read; an empty one keeps
		// the space.
		if (args.Length>1 && !CoreHelpers.IsNullOrEmpty(args[1]))
			blank = args[1][0];

		string o;
		long o_length;
		long pad;
		long pad_i;

		o_length = CoreHelpers.ParseIntOrDefault(args[0],0);

		if (attrValue.Length < o_length)
		{
			o = "";
			// The left side gets the extra pad character when the padding is odd. For "abc" at
			// width 8, the padding is 5, split into 3 on the left and 2 on the right, giving "
			// abc  ". At width 7, the padding of 4 splits evenly, giving "  abc  ".
			pad = o_length - attrValue.Length;
			for(pad_i = 0;pad_i < pad/2;pad_i++)
				o = o + blank;
			attrValue = o + ((pad - pad/2) != pad/2?blank.ToString():"") + attrValue + o;
		}

		string x = attrValue;
		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | diff([value][, inputformat])]' desc='Returns a signed number indicating the relative values of dates represented by the attribute value and parameter value.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='value' desc='String representation of the date that will be compared with the attribute value. Default is now.'/>
	<input name='inputformat' desc='The input format specifier. Default is autodetected.'>
	<output desc='A signed number that will be less than 0 if date represented by attribute value is after the date represented by parameter value, 0 if they are they same, greater than 0 if  if date represented by attribute value is before the date represented by parameter value.'/>
	</rsb:info>*/
internal class DateCompareFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([value][, inputformat])]' desc='Returns a signed number indicating the relative values of dates represented by the attribute value and parameter value.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='value' desc='String representation of the date that will be compared with the attribute value. Default is now.'/>"
		+"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
		+"<output desc='A signed number that will be less than 0 if date represented by attribute value is after the date represented by parameter value, 0 if they are they same, greater than 0 if  if date represented by attribute value is before the date represented by parameter value.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Compares the attribute date against the first argument, or against now when that argument is
	/// missing or empty. The result is the sign from SmartDate.CompareTo, rendered as text.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {

	            string s;
				SmartDate xDT;
				string fmt = null;
				SmartDate vDT;
		try {
			xDT = SmartDate.Now();
			if ((args != null)) {
				// The input format from the second argument applies to both dates, so both must
				// share one layout.
				if (args.Length > 1) {
					fmt = args[1];
				}
				if ((args.Length > 0 && !(CoreHelpers.IsNullOrEmpty((args[0]))))) {
					xDT = SmartDate.ParseExact(args[0],fmt);
				}
			}
			vDT = CoreHelpers.ParseTimeWithFormat(attrValue,SmartDate.Now(),fmt);
		
			s = CoreHelpers.IntToString(vDT.CompareTo(xDT));
		} catch (Exception e) {
			throw new ScriptException(CoreHelpers.GetTypeName(this),CoreHelpers.GetExceptionMessage(e));
		}

		return s;
	}


// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | contains(value[, ifcontains][, ifnotcontains])]' desc='Returns true(or ifcontains) if the attribute value contains the parameter value, false(or ifnotcontains) otherwise.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='value' desc='The string to find from the attribute value.' required='true' />
	<input name='ifcontains'    desc='The value returned if the attribute value contains the parameter value.' default='true'  />
	<input name='ifnotcontains' desc='The value returned if the attribute value does not contains the parameter value.' default='false' />

	<output desc='The string true/false or ifcontains/ifnotcontains as described.'/>
	</rsb:info>*/
internal class ContainsFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>


	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"(value[, ifcontains][, ifnotcontains])]' desc='Returns true(or ifcontains) if the attribute value contains the parameter value, false(or ifnotcontains) otherwise.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='value' desc='The string to find from the attribute value.' required='true' />"
		+"<input name='ifcontains'    desc='The value returned if the attribute value contains the parameter value.' default='true'  />"
		+"<input name='ifnotcontains' desc='The value returned if the attribute value does not contains the parameter value.' default='false' />"
		+"<output desc='The string true/false or ifcontains/ifnotcontains as described.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Returns the second or third argument in place of "true" or "false", so callers can choose
	/// the text for each outcome.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {

		string iftrue = "true",iffalse = "false";
		
		if (args.Length<1)
		throw new ScriptException(CoreHelpers.GetTypeName(this),"You must set at least one parameter.");

		if (args.Length > 1)
			iftrue = args[1];
		if (args.Length > 2)
			iffalse = args[2];
		
		// String.IndexOf(string) compares using the current culture, not ordinally. An empty
		// search string counts as found.
		string x = attrValue.IndexOf(args[0]) >= 0?iftrue:iffalse;

		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | count(substring)]' desc='Returns the number of occurrences of a substring specified by the first parameter, in the attribute value.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='substring' desc='The substring to search for in the attribute value.' required='true' />
	<output desc='The number of occurrence of the substring.'/>
	</rsb:info>*/
internal class CountFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | count(substring)]' desc='Returns the number of occurrences of a substring specified by the first parameter, in the attribute value.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='substring' desc='The substring to search for in the attribute value.' required='true' />"
		+"<output desc='The number of occurrence of the substring.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Counts non-overlapping matches. Each search resumes just past the previous match, so "aaaa"
	/// contains "aa" 2 times, not 3.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {

		
		if (args.Length < 1)
			throw new ScriptException(CoreHelpers.GetTypeName(this), "You must set at least one parameter.");

		string sub = args[0];
		int result = 0;
		// The empty check inside the loop condition makes an empty substring count 0. Without it
		// the search would match at the same spot forever.
		for (int location = 0, ix; !CoreHelpers.IsNullOrEmpty(sub) && (ix = attrValue.IndexOf(sub, location)) != -1; location = ix + sub.Length) result++;
		string o = CoreHelpers.IntToString(result);

		return o;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	using System.Globalization;

	/*<rsb:info title='[rss:attr | currency([count])]' desc='Returns the numeric value formatted as currency.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='count' desc='Indicates how many places to the right of the decimal are displayed.' default='2'/>
	<output desc='The original value, formatted as currency.'/>
	</rsb:info>*/
internal class CurrencyFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | currency([count])]' desc='Returns the numeric value formatted as currency.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='count' desc='Indicates how many places to the right of the decimal are displayed.' default='2'/>"
		+"<output desc='The original value, formatted as currency.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Formats the value as a US dollar amount. A non-numeric value counts as 0, and a non-numeric
	/// count falls back to 2 places.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


		int length = 2;
		if (args != null && args.Length > 0)
			length = CoreHelpers.ParseIntOrDefault(args[0], 2);

		double value = CoreHelpers.ParseDoubleOrDefault(attrValue, 0.0);

		// The false flag ignores the user's regional overrides, and NumberFormat from a new
		// culture can be changed here without affecting anything else. For example, 1234.5 with
		// count 2 gives "$1,234.50".
		NumberFormatInfo format = new CultureInfo("en-US", false).NumberFormat;
		// A negative count is ignored, which leaves the culture's default digits in place.
		if (length >= 0)
			format.CurrencyDecimalDigits = length;

		string s = value.ToString("C", format);

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	
	/*<rsb:info title='[rss:attr | date([outputformat])]' desc='Returns the current system date and time in the format specified by the parameter if one was provided.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T long time pattern), file (windows file time), 'MM/dd/yy', etc.' default=' ' />
	<output desc='The current system date fromatted as specified.'/>
	</rsb:info>*/
internal class NowFormatter:RequiredValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this).ToLower()+"([outputformat])]' desc='Returns the current system date and time in the format specified by the parameter if one was provided.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T long time pattern), file (windows file time), 'MM/dd/yy', etc.' default=' ' />"
		+"<output desc='The current system date fromatted as specified.'/>"
		+"</rsb:info>";

		return x;
	}

	public override string Evaluate(string attrValue,string[] args) {


		// With no arguments, a null format goes to SmartDate.Format, and the attribute value is
		// never read.
		string s = SmartDate.Now().Format(args != null && args.Length > 0?args[0]:null);

		return s;
	}

// </FUNCTION>

}

	/*<rsb:info title='[rss:attr | now([outputformat])]' desc='Returns the current system date and time in the format specified by the parameter if one was provided.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T long time pattern), file (windows file time), 'MM/dd/yy', etc.' default=' ' />
	<output desc='The current system date fromatted as specified.'/>
	</rsb:info>*/
internal class CurrentDateFormatter:NowFormatter { 

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | adddate([interval][, value][, outputformat][, inputformat])]' desc='Returns a string value of the datetime that results from adding the specified number interval (a signed integer) to the specified date part of the date.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='interval' desc='The interval you want to add.  Specify Year, Month, Day, Hour, Minute, second, millisecond.' default='Minute' values='Year,Month,Day,Hour,Minute,Second,Millisecond'/>
	<input name='value' desc='The number of intervals you want to add. Can either be positive for dates in the future or negative for dates in the past.' default='1'/>
	<input name='outputformat' desc='The output format specifier. Valid specifiers include d(short date pattern), D(long date pattern), f(long date/short time pattern), F(long date/time pattern), g(general short date/time pattern), G(general short date/long time pattern), r or R(RFC1123 pattern), s(sortable date/time pattern), t(short time pattern), T(long time pattern), file(windows file time), 'MM/dd/yy', etc.' />
	<input name='inputformat' desc='The input format specifier. Default is autodetected.'>
	<output desc='String representation of the modified date and time.'/>
	</rsb:info>*/
internal class DateAddFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([interval][, value][, outputformat][, inputformat])]' desc='Returns a string value of the datetime that results from adding the specified number interval (a signed integer) to the specified date part of the date.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='interval' desc='The interval you want to add.  Specify Year, Month, Day, Hour, Minute, second, millisecond.' default='Minute' values='Year,Month,Day,Hour,Minute,Second,Millisecond'/>"
		+"<input name='value' desc='The number of intervals you want to add. Can either be positive for dates in the future or negative for dates in the past.' default='1'/>"
		+"<input name='outputformat' desc='The output format specifier. Valid specifiers include d(short date pattern), D(long date pattern), f(long date/short time pattern), F(long date/time pattern), g(general short date/time pattern), G(general short date/long time pattern), r or R(RFC1123 pattern), s(sortable date/time pattern), t(short time pattern), T(long time pattern), file(windows file time), 'MM/dd/yy', etc.' />"
		+"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
		+"<output desc='String representation of the modified date and time.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Adds a signed number of units to the attribute date. An empty attribute parses to now,
	/// because now is passed as the fallback to ParseTimeWithFormat.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


            string interval;
			int value;
			string format;
			string iformat;
			SmartDate xDT;
			string sn;


		try {
			interval = "Minute";
			value = 1;
			format = null;
			iformat = null;
			if ((args != null)) {
				if (args.Length > 0)
					interval = CoreHelpers.CoalesceEmpty(args[0],"Minute");
				if (args.Length > 1)
					value = CoreHelpers.ParseIntOrDefault(args[1],1);
				if (args.Length > 2)
					format = args[2];
				if (args.Length > 3)
					iformat = args[3];
				// When no output format is given, the result uses the input format, so a date read
				// in one layout is written back in the same layout.
				if ((CoreHelpers.IsNullOrEmpty(format)))
					format = iformat;
			}

			xDT = CoreHelpers.ParseTimeWithFormat(attrValue,SmartDate.Now(),iformat);
			// The interval is matched case-insensitively against the seven names below. Anything
			// else raises "Wrong interval specified.", which the catch then wraps again.
			interval = interval.ToLower();

			if (interval.Equals("year")) {
				// The Add calls modify xDT in place, and their return values are not used.
				xDT.AddYears(value);
			} else if (interval.Equals("month")) {
				xDT.AddMonths(value);
			} else if (interval.Equals("day")) {
				xDT.AddDays(value);
			} else if (interval.Equals("hour")) {
				xDT.AddHours(value);
			} else if (interval.Equals("minute")) {
				xDT.AddMinutes(value);
			} else if (interval.Equals("second")) {
				xDT.AddSeconds(value);
			} else if (interval.Equals("millisecond")) {
				xDT.AddMilliseconds(value);
			} else {
				throw new ScriptException(CoreHelpers.GetTypeName(this), "Wrong interval specified.");
			}

			sn = xDT.Format(format);
		} catch (Exception e) {
			throw new ScriptException(CoreHelpers.GetTypeName(this),CoreHelpers.GetExceptionMessage(e));
		}

		return sn;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | datediff([interval][, value][, inputformat])]' desc='Returns the difference (in units specified by the first parameter) between now and the date specified by the second parameter.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='interval' desc='The interval you want the result in. Specify day, hour, minute, second, or millisecond.' default='Minute' values='Day,Hour,Minute,Second,Millisecond'/>
	<input name='value' desc='String representation of the date to compare with attribute value. Default is now.'/>
	<input name='inputformat' desc='The input format specifier. Default is autodetected.'>
	<output desc='The difference between the two dates.'/>
	</rsb:info>*/
internal class DateDiffFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([interval][, value][, inputformat])]' desc='Returns the difference (in units specified by the first parameter) between now and the date specified by the second parameter.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='interval' desc='The interval you want the result in. Specify day, hour, minute, second, or millisecond.' default='Minute' values='Day,Hour,Minute,Second,Millisecond'/>"
		+"<input name='value' desc='String representation of the date to compare with attribute value. Default is now.'/>"
		+"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
		+"<output desc='The difference between the two dates.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Returns the difference between the attribute date and the second argument, or now, in the
	/// chosen unit, as a whole number.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {
		string interval ;
		string format = null;
		SmartDate xDT;
		int i;
		SmartDate vDT;
		string s;

		try {
			interval = "Minute";
			format = null;
			xDT = SmartDate.Now();
			if ((args != null)) {
				if (args.Length > 0)
					interval = CoreHelpers.CoalesceEmpty(args[0],"Minute");
				// The format is read before the second argument is parsed, because that parse
				// needs it. The same format is later used for the attribute date.
				if (args.Length > 2)
					format = args[2];
				if (args.Length > 1 && !CoreHelpers.IsNullOrEmpty(args[1]))
					xDT = SmartDate.ParseExact(args[1],format);
			}

			interval = interval.ToLower();
		
			// An interval name outside the five listed leaves the index at -1, and that value goes
			// to DifferenceIn unchanged.
			i = -1;
			if (interval.Equals("day")) {
				i = 0;
			} else if (interval.Equals("hour")) {
				i = 1;
			} else if (interval.Equals("minute")) {
				i = 2;
			} else if (interval.Equals("second")) {
				i = 3;
			} else if (interval.Equals("millisecond")) {
				i = 4;
			}

			vDT = CoreHelpers.ParseTimeWithFormat(attrValue,SmartDate.Now(),format);
			
			s = CoreHelpers.LongToString(vDT.DifferenceIn(xDT,i));
		} catch (Exception e) {
			throw new ScriptException(CoreHelpers.GetTypeName(this),CoreHelpers.GetExceptionMessage(e));
		}

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | day([inputformat])]' desc='Returns the day component, expressed as a value between 1 and 31, of the date represented by the attribute value.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='inputformat' desc='The input format specifier. Default is autodetected.'>
	<output desc='The number representation of the day of the month.'/>
	</rsb:info>*/
internal class DayOfMonthFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([inputformat])]' desc='Returns the day component, expressed as a value between 1 and 31, of the date represented by the attribute value.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
		+"<output desc='The number representation of the day of the month.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Returns the day of the month. An unparsable attribute with a format raises a
	/// ScriptException, while an empty one falls back to now.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


				string fmt;
				SmartDate vDT;
				string s;
		try {
			fmt = null;
			if ((args != null)) {
				if (args.Length > 0)
					fmt = args[0];
			}
			
			vDT = CoreHelpers.ParseTimeWithFormat(attrValue,SmartDate.Now(),fmt);
			s = CoreHelpers.IntToString(vDT.GetDay());
		} catch (Exception e) {
			throw new ScriptException(CoreHelpers.GetTypeName(this),CoreHelpers.GetExceptionMessage(e));
		}

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | dayofweek([inputformat])]' desc='Returns the day of week for the date represented by attribute value.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='inputformat' desc='The input format specifier. Default is autodetected.'>
	<output desc='The day of the week.' />
	</rsb:info>*/
internal class DayOfWeekFormatter2:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([inputformat])]' desc='Returns the day of week for the date represented by attribute value.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
		+"<output desc='The day of the week.' />"
		+"</rsb:info>";

		return x;
	}

	public override string Evaluate(string attrValue,string[] args) {

		string fmt;
		SmartDate vDT;
		int day;
		string s;

		try {
			fmt = null;
			if ((args != null)) {
				if (args.Length>0)
					fmt = args[0];
			}
			
			vDT = CoreHelpers.ParseTimeWithFormat(attrValue,SmartDate.Now(),fmt);

			// Shifts the day number so that Monday maps to 0. A GetDayOfWeek result of 0 becomes
			// -1 here and then wraps to 6, which is Sunday.
			day = vDT.GetDayOfWeek() - 1;
			if (day < 0)
				day = 6;

			switch (day) {
				case 0 : s =  "Monday";    break;
				case 1 : s =  "Tuesday";   break;
				case 2 : s =  "Wednesday"; break;
				case 3 : s =  "Thursday";  break;
				case 4 : s =  "Friday";    break;
				case 5 : s =  "Saturday";  break;
				case 6 : s =  "Sunday";    break;
				// Only values above 6 can reach this branch, and the catch below rewraps the
				// exception.
				default: throw new ScriptException(CoreHelpers.GetTypeName(this), "Unknown day of week.");
			}
		} catch (Exception e) {
			throw new ScriptException(CoreHelpers.GetTypeName(this),CoreHelpers.GetExceptionMessage(e));
		}

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | dayofyear([inputformat])]' desc='Returns the day of year for the date represented by the attribute value expressed as a value between 1 and 366.'>
	
	<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />							
	<input name='inputformat' desc='The input format specifier. Default is autodetected.'>
	<output desc='The number representation of the day of the year.' />
	</rsb:info>*/
internal class DayOfYearFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([inputformat])]' desc='Returns the day of year for the date represented by the attribute value expressed as a value between 1 and 366.'>"
		+"<ns prefix='Date'		name=http://www.melmetro.com/formatters/date />"
		+"<input name='inputformat' desc='The input format specifier. Default is autodetected.'>"
		+"<output desc='The number representation of the day of the year.' />"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Returns the day of the year from SmartDate.GetDayOfYear, formatted as an integer string.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {

				string fmt;
				SmartDate vDT;
		string s;

		try {
			fmt = null;
			if ((args != null)) {
				if (args.Length > 0)
					fmt = args[0];
			}
			
			vDT = CoreHelpers.ParseTimeWithFormat(attrValue,SmartDate.Now(),fmt);
			s = CoreHelpers.IntToString(vDT.GetDayOfYear());
		} catch (Exception e) {
			throw new ScriptException(CoreHelpers.GetTypeName(this),CoreHelpers.GetExceptionMessage(e));
		}

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | def([notexists][, exists])]' desc='Checks for the existence of an attribute and returns the specified parameter value if it does not.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='notexists'    desc='The value to return if the attribute value does not exist.' default=''/>
	<input name='exists' desc='The value to return if the original attribute exists. If not specified, the original value of the attribute is returned.'/>
	<output desc='Returns the first parameter if the attribute does not exist, the second parameter if it does.'/>
	</rsb:info>*/
internal class DefaultFormatter:RequiredValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | def([notexists][, exists])]' desc='Checks for the existence of an attribute and returns the specified parameter value if it does not.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='notexists'    desc='The value to return if the attribute value does not exist.' default=''/>"
		+"<input name='exists' desc='The value to return if the original attribute exists. If not specified, the original value of the attribute is returned.'/>"
		+"<output desc='Returns the first parameter if the attribute does not exist, the second parameter if it does.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Only a null attribute counts as not existing. An empty string counts as existing, so it
	/// returns either the second argument or the empty value itself.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


        // This branch is chosen first, so when the attribute exists and no second argument is
        // given, the original value passes through.
        string exists = (args.Length<2?attrValue:args[1]);
    	string notexists;

		if (attrValue == null)
			notexists = (args.Length<1?"":args[0]);
		else
			notexists = exists;

    	return notexists;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | dirname()]' desc='Returns the directory name from the path represented by the attribute value.'>
	
	<ns prefix='Path'		name=http://www.melmetro.com/formatters/path />							
	<output desc='The directory name.'/>
	</rsb:info>*/
internal class DirectoryNameFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"()]' desc='Returns the directory name from the path represented by the attribute value.'>"
		+"<ns prefix='Path'		name=http://www.melmetro.com/formatters/path />"
		+"<output desc='The directory name.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Returns the parent directory of the path, or "" for an empty path.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


       string s;

		if (CoreHelpers.IsNullOrEmpty(attrValue)) {
			s = "";
		} else {
			try {
				s = CoreHelpers.GetParentDirectory(attrValue);
			} catch (Exception) {
				// If the helper throws, the path is cut at the last backslash or slash, whichever
				// comes later. A path with neither separator is kept whole.
				int i = Math.Max(attrValue.LastIndexOf("\\"),attrValue.LastIndexOf("/"));
				string d = attrValue;
				if (i>=0)
					d = (StringUtil.H(attrValue,0,i));

				// A result of only "." or ".." is reported as having no directory.
				if (d.Equals("..")||d.Equals("."))
					s="";
				else
				s = d;
			}
		}

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	/*<rsb:info title='[rss:attr | dirname()]' desc='Returns the directory name from the path represented by the attribute value.'>
	
	<ns prefix='Path'		name=http://www.melmetro.com/formatters/path />							
	<output desc='The directory name.'/>
	</rsb:info>*/
internal class DirectoryNameAliasFormatter:DirectoryNameFormatter { 

}
}

namespace SqlFunctions {
	
	using System;
	/*<rsb:info title='[rss:attr | direxists([ifexist][, ifnotexist])]' desc='Returns true (or ifexist) if the directory exists, false (or ifnotexist) otherwise.'>
	
	<ns prefix='Path'		name=http://www.melmetro.com/formatters/path />							
	<input name='ifexist' desc='The value returned if directory exists.' default= 'true' />
	<input name='ifnotexist' desc='The value returned if directory does not exists.' default= 'false' />

	<output desc='The string true/false or ifexist/ifnotexist as described.'/>
	</rsb:info>*/
internal class DirectoryExistsFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | direxists([ifexist][, ifnotexist])]' desc='Returns true (or ifexist) if the directory exists, false (or ifnotexist) otherwise.'>"
		+"<ns prefix='Path'		name=http://www.melmetro.com/formatters/path />"
		+"<input name='ifexist' desc='The value returned if directory exists.' default= 'true' />"
		+"<input name='ifnotexist' desc='The value returned if directory does not exists.' default= 'false' />"
		+"<output desc='The string true/false or ifexist/ifnotexist as described.'/>"
		+"</rsb:info>";

		return x;
	}

	public override string Evaluate(string attrValue,string[] args) {


		string iftrue = (args != null && args.Length>0?args[0]:"true");
		string iffalse = (args != null && args.Length>1?args[1]:"false");

	    string x;
		// Returns the true value only when the path is non-empty, IsDirectory is true and
		// FileExists is also true. Any other combination returns the false value.
		if ((!((CoreHelpers.IsNullOrEmpty(attrValue)||!CoreHelpers.IsDirectory(attrValue))||!CoreHelpers.FileExists(attrValue))))
			x = iftrue;
		else
			x = iffalse;

		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | divide([value])]' desc='Returns the result of dividing the numeric attribute value with the specified value of the parameter.'>
	
	<ns prefix=Math		name=http://www.melmetro.com/formatters/math />				
	<input name='value' desc='The numeric value to devide the numeric attribute value by. Default is 2.' default='2'/>
	<output desc='The results of dividing the numeric attribute value with the specified parameter value.'/>
	</rsb:info>*/
internal class DivideFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"([value])]' desc='Returns the result of dividing the numeric attribute value with the specified value of the parameter.'>"
		+"<ns prefix=Math		name=http://www.melmetro.com/formatters/math />"
		+"<input name='value' desc='The numeric value to devide the numeric attribute value by. Default is 2.' default='2'/>"
		+"<output desc='The results of dividing the numeric attribute value with the specified parameter value.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Divides as doubles, so a zero divisor does not throw. A non-numeric attribute counts as 0
	/// and a non-numeric divisor counts as 2, so for example 7 gives 3.5 by default.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


			double left = CoreHelpers.ParseDoubleOrDefault(attrValue,0);
			double right = 2;

			if ((args != null) && (args.Length > 0)) 
				right = CoreHelpers.ParseDoubleOrDefault(args[0],2);

			string s = CoreHelpers.DoubleToString(left / right);

		return s;
	}


// </FUNCTION>

}

	/*<rsb:info title='[rss:attr | divide([value])]' desc='Returns the result of dividing the numeric attribute value with the specified value of the parameter.'>
	
	<ns prefix=Math		name=http://www.melmetro.com/formatters/math />				
	<input name='value' desc='The numeric value to devide the numeric attribute value by. Default is 2.' default='2'/>
	<output desc='The results of dividing the numeric attribute value with the specified parameter value.'/>
	</rsb:info>*/
internal class DivideAliasFormatter:DivideFormatter { 

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | empty(value)]' desc='Returns the specified value if the attribute value is empty, otherwise the original attribute value.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='value'      desc='The value that will be used if the attribute is empty.' required='true' />
	<output desc='The result of the empty comparison.'/>
	</rsb:info>*/
internal class EmptyFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | empty(value)]' desc='Returns the specified value if the attribute value is empty, otherwise the original attribute value.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='value'      desc='The value that will be used if the attribute is empty.' required='true' />"
		+"<output desc='The result of the empty comparison.'/>"
		+"</rsb:info>";

		return x;
	}

	public override string Evaluate(string attrValue,string[] args) {

		if (args.Length<1)
			throw new ScriptException(CoreHelpers.GetTypeName(this),"You must set one parameter.");

		string s;
		// Only a zero-length attribute is replaced. Whitespace counts as a value.
		if (attrValue.Length==0) 
			s = args[0];
		else
			s = attrValue;

		return s;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | endswith(substring[, iftrue][, iffalse])]' desc='Determines whether the attribute values starts with the specified parameter.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='substring' desc='The string expected at the end.' required='true' />
	<input name='iftrue' desc='The value returned if the attribute value ends with the parameter value.' default= 'true' />
	<input name='iffalse' desc='The value returned if the attribute value does not ends with the parameter value.' default= 'false' />

	<output desc='The string true/false or iftrue/iffalse as described.'/>
	</rsb:info>*/
internal class EndsWithFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | endswith(substring[, iftrue][, iffalse])]' desc='Determines whether the attribute values starts with the specified parameter.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='substring' desc='The string expected at the end.' required='true' />"
		+"<input name='iftrue' desc='The value returned if the attribute value ends with the parameter value.' default= 'true' />"
		+"<input name='iffalse' desc='The value returned if the attribute value does not ends with the parameter value.' default= 'false' />"
		+"<output desc='The string true/false or iftrue/iffalse as described.'/>"
		+"</rsb:info>";

		return x;
	}

	public override string Evaluate(string attrValue,string[] args) {

		if (args.Length<1)
		throw new ScriptException(CoreHelpers.GetTypeName(this),"You must set at least one parameter.");

		// The null checks here come after args.Length has already been read above, so args must be
		// non-null to reach them.
		string iftrue = (args != null && args.Length>1?args[1]:"true");
		string iffalse = (args != null && args.Length>2?args[2]:"false");

		// String.EndsWith(string) compares using the current culture. An empty suffix always
		// matches.
		string x=attrValue.EndsWith(args[0])?iftrue:iffalse;

		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | equals(value[, ifequals][, ifnotequals])]' desc='Compares the attribute value with the first parameter value and returns true (or ifequals) if it they are equal and false (or ifnotequals) if they are not.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='value' desc='The string to compare with the attribute value.' required='true' />
	<input name='ifequals' desc='The value returned if attribute value equals the value represented by the first parameter.' default= 'true' />
	<input name='ifnotequals' desc='The value returned if attribute value does not equal the value represented by the first parameter.' default= 'false' />

	<output desc='The string true/false or equals/notequals as described.'/>
	</rsb:info>*/
internal class EqualsFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | "+CoreHelpers.GetTypeName(this)+"(value[, ifequals][, ifnotequals])]' desc='Compares the attribute value with the first parameter value and returns true (or ifequals) if it they are equal and false (or ifnotequals) if they are not.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='value' desc='The string to compare with the attribute value.' required='true' />"
		+"<input name='ifequals' desc='The value returned if attribute value equals the value represented by the first parameter.' default= 'true' />"
		+"<input name='ifnotequals' desc='The value returned if attribute value does not equal the value represented by the first parameter.' default= 'false' />"
		+"<output desc='The string true/false or equals/notequals as described.'/>"
		+"</rsb:info>";

		return x;
	}

	public override string Evaluate(string attrValue,string[] args) {

		string iftrue = "true",iffalse = "false";
		if (args.Length<1)
		throw new ScriptException(CoreHelpers.GetTypeName(this),"You must set at least one parameter.");

		if (args.Length > 1)
			iftrue = args[1];
		if (args.Length > 2)
			iffalse = args[2];
		
		// String.Equals compares ordinally and is case-sensitive.
		string x =attrValue.Equals(args[0])?iftrue:iffalse;

		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;

	/*<rsb:info title='[rss:attr | escapecharacter(toescape, escapewith)]' desc='Escapes toescape with escapewith.'>
	
	<ns prefix=HTML		    name=http://www.melmetro.com/formatters/html />				
	<input name='toescape' desc='The character to escape.' required='true' />
	<input name='escapewith' desc='The character to escape the character.' required='true' />
	<output desc='The escaped string.'/>
	</rsb:info>*/
internal class EscapeCharacterFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {
		string x="<rsb:info title='[rss:attr | escapecharacter(toescape, escapewith)]' desc='Escapes toescape with escapewith.'>"
		+"<ns prefix=HTML		    name=http://www.melmetro.com/formatters/html />"
		+"<input name='toescape' desc='The character to escape.' required='true' />"
		+"<input name='escapewith' desc='The character to escape the character.' required='true' />"
		+"<output desc='The escaped string.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Places the second argument's first character before each lone occurrence of the first
	/// argument's first character. Both arguments must be non-empty.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {


		if (args.Length < 2)
			throw new ScriptException(CoreHelpers.GetTypeName(this), "You passed an incorrect number of arguments to " + CoreHelpers.GetTypeName(this));

		if (!(args[0].Length>0 && args[1].Length>0))
			throw new ScriptException( CoreHelpers.GetTypeName(this), "You passed incorrect arguments to " + CoreHelpers.GetTypeName(this));
		
		string o = "";
		char escapeThis = args[0][0];
		char withThis = args[1][0];
		for (int i=0; i<attrValue.Length; i++) {
			if (attrValue[i]==escapeThis) {

				if ((i+1) < attrValue.Length) {
					// A doubled escape character counts as already escaped. The pair collapses to
					// one copy and the second copy is skipped. With ' and \, "a'b" becomes "a\'b"
					// and "a''b" becomes "a'b".
					if (attrValue[i+1]!=escapeThis) {
						o = o + withThis;
						o = o + attrValue[i];
					} else {
						o = o + attrValue[i];
						i++;
					}
				} else {
					// An escape character at the very end has nothing after it, so it is always
					// escaped.
					o = o + withThis;
					o = o + attrValue[i];

				}
				

			} else {
				o = o + attrValue[i];
			}

		}
		string x = o;
		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | extendtabs([width])]' desc='Replaces all tab characters found in the attribute value with spaces. If the tabsize specified by the parameter is not given, a default tab size of 8 characters is used.'>
	
	<ns prefix=String	    name=http://www.melmetro.com/formatters/string />				
	<input name='width' desc='The tab width, defaults to 8 if not specified.' default='8' />
	<output desc='The original string value with tabs replaced by space characters.'/>
	</rsb:info>*/
internal class ExtendTabsFormatter:SingleValueFormatterBase,IFunction {
// <FUNCTION>

	public string Describe() {
		string x="<rsb:info title='[rss:attr | extendtabs([width])]' desc='Replaces all tab characters found in the attribute value with spaces. If the tabsize specified by the parameter is not given, a default tab size of 8 characters is used.'>"
		+"<ns prefix=String	    name=http://www.melmetro.com/formatters/string />"
		+"<input name='width' desc='The tab width, defaults to 8 if not specified.' default='8' />"
		+"<output desc='The original string value with tabs replaced by space characters.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Each tab becomes a fixed run of spaces, not padding out to the next tab stop. A width of 0
	/// or less removes tabs entirely.
	/// </summary>
	public override string Evaluate(string attrValue,string[] args) {

		int tabsize = 8;
		if ((args != null) && (args.Length > 0)) 
			tabsize = CoreHelpers.ParseIntOrDefault(args[0],8);

		string tabel = "";
		for(int i=0; i < tabsize;i++)
			tabel += " ";
		string x = attrValue.Replace("\t", tabel);

		return x;
	}

// </FUNCTION>

}
}

namespace SqlFunctions {
	
	using System;
	
	/*<rsb:info title='[rss:attr | expr(expression)]' desc='Evaluates the mathematical expression.'>
	
	<ns prefix=String		name=http://www.melmetro.com/formatters/string />				
	<input name='expression' desc='The expression'/>
	<output desc='The value of the expression.'/>
	</rsb:info>*/
internal class ExpressionEvaluator:IFunction {
// <FUNCTION>

	public string Describe() {

		string x="<rsb:info title='[rss:attr | expr(expression)]' desc='Evaluates the mathematical expression.'>"
		+"<ns prefix=String		name=http://www.melmetro.com/formatters/string />"
		+"<input name='expression' desc='The expression'/>"
		+"<output desc='The value of the expression.'/>"
		+"</rsb:info>";

		return x;
	}

	/// <summary>
	/// Unlike the other functions, this one ignores attribute values and evaluates only the first
	/// argument. An empty or null expression is returned unchanged.
	/// </summary>
	public string Evaluate(string[] attrValues,string[] args) {

	
		if (args.Length<1)
			throw new ScriptException(CoreHelpers.GetTypeName(this),"You must set one parameter.");
  
		string expression = args[0];
		if ((CoreHelpers.IsNullOrEmpty(expression))) 
			return expression;

		ExpressionNode parser;
		string returnStr;
		try {
			parser = ExpressionNode.Parse(expression);
			// The expression is evaluated with a null context, so it can depend only on its own
			// text.
			returnStr = parser.EvaluateToString(null);
		}
		catch (ExpressionException e) {
			string exceptionString = "Invalid expression syntax.";
      	
			// The position is treated as 1-based. The caret is printed after position minus 1
			// spaces, so it lines up under the offending character in the echoed expression. A
			// position of 0 or less omits the echo and caret.
			if(e.GetPosition() > 0){
				exceptionString = exceptionString + CoreHelpers.NewLineText + expression + CoreHelpers.NewLineText;
				for(int i=0;i < e.GetPosition()-1;i++)
					exceptionString+=" ";
				exceptionString += "^";
			}
			// Syntax errors surface as a ToolkitException, not a ScriptException. Other exceptions
			// from parsing or evaluation propagate unchanged.
			throw new ToolkitException(exceptionString);
			
		}

		return returnStr;
		
	}

// </FUNCTION>

}
}
