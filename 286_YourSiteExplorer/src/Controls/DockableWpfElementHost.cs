using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// A dockable panel that holds a WPF element host (the callflow outline).
    /// </summary>
    public class DockableWpfElementHost : UserControl, ISupportDockingManager
    {
        private readonly ElementHost elementHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="DockableWpfElementHost"/> class.
        /// </summary>
        public DockableWpfElementHost()
        {
            this.elementHost = new ElementHost { Dock = DockStyle.Fill, Name = "elementHost", Child = null };
            this.Controls.Add(this.elementHost);
        }

        /// <summary>
        /// Gets the host that the workflow manager puts its WPF element into.
        /// </summary>
        public ElementHost ElementHost
        {
            get { return this.elementHost; }
        }

        /// <summary>
        /// Gets or sets the dock manager attached to the client form.
        /// </summary>
        public DockingManager DockingManager { get; set; }
    }
}
