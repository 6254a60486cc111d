/*
 * Status-panel view for the make-busy state: its label text comes from a resource string, its
 * colour from the make-busy agent state, and it shows no glyph.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using AgentControlExtension.Properties;
namespace AgentControlExtension.Views {
    public partial class MKBStatusView : UserControl, IStatusPanelView, IContentLabelModel {
        public string Title {
            get { return Properties.Resources.MakeBusy; }
            // The setter ignores the value, so Title always reads the resource string.
            set { }
        }

        public Geometry Glyph { get => null; set { } }

        public Brush StatusColor => SystemAgentState.MakeBusy.ColorOf();

        public MKBStatusView() {
            InitializeComponent();
        }
    }
}
