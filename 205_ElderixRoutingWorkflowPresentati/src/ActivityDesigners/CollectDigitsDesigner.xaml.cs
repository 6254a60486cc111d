using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.ComponentModel.Design;
using Elderix.Routing.Workflow.Presentation.ActivityDesigners;
using Elderix.Routing.Workflow.Presentation;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    /// <summary>
    /// Interaction logic for CollectDigitsDesigner.xaml
    /// </summary>
    public partial class CollectDigitsDesigner :  MiActivityDesignerTemplate
    {
        double mHeight; // to make the warning height collapse work

        /// <summary>
        /// Starts at 1111, not at zero.
        /// </summary>
        protected double branchCounter = 1111;

        #region "Branch Commands"
        public ICommand AddBranch { get; set; }
        #endregion

        #region "Translations for menus"
        // English resources are available for every enumeration, if not via Translations.resx
        // These are all for the context menu actually used in our Designer
        public static string AddNewPrompt_QuickAdd = "QuickAdd";
        /// <summary>
        /// These are menu keys, not display text; the comment above says English text comes from
        /// resources.
        /// </summary>
        public static string AddNewPrompt_AddNew = "AddNew";
        public static string AddNewPrompt_ExistingPrompt = "ExistingPrompt";
        public static string AddNewPrompt_AddVariableToPrompt = "AddVariableToPrompt";
        public static string AddNewPrompt_ClearPrompt = "ClearPrompt";
        public static string AddNewText = "AddText";
        public static string ConfirmDigit = "ConfirmDigit";
        public static string EditVariableSettings = "EditVariableSettings";
        public static string EditConfirmText = "EditConfirmText";
        #endregion Translations for menus

        /// <summary>
        /// Has no body yet, so the AddBranch command currently changes nothing.
        /// </summary>
        protected void AddNewBranch()
        {
        }

        /// <summary>
        /// Creates the designer with Success, Timeout, Invalid and Failure branches; mHeight is
        /// read after InitializeComponent.
        /// </summary>
        public CollectDigitsDesigner()
        {
            InitializeComponent();
            MinWidth = 150;
            mHeight = Height;

            // AddBranch is set after InitializeComponent.
            AddBranch = new DelegateCommand(x => AddNewBranch());
        }


    }
}
