/*
 * Holds the summary of one test run for display: the error and warning counts, the tested target
 * and date range, and the per-validator results shown in the user interface. The constructor fixes
 * the date range from the dates given. AddValidatorResult then updates the counts, the overall
 * result type and the ordered result list as results arrive, and ToString and the text properties
 * build their strings from that state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class TestResult
    {
        public int NumberOfErrors;
        public int NumberOfWarnings;
        public int TotalNumberOfRecordsToTest;
        /// <summary>
        /// Formatted by the caller and placed into ToString as given.
        /// </summary>
        public string TestTimeSpan;
        
        private DateTime testStartDate;
        public DateTime TestFinishTime { private get; set; }
        private DateTime testEndDate;
        private string testedTarget;

        public string TestedTarget
        {
            // A null target is shown as "in-memory data"; any other value is wrapped in quotes.
            get { return testedTarget==null ? "in-memory data" : "\"" + testedTarget + "\""; } 
            set { testedTarget = value; }
        }
        public string TestDateRange
        {
            get
            {
                // The start stays MinValue when the date list is empty or holds only
                // DateTime.MinValue, and the range then reads as all data.
                if (testStartDate == DateTime.MinValue)
                    return "All data";
                // Compares by day only; the short date pattern "d" follows the current culture.
                return testStartDate.Date == testEndDate.Date ? testStartDate.ToString("d") : testStartDate.ToString("d") + " to " + testEndDate.ToString("d");
            }
        }

        public string TestName
        {
            // For id 2 and target site this gives 2. "site".
            get { return testId + ". " + TestedTarget; }
        }

        private string TotalNumberOfRecordsToTestString
        {
            // Values from 1000 up use "#,#" grouping, so 12345 becomes 12,345 with the culture's
            // separator. Smaller values are printed as plain digits, which keeps 0 as "0".
            get { return TotalNumberOfRecordsToTest >= 1000 ? String.Format("{0:#,#}", TotalNumberOfRecordsToTest) : TotalNumberOfRecordsToTest.ToString();}
        }
        private readonly int testId;

        public ObservableCollection<GuiValidationResult> GuiValidationResults { get; private set; }
        public ValidationResultType ResultType {get; set;}

        public TestResult(IEnumerable<DateTime> dates , int id )
        {
            // A default DateTime is MinValue, so the first date sets both bounds and later dates
            // can only widen them.
            foreach (DateTime date in dates)
            {
                if (date < testStartDate || testStartDate == DateTime.MinValue)
                    testStartDate = date;
                if (date > testEndDate || testEndDate == DateTime.MinValue)
                    testEndDate = date;
            }
            testId = id;
            GuiValidationResults = new ObservableCollection<GuiValidationResult>();
            ResultType = ValidationResultType.Information;
        }

        public override string ToString()
        {
            string text = String.Format("Test on {0} records from {1} took {2} and reported ", TotalNumberOfRecordsToTestString, TestedTarget, TestTimeSpan);
            // Singular and plural are chosen separately: 1 warning and 0 errors gives "1 warning
            // and 0 errors."
            if( NumberOfWarnings == 1 )
            {
                text += "1 warning and ";
            }
            else
            {
                text = text + NumberOfWarnings + " warnings and ";
            }
            if( NumberOfErrors == 1 )
            {
                text += "1 error.";
            }
            else
            {
                text = text + NumberOfErrors + " errors.";
            }

            return text;
        }

        /// <summary>
        /// Uses the same mapping as GuiValidationResult (error, warning, otherwise the check icon)
        /// and builds a new image on each read.
        /// </summary>
        public BitmapImage TestResultImage
        {
            get
            {
                switch (ResultType)
                {
                    case ValidationResultType.Error:
                        {
                            return new BitmapImage(new Uri("/images/error.ico", UriKind.Relative));
                        }
                    case ValidationResultType.Warning:
                        {
                            return new BitmapImage(new Uri("/images/warning.ico", UriKind.Relative)); 
                        }
                    default:
                        {
                            return new BitmapImage(new Uri("/images/check.ico", UriKind.Relative)); 
                        }
                }
            }
        }

        public void AddValidatorResult(GuiValidationResult result)
        {
            // Until an error is counted, the overall type follows the latest result, so a Warning
            // followed by an Information result ends as Information. Once an error is in, the type
            // stays Error.
            if (NumberOfErrors == 0 && ResultType != result.ResultType)
            {
                ResultType = result.ResultType;
            }

            switch ( result.ResultType )
            {
                case ValidationResultType.Error:
                {
                    NumberOfErrors++;
                    // Errors go to the front so they are listed first; warnings and all other
                    // results are appended in arrival order.
                    GuiValidationResults.Insert(0, result);
                    break;
                }
                case ValidationResultType.Warning:
                {
                    NumberOfWarnings++;
                    GuiValidationResults.Add(result);
                    break;
                }
                default:
                {
                    GuiValidationResults.Add(result);
                    break;
                }
            }
        }

    }
}
