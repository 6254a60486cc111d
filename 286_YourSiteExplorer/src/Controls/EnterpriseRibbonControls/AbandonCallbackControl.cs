/*
 * Binds a CallbackGlobal entity to a ribbon panel with four settings: callback requests on
 * abandon, callback requests on short abandon, a default outbound callback workflow and a default
 * queue. InitializeDataSourceLink builds the two selection dialogs, copies the entity's values
 * into the controls, passes the entity to the base class and then refreshes which controls are
 * enabled. The handlers wired in linkToEntity write each control change back onto the entity and
 * call SaveEntity, and unlinkFromEntity detaches them. The tool strip item and the tool strip wrap
 * the control for the ribbon, and the strip subscribes to CallflowSelectionChanged only when the
 * premium IVR license is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.RibbonControls;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class AbandonCallbackControl : EntityControlBase
    {
        private static readonly Guid cDefaultOutboundWorkflowCallbackId = new Guid("BDA83257-7AA0-4d0c-B72C-0AE9F7E52A23");
        #region Encapsulations
        private static readonly string master_enabled = Resources.UPiQ_Enabled;
        private static readonly string master_disabled = Resources.UPiQ_Disabled;
        /// <summary>
        /// A null entity is shown as empty text, so a cleared queue selection displays a blank
        /// field instead of failing.
        /// </summary>
        private static readonly Func<IEntity, string> DefaultDisplayFunc = e => e != null ? e.Name : String.Empty;

        private static readonly string SelectPlan_title = Resources.SelectAOutboundCallbackWorkflow;
        private static readonly string SelectQueue_title = Resources.SelectAQueue;

        private static readonly string[] SelectPlan_TabTitles = new String[] { Resources.OutboundCallbackWorkflow };
        private static readonly string[] SelectQueue_TabTitles = new String[] { Resources.Queues };

        /// <summary>
        /// These dialog column maps are static, so all instances share them, and each call to
        /// InitializeDataSourceLink rebuilds and replaces them.
        /// </summary>
        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "YourSiteExplorer.Dialogs.BrowseDualEntityCollectionDialogMember.#ctor(System.String[],System.Type,jaltaRen.Configuration.BusinessObjects.IEntity)")]
        static Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> SelectWorkflow_ColumnMap;
        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "YourSiteExplorer.Dialogs.BrowseDualEntityCollectionDialogMember.#ctor(System.String[],System.Type,jaltaRen.Configuration.BusinessObjects.IEntity)")]
        static Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> SelectQueue_ColumnMap;
        #endregion

        /// <summary>
        /// Builds the designer layout, then copies each selection control's tooltip onto its inner
        /// controls so hovering over any part of the control shows the same tooltip.
        /// </summary>
        public AbandonCallbackControl()
        {
            InitializeComponent();

            var eddProp = superToolTipAbandonCallbacks.GetToolTip(escDefWorkflow);
            foreach (Control ctrl in escDefWorkflow.CustomSuperToolTipControls)
            {
                superToolTipAbandonCallbacks.SetToolTip(ctrl, eddProp);
            }

            eddProp = superToolTipAbandonCallbacks.GetToolTip(escDefQueue);
            foreach (Control ctrl in escDefQueue.CustomSuperToolTipControls)
            {
                superToolTipAbandonCallbacks.SetToolTip(ctrl, eddProp);
            }

            // The designer turns the clear button off for both selectors; only the queue selector
            // gets it back, because its handler maps a null value to Guid.Empty, while the
            // workflow handler reads Value.ID directly.
            escDefQueue.ShowClearButton = true;
        }

        #region Event handling

        /// <summary>
        /// Stores the master flag, updates the enabled state of the dependent controls to match it,
        /// and then persists the entity.
        /// </summary>
        private void kcbEnable_CheckedChanged(Object sender, EventArgs e)
        {
            DataSourceAsCallbackGlobal.AllowCallbackRequestOnAbandon = kcbEnable.Checked;

            updateUI();
            SaveEntity();
        }

        private void cbaAllowShortAbandon_CheckedChanged(Object sender, EventArgs e)
        {
            DataSourceAsCallbackGlobal.AllowCallbackRequestOnShortAbandon = cbaAllowShortAbandon.Checked;

            SaveEntity();
        }

        /// <summary>
        /// Saves only when the ID actually differs, so assigning the same workflow again does not
        /// trigger a save. Value is dereferenced without a null check, so this handler expects a
        /// workflow to be selected.
        /// </summary>
        private void escDefPlan_ValueChanged(Object sender, EventArgs e)
        {
            if (DataSourceAsCallbackGlobal.OutboundCallbackWorfklowIdForAbandon != escDefWorkflow.Value.ID)
            {
                DataSourceAsCallbackGlobal.OutboundCallbackWorfklowIdForAbandon = escDefWorkflow.Value.ID;
                SaveEntity();
            }
        }        

        private void escDefQueue_ValueChanged(Object sender, EventArgs e)
        {
            // A cleared selection is stored as Guid.Empty. For example, clearing a queue whose
            // stored ID was non-empty writes Guid.Empty and saves, while clearing again finds the
            // IDs equal and does nothing.
            Guid queID = escDefQueue.Value == null ? Guid.Empty : escDefQueue.Value.ID;

            if (DataSourceAsCallbackGlobal.QueueIdForCallbackAbandon != queID)
            {
                DataSourceAsCallbackGlobal.QueueIdForCallbackAbandon = queID;
                SaveEntity();
            }
        }

        #endregion

        #region Private functions

        /// <summary>
        /// The as cast yields null when DataSource is not a CallbackGlobal, so every handler that
        /// uses this property requires a CallbackGlobal to be bound.
        /// </summary>
        private CallbackGlobal DataSourceAsCallbackGlobal { get { return this.DataSource as CallbackGlobal; } }

        /// <summary>
        /// The text of the check button and the enabled state of the three dependent controls
        /// follow kcbEnable.Checked, so the sub-settings can only be edited while abandon callbacks
        /// are enabled.
        /// </summary>
        private void updateUI()
        {            
            if (kcbEnable.Checked)
            {
                this.kcbEnable.Text = master_enabled;

                this.cbaAllowShortAbandon.Enabled = true;
                this.escDefWorkflow.Enabled = true;
                this.escDefQueue.Enabled = true;
            }
            else
            {
                this.kcbEnable.Text = master_disabled;

                this.cbaAllowShortAbandon.Enabled = false;
                this.escDefWorkflow.Enabled = false;
                this.escDefQueue.Enabled = false;
            }
        }

        #endregion

        #region EntityControlBase Interface Functions

        protected override void linkToEntity()
        {
            this.kcbEnable.CheckedChanged += new EventHandler(kcbEnable_CheckedChanged);
            this.cbaAllowShortAbandon.CheckedChanged += new EventHandler(cbaAllowShortAbandon_CheckedChanged);

            this.escDefWorkflow.ValueChanged += new EventHandler(escDefPlan_ValueChanged);
            this.escDefQueue.ValueChanged += new EventHandler(escDefQueue_ValueChanged);
        }

        /// <summary>
        /// Removing a new delegate instance works because delegate equality compares the target and
        /// the method, so these lines detach the handlers that linkToEntity attached.
        /// </summary>
        protected override void unlinkFromEntity()
        {
            this.kcbEnable.CheckedChanged -= new EventHandler(kcbEnable_CheckedChanged);
            this.cbaAllowShortAbandon.CheckedChanged -= new EventHandler(cbaAllowShortAbandon_CheckedChanged);

            this.escDefWorkflow.ValueChanged -= new EventHandler(escDefPlan_ValueChanged);
            this.escDefQueue.ValueChanged -= new EventHandler(escDefQueue_ValueChanged);
        }

        /// <summary>
        /// Order of steps: configure both selection dialogs and display functions, copy the
        /// entity's four fields into the controls, link to the base class, then refresh the enabled
        /// states from the restored check state.
        /// </summary>
        public override void InitializeDataSourceLink(IEntity dataSource)
        {
            SelectWorkflow_ColumnMap = CreateWorkflowColumnMap();
            escDefWorkflow.InitializeEntitySelectionDialog(SelectPlan_title, SelectPlan_TabTitles, SelectWorkflow_ColumnMap);
            SelectQueue_ColumnMap = CreateQueueColumnMap();
            escDefQueue.InitializeEntitySelectionDialog(SelectQueue_title, SelectQueue_TabTitles, SelectQueue_ColumnMap);
            escDefWorkflow.DisplayMemberFunc = DefaultDisplayFunc;
            escDefQueue.DisplayMemberFunc = DefaultDisplayFunc;

            // The hard cast throws InvalidCastException for any entity that is not a
            // CallbackGlobal, so a wrong type fails here before any control is changed.
            var cbg = (CallbackGlobal)dataSource;
            kcbEnable.Checked = cbg.AllowCallbackRequestOnAbandon;
            cbaAllowShortAbandon.Checked = cbg.AllowCallbackRequestOnShortAbandon;
            escDefWorkflow.Value = Subroutine.GetByID(cbg.OutboundCallbackWorfklowIdForAbandon);
            escDefQueue.Value = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(cbg.QueueIdForCallbackAbandon);

            base.InitializeDataSourceLink(dataSource as CallbackGlobal);
            updateUI();
        }
        #endregion

        /// <summary>
        /// The queue picker lists only voice-path, real-time, active queues, with Reporting and
        /// Name as the dialog columns.
        /// </summary>
        private static Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> CreateQueueColumnMap()
        {
            var columnMap = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();
            columnMap.Add(new QueueCollection().WhereVoicePathsOnly().WhereIsRealTime().WhereIsActive(),
                          new BrowseDualEntityCollectionDialogMember(new[] { QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name },
                                                                     typeof(VoiceQueue), VoiceQueue.New()));
            return columnMap;
        }

        /// <summary>
        /// The workflow picker lists only subroutines whose Type is OutboundCallback, with Name as
        /// the single dialog column.
        /// </summary>
        private static Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> CreateWorkflowColumnMap()
        {
            var columnMap = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();
            columnMap.Add(new SubroutineCollection().Where(Subroutine.Properties.Type, WorkflowType.OutboundCallback),
                          new BrowseDualEntityCollectionDialogMember(new[] { Subroutine.Properties.Name.Name },
                                                                     typeof(Subroutine), Subroutine.New(), false));
            return columnMap;
        }

        #region EntityControlBase Functions

        /// <summary>
        /// Ignores the info argument and checks the application-wide license flag instead.
        /// </summary>
        public override bool isLicensingRequirementMet(LicenseInformation info)
        {
            return App.HasPremiumIvrLicense;
        }

        /// <summary>
        /// When the license check fails, the control is both disabled and hidden. When it passes,
        /// the control's state is left unchanged.
        /// </summary>
        public override void applyLicensingRestrictions(LicenseInformation info)
        {
            if (!isLicensingRequirementMet(info))
            {
                this.Enabled = false;
                this.Visible = false;
            }
        }

        #endregion
    }

    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    [Localizable(true)]
    public class AbandonCallbackControlToolStripItem : EntityToolStripItemBase
    {
        /// <summary>
        /// Each tool strip item hosts its own new AbandonCallbackControl instance.
        /// </summary>
        public AbandonCallbackControlToolStripItem() : base(new AbandonCallbackControl()) { }
    }

    public class AbandonCallbackControlToolStrip : EntityToolStripBase
    {
        /// <summary>
        /// The strip holds exactly one item, the abandon callback control, and starts out visible.
        /// </summary>
        public AbandonCallbackControlToolStrip() : base(new List<EntityToolStripItemBase>() {
            new AbandonCallbackControlToolStripItem() })
        {
            Visible = true;
        }

        /// <summary>
        /// Subscribes the base handler to call-flow selection changes only when the license check
        /// passes; otherwise the strip is hidden and no handler is attached.
        /// </summary>
        public override void HookAppResponse()
        {
            if (isLicensingRequirementMet(App.LicenseInfo))
            {
                App.CallflowSelectionChanged += new EventHandler<ObjectModel.Types.CallflowSelectionChangedEventArgs>(OnAppContext_Changed);
            }
            else
                Visible = false; // Don't hook into anything if not licensed
        }

        /// <summary>
        /// Unsubscribes whether or not HookAppResponse attached a handler, because removing a
        /// handler that was never added leaves the event unchanged.
        /// </summary>
        public override void UnhookAppResponse()
        {
            App.CallflowSelectionChanged -= new EventHandler<ObjectModel.Types.CallflowSelectionChangedEventArgs>(OnAppContext_Changed);
        }

        /// <summary>
        /// Unlike the control's own check, this one reads the license flag from the info argument
        /// it is given.
        /// </summary>
        public override bool isLicensingRequirementMet(LicenseInformation info)
        {
            return info.HasPremiumIvrLicense;
        }

    }
}
