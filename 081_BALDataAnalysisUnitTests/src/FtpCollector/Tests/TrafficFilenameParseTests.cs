/*
 * Unit tests for the static FilenameParser: they check that a traffic filename such as
 * "traffic2009nov110830.txt" gives its date and its time of day, and which exceptions and messages
 * come back for malformed names. Date parsing works with or without the trailing hour and minute
 * digits, while time parsing needs them. A directory prefix and an upper-case "TRAFFIC" prefix are
 * still accepted.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.FtpCollector;


namespace FtpCollector.Tests
{
	[TestFixture]
	public class TrafficFilenameParseTests
	{
		[Test]
		public void ThrowExceptionOnBadDay()
		{
			// The flag is set only when a FormatException carries exactly this message, so a
			// different message fails the Assert, and any other exception type escapes the catch
			// and fails the test.
			bool exceptionThrown = false;
			try
			{
				FilenameParser.GetDateFromTrafficFilename("traffic2009novDDHHMM.txt");
			}
			catch (FormatException e)
			{
				if (e.Message == "Failed to parse day of file traffic2009novDDHHMM.txt")
					exceptionThrown = true;
			}

			Assert.IsTrue(exceptionThrown);
		}

		[Test]
		public void NoHoursPresentStillReturnsSuccess()
		{
			// With no hour digits, the date parses to midnight, 2009-11-11 00:00.
			Assert.AreEqual(FilenameParser.GetDateFromTrafficFilename("traffic2009nov11.txt"), new DateTime(2009, 11, 11));
		}

		[Test]
		public void HoursPresentStillReturnsSuccess()
		{
			// The trailing "1310" is ignored by date parsing, so the result still equals the bare
			// date.
			Assert.AreEqual(FilenameParser.GetDateFromTrafficFilename("traffic2009nov111310.txt"), new DateTime(2009, 11, 11));
		}

		[Test]
		public void ThrowExceptionOnFilenameWithDateOnly()
		{
			bool exceptionThrown = false;

			try
			{
				// A name with a date but no hour and minute digits must raise an
				// ArgumentException, not return a zero TimeSpan.
				FilenameParser.GetTimeFromTrafficFilename("traffic2009nov11.txt");
			}
			catch(ArgumentException e)
			{
				if(e.Message == "Unable to parse time from filename: traffic2009nov11.txt")
					exceptionThrown = true;
			}

			Assert.IsTrue(exceptionThrown);
		}

		[Test]
		public void ExtractingTimeOnFilenameWithBadTimeThrowsException()
		{
			bool exceptionThrown = false;
			try
			{
				FilenameParser.GetTimeFromTrafficFilename("traffic2009nov11xxyy.txt");
			}
			catch (ArgumentException e)
			{
				if (e.Message == "Unable to parse time from filename: traffic2009nov11xxyy.txt")
					exceptionThrown = true;
			}

			Assert.IsTrue(exceptionThrown);
		}

		[Test]
		public void ExtractNormalTimeFromFilename()
		{
			// "0830" after the day digits is read as 8 hours 30 minutes.
			Assert.AreEqual(FilenameParser.GetTimeFromTrafficFilename("traffic2009nov110830.txt"), new TimeSpan(0, 8, 30, 0));
		}

		[Test]
		public void NonTrafficFileShouldThrowException()
		{
			bool exceptionThrown = false;

			try
			{
				// The prefix check raises its own message, separate from the time-parsing failure.
				FilenameParser.GetTimeFromTrafficFilename("smdr2009nov111220.txt");
			}
			catch (ArgumentException e)
			{
				if (e.Message == "Filename \"smdr2009nov111220.txt\" does not start with \"traffic\"")
					exceptionThrown = true;
			}

			Assert.IsTrue(exceptionThrown);
		}

		[Test]
		public void FullPathGetsCutOut()
		{
			TimeSpan expected = new TimeSpan(0, 12, 20, 00);
			
			// The directory part is removed and the prefix match ignores case, so "1220" gives
			// 12:20.
			TimeSpan actual = FilenameParser.GetTimeFromTrafficFilename(@"c:\Users\foo\TRAFFIC2009nov111220.txt");

			Assert.AreEqual(expected, actual);
		}
	}

}
