using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;

namespace jaltaRen.Graphics
{
	/// <summary>
	/// ToBitmap:
	/// Converts an icon to a Bitmap.
	/// </summary>
	public class IconConverter
	{
		/// <summary>
		/// Only static members; no instance is ever created.
		/// </summary>
		private IconConverter()
		{
		}

	#region Unsafe section

		/// <summary>
		/// ICONINFO structure 
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		internal class ICONINFO
		{
			public ICONINFO() {}
			[FieldOffset(12)]
			public IntPtr hbmMask = new IntPtr(0); 
			[FieldOffset(16)]
			public IntPtr hbmColor = new IntPtr(0); 
		}

		[DllImport("user32.dll")]
		internal static extern bool GetIconInfo(IntPtr hIcon, [In,Out,MarshalAs(UnmanagedType.LPStruct)] ICONINFO pIconInfo); 

		[DllImport("gdi32.dll")]
		internal static extern bool GetBitmapBits(IntPtr hBitmap, int cbBuffer, IntPtr lpvBits);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteObject(IntPtr hBitmap);

	#endregion

		/// <summary>
		/// Gets a bitmap representation of the icon.
		/// </summary>
		/// <param name="icon">Icon structure.</param>
		public static Bitmap ToBitmap(Icon icon)
		{
			// The returned Bitmap is a new object that the caller owns and should dispose.
			Bitmap bmp = icon.ToBitmap();
			return bmp;
		}

		/// <summary>
		/// Gets a bitmap representation of the icon
		/// </summary>
		/// <param name="path">Path to windows icon file. This parameter is mandatory</param>
		/// <param name="size">Size of the icon</param>
		/// <returns>Bitmap equivalent of icon in that .ICON file</returns>
		public static Bitmap ToBitmap(string path, eIconSize size)
		{
			// Throws if the file is missing or is not a valid icon.
			Icon origIcon = new Icon(path);
			Icon newIcon = null;
			if (origIcon != null)
			{
				switch(size)
				{
					case eIconSize.bmp16x16:
						// This constructor picks the image in the icon file that is closest to the
						// requested size.
						newIcon = new Icon(origIcon, 16, 16);
						break;
					case eIconSize.bmp32x32:
						newIcon = new Icon(origIcon, 32, 32);
						break;
					case eIconSize.bmp48x48:
						newIcon = new Icon(origIcon, 48, 48);
						break;
					default:
						break;
				}
			}
			try
			{
				return ToBitmap(newIcon);
			}
			finally
			{
				if (newIcon != null)
					newIcon.Dispose();
				origIcon.Dispose();
			}
		}
	}
}
