/*
 * Renders the attribute value as distorted text on a fixed 140 by 50 bitmap and writes it as a
 * JPEG to the file named by the parameter. Format paints a woven background, shrinks a bold
 * Verdana font until the text fits the width, turns the text into a path, warps that path toward
 * random corners, fills it and scatters small noise ellipses using the instance's Random field.
 * Info returns the descriptor string for the formatter. The GDI+ objects are locals declared
 * before the try, so the finally block can dispose whichever ones were created.
 */
using System;
using System.Data.SqlTypes;

using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;

using System.Windows.Forms;

using MelmeTro;

namespace RssFormatters
{
  internal class CaptchaFormatter : FormatterBase, RSBFormatter
  {
		public string Info() 
		{
			string info =
				"<rsb:info title='[rss:attr | captcha(filename)]' desc='Returns a captcha image.  If the file name is not defined the result will be streamed.'>" +
				"<ns prefix='Graphic'    name='http://www.rssbus.com/formatters/graphics' />" +
				"<input name='filename' desc='If defined, the filename to write the image to.' />" +
				"<output desc='The captcha.'/>" +
				"</rsb:info>";

			return info;
		}
		
		public override string Format(string s, string[] parameters) 
		{

			string txt = s;
			string filename = "";
			// A file name is taken only when exactly one parameter is passed; with none or with
			// several it stays empty, and the call ends in the exception further down.
			if (parameters.Length == 1) 
			{
				filename = parameters[0];
			}
			Bitmap image = new Bitmap(CAPTCHAX, CAPTCHAY, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics graphics = null;
			HatchBrush hatchBrush = null;
			Font font = null;
			StringFormat format = null;
			GraphicsPath path = null;
			Matrix matrix = null;
			try
			{
			graphics = Graphics.FromImage(image);
			
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			Rectangle bounds = new Rectangle(0, 0, CAPTCHAX, CAPTCHAY);
			
			hatchBrush = new HatchBrush(HatchStyle.Weave, Color.LightGray, Color.White);
			graphics.FillRectangle(hatchBrush, bounds);
			
			// Because the size starts one above the height, the first font tried is 50 points, the
			// full bitmap height. Each pass shrinks it by one until the measured text is no wider
			// than 140 pixels.
			float fontSize = bounds.Height + 1;
			SizeF textSize;
			do{
				fontSize--;
				if (font != null) font.Dispose();
				font = new Font("Verdana", fontSize, System.Drawing.FontStyle.Bold);
				textSize = graphics.MeasureString(txt, font);
			}while(textSize.Width > bounds.Width);
			
			font.Dispose();
			// The final font is 5 points larger than the size that fit, so the glyphs can run past
			// the edges before the warp.
			font = new Font("Verdana", fontSize + 5, System.Drawing.FontStyle.Bold);
			
			format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			
			path = new GraphicsPath();
			
			path.AddString(txt, font.FontFamily, (int) font.Style, font.Size, bounds, format);
			
			float MeshMultiplier = 4;
			// Each corner moves inward by a random amount up to a quarter of its side: 0 to 34.75
			// pixels horizontally and 0 to 12.25 vertically for the 140 by 50 bitmap.
			PointF[] points = 
			{
				new PointF(random.Next(bounds.Width) / MeshMultiplier, random.Next(bounds.Height) / MeshMultiplier),
				new PointF(bounds.Width - random.Next(bounds.Width) / MeshMultiplier, random.Next(bounds.Height) / MeshMultiplier),
				new PointF(random.Next(bounds.Width) / MeshMultiplier, bounds.Height - random.Next(bounds.Height) / MeshMultiplier),
				new PointF(bounds.Width - random.Next(bounds.Width) / MeshMultiplier, bounds.Height - random.Next(bounds.Height) / MeshMultiplier)
			};
			
			matrix = new Matrix();
			matrix.Translate(0f, 0f);
			path.Warp(points, bounds, matrix, WarpMode.Perspective, 0f);
			
			hatchBrush.Dispose();
			hatchBrush = new HatchBrush(HatchStyle.LargeConfetti, Color.LightSlateGray, Color.DarkGray);
			graphics.FillPath(hatchBrush, path);
			
			int max = Math.Max(bounds.Width, bounds.Height);
			
			// This draws 140 * 50 / 30 = 233 noise ellipses. With max at 140, each width and
			// height is random.Next(2), so 0 or 1 pixel.
			for (int i = 0; i < (int) (bounds.Width * bounds.Height / 30F); i++){
				int x = random.Next(bounds.Width);
				int y = random.Next(bounds.Height);
				int w = random.Next(max / 50);
				int h = random.Next(max / 50);
				graphics.FillEllipse(hatchBrush, x, y, w, h);
			}
			
			font.Dispose();
			hatchBrush.Dispose();
			// The Graphics is disposed before saving so that all drawing is complete on the
			// bitmap.
			graphics.Dispose();
			
			if (filename.Equals(""))
			{
				throw new RSBException("Captcha", "To use Captcha outside of web context, please provide a filename");
			}
			else
			{
				image.Save(filename, ImageFormat.Jpeg);
			}
			}
			finally
			{
				if (matrix != null) matrix.Dispose();
				if (path != null) path.Dispose();
				if (format != null) format.Dispose();
				if (font != null) font.Dispose();
				if (hatchBrush != null) hatchBrush.Dispose();
				if (graphics != null) graphics.Dispose();
				image.Dispose();
			}
			return "";
		}

		private int CAPTCHAX = 140;
		private int CAPTCHAY = 50;
		Random random = new Random();
	}
}
