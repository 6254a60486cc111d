using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.CustomControls;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    /// <summary>
    /// 201's grouping lists shown in a form, with the schedules read through the data-set provider:
    /// the schedule picker (a GroupingFilteredList with check boxes) and the paged list, which loads
    /// one page at a time on a worker and filters by the paging bar's letters.
    /// </summary>
    public class GroupingListsTests : IDisposable
    {
        public GroupingListsTests()
        {
            var data = new DSYourSite { EnforceConstraints = false };
            var schedules = data.Tables["tblConfig_Schedule"];
            foreach (var name in new[] { "Night shift", "Day shift", "Weekend", "Nights off" })
            {
                var row = schedules.NewRow();
                row["Pkey"] = Guid.NewGuid();
                row["Description"] = name;
                schedules.Rows.Add(row);
            }
            DataProviderManager.SetCurrentProvider(new DataSetDataProvider(data));
            LookUpManager.Reset();
        }

        public void Dispose()
        {
            // Back to the configured provider (created again on first use), which later tests expect.
            LookUpManager.Reset();
            DataProviderManager.SetCurrentProvider((IDataProvider)null);
        }

        [Fact]
        public void A_schedule_set_on_the_picker_shows_checked_and_is_the_one_picked()
        {
            using (var form = new Form())
            {
                var picker = new BusinessSchedulePicker { Dock = DockStyle.Fill };
                form.Controls.Add(picker);
                picker.SetSelectedRecord("Weekend");
                form.Show();
                // The grid checks a pre-checked record when it first paints it; under Xvfb the
                // first paint can come a little after Show.
                var clock = Stopwatch.StartNew();
                do
                {
                    form.Refresh();
                    System.Windows.Forms.Application.DoEvents();
                }
                while (picker.GetSelectedBusinessSchedules().Count == 0 && clock.Elapsed < TimeSpan.FromSeconds(5));

                Assert.Equal(new[] { "Weekend" }, picker.GetSelectedBusinessSchedules().Select(s => s.Name));
            }
        }

        [Fact]
        public void The_paged_list_shows_a_page_at_a_time_and_a_letter_keeps_the_names_that_start_with_it()
        {
            // As in the program, the worker reports back on the form's thread, which DoEvents below pumps.
            using (new FormThreadContext())
            {
                Paged_list();
            }
        }

        private void Paged_list()
        {
            using (var form = new Form())
            {
                var list = new GroupingFilteredPagedList { Dock = DockStyle.Fill, PageSize = 2, SortByColumnName = "Name" };
                form.Controls.Add(list);
                form.Show();
                var ready = 0;
                list.GridReady += sender => ready++;
                Func<string[]> shown = () => list.GroupingFilteredList.Grid.Table.Records.Cast<Syncfusion.Grouping.Record>()
                    .Select(r => ((IEntity)r.GetData()).Name).ToArray();
                Action<int> waitFor = count =>
                {
                    var clock = Stopwatch.StartNew();
                    while (ready < count && clock.Elapsed < TimeSpan.FromSeconds(20)) System.Windows.Forms.Application.DoEvents();
                    Assert.Equal(count, ready);
                };

                list.DataSource = new BusinessScheduleCollection();
                waitFor(1);
                Assert.Equal(new[] { "Day shift", "Night shift" }, shown());

                var next = (Control)form.Controls.Find("buttonNextPage", true).Single();
                ((IButtonControl)next).PerformClick();
                waitFor(2);
                Assert.Equal(new[] { "Nights off", "Weekend" }, shown());

                list.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(list.GroupingFilteredList.Grid.TableDescriptor.Columns["Name"]);
                var paging = form.Controls.Find("mPagingControl", true).OfType<PagingControl>().Single();
                paging.PerformClick("N");
                waitFor(3);
                Assert.Equal(new[] { "Night shift", "Nights off" }, shown());
            }
        }
    }
}
