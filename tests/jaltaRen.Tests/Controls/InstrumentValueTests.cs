using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using IXVIRA.Instruments.Common;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // The instruments' designer values: a rectangle shown as text reads back the same under a
    // culture with a decimal comma, equal points are equal, and an image can be removed by index.
    public class InstrumentValueTests
    {
        [Fact]
        public void RectangleShownAsTextReadsBackUnderDecimalComma()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var converter = new RectangleFFConverter();
                string text = (string)converter.ConvertTo(null, null, new RectangleFF(1.5f, 2.5f, 3.5f, 4.5f), typeof(string));
                var back = (RectangleFF)converter.ConvertFrom(null, null, text);

                Assert.Equal(new RectangleF(1.5f, 2.5f, 3.5f, 4.5f), new RectangleF(back.X, back.Y, back.Width, back.Height));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void PointsWithTheSameCoordinatesAreEqual()
        {
            var point = new PointFF(1f, 2f);

            Assert.True(point.Equals(point));
            Assert.True(point.Equals(new PointFF(1f, 2f)));
        }

        [Fact]
        public void ImageRemovedByIndexLeavesTheCollection()
        {
            string file = Path.Combine(Path.GetTempPath(), "instrument-image-" + Path.GetRandomFileName() + ".png");
            using (var bitmap = new Bitmap(2, 2))
            {
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            try
            {
                var images = new ImageCollection();
                images.AddImage(file);

                images.Remove(0);

                Assert.Equal(0, images.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
