/*
 * Code-behind for a transfer designer: it exposes string keys for camp-on-busy, external,
 * transfer-type and destination choices, sets a minimum width of 150, then loads its XAML layout.
 */
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public partial class TransferDesigner : MiActivityDesignerTemplate
    {
        private double mHeight = 0;

        /// <summary>
        /// Keys come in True/False and Blind/Supervised pairs; each value equals its field name.
        /// </summary>
        public static string CampOnBusyTrue = "CampOnBusyTrue";
        public static string CampOnBusyFalse = "CampOnBusyFalse";
        public static string ExternalTransferTrue = "ExternalTransferTrue";
        public static string ExternalTransferFalse = "ExternalTransferFalse";
        public static string TransferTypeBlind = "TransferTypeBlind";
        public static string TransferTypeSupervised = "TransferTypeSupervised";
        public static string Destination = "Destination";

        public TransferDesigner()
        {
            MinWidth = 150;
            // Read before InitializeComponent, so any Height set in the XAML is not captured here.
            mHeight = Height;
            InitializeComponent();
        }
    }
}
