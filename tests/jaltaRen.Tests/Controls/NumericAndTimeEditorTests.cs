using System;
using jaltaRen.WinForms.CustomControls;
using Xceed.Grid;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // The alarm thresholds' in-place editor: a cell is activated with its row's minimum, its value
    // is set into the editor, and the editor's value is what the grid writes back.
    public class NumericAndTimeEditorTests
    {
        private static object RoundTrip(NumericAndTimeEditor editor, object value, object minimum, object newValue)
        {
            using (var grid = new GridControl())
            {
                grid.Columns.Add(new Column("Upper", typeof(object)));
                grid.Columns.Add(new Column("Lower", typeof(object)));
                DataRow row = grid.DataRows.AddNew();
                row.Cells["Upper"].Value = value;
                row.Cells["Lower"].Value = minimum;
                row.EndEdit();
                editor.ActivateControl(row.Cells["Upper"]);
                editor.SetControlValue(newValue, null);
                return editor.GetControlValue();
            }
        }

        [Fact]
        public void DoubleAndLongTimeValuesAreEditedAndWrittenBack()
        {
            using (var editor = new NumericAndTimeEditor("Lower"))
            {
                Assert.Equal(5, RoundTrip(editor, 3, 1, 5));
                Assert.Equal(2.5, RoundTrip(editor, 1.5, 0.0, 2.5));
                Assert.Equal(TimeSpan.FromHours(25), RoundTrip(editor, TimeSpan.FromHours(1), TimeSpan.Zero, TimeSpan.FromHours(25)));
            }
        }
    }
}
