/*
 * Status-panel view for the work-timer state, taking its title from a resource string and its
 * colour from the work-timer agent state, with no glyph.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using AgentControlExtension.Properties;
namespace AgentControlExtension.Views {
    public partial class WorktimerStatusView : UserControl, IStatusPanelView, IContentLabelModel {
        public string Title {
            get { return Properties.Resources.Worktimer; }
            // Assigned values are ignored.
            set { }
        }

        /// <summary>
        /// Always null; assignments are discarded.
        /// </summary>
        public Geometry Glyph { get => null; set { } }

        public Brush StatusColor => SystemAgentState.WorkTimer.ColorOf();

        public WorktimerStatusView() {
            InitializeComponent();
        }
    }
}
