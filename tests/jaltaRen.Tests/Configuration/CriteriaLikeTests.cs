using System;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// A collection searched the way the paged grouping list (201) and the explorer's search (286) do it:
    /// Where(property, token, Like, Or) on IEntityCollection, then a paged Load through the data-set provider.
    /// </summary>
    public class CriteriaLikeTests : IDisposable
    {
        public CriteriaLikeTests()
        {
            var data = new DSYourSite { EnforceConstraints = false };
            var schedules = data.Tables["tblConfig_Schedule"];
            foreach (var name in new[] { "Night shift", "Day shift", "Weekend", "50% cover" })
            {
                var row = schedules.NewRow();
                row["Pkey"] = Guid.NewGuid();
                row["Description"] = name;
                schedules.Rows.Add(row);
            }
            DataProviderManager.SetCurrentProvider(new DataSetDataProvider(data));
        }

        public void Dispose()
        {
            // Back to the configured provider (created again on first use), which later tests expect.
            DataProviderManager.SetCurrentProvider((IDataProvider)null);
        }

        private static string[] Search(string token, CriteriaOperator criteriaOperator = CriteriaOperator.Like)
        {
            IEntityCollection schedules = new BusinessScheduleCollection();
            schedules.Where(BusinessSchedule.Properties.Name, token, criteriaOperator, CombinationOperator.Or);
            return schedules.Load(1, 10).Cast<IEntity>().Select(schedule => schedule.Name).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void A_search_token_finds_every_name_that_holds_it_whatever_its_case()
        {
            Assert.Equal(new[] { "Day shift", "Night shift" }, Search("SHIFT"));
        }

        [Fact]
        public void The_lone_percent_of_an_empty_letter_filter_matches_every_row()
        {
            Assert.Equal(4, Search("%").Length);
            Assert.Equal(new[] { "50% cover" }, Search("%", CriteriaOperator.Contains));
        }

        [Fact]
        public void A_quote_in_the_token_is_searched_for_not_read_as_the_end_of_the_value()
        {
            Assert.Empty(Search("Night's"));
        }

        [Fact]
        public void An_empty_in_list_after_a_search_leaves_the_search_as_it_was()
        {
            IEntityCollection schedules = new BusinessScheduleCollection()
                .Where(BusinessSchedule.Properties.Name, new object[] { "Weekend" }, CriteriaOperator.Equals, CombinationOperator.And)
                .Where(BusinessSchedule.Properties.Name, new object[0], CriteriaOperator.In, CombinationOperator.And);
            Assert.Equal(new[] { "Weekend" }, schedules.Load(1, 10).Cast<IEntity>().Select(schedule => schedule.Name).ToArray());
        }
    }
}
