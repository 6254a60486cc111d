using System;
using System.Reflection;
using System.Runtime.Serialization;
using jaltaRen.CustomControls.CellModel;
using Xunit;
using YourSiteExplorer.Pages;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The employee page's salary fields: a yearly salary entered while the weekly hours are unset
    // leaves the hourly rate alone instead of overwriting it with a fixed fallback.
    public class EmployeePageSalaryTests
    {
        [Fact]
        public void YearlySalaryWithUnsetWeeklyHoursKeepsHourlyRate()
        {
            var page = (EmployeePage)FormatterServices.GetUninitializedObject(typeof(EmployeePage));
            GC.SuppressFinalize(page);
            var yearly = new NullableNumericUpDown { Maximum = 1000000M };
            var hourly = new NullableNumericUpDown { Maximum = 1000M };
            var hours = new TimeSpanEditControl();
            hours.Value = TimeSpan.MinValue;
            Set(page, "yearlySalaryNumericUpDown", yearly);
            Set(page, "hourlySalaryNumericUpDown", hourly);
            Set(page, "typicalWeeklyHoursTimeSpanEditControl", hours);

            yearly.Value = 41600M;
            typeof(EmployeePage).GetMethod("OnYearlySalaryNumericUpDownValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { yearly, EventArgs.Empty });

            Assert.Equal(0M, hourly.Value);
        }

        private static void Set(EmployeePage page, string field, object value)
        {
            typeof(EmployeePage).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, value);
        }
    }
}
