/*
 * Panel that paints itself semi-transparently over whatever lies beneath it. CreateParams adds the
 * Win32 WS_EX_TRANSPARENT extended style and OnPaintBackground is left empty, so the panel never
 * erases its own area. OnPaint then tiles a bitmap background through the opacity ColorMatrix, or
 * fills with a faded BackColor. When the panel moves, InvalidateEx asks the parent to repaint the
 * area the panel covers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    public class TransparentPanel : Panel
    {
        /// <summary>
        /// The ShowCaption and CaptionText setters do not repaint; call Invalidate or InvalidateEx
        /// to show a change.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]

        public bool ShowCaption
        {
            get
            {
                return m_showCaption;
            }
            set
            {
                m_showCaption = value;
            }
        }

        [Browsable(true)]
        [DefaultValue("DISABLED")]


        public string CaptionText
        {
            get
            {
                return m_captionText;
            }
            set
            {
                m_captionText = value;
            }
        }

        private int m_AlphaLevelValue = 128;
        protected float opacity = 1;
        protected ImageAttributes imgAttributes;

        /// <summary>
        /// Alpha (0 to 255) of the light-gray caption brush; Color.FromArgb throws for values
        /// outside that range.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(128)]

        public int BackColorAlphaValue
        {
            get
            {
                return m_AlphaLevelValue;
            }
            set
            {
                m_AlphaLevelValue = value;
            }
        }

        private bool m_showCaption = true;
        private string m_captionText = "DISABLED";

        public TransparentPanel()
        {
            // ResizeRedraw repaints the whole panel on every resize, and double buffering avoids
            // flicker from the layered drawing.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// imgAttributes stays null until this setter runs, so the default of 1 is not applied as a
        /// matrix until Opacity is assigned.
        /// </summary>
        [DefaultValue(1.0f)]
        public float Opacity
        {
            get { return opacity; }
            set
            {
                opacity = value;
                // Disposes the previous attributes, so each Opacity assignment replaces the matrix
                // rather than stacking on it.
                if (imgAttributes != null) imgAttributes.Dispose();

                //Set the opacity  
                float[][] colorMatrixElements = { 
                            new float[] {1,  0,  0,  0, 0},        
                            new float[] {0,  1,  0,  0, 0},        
                            new float[] {0,  0,  1,  0, 0},        
                            new float[] {0,  0,  0, value, 0},        
                            new float[] {0,  0,  0,  0, 1}};
                ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);

                imgAttributes = new ImageAttributes();
                imgAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            }
        }

        /// <summary>
        /// May be called from any thread; the call marshals itself to the UI thread through Invoke,
        /// then invalidates the parent's rectangle under this panel, including its children.
        /// </summary>
        public void InvalidateEx()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InvalidateEx));
                return;
            }
            if (this.Parent == null) return;
            Rectangle rc = new Rectangle(this.Location, this.Size);
            this.Parent.Invalidate(rc, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20 is WS_EX_TRANSPARENT, so sibling windows beneath are painted before this
                // panel.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.BackgroundImage != null && this.BackgroundImage is Bitmap)
            {
                Bitmap bmp = (Bitmap)this.BackgroundImage;

                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    // Tiles the bitmap over the full panel size through imgAttributes, so the
                    // image's alpha follows Opacity.
                    using (TextureBrush brush = new TextureBrush(bmp, new Rectangle(0, 0, bmp.Size.Width, bmp.Size.Height), imgAttributes))
                    {
                        brush.WrapMode = WrapMode.Tile;
                        pe.Graphics.FillRectangle(brush, new Rectangle(0, 0, this.Size.Width, this.Size.Height));
                    }

                    if (m_showCaption)
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(m_AlphaLevelValue, Color.LightGray)))
                    {
                        // Display the caption text centred on the panel.
                        Point screenPoint = PointToScreen(this.ClientRectangle.Location);
                        Font f = new Font(Font.FontFamily, 50);
                        SizeF size = pe.Graphics.MeasureString(m_captionText, f, this.ClientRectangle.Width);
                        // Centres the measured text, e.g. a 400x200 client area and a 300x80
                        // measured caption give the point (50, 60).
                        PointF p = new PointF(this.ClientRectangle.X + this.ClientSize.Width / 2 - size.Width / 2,
                                              this.ClientRectangle.Y + this.ClientSize.Height / 2 - size.Height / 2);
                        pe.Graphics.DrawString(m_captionText, f, brush, p);
                        f.Dispose();
                    }
                }
            }
            else
            {
                // Without a bitmap background the fill uses a fixed alpha of 128, not
                // BackColorAlphaValue.
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(128, this.BackColor)))
                    pe.Graphics.FillRectangle(fill, this.ClientRectangle);
            }
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            InvalidateEx();
        }
        /// <summary>
        /// Left empty so the default background erase does not paint over what shows through the
        /// panel.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
        }
    }
}
