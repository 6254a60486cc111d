using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // The grids' time cells: a duration is accepted between zero and 24 hours, the quarter-hour cell
    // takes whole quarter hours only, and the seconds cell stores typed h:mm:ss text as seconds.
    public class TimeCellRendererTests
    {
        static GridControl NewGrid()
        {
            var grid = new GridControl();
            grid.Model.RowCount = 1;
            grid.Model.ColCount = 1;
            return grid;
        }

        [Fact]
        public void DurationIsAcceptedUpTo24Hours()
        {
            var grid = NewGrid();
            var renderer = new ContinousTimeCellRenderer(grid, new ContinuousTimeCellModel(grid.Model));

            Assert.True(renderer.ValidateString("1.00:00:00"));
            Assert.False(renderer.ValidateString("1.00:00:01"));
            Assert.False(renderer.ValidateString("-0:00:01"));
            Assert.False(renderer.ValidateString("soon"));
        }

        [Fact]
        public void QuarterHourCellTakesWholeQuarterHoursOnly()
        {
            var grid = NewGrid();
            var renderer = new CustomTimeUpDownCellRenderer(grid, new CustomTimeUpDownCellModel(grid.Model));

            Assert.True(renderer.ValidateString("1:45:00"));
            Assert.False(renderer.ValidateString("1:40:00"));
            Assert.False(renderer.ValidateString("1:45:30"));
        }

        [Fact]
        public void DurationCellStoresTypedTimeAsSeconds()
        {
            var grid = NewGrid();
            var renderer = new DynamicTimeDurationCellRenderer(grid, new DynamicTimeDurationCellModel(grid.Model, 1, typeof(int)));

            renderer.ControlValue = "0:01:30";
            Assert.Equal("90", renderer.ControlValue);

            renderer.ControlValue = "120";
            Assert.Equal("120", renderer.ControlValue);

            renderer.ControlValue = "1.00:00:01";
            Assert.Equal("0", renderer.ControlValue);
        }

        [Fact]
        public void DurationCellStoresAClearedValueAsZero()
        {
            var grid = NewGrid();
            var renderer = new DynamicTimeDurationCellRenderer(grid, new DynamicTimeDurationCellModel(grid.Model, 1, typeof(int)));

            renderer.ControlValue = "";
            Assert.Equal("0", renderer.ControlValue);
        }

        [Fact]
        public void StepUpAt24HoursKeepsTheMaximum()
        {
            var renderer = new SteppedTimeCellRenderer(NewGrid());

            Assert.Equal("24:00:00", renderer.StepUp("24:00:00"));
            Assert.True(renderer.ValidateString("24:00:00"));
        }

        // Presses the up button on the given editor text, as a user does.
        class SteppedTimeCellRenderer : ContinousTimeCellRenderer
        {
            public SteppedTimeCellRenderer(GridControl grid) : base(grid, new ContinuousTimeCellModel(grid.Model)) { }

            public string StepUp(string text)
            {
                TextBoxText = text;
                OnButtonClicked(1, 1, 0);
                return TextBoxText;
            }
        }
    }
}
