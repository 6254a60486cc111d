using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Control that hosts the callflow activity toolbox (the workflow manager puts its
    /// WorkflowDesignerToolbox into <see cref="Host"/>).
    /// </summary>
    public class ToolboxControl : DesignModeUserControl, ISupportDockingManager
    {
        private readonly ElementHost toolboxHost;
        private ToolboxItemViewStyle viewStyle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxControl"/> class.
        /// </summary>
        public ToolboxControl()
        {
            this.toolboxHost = new ElementHost { Dock = DockStyle.Fill, Name = "toolboxHost", Child = null };
            this.Controls.Add(this.toolboxHost);
        }

        /// <summary>
        /// Gets the host that the workflow manager puts the toolbox into.
        /// </summary>
        public ElementHost Host
        {
            get { return this.toolboxHost; }
        }

        /// <summary>
        /// Gets or sets how the toolbox shows its items; passed on to the hosted toolbox.
        /// </summary>
        public ToolboxItemViewStyle ViewStyle
        {
            get { return this.viewStyle; }
            set
            {
                this.viewStyle = value;
                var toolbox = this.toolboxHost.Child as WorkflowDesignerToolbox;
                if (toolbox != null)
                    toolbox.ToolboxViewStyle = (Elderix.Routing.Workflow.Presentation.Designer.Toolbox.ToolboxItemViewStyle)value;
            }
        }

        /// <summary>
        /// Gets or sets the dock manager attached to the client form.
        /// </summary>
        public DockingManager DockingManager { get; set; }
    }
}
