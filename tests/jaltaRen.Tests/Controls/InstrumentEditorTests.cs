using System.Drawing;
using System.Windows.Forms;
using IXVIRA.Instruments.Common;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // The instruments' rectangle picker and XML reader: a drag that comes back to its anchor
    // gives an empty rectangle, and a point missing from the XML reads as its default.
    public class InstrumentEditorTests
    {
        private sealed class DraggedTrack : TrackRectangleFF
        {
            public void Drag(Point from, params Point[] through)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                foreach (var p in through)
                    OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            }
        }

        [Fact]
        public void DragBackToTheAnchorGivesAnEmptyRectangle()
        {
            using (var track = new DraggedTrack { Value = new RectangleFF(0f, 0f, 0f, 0f) })
            {
                // 100 x 100 pixels over 0..10 both ways: (20, 80) is the point (2, 2).
                track.Drag(new Point(20, 80), new Point(50, 50), new Point(20, 80));

                Assert.Equal(2f, track.Value.X);
                Assert.Equal(0f, track.Value.Width);
                Assert.Equal(0f, track.Value.Height);
            }
        }

        [Fact]
        public void PointMissingFromTheXmlReadsAsItsDefault()
        {
            var persist = new XMLPersist(XMLMode.StringRead, "<Root />");
            var point = PointF.Empty;

            persist.GetValue("Origin", ref point, new PointF(1f, 2f));

            Assert.Equal(new PointF(1f, 2f), point);
        }
    }
}
