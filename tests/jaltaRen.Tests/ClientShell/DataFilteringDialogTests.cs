using System;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForms.Monitors;
using FilterPerformanceVariable = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A monitor's filter dialog (268 DataFilteringDialog): choosing a column brings the editor for its
    // type, resets the comparison, and a time-of-day column is edited as a time, a date column as a date.
    public class DataFilteringDialogTests
    {
        private static T Find<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ChoosingAColumnBringsTheEditorForItsTypeAndResetsTheComparison()
        {
            var callbackTime = new FilterPerformanceVariable("Callback time", "CallbackTime", typeof(DateTime), FilterPerformanceVariable.eDateTimePortion.TimeOfDay);
            var created = new FilterPerformanceVariable("Created", "Created", typeof(DateTime));
            var attempts = new FilterPerformanceVariable("Attempts", "Attempts", typeof(int));
            var urgent = new FilterPerformanceVariable("Urgent", "Urgent", typeof(bool));
            using (var dialog = new DataFilteringDialog(new[] { callbackTime, created, attempts, urgent }))
            {
                dialog.Show();
                System.Windows.Forms.Application.DoEvents();
                var picker = Find<DateTimePicker>(dialog, "TimeSpanEditor");
                var panel = picker.Parent;

                dialog.PerformanceVariable = callbackTime;
                Assert.Equal(DateTimePickerFormat.Time, picker.Format);
                Assert.Equal(TimeSpan.Zero, picker.Value.TimeOfDay);
                Assert.Equal(0, panel.Controls.GetChildIndex(picker));

                dialog.ValueComparer = CompareOperationType.GreaterOrEqual;
                Assert.Equal(">=", Find<ComboBox>(dialog, "Comparer").Text);
                dialog.PerformanceVariable = created;
                Assert.Equal(DateTimePickerFormat.Short, picker.Format);
                Assert.Equal(CompareOperationType.Equals, dialog.ValueComparer);

                dialog.PerformanceVariable = attempts;
                Assert.Equal(0, panel.Controls.GetChildIndex(Find<NumericUpDown>(dialog, "NumericEditor")));

                dialog.PerformanceVariable = urgent;
                Assert.True(Find<ComboBox>(dialog, "BooleanEditor").Visible);
                dialog.BooleanValue = false;
                Assert.Equal("False", Find<ComboBox>(dialog, "BooleanEditor").Text);
            }
        }

        [Fact]
        public void ASavedDateFilterReadsBackAsItWasSet()
        {
            var created = new FilterPerformanceVariable("Created", "Created", typeof(DateTime));
            using (var dialog = new DataFilteringDialog(new[] { created }))
            {
                dialog.PerformanceVariable = created;
                var saved = new DateTime(2020, 3, 4, 10, 20, 30);

                dialog.DateTimeValue = saved;

                Assert.Equal(saved, dialog.DateTimeValue);
            }
        }
    }
}
