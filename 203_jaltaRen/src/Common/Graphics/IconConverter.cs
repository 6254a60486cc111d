/*
 * Converts an Icon into a Bitmap, either by copying the icon's colour bitmap pixels into a new
 * 32-bit ARGB bitmap through user32/gdi32 calls, or, when the OS version is below 5.1.2600, by
 * using Icon.ToBitmap and making the default transparent colour clear. The path-based overload
 * loads an icon file, picks one of three square sizes, converts it through the first overload and
 * disposes both icons afterwards.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace jaltaRen.Common.Graphics
{
    public class IconConverter
    {
        /// <summary>
        /// Sequential layout so the fields line up with the Win32 ICONINFO structure that
        /// GetIconInfo fills in; it is a class, so it is passed by reference and the call writes
        /// into this instance.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class ICONINFO
        {
            public int fIcon = 0;
            public int xHotspot = 0;
            public int yHotspot = 0;

            public IntPtr hbmMask = new IntPtr(0);

            public IntPtr hbmColor = new IntPtr(0);
        }

        /// <summary>
        /// Fills the ICONINFO with the icon's hotspot and handles to its mask and colour bitmaps;
        /// the caller owns those two bitmap handles and must delete them.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetIconInfo(IntPtr hIcon,
            [In, Out, MarshalAs(UnmanagedType.LPStruct)]
            ICONINFO pIconInfo);

        /// <summary>
        /// Copies up to cbBuffer bytes of a device-dependent bitmap's pixel data into the buffer at
        /// lpvBits.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetBitmapBits(
            IntPtr hBitmap,
            int cbBuffer,
            IntPtr lpvBits);

        /// <summary>
        /// Releases a GDI object handle; used here for the two bitmaps GetIconInfo hands back.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        internal static extern bool DeleteObject(
            IntPtr hBitmap);

        /// <summary>
        /// Private constructor: the class only offers static methods.
        /// </summary>
        private IconConverter()
        {
        }

        public static Bitmap ToBitmap(Icon icon)
        {
            Bitmap retval = null;

            OperatingSystem OSInfo = Environment.OSVersion;
            // Version 5.1.2600 or higher takes the raw-bits path, which keeps the icon's alpha
            // channel; older systems use the managed conversion.
            if (OSInfo.Version >= new Version(5, 1, 2600)) // Windows XP or higher
            {
                retval = new Bitmap(icon.Width, icon.Height,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // Locks the whole bitmap in 32bpp ARGB so Scan0 points at a writable buffer of
                // Height × Stride bytes for GetBitmapBits to fill.
                System.Drawing.Imaging.BitmapData baseImageData =
                    retval.LockBits(new Rectangle(0, 0, retval.Width, retval.Height),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                ICONINFO iconInfo = new ICONINFO();
                GetIconInfo(icon.Handle, iconInfo);
                // Copies the colour bitmap's pixels straight into the locked buffer; with 32bpp
                // both layouts use 4 bytes per pixel, so a 16×16 icon copies 16 × 64 = 1024 bytes.
                GetBitmapBits(iconInfo.hbmColor, retval.Height * baseImageData.Stride, baseImageData.Scan0);
                // Both bitmaps from GetIconInfo are deleted here, otherwise each call would keep
                // two GDI handles alive.
                DeleteObject(iconInfo.hbmMask);
                DeleteObject(iconInfo.hbmColor);
                retval.UnlockBits(baseImageData);
            }
            else
            {
                retval = icon.ToBitmap();
                retval.MakeTransparent();
            }
            return retval;
        }

        /// <summary>
        /// Loads the icon file at path, takes the 16, 32 or 48 pixel version chosen by size, and
        /// returns it as a Bitmap through the Icon overload.
        /// </summary>
        public static Bitmap ToBitmap(String path, eIconSize size)
        {
            Icon icon = new Icon(path);
            Icon x = null;

            if (icon != null)
            {
                switch (size)
                {
                    case eIconSize.bmp16x16:
                        x = new Icon(icon, 16, 16);
                        break;
                    case eIconSize.bmp32x32:
                        x = new Icon(icon, 32, 32);
                        break;
                    case eIconSize.bmp48x48:
                        x = new Icon(icon, 48, 48);
                        break;
                }
            }

            // The finally disposes the sized icon and the loaded icon even when the conversion
            // throws; the Bitmap is returned undisposed and belongs to the caller.
            try
            {
                return IconConverter.ToBitmap(x);
            }
            finally
            {
                if (x != null)
                    x.Dispose();
                icon.Dispose();
            }
        }
    }
}
