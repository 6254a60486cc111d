/*
 * Shows a small button that opens a context menu of the verbs available for the bound target's
 * designer. BindTo rebuilds the menu from Host.Definition.Get_Verbs, applying each verb's rule
 * against the host before reading its state. A dictionary maps each menu item to its verb, so one
 * click handler can invoke the right verb. PaintTarget draws a clone of the button, without a
 * target, into a bitmap.
 */
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost.Base;
using System.Drawing;
using Syncfusion.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost.NDOverlays
{
    public partial class NDOMenu :
        UserControl,
        INestedDesignerHostOverlay
    {
        #region Construction
        /// <summary>
        /// Leaves the host and the verb lookup null. GenerateMenuItems clears that lookup, so
        /// BindTo needs an instance made with the host constructor.
        /// </summary>
        public NDOMenu()
        {
            InitializeComponent();
        }
        public NDOMenu(INestedDesignerHost host) : this()
        {
            m_host = host;
            m_EventHandlerLookup = new Dictionary<ToolStripItem, System.ComponentModel.Design.DesignerVerb>();
        }
        #endregion
        #region INestedDesignerHostOverlay (Required Interface Definition and nothing else)
        private INestedDesignerControl m_target = null;
        private INestedDesignerHost m_host = null;
        public INestedDesignerControl Target { get { return m_target; } }
        public INestedDesignerHost Host { get { return m_host; } }

        /// <summary>
        /// The size reported for painting is the button's preferred size, not the size of the whole
        /// control.
        /// </summary>
        public Size RenderSize { get { return this.btnAdvMain.PreferredSize; } }

        /// <summary>
        /// Each bind replaces every menu item with the verbs for the new target's designer.
        /// </summary>
        public void BindTo(INestedDesignerControl target)
        {
            m_target = target;
            GenerateMenuItems(m_target.HostNestedDesigner);
        }
        #endregion

        #region Control Event Handling
        private void btnAdvMain_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the button, aligned with its left edge.
            cmsMenu.Show(this.btnAdvMain, 0, this.btnAdvMain.Height);
        }
        #endregion
        #region dynamic generate menu items
        /// <summary>
        /// Both collections are cleared first so that no item or mapping from an earlier target
        /// remains. ApplyRule runs before Enabled, Visible and Checked are read, so those values
        /// reflect the current host.
        /// </summary>
        private void GenerateMenuItems(NestedDesigner target)
        {
            cmsMenu.Items.Clear();
            m_EventHandlerLookup.Clear();
            foreach (NestedDesignerVerb verb in Host.Definition.Get_Verbs(target))
            {
                verb.ApplyRule(m_host);
                ToolStripMenuItem tsi = new ToolStripMenuItem(verb.Text, null, Verb_EventHandlder)
                {
                    Enabled = verb.Enabled,
                    Visible = verb.Visible,
                    Checked = verb.Checked,

                };
                m_EventHandlerLookup.Add(tsi, verb);
                Setup_ToolStripItem_Using_DesignerVerb(tsi, verb);
                cmsMenu.Items.Add(tsi);
            }
        }
        private Dictionary<ToolStripItem, System.ComponentModel.Design.DesignerVerb> m_EventHandlerLookup = null;

        /// <summary>
        /// Looks up the clicked item and invokes its verb; an item that is not in the lookup does
        /// nothing.
        /// </summary>
        private void Verb_EventHandlder(object sender, EventArgs e)
        {
            if (m_EventHandlerLookup.ContainsKey(sender as ToolStripItem))
                m_EventHandlerLookup[sender as ToolStripItem].Invoke();
        }

        /// <summary>
        /// Copies the image and repeats text, visibility and enabled state from the verb; Checked
        /// is set only in the initializer.
        /// </summary>
        private void Setup_ToolStripItem_Using_DesignerVerb(ToolStripItem tsi, NestedDesignerVerb verb)
        {
            tsi.Image = verb.Image;
            tsi.Visible = verb.Visible;
            tsi.Text = verb.Text;
            tsi.Enabled = verb.Enabled;
        }
        #endregion
        #region Rendering
        private NDOMenu m_Render_Clone = null;

        /// <summary>
        /// The clone is made once with the same host and is disposed together with this control. It
        /// has no target or items and only supplies the button's look, drawn at RenderSize.
        /// </summary>
        public virtual void PaintTarget(INestedDesignerControl target, PaintEventArgs tArgs)
        {
            if (m_Render_Clone == null)
            {
                m_Render_Clone = new NDOMenu(this.Host) { Size = this.Size };
                this.Disposed += delegate { m_Render_Clone.Dispose(); };
            }

            Bitmap bmp = new Bitmap(this.RenderSize.Width, this.RenderSize.Height);
            m_Render_Clone.DrawToBitmap(bmp, new Rectangle(Point.Empty, this.RenderSize));
            tArgs.Graphics.DrawImageUnscaledAndClipped(bmp, tArgs.ClipRectangle);
            bmp.Dispose();
        }
        #endregion
    }
}
