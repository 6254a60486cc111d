/*
 * Fixed Do Not Disturb entry for the status panel. Its title comes from the localized DoNotDisturb
 * resource and its colour from the DoNotDisturb system agent state. It has no glyph and no logic
 * beyond its XAML.
 */
using AgentControlExtension.ViewModels;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System.Windows.Controls.Primitives;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for DNDStatusView.xaml
    /// </summary>
    public partial class DNDStatusView : UserControl, IStatusPanelView
    {
        public string Title
        {
            get
            {
                return Properties.Resources.DoNotDisturb;
            }
            // The empty setter drops any assigned title, so the resource string is always what is
            // shown.
            set
            {
            }
        }

        public Geometry Glyph
        {
            // The getter always returns null and the setter ignores its value.
            get { return null; }
            set { return; }
        }

        public Brush StatusColor
        {
            get { return SystemAgentState.DoNotDisturb.ColorOf(); }
        }

        public DNDStatusView()
        {
            InitializeComponent();
        }
    }
}
