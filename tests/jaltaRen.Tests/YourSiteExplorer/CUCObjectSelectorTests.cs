using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.CustomControls;
using jaltaRen.Tests.Controls;
using Xunit;
using YourSiteExplorer.NestedDesignerHost;

namespace jaltaRen.Tests.YourSiteExplorer
{
    /// <summary>
    /// The designer's tabbed value picker: a typed value tab submits on Enter, a schedule tab is a
    /// paged grid that gets the value only once it reports ready, and a value set on the picker
    /// selects the tab its match function names.
    /// </summary>
    public class CUCObjectSelectorTests : IDisposable
    {
        public CUCObjectSelectorTests()
        {
            var data = new DSYourSite { EnforceConstraints = false };
            var schedules = data.Tables["tblConfig_Schedule"];
            foreach (var name in new[] { "Night shift", "Day shift" })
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
            DataProviderManager.SetCurrentProvider((IDataProvider)null);
        }

        private static CUCObjectSelector<string> Selector(TextBox text, List<string> gridValues)
        {
            IEntityCollection schedules = new BusinessScheduleCollection();
            // The picker sorts by the first column's FieldName, which the paged list looks up as a
            // property name: a column whose field and property names agree.
            var column = schedules.GetAllChildPropertyInfos().Values.First(p => p.FieldName == p.Name);
            return new CUCObjectSelector<string>(
                new Dictionary<string, Tuple<Control, Func<Control, string>, Action<Control, string>>>
                {
                    { "Text", Tuple.Create<Control, Func<Control, string>, Action<Control, string>>(text, c => c.Text, (c, v) => c.Text = v) },
                },
                new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>, Func<Control, string>, Action<Control, string>>>
                {
                    { "Schedule", Tuple.Create<IEntityCollection, List<WhereInfo>, List<Csla.Core.IPropertyInfo>, Func<Control, string>, Action<Control, string>>(
                        schedules, new List<WhereInfo>(), new List<Csla.Core.IPropertyInfo> { column },
                        c => "from grid", (c, v) => gridValues.Add(v)) },
                },
                v => v != null && v.EndsWith("shift") ? "Schedule" : "Text");
        }

        [Fact]
        public void Enter_in_the_value_tab_picks_its_text_and_a_set_value_selects_the_matching_tab()
        {
            using (var form = new Form())
            {
                var text = new TextBox();
                var selector = Selector(text, new List<string>());
                var added = 0;
                selector.Added += (s, e) => added++;
                form.Controls.Add(selector);

                selector.Value = "Day shift";
                var tabs = selector.Controls.OfType<Syncfusion.Windows.Forms.Tools.TabControlAdv>().Single();
                Assert.Equal(1, tabs.SelectedIndex);
                Assert.Equal("Day shift", text.Text);

                selector.Value = "typed";
                Assert.Equal(0, tabs.SelectedIndex);

                text.Text = "9000";
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(text, new object[] { new KeyPressEventArgs('\r') });
                Assert.Equal(1, added);
                Assert.Equal("9000", selector.Value);
            }
        }

        [Fact]
        public void The_schedule_grid_gets_the_value_once_ready_and_its_OK_reads_the_grid()
        {
            // As in the program, the worker reports back on the form's thread, which DoEvents below pumps.
            using (new FormThreadContext())
            {
                Schedule_grid();
            }
        }

        private void Schedule_grid()
        {
            using (var form = new Form())
            {
                var gridValues = new List<string>();
                var selector = Selector(new TextBox(), gridValues);
                var added = 0;
                selector.Added += (s, e) => added++;
                selector.Dock = DockStyle.Fill;
                form.Controls.Add(selector);

                selector.Value = "Night shift";
                Assert.Empty(gridValues);

                form.Show();
                var grid = Descendants(selector).OfType<GroupingFilteredPagedList>().Single();
                var clock = Stopwatch.StartNew();
                while (gridValues.Count == 0 && clock.Elapsed < TimeSpan.FromSeconds(20)) System.Windows.Forms.Application.DoEvents();
                Assert.Equal(new[] { "Night shift" }, gridValues);

                var ok = grid.Parent.Controls.OfType<IButtonControl>().Single();
                ok.PerformClick();
                Assert.Equal(1, added);
                Assert.Equal("from grid", selector.Value);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.OfType<Control>().SelectMany(Descendants));
        }
    }
}
