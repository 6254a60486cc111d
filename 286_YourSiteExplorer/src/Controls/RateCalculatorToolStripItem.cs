/*
 * Wraps a RateCalculatorControl inside a transparent, left-to-right FlowLayoutPanel, so the
 * calculator can be placed on a ToolStrip.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

namespace YourSiteExplorer.Controls
{
    /// <remarks>
    /// This is based on the sample code in http://msdn.microsoft.com/en-us/library/system.windows.forms.toolstripcontrolhost.aspx with some changes
    /// </remarks>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    [Localizable(true)]
    public  class RateCalculatorToolStripItem : ToolStripControlHost
    {
        private readonly FlowLayoutPanel mFlowPanel;

        public RateCalculatorToolStripItem() : base(new FlowLayoutPanel()){
            // The base class stores the hosted panel, and Control returns it. This keeps a typed
            // reference to it for the setup below.
            mFlowPanel = (FlowLayoutPanel)Control;
            mFlowPanel.BackColor = Color.Transparent;
            mFlowPanel.FlowDirection = FlowDirection.LeftToRight;
            mFlowPanel.Controls.Add(new RateCalculatorControl());
        }
    }
}
