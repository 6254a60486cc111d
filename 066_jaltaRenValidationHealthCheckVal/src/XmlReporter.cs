/*
 * Collects validation results in memory and writes them as one XML document to a file. The
 * constructor opens the file, and PrepareForReporting records the tested data name and date span
 * and creates the serializer. Report appends each result, and FinishReporting serializes the whole
 * TestResult tree, then flushes and closes the writer. Calls must follow that order, and the
 * reporter cannot write again after finishing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
	public class XmlReporter : Reporter
	{
		private XmlSerializer serializer;
		readonly private TextWriter textWriter;
		private readonly TestResult testResult = new TestResult();
		public XmlReporter(string outputFileName)
		{
			try
			{
				textWriter = new StreamWriter(outputFileName);
			}
			catch(Exception ex)
			{
				throw new Exception("Unable to write XML log file: " +
				                    ex.Message);
			}
		}

		public void Report(ValidationResult result)
		{
			// Results are copied field by field into a serializable ValidatorResult.
			var validatorResult = new ValidatorResult();
			validatorResult.SetResult(result);
			testResult.AddValidatorResult(validatorResult);
		}

		public void PrepareForReporting(List<DateTime> dates, string targetDataName)
		{
			testResult.SetTestResult(dates, targetDataName);
			serializer = new XmlSerializer(typeof (TestResult));
		}

		public void FinishReporting()
		{
			serializer.Serialize(textWriter, testResult);
			textWriter.Flush();
			textWriter.Close();
		}
		

		public class TestResult
		{
			public void SetTestResult(IEnumerable<DateTime> dates, string targetDataName)
			{
				TestsDetails.SetTestResultInformation(FindStartDate(dates), FindEndDate(dates), targetDataName);
			}

			private static DateTime FindStartDate(IEnumerable<DateTime> dates)
			{
				DateTime startDate = new DateTime();                
				// The predicate reads startDate as it changes, so a date replaces the running
				// minimum when it is earlier or nothing is taken yet. For 5 Mar, 2 Jan, 1 Feb this
				// gives 5 Mar, then 2 Jan, and returns 2 Jan. An empty list returns
				// DateTime.MinValue.
				foreach (var date in dates.Where(date => date < startDate || startDate == DateTime.MinValue))
					startDate = date;
				return startDate;
			}

			private static DateTime FindEndDate(IEnumerable<DateTime> dates)
			{
				DateTime endDate = new DateTime();
				// Keeps the latest date by the same running comparison; an empty list returns
				// DateTime.MinValue.
				foreach (var date in dates.Where(date => date > endDate))
					endDate = date;
				return endDate;
			}


			public void AddValidatorResult(ValidatorResult result)
			{
				Results.Results.Add(result);
			}

			[XmlElement("TestDetails")]
			public TestDetails TestsDetails = new TestDetails();

			[XmlElement("ValidatorResults")]
			public ValidatorResults Results = new ValidatorResults();
		}

		public class TestDetails
		{
			public void SetTestResultInformation(DateTime startDate, DateTime endDate, string targetDataName)
			{
				TargetDataName = targetDataName;
				// A MinValue start means no dates were supplied, so both fields read "All data"
				// and the end date is ignored.
				if (startDate == DateTime.MinValue)
				{
					DataStartDate = DataEndDate = "All data";
					return;
				}
				// Dates are written in the current culture's short format.
				DataStartDate = startDate.ToShortDateString();
				DataEndDate = endDate.ToShortDateString();
			}

			[XmlElement("DataStartDate")]
			public string DataStartDate = "";

			[XmlElement("DataEndDate")]
			public string DataEndDate = "";

			[XmlElement("TestedPackage")]
			public string TargetDataName = "";

			}

		public class ValidatorResults
		{
			public void SetValidatorResults(List<ValidatorResult> results)
			{
				Results = results;
			}

			/// <summary>
			/// Each entry serializes as its own ValidatorResult element inside the ValidatorResults
			/// wrapper.
			/// </summary>
			[XmlElement("ValidatorResult")]
			public List<ValidatorResult> Results = new List<ValidatorResult>();
		}

		public class ValidatorResult
		{
			/// <summary>
			/// With no XML attribute, this serializes as a ResultType child element holding the
			/// enum name.
			/// </summary>
			public ValidationResultType ResultType;
			public void SetResult(ValidationResult result)
			{
				Text = result.Text;
				DescriptiveTestLabel = result.DescriptiveTestLabel;
				Details = new AdditionalDetails();
				Details.SetAdditionalDetails(result.AdditionalDetails);
				ResultType = result.ResultType;
				}
			[XmlAttribute("Result")]
			public string Text = "";

			[XmlAttribute("ValidatorType")]
			public string DescriptiveTestLabel = "";

			[XmlElement("AdditionalDetails")]
			public AdditionalDetails Details = new AdditionalDetails();
		}

		public class AdditionalDetails
		{
			public void SetAdditionalDetails(List<ValidationResult.AdditionalDetail> additionalDetails)
			{
				// Only the Detail text of each entry is kept, and each becomes its own Details
				// element.
				foreach (var detail in additionalDetails)
				{
					Details.Add(detail.Detail);
				}
			}

			[XmlElement("Details")]
			public List<string> Details = new List<string>();
		}
	}
}
