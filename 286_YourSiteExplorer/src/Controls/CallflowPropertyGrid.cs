using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.CustomControls;
using jaltaRen.Routing.Workflow.Common;
using Syncfusion.Windows.Forms.Tools;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Control that hosts the callflow activity property grid
    /// </summary>
    public partial class CallflowPropertyGrid : DesignModeUserControl, ISupportDockingManager
    {
        /// <summary>
        /// Gets the property grid.
        /// </summary>
        /// <value>
        /// The property grid.
        /// </value>
        public ActivityPropertyGrid PropertyGrid
        {
            get
            {
                // Null until an ActivityPropertyGrid is assigned to Host.Child, because the
                // designer sets Child to null.
                return propertyGridUserControl1.Child as ActivityPropertyGrid;
            }
        }

        /// <summary>
        /// Gets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        public ElementHost Host
        {
            get
            {
                // Exposes the WPF host so callers can place the property grid into it.
                return propertyGridUserControl1;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CallflowPropertyGrid"/> class.
        /// </summary>
        public CallflowPropertyGrid()
        {
            this.InitializeComponent();
            if (InDesignMode)
                return;
        }

        /// <summary>
        /// Gets or sets the dock manager attached to the client form.  This is where the platform will attach the frame for docking support.
        /// </summary>
        /// <value>The docking manager.</value>
        public DockingManager DockingManager
        {
            get
            {
                return this.dockingManager;
            }
            // The setter replaces only the reference. The manager created by InitializeComponent
            // stays in components and is disposed with them.
            set
            {
                this.dockingManager = value;
            }
        }
    }
}
