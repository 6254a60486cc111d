using System.Windows.Controls;
using System.Windows;
using Elderix.Routing.Workflow.Presentation;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for InQueueTransferDesigner.xaml
    /// </summary>
    public partial class InQueueTransferDesigner : BaseActivityDesigner.MiActivityDesignerTemplate
    {
        /// <summary>
        /// Holds the Height read before InitializeComponent, so it is the value from before the
        /// XAML is applied.
        /// </summary>
        double mHeight; // to make the warning height collapse work

        #region "Java args"

        // Please - no language or i18n translations here!!! Use TranslationConstants.cs instead.

        //for Java :

        public static string CampOnBusyTrue = "CampOnBusyTrue";
        /// <summary>
        /// Each true/false pair gives the two values of one option; keep both sides when renaming.
        /// </summary>
        public static string CampOnBusyFalse = "CampOnBusyFalse"; 
        public static string ExternalTransferTrue = "ExternalTransferTrue";
        public static string ExternalTransferFalse = "ExternalTransferFalse";
        
        /// <summary>
        /// Only these two transfer types are given keys here.
        /// </summary>
        public static string TransferTypeBlind = "TransferTypeBlind";
        public static string TransferTypeSupervised = "TransferTypeSupervised";

        public static string Destination = "Destination";
        #endregion // Java args

        /// <summary>
        /// MinWidth and mHeight are set before InitializeComponent, so anything the XAML sets for
        /// them comes later.
        /// </summary>
        public InQueueTransferDesigner()
        {
            MinWidth = 150;
            mHeight = Height;
            InitializeComponent();
        }
    }
}
