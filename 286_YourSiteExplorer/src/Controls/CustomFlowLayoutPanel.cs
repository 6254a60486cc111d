/*
 * Before each layout pass, resets every child's margin to 3 pixels and its width to its preferred
 * width, and finds the widest child's outer width (margins included). It then widens the margins
 * of narrower children so that every child takes up that same outer width. The extra space goes
 * either all to the right margin or half to each side, depending on EqualizeLeftAndRightMargins.
 * The base FlowLayoutPanel then arranges the children using the adjusted margins.
 */
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    public class CustomFlowLayoutPanel : FlowLayoutPanel
    {
        private int m_maxControlWidth;
        private bool m_equalizeLeftAndRightMargins = false;

        public bool EqualizeLeftAndRightMargins
        {
            get { return m_equalizeLeftAndRightMargins; }
            set { m_equalizeLeftAndRightMargins = value; }
        }

        /// <summary>
        /// The order matters: the maximum must be known before equalizing, and both steps must
        /// finish before base.OnLayout so the base arrangement sees the final margins.
        /// </summary>
        protected override void  OnLayout(LayoutEventArgs levent)
        {
 	        calculateMaxControlWidth();
            EqualizeControlWidths();
 	        base.OnLayout(levent);
        }

        private void calculateMaxControlWidth()
        {
            //Determine longest control and add 
            // margins since the control width doesnt 
            // include the right/left margins.
            m_maxControlWidth = 0;
            // Margins are reset on every pass so that padding added by an earlier equalization
            // does not count toward the width and build up over repeated layouts.
            foreach (Control control in Controls)
            {
                control.Margin = new Padding(3);
                control.Width = control.PreferredSize.Width;
                int tempWidth = control.Margin.Left + control.Width + control.Margin.Right;
                if (tempWidth > m_maxControlWidth)
                {
                    m_maxControlWidth = tempWidth;
                }
            }
        }

        /// <summary>
        /// Relies on m_maxControlWidth from the last calculateMaxControlWidth run. Before any
        /// layout it is 0, so no margin changes, and only heights are reset.
        /// </summary>
        public void EqualizeControlWidths()
        {
            foreach (Control control in Controls)
            {
                int controlWidth = control.Margin.Left + control.Width + control.Margin.Right;
                if (controlWidth < m_maxControlWidth)
                {
                    if (EqualizeLeftAndRightMargins)
                    {
                        // With a maximum of 120 and a control at 86, the difference is 34, so each
                        // side gets a margin of 3 + 17 = 20. An odd difference loses one pixel to integer
                        // division.
                        int difference = m_maxControlWidth - (control.Margin.Left + control.Width + control.Margin.Right);
                        int margin = 3; // default of 3
                        if (difference > 0)
                        {
                            margin += difference / 2;
                        }

                        control.Margin = new Padding(margin, control.Margin.Top, margin, control.Margin.Bottom);
                    }
                    else
                    {
                    // The right margin grows by the shortfall. For example, with a maximum of 120,
                    // a control with margins of 3 and width 80 (outer 86) gets a right margin of
                    // 120 - 86 + 3 = 37, bringing its outer width to exactly 120.
                    control.Margin = new Padding(control.Margin.Left, 
                                                 control.Margin.Top,
                                                 m_maxControlWidth - (control.Margin.Left + control.Width + control.Margin.Right) + control.Margin.Right,
                                                 control.Margin.Bottom);
                    }
                }
                control.Height = control.PreferredSize.Height;
            }
        }


        /// <summary>
        /// Adding or removing a child makes WinForms run a new layout pass, which recomputes and
        /// re-equalizes all widths.
        /// </summary>
        public void AddControl(Control control)
        {
            this.Controls.Add(control);
        }

        public void RemoveControl(Control control)
        {
            this.Controls.Remove(control);
        }
    }
}
