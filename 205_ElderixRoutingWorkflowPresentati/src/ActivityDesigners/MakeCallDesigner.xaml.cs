/*
 * Code-behind for a call designer: it exposes string keys for destination and external-call
 * choices, sets a minimum width of 150, then loads its XAML layout.
 */
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for MakeCallDesigner.xaml
    /// </summary>
    public partial class MakeCallDesigner : MiActivityDesignerTemplate
    {
        private double mHeight = 0;

        public static string Destination = "Destination";
        public static string ExternalCallTrue = "ExternalCallTrue";
        public static string ExternalCallFalse = "ExternalCallFalse";

        public MakeCallDesigner()
        {
            MinWidth = 150;
            // Height is read before InitializeComponent applies the XAML, so a Height declared
            // there is not what mHeight holds.
            mHeight = Height;
            InitializeComponent();
        }
    }
}
