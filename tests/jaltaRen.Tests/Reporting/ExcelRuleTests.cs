using System.Collections.Generic;
using System.Xml;
using jaltaRen.Forecasting.ReportBuilder;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// A forecast report rule file's supressduplicatecolumns element, as ExcelRule hands it to
    /// SupressDuplicates: the columns it names, and a row that repeats the stored one.
    /// </summary>
    public class ExcelRuleTests
    {
        [Fact]
        public void A_row_repeating_the_stored_values_in_any_order_is_suppressed()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<report><supressduplicatecolumns><col column=\"2\"/><col column=\"5\"/><col/><col column=\"7\"/></supressduplicatecolumns></report>");
            var dups = new SupressDuplicates(doc.SelectSingleNode(".//supressduplicatecolumns"));

            // the column without a number is skipped
            Assert.Equal(new List<int> { 2, 5, 7 }, dups.Columns);
            Assert.False(dups.IsDuplicate(new List<string> { "Queue A" }));

            dups.SetCurrentValue(new List<string> { "Queue A", "Monday" });
            Assert.True(dups.IsDuplicate(new List<string> { "Monday", "Queue A" }));
            Assert.False(dups.IsDuplicate(new List<string> { "Queue A", "Tuesday" }));
        }
    }
}
