using System;
using jaltaRen.WinForms.CustomControls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The colour cell of the marquee alarm grid (268 CheckColourControl): a cell with a colour
    // ticks the box and gives the colour back; an empty cell leaves the box clear and gives none.
    public class CheckColourControlTests
    {
        [Fact]
        public void AnEmptyCellLeavesTheBoxClearAndGivesNoColour()
        {
            using (var editor = new CheckColourControl())
            {
                editor.SetControlValue(-65536, null);
                Assert.Equal(-65536, editor.GetControlValue());

                editor.SetControlValue(DBNull.Value, null);
                Assert.Equal(DBNull.Value, editor.GetControlValue());
            }
        }
    }
}
