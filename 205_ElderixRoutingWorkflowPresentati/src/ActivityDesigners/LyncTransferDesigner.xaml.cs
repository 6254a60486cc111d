using System.Windows.Controls;
using System.Windows;
using Elderix.Routing.Workflow.Presentation;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for LyncTransferDesigner.xaml
    /// </summary>
    public partial class LyncTransferDesigner : BaseActivityDesigner.MiActivityDesignerTemplate
    {
        /// <summary>
        /// Read before InitializeComponent, so this is the height from before the XAML.
        /// </summary>
        double mHeight; // to make the warning height collapse work

        #region "Java args"

        // Please - no language or i18n translations here!!! Use TranslationConstants.cs instead.

        //for Java :

        public static string ExternalTransferTrue = "ExternalTransferTrue";
        /// <summary>
        /// The two values of the external-transfer option; keep both sides when renaming.
        /// </summary>
        public static string ExternalTransferFalse = "ExternalTransferFalse";
        
        public static string TransferTypeBlind = "TransferTypeBlind";
        public static string TransferTypeSupervised = "TransferTypeSupervised";

        public static string Destination = "Destination";
        #endregion // Java args


        /// <summary>
        /// Shows Success, Abandoned and Failure branches; MinWidth and mHeight are set before the
        /// XAML loads.
        /// </summary>
        public LyncTransferDesigner()
        {
            MinWidth = 150;

            mHeight = Height;

            InitializeComponent();
        }



    }
}
