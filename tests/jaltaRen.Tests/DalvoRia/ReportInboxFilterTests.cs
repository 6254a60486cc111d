using System;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// The report inbox's date range (249's ReportInboxController, InboxDateRange.Ongoing) as the data provider writes
    /// it: a report flat-dated on or after the start, written as one group of alternatives.
    /// </summary>
    public class ReportInboxFilterTests
    {
        [Fact]
        public void An_ongoing_range_keeps_reports_on_or_after_its_start_as_alternatives()
        {
            var start = new DateTime(2024, 3, 5);
            ReportCollection reports = new ReportCollection()
                .BeginWhereGroup()
                    .Where(Report.Properties.FlatRequestDate, start, CriteriaOperator.GreaterThanOrEqual, CombinationOperator.OrElse)
                    .Where(Report.Properties.FlatRequestDate, start, CriteriaOperator.Equals, CombinationOperator.OrElse)
                .EndWhereGroup();

            string filter = DataProviderUtil.CreateFilterExpressionFrom(reports.GetWhereInfos(), ExpressionType.Sql);

            Assert.Matches(@"\(\[FlatRequestDate\] >= '2024-03-05[^']*'\)\s+Or \(\[FlatRequestDate\] = '2024-03-05[^']*'\)", filter);
            Assert.DoesNotContain(" And ", filter);
        }
    }
}
