using System.Windows.Controls;
using System.Windows;
using Elderix.Routing.Workflow.Presentation;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for ConferenceDesigner.xaml
    /// </summary>
    public partial class ConferenceDesigner: BaseActivityDesigner.MiActivityDesignerTemplate
    {
        /// <summary>
        /// Read before InitializeComponent, so it holds the height from before the XAML is applied.
        /// </summary>
        double mHeight; // to make the warning height collapse work

        #region "Java args"
        
        // Please - no language or i18n translations here!!! Use TranslationConstants.cs instead.
        
        // configuration prompt types for Java :
        public static string ConferencePromptAddNewPrompt = "ConferencePromptAddNewPrompt";
        /// <summary>
        /// The prompt keys follow one pattern: a Conference prefix plus the action.
        /// </summary>
        public static string ConferencePromptAddVar = "ConferencePromptAddVar";
        public static string ConferencePromptClearPrompt = "ConferencePromptClearPrompt";
        public static string ConferencePromptQuickAddPrompt = "ConferencePromptQuickAddPrompt";
        public static string ConferencePromptSelectExistingPrompt = "ConferencePromptSelectExistingPrompt";


        public static string Destination = "Destination";

        /// <summary>
        /// The two values of the external-call option; keep both when renaming.
        /// </summary>
        public static string ExternalCallTrue = "ExternalCallTrue";
        public static string ExternalCallFalse = "ExternalCallFalse";

        #endregion // Java args

        /// <summary>
        /// Sets MinWidth and mHeight before loading the XAML; moving InitializeComponent up changes
        /// what mHeight captures.
        /// </summary>
        public ConferenceDesigner()
        {
            MinWidth = 150;

            mHeight = Height;

            InitializeComponent();
        }
    }
}
