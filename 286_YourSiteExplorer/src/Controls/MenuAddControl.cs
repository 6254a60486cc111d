using System;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// The drop-down list that an entity browser shows under its add button when there is more
    /// than one kind of entity to add. Subclasses fill MenuAdd with one item per kind; each item's
    /// click hands on the page and the new entity through MenuItemClicked.
    /// </summary>
    public class MenuAddControl : UserControl
    {
        public MenuAddControl()
        {
            MenuAdd = new ToolStrip
            {
                Dock = DockStyle.Fill,
                GripStyle = ToolStripGripStyle.Hidden,
                LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow,
                BackColor = SystemColors.Window
            };
            Controls.Add(MenuAdd);
        }

        /// <summary>The list of kinds that may be added.</summary>
        protected ToolStrip MenuAdd { get; private set; }

        public event EventHandler<PropertyPageEventArgs> MenuItemClicked;

        protected virtual void OnMenuItemClicked(PropertyPageEventArgs e)
        {
            MenuItemClicked?.Invoke(this, e);
        }
    }
}
