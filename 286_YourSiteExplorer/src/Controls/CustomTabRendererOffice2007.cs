/*
 * Paints Syncfusion Office 2007 style tabs with a custom background. Selected tabs get a solid
 * fill of the tab's back color. Other tabs get a translucent diagonal gradient of that color. Both
 * fills are clipped to the border path the base renderer builds from the tab bounds. The static
 * constructor registers the renderer under its own style name so the tab renderer factory can
 * create it.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    public class CustomTabRendererOffice2007 : TabRendererOffice2007
    {
        /// <summary>
        /// Runs once, before the first instance is created or TabStyleName is first read, so the
        /// factory knows the style name before any control asks for it; the base class's panel
        /// property extender is reused.
        /// </summary>
        static CustomTabRendererOffice2007()
        {
            TabRendererFactory.RegisterTabType(TabStyleName, typeof(CustomTabRendererOffice2007), TabRendererOffice2007.TabPanelPropertyExtender);
        }

        public CustomTabRendererOffice2007 ( Syncfusion.Windows.Forms.Tools.ITabControl parent, Syncfusion.Windows.Forms.Tools.ITabPanelRenderer panelRenderer )
                : base(parent, panelRenderer)
        { }

        /// <summary>
        /// Hides the base style name so that registration and lookups use this renderer's own key.
        /// </summary>
        public static new string TabStyleName { get { return "CustomTabRendererOffice2007"; } }

        /// <summary>
        /// Paints the background. Gradient background 
        /// </summary>
        /// <param name="drawItemInfo">The draw item info.</param>
        protected override void DrawBackground ( Syncfusion.Windows.Forms.Tools.DrawTabEventArgs drawItemInfo )
        {
            Graphics g = drawItemInfo.Graphics;

            RectangleF r = new RectangleF(drawItemInfo.Bounds.Left, drawItemInfo.Bounds.Top, drawItemInfo.Bounds.Width, drawItemInfo.Bounds.Height);

            Color backColor = drawItemInfo.BackColor;

            GraphicsPath roundPath = null;

            // if the tab is selected 
            if ((drawItemInfo.State & DrawItemState.Selected) > 0)
            {
                roundPath = GetBorderPathFromBounds(r);

                // fill in solid color with no gradient
                using (SolidBrush solidBrush = new SolidBrush(backColor))
                {
                    g.FillPath(solidBrush, roundPath);
                }
            }
            else
            {
                // Unselected tabs: the gradient runs top-left to bottom-right from alpha 50 to
                // alpha 150 of the back color, so an opaque blue tab shades from about one fifth
                // to about three fifths opacity.
                roundPath = GetBorderPathFromBounds(r);
                roundPath.CloseFigure();

                // fill in gradient from a light to a stronger tint of the backcolor
                using (LinearGradientBrush gradBrush = new LinearGradientBrush(r, Color.FromArgb(50, backColor), Color.FromArgb(150, backColor), LinearGradientMode.ForwardDiagonal))
                {
                    g.FillPath(gradBrush, roundPath);
                }
            }

            // clean up
            if (roundPath != null)
            {
                roundPath.Dispose();
            }
        }
    }
}
