/*
 * Holds a call's date and time both as a 16-character digit string and as seven split text fields:
 * a 4-digit year, then month, day, hours, minutes, seconds and hundredths of 2 digits each.
 * SetString strips NULs and splits the raw string. The field setters change only the fields, so
 * ReconstructRawString must run before the raw string shows them. Validation, DateTime conversion,
 * differences and the comparison operators all read the fields. The arithmetic operators return a
 * new instance parsed from a rebuilt raw string.
 */
using System;
using System.Globalization;

namespace ReplayClasses
{
	/// \brief	CExtDandT encompasses the characters which are used to hold the extended
	/// date and time of the call as a Ascii string. It contains the raw string held
	/// in 16 chars and then split into the separate date/time fields of which there
	/// are 7.
	public class CExtDandT
	{
		public const Int32 EXTDANDT_LEN = 16;

		/// <summary>
		/// This is the raw text after NUL removal, and it can differ from the fields until
		/// ReconstructRawString runs.
		/// </summary>
		private String m_sExtDandT;
		private String m_sYear;
		private String m_sMonth;
		private String m_sDay;
		private String m_sHours;
		private String m_sMinutes;
		private String m_sSeconds;
		private String m_sHundredths;
		/// <summary>
		/// This stays null until SetCulture is called; while it is null, month names use the
		/// current culture.
		/// </summary>
		CultureInfo m_CultureInfo;

		public String RawExtDAndTString
		{
			get { return m_sExtDandT; }
		}

		public String Year
		{
			get { return m_sYear; }
			set { m_sYear = value; }
		}

		public String Month
		{
			get { return m_sMonth; }
			set { m_sMonth = value; }
		}

		public String Day
		{
			get { return m_sDay; }
			set { m_sDay = value; }
		}

		public String Hours
		{
			get { return m_sHours; }
			set { m_sHours = value; }
		}

		public String Minutes
		{
			get { return m_sMinutes; }
			set { m_sMinutes = value; }
		}

		public String Seconds
		{
			get { return m_sSeconds; }
			set { m_sSeconds = value; }
		}

		public String Hundreths
		{
			get { return m_sHundredths; }
			set { m_sHundredths = value; }
		}

		public CExtDandT( String sExtDandT )
		{
			SetString(sExtDandT);
		}

		public void Copy( CExtDandT srcExtDAndT )
		{
			// Only the source's raw string is taken, so field edits on the source that have not
			// gone through ReconstructRawString are not copied.
			SetString( srcExtDAndT.RawExtDAndTString );
		}

		public void SetString(String sExtDandT)
		{
			m_sExtDandT = sExtDandT;

			// NULs are removed before the length check, so 16 digits followed by NUL padding still
			// split.
			if( m_sExtDandT != null )
				m_sExtDandT = m_sExtDandT.Replace("\0", ""); // trim off any NUL charaters

			SplitString();
		}

		private void SplitString()
		{
			// Any other length leaves the fields as they were: null for a new instance, or the
			// values from the last 16-character string.
			if( m_sExtDandT.Length == EXTDANDT_LEN )
			{
				m_sYear = m_sExtDandT.Substring(0, 4);
				m_sMonth = m_sExtDandT.Substring(4, 2);
				m_sDay = m_sExtDandT.Substring(6, 2);
				m_sHours = m_sExtDandT.Substring(8, 2);
				m_sMinutes = m_sExtDandT.Substring(10, 2);
				m_sSeconds = m_sExtDandT.Substring(12, 2);
				m_sHundredths = m_sExtDandT.Substring(14, 2);
			}
		}

		public void ReconstructRawString()
		{
			// If any part has the wrong width, such as a year below 1000 coming from the
			// operators, the raw string keeps its previous value.
			if( m_sYear.Length == 4 &&
				m_sMonth.Length == 2 &&
				m_sDay.Length == 2 &&
				m_sHours.Length == 2 &&
				m_sMinutes.Length == 2 &&
				m_sSeconds.Length == 2 &&
				m_sHundredths.Length == 2 )
			{
				m_sExtDandT = m_sYear + m_sMonth + m_sDay +
					m_sHours + m_sMinutes + m_sSeconds + m_sHundredths;
			}
		}

		public bool IsExtDandTSet()
		{
			bool bSet = true;

			// Fields that were never split are null, not "", so they pass this test. The next
			// check then reads Convert.ToInt32(null) as 0, which is below 1970, and returns false.
			// Month is range-checked before day, so GetDaysInMonth only sees months 1 to 12.
			// Non-numeric text makes Convert.ToInt32 throw.
			if( m_sYear == "" ||
				m_sMonth == "" ||
				m_sDay == "" ||
				m_sHours == "" ||
				m_sMinutes == "" ||
				m_sSeconds == "" ||
				m_sHundredths == "" )
			{
				bSet = false;
			}
			else if( Convert.ToInt32(m_sYear) > 9999 ||
					Convert.ToInt32(m_sYear) < 1970 ||
					Convert.ToInt32(m_sMonth) > 12 ||
					Convert.ToInt32(m_sMonth) < 1 ||
					Convert.ToInt32(m_sDay) > GetDaysInMonth() ||
					Convert.ToInt32(m_sDay) < 1 ||
					Convert.ToInt32(m_sHours) > 23 ||
					Convert.ToInt32(m_sHours) < 0 ||
					Convert.ToInt32(m_sMinutes) > 59 ||
					Convert.ToInt32(m_sMinutes) < 0 ||
					Convert.ToInt32(m_sSeconds) > 59 ||
					Convert.ToInt32(m_sSeconds) < 0 ||
					Convert.ToInt32(m_sHundredths) > 99 ||
					Convert.ToInt32(m_sHundredths) < 0 )
			{
				bSet = false;
			}

			return bSet;
		}

		private int GetDaysInMonth()
		{
			int iDaysInMonth = 0;
			int iMonth = Convert.ToInt32(m_sMonth);

			switch( iMonth )
			{
				case 1:
				case 3:
				case 5:
				case 7:
				case 8:
				case 10:
				case 12:
					iDaysInMonth = 31;
					break;
				case 2:
					// Leap years follow the Gregorian rules, so February 1900 or 2100 has 28 days.
					if( DateTime.IsLeapYear(Convert.ToInt32(m_sYear)) )
						iDaysInMonth = 29; // leap year
					else
						iDaysInMonth = 28;
					break;
				// Months 4, 6, 9 and 11 land here with 30 days.
				default:
					iDaysInMonth = 30;
					break;
			}

			return iDaysInMonth;
		}

		public String GetFormattedString(bool bAudioFinder)
		{
			String sFormattedString = "";

			if( bAudioFinder )
			{
				// For example, fields 2021, 03, 04, 05, 06, 07, 08 give "2021-03-04 05:06:07.080";
				// the appended 0 makes the hundredths read as milliseconds.
				sFormattedString = 
					m_sYear + "-" +
						m_sMonth + "-" +
						m_sDay + " " +
						m_sHours + ":" +
						m_sMinutes + ":" +
						m_sSeconds + "." +
						m_sHundredths + "0";
			}
			else
			{
				DateTime oDateTime = new DateTime( 
										Convert.ToInt32( m_sYear ),
										Convert.ToInt32( m_sMonth ),
										Convert.ToInt32( m_sDay ) );

				String sMonthAbbreviation;

				// zh-CN falls through to the current culture instead of the set one, and so does
				// the case where no culture is set.
				if( m_CultureInfo != null && m_CultureInfo.Name != "zh-CN" )
				{
					sMonthAbbreviation = oDateTime.ToString("MMM", m_CultureInfo);
				}
				else
				{
					sMonthAbbreviation = oDateTime.ToString("MMM");
				}

				// This gives, for example, "04 Mar 2021 05:06:07" under an English culture; the
				// hundredths are dropped and sFormattedString is not used on this path.
				return m_sDay + " " +
						sMonthAbbreviation + " " +
						m_sYear + " " +
						m_sHours + ":" +
						m_sMinutes + ":" +
						m_sSeconds;
			}

			return sFormattedString;
		}

		public DateTime GetDateTimeObject(bool bIgnoreHundredths)
		{
			int iMilliSeconds = 0;

			if( bIgnoreHundredths == false )
			{
				// Hundredths "45" become 450 ms.
				iMilliSeconds = Convert.ToInt32( m_sHundredths ) * 10;
			}
			// The DateTime constructor throws for out-of-range fields, so callers check
			// IsExtDandTSet first, as Difference does.
			DateTime oDateTime = new DateTime( Convert.ToInt32( m_sYear ),
												Convert.ToInt32( m_sMonth ),
												Convert.ToInt32( m_sDay ),
												Convert.ToInt32( m_sHours ),
												Convert.ToInt32( m_sMinutes ),
												Convert.ToInt32( m_sSeconds ),
												iMilliSeconds );

			return oDateTime;
		}

		/// <summary>
		/// Returns the other date minus this one in whole seconds, or 0 if either date fails
		/// IsExtDandTSet, so 0 can also mean unset.
		/// </summary>
		public int Difference( CExtDandT oCExtDandT, bool bIgnoreHundredths )
		{
			int iDifferenceInSecs = 0;

			if( oCExtDandT.IsExtDandTSet() == true )
			{
				DateTime oRhsDate = oCExtDandT.GetDateTimeObject( bIgnoreHundredths );

				if( IsExtDandTSet() )
				{
					DateTime oAmDate = GetDateTimeObject( bIgnoreHundredths );
					// Math.Round rounds to even here: 1.5 s becomes 2, and 2.5 s also becomes 2.
					iDifferenceInSecs = (int)Math.Round(
						oRhsDate.Subtract( oAmDate ).TotalSeconds, 0 );
				}
			}
			return iDifferenceInSecs;
		}

		/// <summary>
		/// Same rule in milliseconds with hundredths kept: if this is 12:00:00.00 and the other is
		/// 12:00:01.50, the result is 1500.
		/// </summary>
		public Int64 Difference( CExtDandT oCExtDandT )
		{
			long lDifferenceInMillisecs = 0;

			if( oCExtDandT.IsExtDandTSet() == true )
			{
				DateTime oRhsDate = oCExtDandT.GetDateTimeObject( false );

				if(IsExtDandTSet() == true )
				{
					DateTime oAmDate = GetDateTimeObject( false );
					lDifferenceInMillisecs = (long)Math.Round(
							oRhsDate.Subtract( oAmDate ).TotalMilliseconds, 0 );
				}
			}
			return lDifferenceInMillisecs;
		}

		public Int32 GetHundredths()
		{
			return Convert.ToInt32(m_sHundredths);
		}

		public void SetCulture(CultureInfo culture)
		{
			m_CultureInfo = culture;
		}

		#region Operators

		public static bool operator < ( CExtDandT leftDate, CExtDandT rightDate )
		{
			bool bLessThan = false;

			// Difference is right minus left, so a positive value means left is earlier. A null
			// operand gives false, as in each comparison below.
			if( leftDate != null && rightDate != null && leftDate.Difference(rightDate) > 0 )
			{
				bLessThan = true;
			}

			return bLessThan;
		}

		public static bool operator > ( CExtDandT leftDate, CExtDandT rightDate )
		{
			bool bGreaterThan = false;

			if( leftDate != null && rightDate != null && leftDate.Difference(rightDate) < 0 )
			{
				bGreaterThan = true;
			}

			return bGreaterThan;
		}

		public static bool operator <= ( CExtDandT leftDate, CExtDandT rightDate )
		{
			bool bLessThanOrEquals = false;

			if( leftDate != null && rightDate != null && leftDate.Difference(rightDate) >= 0 )
			{
				bLessThanOrEquals = true;
			}

			return bLessThanOrEquals;
		}

		public static bool operator >= ( CExtDandT leftDate, CExtDandT rightDate )
		{
			bool bGreaterThanOrEquals = false;

			if( leftDate != null && rightDate != null && leftDate.Difference(rightDate) <= 0 )
			{
				bGreaterThanOrEquals = true;
			}

			return bGreaterThanOrEquals;
		}

		public static Int64 operator - ( CExtDandT leftDate, CExtDandT rightDate )
		{
			long milliSecsDifference = 0;

			// Only a later left date gives a value: left 12:00:02.00 and right 12:00:00.00 give
			// 2000. An equal or earlier left date gives 0.
			if( leftDate > rightDate )
			{
				milliSecsDifference = rightDate.Difference(leftDate);
			}

			return milliSecsDifference;
		}

		public static CExtDandT operator - ( CExtDandT leftDate, Int64 iSubtractMilliSecs )
		{
			// Starts from the left date's raw string, then its fields are overwritten from the
			// shifted DateTime.
			CExtDandT oSubtractedDate = new CExtDandT( leftDate.RawExtDAndTString );

			DateTime oLeftDateTime = leftDate.GetDateTimeObject( false );

			// The offset is converted to ticks, keeping the full 64-bit millisecond range.
			// A negative amount moves the date forward.
			TimeSpan oSubtractTimeSpan = TimeSpan.FromTicks(Math.Abs(iSubtractMilliSecs) * TimeSpan.TicksPerMillisecond);

			if( iSubtractMilliSecs < 0 )
			{
				oLeftDateTime = oLeftDateTime.Add( oSubtractTimeSpan );
			}
			else
			{
				oLeftDateTime = oLeftDateTime.Subtract( oSubtractTimeSpan );
			}

			oSubtractedDate.Year = Convert.ToString(oLeftDateTime.Year);
			oSubtractedDate.Month = Convert.ToString(oLeftDateTime.Month).PadLeft(2, '0');
			oSubtractedDate.Day = Convert.ToString(oLeftDateTime.Day).PadLeft(2, '0');
			oSubtractedDate.Hours = Convert.ToString(oLeftDateTime.Hour).PadLeft(2, '0');
			oSubtractedDate.Minutes = Convert.ToString(oLeftDateTime.Minute).PadLeft(2, '0');
			oSubtractedDate.Seconds = Convert.ToString(oLeftDateTime.Second).PadLeft(2, '0');
			// Milliseconds are cut down to hundredths: 239 ms gives "23".
			oSubtractedDate.Hundreths = Convert.ToString(oLeftDateTime.Millisecond / 10).PadLeft(2, '0');
			
			oSubtractedDate.ReconstructRawString();

			// Parsing the rebuilt raw string again keeps the returned fields and raw text in step;
			// if rebuilding failed, this is the left date unchanged.
			return new CExtDandT( oSubtractedDate.RawExtDAndTString );
		}

		public static CExtDandT operator + ( CExtDandT leftDate, Int64 iAddMilliSecs )
		{
			// Like subtraction, the left date is not changed and a new instance is returned.
			CExtDandT oAddedDate = new CExtDandT( leftDate.RawExtDAndTString );

			DateTime oLeftDateTime = leftDate.GetDateTimeObject( false );

			// A negative amount moves the date backward; the offset is converted the same way as
			// in subtraction.
			TimeSpan oSubtractTimeSpan = TimeSpan.FromTicks(Math.Abs(iAddMilliSecs) * TimeSpan.TicksPerMillisecond);

			if( iAddMilliSecs < 0 )
			{
				oLeftDateTime = oLeftDateTime.Subtract( oSubtractTimeSpan );
			}
			else
			{
				oLeftDateTime = oLeftDateTime.Add( oSubtractTimeSpan );
			}

			oAddedDate.Year = Convert.ToString(oLeftDateTime.Year);
			oAddedDate.Month = Convert.ToString(oLeftDateTime.Month).PadLeft(2, '0');
			oAddedDate.Day = Convert.ToString(oLeftDateTime.Day).PadLeft(2, '0');
			oAddedDate.Hours = Convert.ToString(oLeftDateTime.Hour).PadLeft(2, '0');
			oAddedDate.Minutes = Convert.ToString(oLeftDateTime.Minute).PadLeft(2, '0');
			oAddedDate.Seconds = Convert.ToString(oLeftDateTime.Second).PadLeft(2, '0');
			oAddedDate.Hundreths = Convert.ToString(oLeftDateTime.Millisecond / 10).PadLeft(2, '0');
			
			oAddedDate.ReconstructRawString();

			return new CExtDandT( oAddedDate.RawExtDAndTString );
		}
		#endregion
	}
}
