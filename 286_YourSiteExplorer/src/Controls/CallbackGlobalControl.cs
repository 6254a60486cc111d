/*
 * Provides an editing page for the global callback settings object: the hour limit per IP address,
 * the two abandon-callback flags, and the default abandon queue and workflow. LoadState registers
 * each control's binding to a CallbackGlobal property and then calls the base load. After loading,
 * after each save, and whenever the abandon checkbox changes, SetGroupBoxState enables or disables
 * the abandon group box's contents to match that checkbox. The queue picker opens a queue
 * selection dialog that targets the same property the picker is bound to.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using YourSiteExplorer.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Controls
{
    public partial class CallbackGlobalControl : Pages.DataPageBase
    {
        public CallbackGlobal CallbackGlobalDataSource
        {
            // Returns null when DataSource is not a CallbackGlobal.
            get { return DataSource as CallbackGlobal; }
        }

        #region Constructors

        public CallbackGlobalControl(BusinessObjectContainer entityContainer) : this()
        {
            DataSourceContainer = entityContainer;
        }

        public CallbackGlobalControl()
        {
            InitializeComponent();
        }

        #endregion

        public override void LoadState()
        {
            // Set before any binding is registered, and base.LoadState runs only after all of them
            // are added.
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(numCallbackAllowedPerHourSameIP, CallbackGlobal.Properties.CallbacksAllowedPerHourIPAddress));
            AddBoundControl(new BindingInfo(chkAllowAbandonCallbacks, CallbackGlobal.Properties.AllowCallbackRequestOnAbandon));
            AddBoundControl(new BindingInfo(chkAllowShortAbandon, CallbackGlobal.Properties.AllowCallbackRequestOnShortAbandon));
            // Each picker stores an id, and this function turns that id into a display name
            // through the queue lookup list.
            ucDefaultQueueDestination.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<QueueCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucDefaultQueueDestination, CallbackGlobal.Properties.QueueIdForCallbackAbandon.Name, false, true, lblDefaultQueueAbandonCallback));
            // The designer turns these buttons off, and they are turned on only after the binding
            // exists.
            ucDefaultQueueDestination.ShowClearButton = true;
            ucDefaultQueueDestination.ShowLaunchButton = true;
            ucDefaultOutboundCallbackWorkflow.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<SubroutineCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucDefaultOutboundCallbackWorkflow, CallbackGlobal.Properties.OutboundCallbackWorfklowIdForAbandon.Name, false, true, lblDefaultAbandonCallbackPlan));
            ucDefaultOutboundCallbackWorkflow.ShowClearButton = true;
            ucDefaultOutboundCallbackWorkflow.ShowLaunchButton = true;

            base.LoadState();
            // Runs after base.LoadState so the toggle reads the loaded checkbox state.
            SetGroupBoxState();
        }

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
            SetGroupBoxState();
        }

        /// <summary>
        /// Toggle on/off controls in grpBoxCallbackAbandon (Abandon Configuration)
        /// based on chkAllowAbandonCallbacks checked box value
        /// </summary>
        private void SetGroupBoxState()
        {
            ToggleGroupBoxControls(chkAllowAbandonCallbacks, grpBoxCallbackAbandon);
            // The checkbox sits inside grpBoxCallbackAbandon, so toggling the group also disables
            // it, and this re-enables it so the user can switch the group back on.
            chkAllowAbandonCallbacks.Enabled = true;
        }

        /// <summary>
        /// Control changes event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ControlChanged(object sender, EventArgs e)
        {
            base.ControlChanged(sender, e);

            // Click on checkbox to expand or collapse the control values
            CheckBox chkSender = sender as CheckBox;
            // The match is made by control Name, and any sender that is not a CheckBox is ignored.
            if (chkSender != null && (chkSender.Name == chkAllowAbandonCallbacks.Name))
            {
                SetGroupBoxState();
            }
        }

        protected override void cleanupBeforeDispose()
        {
            if (DataSourceContainer != null)
            {
                // This flag is cleared on the container before the base cleanup runs.
                DataSourceContainer.IsChildContainer = false;
            }

            base.cleanupBeforeDispose();
        }

        /// <summary>
        /// The body is empty and the base handler is not called, so validation errors raise nothing
        /// on this page.
        /// </summary>
        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {

        }

        private void ucDefaultOutboundCallbackWorkflow_LaunchSelectionDialog(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the dialog box for selecting the queue collection for the overflow destination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucDefaultQueueDestination_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The dialog receives the same property that ucDefaultQueueDestination is bound to.
            BrowseEntityUtil.LaunchVoiceQueueSelectionDialog(DataSource, CallbackGlobal.Properties.QueueIdForCallbackAbandon);
        }
    }
}
