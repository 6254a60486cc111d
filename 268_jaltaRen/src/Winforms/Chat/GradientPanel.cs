using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Chat
{
    /// <summary>
    /// The chat windows' header and footer panel: a linear gradient from GradientStartColor to
    /// GradientEndColor at GradientAngle (Flip swaps the colours) over the share of the panel
    /// that HorizontalFillPercent and VerticalFillPercent give, and FloatingImage drawn at
    /// imageXOffset, imageYOffset. Written from the chat forms' designers.
    /// </summary>
    public class GradientPanel : Panel
    {
        private Color mStartColor = Color.White;
        private Color mEndColor = Color.Gray;
        private float mAngle = 90;
        private bool mFlip;
        private float mHorizontalFill = 100F;
        private float mVerticalFill = 100F;
        private Image mFloatingImage;
        private int mImageX;
        private int mImageY;

        public GradientPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color GradientStartColor { get { return mStartColor; } set { mStartColor = value; Invalidate(); } }
        public Color GradientEndColor { get { return mEndColor; } set { mEndColor = value; Invalidate(); } }
        public float GradientAngle { get { return mAngle; } set { mAngle = value; Invalidate(); } }
        public bool Flip { get { return mFlip; } set { mFlip = value; Invalidate(); } }
        public float HorizontalFillPercent { get { return mHorizontalFill; } set { mHorizontalFill = value; Invalidate(); } }
        public float VerticalFillPercent { get { return mVerticalFill; } set { mVerticalFill = value; Invalidate(); } }
        public Image FloatingImage { get { return mFloatingImage; } set { mFloatingImage = value; Invalidate(); } }
        public int imageXOffset { get { return mImageX; } set { mImageX = value; Invalidate(); } }
        public int imageYOffset { get { return mImageY; } set { mImageY = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            var area = new Rectangle(0, 0,
                (int)System.Math.Round(ClientSize.Width * mHorizontalFill / 100F),
                (int)System.Math.Round(ClientSize.Height * mVerticalFill / 100F));
            if (area.Width > 0 && area.Height > 0)
            {
                using (var brush = new LinearGradientBrush(area, mFlip ? mEndColor : mStartColor, mFlip ? mStartColor : mEndColor, mAngle))
                {
                    e.Graphics.FillRectangle(brush, area);
                }
            }
            if (mFloatingImage != null)
            {
                e.Graphics.DrawImage(mFloatingImage, mImageX, mImageY, mFloatingImage.Width, mFloatingImage.Height);
            }
        }
    }
}
