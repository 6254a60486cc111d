// Stand-in for Syncfusion.Shared.Base (IconPaint): paints small bitmaps embedded in an assembly
// (manifest name = prefix + bitmap name) centred in a rectangle, their black pixels in the colour
// asked for and their top-left pixel's colour transparent. A bitmap that isn't embedded paints nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

namespace Syncfusion.Windows.Forms
{
    public class IconPaint
    {
        private readonly string m_prefix;
        private readonly Assembly m_assembly;
        private readonly Dictionary<string, Bitmap> m_cache = new Dictionary<string, Bitmap>();

        public IconPaint(string resourcePrefix, Assembly assembly) { m_prefix = resourcePrefix; m_assembly = assembly; }

        public void PaintIcon(Graphics g, Rectangle rect, Point offset, string bitmapName, Color color)
        {
            Bitmap bmp;
            if (!m_cache.TryGetValue(bitmapName, out bmp))
            {
                using (var s = m_assembly.GetManifestResourceStream(m_prefix + bitmapName) ?? m_assembly.GetManifestResourceStream(m_prefix + bitmapName + ".bmp"))
                    bmp = s == null ? null : new Bitmap(s);
                m_cache[bitmapName] = bmp;
            }
            PaintIcon(g, rect, offset, bmp, color);
        }

        /// <summary>Paints a bitmap the caller holds, in the same way.</summary>
        public void PaintIcon(Graphics g, Rectangle rect, Point offset, Bitmap bmp, Color color)
        {
            if (bmp == null) return;
            var at = new ImageAttributes();
            at.SetRemapTable(new[] { new ColorMap { OldColor = Color.Black, NewColor = color }, new ColorMap { OldColor = bmp.GetPixel(0, 0), NewColor = Color.Transparent } });
            var dest = new Rectangle(rect.X + offset.X + (rect.Width - bmp.Width) / 2, rect.Y + offset.Y + (rect.Height - bmp.Height) / 2, bmp.Width, bmp.Height);
            g.DrawImage(bmp, dest, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, at);
        }
    }
}
