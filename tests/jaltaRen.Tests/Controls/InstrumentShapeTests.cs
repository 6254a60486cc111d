using System.Drawing;
using IXVIRA.Instruments.Common;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // The instruments' shapes and points: a shape set from x,y pairs keeps their bounds as its
    // extents, and a point typed in the designer as "x, y" is read back.
    public class InstrumentShapeTests
    {
        [Fact]
        public void ShapeSetFromPairsTakesTheirBoundsAsExtents()
        {
            var shape = new Shape();
            shape.SetShape(-1f, 2f, 3f, -4f, 0.5f, 1f);

            Assert.Equal(RectangleF.FromLTRB(-1f, -4f, 3f, 2f), shape.LocalExtents);
        }

        [Fact]
        public void ScaledShapeScalesItsExtents()
        {
            var shape = new Shape();
            shape.SetScaledShape(2f, 10f, 0f, 0f, 1f, 1f);

            Assert.Equal(RectangleF.FromLTRB(0f, 0f, 2f, 10f), shape.LocalExtents);
        }

        [Fact]
        public void PointTypedAsTextIsReadBack()
        {
            var point = (PointFF)new PointFFConverter().ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, "2,3");

            Assert.Equal(2f, point.X);
            Assert.Equal(3f, point.Y);
        }
    }
}
