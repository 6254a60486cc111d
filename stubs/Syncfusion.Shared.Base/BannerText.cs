// Stand-in for Syncfusion.Shared.Base's BannerTextProvider: the grey hint text a text box shows while
// it is empty, kept per control (the WinForms stand-in draws no hint).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum BannerTextMode { EditMode }

    public partial class BannerTextInfo
    {
        public BannerTextInfo(string text, bool visible, Font font, Color color, BannerTextMode mode)
        {
            Text = text; Visible = visible; Font = font; Color = color; Mode = mode;
        }
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; } = SystemColors.GrayText;
        public BannerTextMode Mode { get; set; }
    }

    public partial class BannerTextProvider
    {
        readonly Dictionary<Control, BannerTextInfo> banners = new Dictionary<Control, BannerTextInfo>();

        public void SetBannerText(Control control, BannerTextInfo info) { banners[control] = info; }

        /// <summary>The control's banner; one is made (hidden, no text) for a control that has none.</summary>
        public BannerTextInfo GetBannerText(Control control)
        {
            BannerTextInfo info;
            if (!banners.TryGetValue(control, out info)) banners[control] = info = new BannerTextInfo();
            return info;
        }
    }
}
