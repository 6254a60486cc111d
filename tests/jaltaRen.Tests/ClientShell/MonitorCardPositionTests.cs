using System;
using System.Collections.Generic;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A card monitor's position provider tells the grid where a card was and where it goes, so the
    // grid can clear the old cell; the state-by-time layout tells the grid when its columns change.
    public class MonitorCardPositionTests
    {
        [Fact]
        public void MovingACardReportsItsPreviousPositionAndANewCardMinusOne()
        {
            var provider = new PositionProvider("Pkey");
            var moves = new List<Coordinates[]>();
            provider.PositionChanged += (aKey, aOld, aNew) => moves.Add(new[] { aOld, aNew });
            Guid agent = Guid.NewGuid();

            provider[agent] = new Coordinates(1, 2);
            provider[agent] = new Coordinates(3, 4);

            Assert.Equal(new Coordinates(-1, -1), moves[0][0]);
            Assert.Equal(new Coordinates(1, 2), moves[1][0]);
            Assert.Equal(new Coordinates(3, 4), moves[1][1]);
        }

        [Fact]
        public void ANewColumnListOfAnotherLengthTellsTheGrid()
        {
            var layout = new StateByTimeGridLayoutProvider(new List<ColumnPair> { new ColumnPair("A {0}", () => 1) });
            int changes = 0;
            layout.ColumnCountChanged += (aNew, aOld) => changes++;

            layout.InitLayoutProvier(new List<ColumnPair> { new ColumnPair("A {0}", () => 1), new ColumnPair("B {0}", () => 2) });

            Assert.Equal(1, changes);
            Assert.Equal(2, layout.ColumnCount);
        }
    }
}
