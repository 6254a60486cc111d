using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Windows.Forms.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Generic;
using Csla.Validation;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Utils;
using System.Text;
using Syncfusion.Windows.Forms.Tools;
using System.DirectoryServices;
using System.Linq;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Base;
using jaltaRen.Configuration.BusinessObjects;
using SlideStyle = Syncfusion.Windows.Forms.Tools.SlideStyle;
using ColorUIControl = Syncfusion.Windows.Forms.ColorUIControl;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using static jaltaRen.Configuration.BusinessObjects.Enterprise;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Base user control class that contains common properties and methods 
    /// for all Properties pages. Turns out that most of the events dealt with
    /// handling the bound controls. 
    /// </summary>
    public class DataPageBase : DesignModeUserControl, IEntityPage
    {
        public event EventHandler Refreshed;  // Used to signal the Tab Control that the page content (the data interface) has been refreshed

        #region Protected Members
        protected IBusinessObjectContainer mBusinessObjectContainer;
        protected static readonly object mDataSourcePadLock = new object();
        /// <summary>
        /// Timer that is started while a file sync is in progress. It defaults to 60 seconds,
        /// or to a set interval per remote server. If it elapses before the sync completes,
        /// the sync is flagged as incomplete.
        /// </summary>
        protected System.Timers.Timer mSyncIncompleteTimer;
        protected bool mValidateOnActivate = true;
        #endregion protected members

        #region private members
        private const int MultiEditThreshold = 15;
        private bool mBindingSuspended = false;  // do not update the datasource when this is true
        // This is the flag that gets around the MS Bug where
        // EnabledChanged gets fired when the visible property is set to false after the control has been disabled.
        private bool mInitializingNonMultiSelectEditControl = false;
        private bool mIsLoaded = false;  // have we loaded the page yet?
        protected System.Windows.Forms.Timer mUpdateInformationBarTimer;
        private Dictionary<Control, BindingInfo> mBoundControlsInfo = new Dictionary<Control, BindingInfo>();  // keep track of the controls we populate from our entity and our entity interface
        private Color mGradientStartColor = Color.White;
        private Color mGradientEndColor = SystemColors.ControlLight;
        private System.Timers.Timer mMultiEditTimer;
        private readonly Queue<Control> mChangedControls = new Queue<Control>();
        private static readonly object mMultiEditTimerPadLock = new object();
        private LoadingProgressForm mLoadingProgressForm;
        private bool mLoadedFromProfile = false;
        private bool mShowInformationBar = true;
        private BindingInfo mChangingBoundControl;
        private SplashPanel mBrokenRulesSplashPanel;
        private readonly BrokenRulesDialog mBrokenRulesDialog;
        private System.Timers.Timer mInformationBarHideSplashTimer;
        private System.Timers.Timer mInformationBarShowSplashTimer;

        //This stores the mapping to the relevant controls per device Ex: {AuthanticationGuid:{combobox1,combobox2}} 
        private Dictionary<Guid, List<Control>> mEmployeeAdvancedSupervisorMapDeviceToControl = new Dictionary<Guid, List<Control>>();
        #endregion private members

        #region public events
        /// <summary>
        /// Event that pages firing before we update a control, from a change made to the entity we are working with
        /// </summary>
        public event EventHandler<HandleControlChangedEventArgs> BeforeHandleControlChanged;

        /// <summary>
        /// Event fired after we update a control, from a change made to the entity we are working with
        /// </summary>
        public event EventHandler<HandleControlChangedEventArgs> AfterHandleControlChanged;

        /// <summary>
        /// Event fired when user hits a hotkey combination and one of these pages is visible.
        /// </summary>
        public event EventHandler HotKeyHandler;

        public event EventHandler<EventArgs> FileSyncUpdateHeader;


        #endregion
        /// <summary>
        /// Base Data Page class that handles most of the events related to updating the data items on the fly
        /// </summary>
        public DataPageBase()
        {
            mLoadedFromProfile = false;
            ShowInformationBar = true;
            InitializeComponent();
            if (!InDesignMode)
            {
                //We need to create the Broken Rules dialog in the same thread, having it in a background worker throws a Cross-Thread exception when we need to access the grid.
                //Replace with a lock if the broken rules dialog needs to be capable of being constructed asynchronously
                mBrokenRulesDialog = new BrokenRulesDialog();
            }
            DoubleBuffered = true;                  // Turn on double buffering so we don't flicker like mad as the page is updated with control data

            mMultiEditTimer = new System.Timers.Timer();  // Create our multi edit timer
            mUpdateInformationBarTimer = new System.Windows.Forms.Timer(); // Create our information bar timer

            this.kryptonHeader.StateCommon.Back.Image = YourSiteExplorer.Properties.Resources.pageHeaderBackground;
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.Stretch;
            int iRomInteractionServer = 0;
            try
            {
                if (!InDesignMode)
                {
                    mLoadedFromProfile = App.ProfileLoading;
                    iRomInteractionServer = App.RemoteIvrServers.Count();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }


            HotKeyHandler += handleHotKey_Pressed;
            //Keeps track of how many servers are checked in with file sync.
            mSyncIncompleteTimer = new System.Timers.Timer()
            {
                Interval =
                 iRomInteractionServer == 0 ? 60000 :
                        iRomInteractionServer * Properties.Settings.Default.SyncTimerPerServerInMS,
                Enabled = false,
            };

        }

        #region public properties
        /// <summary>
        /// This is the dictionary that contains the mapping for all the combobox/text controls. (This would be used to contain information related to the values we would need to update for the WFM site based on the value slected on the respective device)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<Guid, List<Control>> EmployeeAdvancedSupervisorMapDeviceToControl
        {
            get { return this.mEmployeeAdvancedSupervisorMapDeviceToControl; }
            set { this.mEmployeeAdvancedSupervisorMapDeviceToControl = value; }
        }
        /// <summary>
        /// Image to use as the main display image for the header on the page
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Beginning color (left) of the gradient used on the page
        /// </summary>
        [Category("Appearance")]
        public Color GradientEndColor
        {
            get { return mGradientEndColor; }
            set { mGradientEndColor = value; }
        }

        /// <summary>
        /// Ending color (right) of the gradient used on the page
        /// </summary>
        [Category("Appearance")]
        public Color GradientStartColor
        {
            get { return mGradientStartColor; }
            set { mGradientStartColor = value; }
        }


        /// <summary>
        /// Flag to stop bound control changes from getting passed from the business entity
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BindingSuspended
        {
            get { return mBindingSuspended; }
            set { mBindingSuspended = value; }
        }

        /// <summary>
        /// Control visibility for this page
        /// </summary>
        [DefaultValue(true)]
        public bool HeaderVisible
        {
            get { return kryptonHeader.Visible; }
            set { kryptonHeader.Visible = value; }
        }

        /// <summary>
        /// Flag indicating that the information bar should be displayed
        /// </summary>
        [DefaultValue(true)]
        public bool ShowInformationBar
        {
            get { return mShowInformationBar; }
            set { mShowInformationBar = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsClosing
        {
            get;
            set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PageIsDirty
        {
            get;
            set;
        }

        /// <summary>
        /// Read only accessor to the information about all of the controls currently managed by this page.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ObjectModel.ReadOnlyDictionary<Control, BindingInfo> BoundControlsInfo
        {
            get { return new System.Collections.ObjectModel.ReadOnlyDictionary<Control, BindingInfo>(mBoundControlsInfo); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LoadedFromProfile
        {
            get { return mLoadedFromProfile; }
            set { mLoadedFromProfile = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TransparentPanel DisabledPanel
        {
            get { return disabledPanel; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SplashPanel BrokenRulesSplashPanel
        {
            get { return mBrokenRulesSplashPanel; }
        }

        public virtual IBusinessObjectContainer DataSourceContainer
        {
            get
            {
                return mBusinessObjectContainer;
            }
            set
            {
                // Events are moved from the old container to the new one before the header is
                // rebuilt, so the old container can no longer notify this page.
                unhookEntityEvents();
                mBusinessObjectContainer = value;
                hookEntityEvents();
                updateHeader();
            }
        }

        //Handle an enumerable for a single entity as only the first entity in the container will ever be used.
        //Requires removing the return type of the grid grouping lists businessObjectContainers[0] when multiple entities are supported in a split grid.
        public virtual IEntity DataSource 
        {
            get
            {
                lock (mDataSourcePadLock)
                {
                    IEntity dataSource = null;
                    if (mBusinessObjectContainer != null && mBusinessObjectContainer.DataSource != null && mBusinessObjectContainer.DataSource.Count > 0)
                    {
                        // Only the first record in the container is exposed here. Multi-selection
                        // code walks DataSourceContainer.DataSource directly.
                        dataSource = mBusinessObjectContainer.DataSource[0] as IEntity;
                    }
                    return dataSource;
                }
            }
        }



        /// <summary>
        /// Returns the desired layout for the page. You should override this property in any of your deriving
        /// classes so that the page is displayed properly. Set it to return DisplayLayout.Horizontal if you
        /// don't have a specific layout value.
        /// </summary>
        public virtual DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal;
            }
        }

        /// <summary>
        /// Have we finished loading the page?
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded
        {
            get { return mIsLoaded; }
            set { mIsLoaded = value; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CategoryPageBase CategoryPageBelonged
        {
            get;
            set;
        }

        #endregion public properties

        #region public methods
        public virtual void ResetState()
        {
            // Binding is suspended for the whole reset, so clearing controls and maps does not
            // write back into the record.
            mBindingSuspended = true;

            unhookEvents();
            // Stop all our timers
            if (mMultiEditTimer != null)
            {
                mMultiEditTimer.Stop();
            }
            if (mUpdateInformationBarTimer != null)
            {
                mUpdateInformationBarTimer.Stop();
            }
            if (mSyncIncompleteTimer != null)
            {
                mSyncIncompleteTimer.Stop();
            }

            clearHeader();
            HideInformationBar();

            // Clean out our control list
            mBoundControlsInfo = new Dictionary<Control, BindingInfo>();

            //Destroy our mapping between comboboxes/text and devices
            this.EmployeeAdvancedSupervisorMapDeviceToControl = new Dictionary<Guid, List<Control>>();

            //Reset out "dirty" flag
            this.PageIsDirty = false;

            mBindingSuspended = false;
        }

        public virtual void LoadState()
        {
            initializeMultiEditTimer();
            initializemUpdateInformationBarTimer();

            if (mBoundControlsInfo != null && mBoundControlsInfo.Keys.Count > 0)
            {
                foreach (BindingInfo bInfo in mBoundControlsInfo.Values)
                {
                    // Controls that cannot edit several records at once are disabled while more
                    // than one record is selected. The flag around the Enabled change keeps
                    // ControlEnabledChanged from overwriting OriginalEnabledState with this
                    // temporary false.
                    if (!bInfo.SupportsMultiSelectEditing)
                    {
                        if (DataSourceContainer.DataSource != null && DataSourceContainer.DataSource.Count > 1)
                        {
                            mInitializingNonMultiSelectEditControl = true; // to bypass resetting the orginal enabeld state when we Disable it.
                            bInfo.Control.Enabled = false;  // disable this control
                            mInitializingNonMultiSelectEditControl = false; // unbypass resetting the orginal enabeld state when we Disable it.
                            foreach (Control control in bInfo.RelatedControls)
                            {
                                if (control is TabPageAdv)
                                {
                                    ((TabPageAdv)control).TabEnabled = false;
                                }
                                else
                                {
                                    control.Enabled = false; // disable this control
                                }
                            }
                        }
                        else
                        {
                            mInitializingNonMultiSelectEditControl = true; // to bypass resetting the orginal enabeld state when we Disable it.
                            // For a single selection, the enabled state saved before
                            // multi-selection is restored, again behind the flag so the restore is
                            // not itself recorded as the new original.
                            bInfo.Control.Enabled = bInfo.OriginalEnabledState;  // restore this control to it's previous enabled state
                            if (bInfo.Control is CustomSplitButton)
                            {
                               ((CustomSplitButton)bInfo.Control).ButtonEnabled = bInfo.OriginalEnabledState;
                            }
                            mInitializingNonMultiSelectEditControl = false; // unbypass resetting the orginal enabeld state when we Disable it.

                            //Disabled any monitoring controls on historical servers
                            IMediaServer mediaServer = null;
                            if (DataSource is IMediaEntity)
                            {
                                mediaServer = ((IMediaEntity)DataSource).GetMediaServerLookupValue();
                            }
                            foreach (Control control in bInfo.RelatedControls)
                            {
                                if (control is TabPageAdv)
                                {
                                    //Disable monitoring of for historical servers no matter the page.
                                    if (mediaServer != null && mediaServer.IsHistorical)
                                    {
                                        ((TabPageAdv)control).TabEnabled = false;
                                    }
                                    else
                                    {
                                        ((TabPageAdv)control).TabEnabled = bInfo.OriginalEnabledState;
                                    }
                                }
                                else
                                {
                                    control.Enabled = bInfo.OriginalEnabledState;  // restore all related controls to their origianl enabled states
                                }
                            }
                        }
                    }

                    // Values are loaded before control events are hooked below, so filling the
                    // controls does not queue them as user edits.
                    LoadControlData(bInfo.Control);
                }
                foreach (Control control in mBoundControlsInfo.Keys)  // hook up the control interactive events
                {
                    hookControlEvents(control);  // start monitoring the control interactions against our entity
                }
            }
            // IsLoaded is set before updateHeader and the event hooks.
            mIsLoaded = true;
            updateHeader();
            hookEvents();  // hook up events also

            if (DataSource != null)
            {
                if (DataSource.IsNew)
                {
                    FocusFirstControl();
                }
                // The dirty flag is taken from the record rather than reset, so a page reopened on
                // unsaved changes still shows as dirty.
                PageIsDirty = DataSource.IsDirty;
            }

            BindingSuspended = false; // re-enable
        }


        public virtual void PageLoad()
        {

            this.kryptonHeader.Size = new Size(this.kryptonHeader.Width, 31); // Used with the image stuff
        }


        public virtual void PageShown()
        {
        }


        public virtual void Activate()
        {
            if (DataSource != null && mValidateOnActivate)
            {
                DataSource.Validate();
            }

            mLoadedFromProfile = false;

            if (App.ActiveTab == FindForm())
            {
                App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(DataSourceContainer, Actions.Show));
            }
        }

        public override void Refresh()
        {        
            if(DataSourceContainer == null)
            {
                return;
            }

            // The order is: unhook and clear, reload the container from its source, rebind, then
            // validate through Activate. Refreshing the container before ResetState would let its
            // change events run against controls that are still hooked.
            ResetState();
            DataSourceContainer.Refresh();
            LoadState();
            Activate();
            PageIsDirty = false;
            base.Refresh();
            RaiseRefreshEvent();
        }    

        public virtual void AddBoundControls(System.Collections.ObjectModel.ReadOnlyDictionary<Control, BindingInfo> readOnlyBoundControlsInfo)
        {
            foreach (BindingInfo binding in readOnlyBoundControlsInfo.Values)
            {
                AddBoundControl(binding);
            }
        }

        public virtual void AddBoundControl(BindingInfo binding)
        {
            BindingInfo prevValueBinding;
            if (mBoundControlsInfo.TryGetValue(binding.Control, out prevValueBinding))
            {
                mBoundControlsInfo[binding.Control] = binding;
            }
            else
            {
                mBoundControlsInfo.Add(binding.Control, binding);
            }
        }

        public virtual BindingInfo GetBindingInfo(Control c)
        {
            BindingInfo bInfo;
            mBoundControlsInfo.TryGetValue(c, out bInfo);

            return bInfo;
        }
        public CategoryPageBase GetCategoryPage()
        {
            Category category = App.GetCategoryForContainer(this.DataSourceContainer);

            if (category != null)
            {
                List<Tab> tabsWithCategoryPage = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);

                //Basically there should only be one tab with the category page on it, if a property page is doing the look-up.
                if (tabsWithCategoryPage != null)
                {
                    var categoryPage = from splitPage in tabsWithCategoryPage.Select(tab => tab.Page as DataSplitLayoutPageBase)
                                       where splitPage != null && splitPage.CategoryPage != null
                                       select splitPage.CategoryPage;
                    return categoryPage.FirstOrDefault<CategoryPageBase>();
                }
            }

            return null;
        }

        public void ShowDisabledPanel()
        {
            ShowDisabledPanel("");
        }

        public virtual void FocusFirstControl()
        {
        }

        /// <summary>
        /// This only works after the page has been selected for display!
        /// </summary>
        public void HideDisabledPanel()
        {
            if (disabledPanel != null)
            {
                disabledPanel.Visible = false;
                disabledPanel.Dock = DockStyle.None;
                disabledPanel.SendToBack();
            }
        }

        public void DockNoneInformationBar()
        {
            if (this.Controls.Contains(informationBarControl))
            {
                this.Controls[informationBarControl.Name].Dock = DockStyle.None;
            }
        }

        public void ForceEntityUpdate()
        {
            m_multiEditTimer_Elapsed(null, null);
        }

        public bool IsInMultiEditMode()
        {
            // This assumes DataSourceContainer and its DataSource are set. It is true only when
            // more than one record is selected.
            return DataSourceContainer.DataSource.Count > 1;
        }

        public void ToggleGroupBoxControls(CheckBox checkBox, GroupBox grpBox)
        {
            // Enabling is applied three levels deep, but not inside entity collection controls,
            // which manage their own children.
            foreach (Control ctrl in grpBox.Controls)
            {
                ctrl.Enabled = checkBox.Checked;

                if (!(ctrl is EntityCollectionControl))
                {
                    foreach (Control childCtrl in ctrl.Controls)
                    {
                        childCtrl.Enabled = checkBox.Checked;

                        if (!(childCtrl is EntityCollectionControl))
                        {
                            foreach (Control childOfchildCtrl in childCtrl.Controls)
                            {
                                childOfchildCtrl.Enabled = checkBox.Checked;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Raising the OnHotKey_Pressed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">null EventArgs </param>
        public void OnHotKey_Pressed(Object sender, EventArgs e)
        {
            jaltaRen.Common.EventsHelper.Fire(HotKeyHandler, sender, e);
        }
        #endregion public methods

        #region custom methods
        protected static IEntityCollection GetSynchronizedCollection(IEntityCollection collection, Category parentCategory, bool insertNewItems)
        {
            for (int iCtr = 0; iCtr < collection.Count; iCtr++)
            {
                IEntity collectionItem = collection.GetByIndex(iCtr);
                // The original collection may not have the most recent list of references so we should try to fetch the most recent one to replace them.
                IEntity synchronizedItem = (App.BusinessObjectContainers.FindContainerDataSourceByID(collectionItem.ID) as IEntity) ??
                                                           (App.Categories.FindCategoryDataSourceByID(collectionItem.ID) as IEntity);

                if (synchronizedItem != null)
                {
                    // Stale references are swapped in place with the current instance from the
                    // open containers or categories, keeping their index.
                    collection.Erase(synchronizedItem.ID);
                    collection.Insert(iCtr, synchronizedItem);
                }
            }

            if (parentCategory != null)
            {
                IEntityCollection parentCollection = parentCategory.DataSource as IEntityCollection;
                if (parentCollection != null)
                {
                    for (int iCtr = 0; iCtr < parentCollection.Count; iCtr++)
                    {
                        // New parent items are added at the front only when requested. Saved
                        // parent items replace matching entries at the same index.
                        if (parentCollection.GetByIndex(iCtr).IsNew)
                        {
                            if (insertNewItems)
                            {
                                collection.Insert(0, parentCollection.GetByIndex(iCtr));
                            }
                        }
                        else
                        {
                            int iIndex = collection.IndexOf(parentCollection.GetByIndex(iCtr));
                            if (iIndex != -1)
                            {
                                collection.Erase(parentCollection.GetByIndex(iCtr).ID);
                                collection.Insert(iIndex, parentCollection.GetByIndex(iCtr));
                            }
                        }
                    }
                }
            }
            return collection;
        }

        /// <summary>
        ///  Basic event handler for boolean (check box, radio button) based controls that handles the clean up after we
        ///  we've passed the changes down into the various entities.  Simply fires off the needed event, and then 
        ///  starts our multi edit timer, if required.
        ///  This event can be overriden by individual componenets to provide control specific functionality.
        /// </summary>
        /// <param name="sender">Control that initiated the change</param>
        /// <param name="e">Custom object with the basics of what we need</param>
        protected virtual void ControlChanged(Object sender, EventArgs e)  // Can't pass the value of the sender because this is a generic handler
        {
            // This is a debounce. Each edit restarts the 1-second multi-edit timer, so typing only
            // pushes values into the records after a one-second pause.
            if (!mBindingSuspended)
            {
                Control control = sender as Control;

                // Queue.Contains keeps each control in the queue at most once. For example, typing
                // five characters into one textbox queues that textbox only once.
                if (!mChangedControls.Contains(control))
                {
                    mChangedControls.Enqueue(control);
                }

                mMultiEditTimer.Stop();
                mMultiEditTimer.Start();
            }
        }
        protected void DisabledForNonEntAdminInTenanting()
        {
            if (LookUpManager.Enterprise.UseSiteBasedSecurity && !SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity))
            {
                // This always sets Enabled to false, because the branch only runs when site-based
                // security is on and the user is not an enterprise admin.
                Enabled = !LookUpManager.Enterprise.UseSiteBasedSecurity;
            }
        }
        protected virtual void SaveState()
        {
        }
        protected void OperateUnderSuspendedBinding(Action action)
        {
            BindingSuspended = true;
            try
            {
                action();
            }
            finally
            {
                // Binding is re-enabled and the After event raised even if the action throws.
                BindingSuspended = false;
                
                //Fire event regardless of success
                OnAfterHandleControlChanged(this, new HandleControlChangedEventArgs());
            }
        }
        protected virtual object GetValueFromControl(Control c)
        {
            object oValue = null;

            if (c is EntityCollectionControl)
            {
                // An entity collection with a dialable textbox and no selected item (Guid.Empty)
                // returns the typed text instead of the empty Guid.
                if ((c as EntityCollectionControl).ShowDialableTextbox && ((EntityCollectionControl)c).Value == Guid.Empty)
                {
                    oValue = ((EntityCollectionControl)c).TextDialable.Text;
                }
                else if ((c as EntityCollectionControl).UseDisplayTextAsValue)
                {
                    oValue = ((EntityCollectionControl)c).TextName.Text;
                }
                else
                {
                    oValue = ((EntityCollectionControl)c).Value;
                }
            }
            else if (c is RecordedAnnouncementCollectionControl)   // this is a special one for recorded announcements
            {
                oValue = ((RecordedAnnouncementCollectionControl)c).Value;
            }

            // Make sure we check for IntegerTextboxes before we check for regular SyncFusion TextBoxes
            else if (c is IntegerTextBox) // Have to get the integer value
            {
                oValue = ((IntegerTextBox)c).IntegerValue;

            }
                   // Don't check for NumericUpDown controls here, otherwise the values will be zero
            // Including the derived numeric controls
            else if (!(c is UpDownBase) && c is TextBoxBase) // common to grab the Text property of any textboxy type thing
            {
                oValue = c.Text;
            }
            else if (c is CheckBox)  // Get check state
            {
                oValue = ((CheckBox)c).Checked;
            }
            else if (c is RadioButton)  // Get check state
            {
                oValue = ((RadioButton)c).Checked;
            }
            else if (c is RadioButtonAdv)  // Get check state
            {
                oValue = Convert.ToBoolean((c as RadioButtonAdv).CheckedInt);
            }
            else if (c is UpDownBase)  // Handle all the other numeric Spin types of controls
            {
                oValue = ((NumericUpDown)c).Value;

                // In case this is a normal NumericUpDown, with a zero value for DecimalPlaces property, then just roll it down
                // instead of converting between two places, because they are supposed to the same.
                if (((NumericUpDown)c).DecimalPlaces == 0)
                {
                    oValue = Convert.ToDecimal(oValue);
                }
            }
            else if (c is ComboBox)  // Get the selected value
            {
                ComboBox comboBox = (ComboBox)c;

                // by checking collections and comboboxs first we don't have to worry about derived classes
                // because all the check will happen against derived instance
                if (c is CheckedComboBox)
                {
                    CheckedComboBox checkCombo = c as CheckedComboBox;
                    oValue = checkCombo.GetCheckedItemValues();
                }
                else if (String.IsNullOrEmpty(comboBox.ValueMember))
                {
                    // Without a ValueMember the selected object is used, falling back to free text
                    // when nothing is selected.
                    oValue = comboBox.SelectedItem ?? comboBox.Text;
                }
                else if ((comboBox.SelectedValue == null) && (comboBox.DropDownStyle == ComboBoxStyle.DropDown))
                {
                    oValue = comboBox.Text;
                }
                else
                {
                    oValue = comboBox.SelectedValue;
                }
            }
            else if (c is KryptonCheckButton)  // for dual state buttons with checked state and images
            {
                oValue = ((KryptonCheckButton)c).Checked;
            }
            else if (c is TimeSpanEditControl)
            {
                oValue = ((TimeSpanEditControl)c).Value;
            }
            else if (c is DateTimePickerAdv)
            {
                // We have to see whether we are dealing with a date portion here, or a time portion
                // With a datetime control configured as in a long or a short format, we want the date portion
                // otherwise we just want the time portion.
                DateTimePickerAdv control = c as DateTimePickerAdv;
                // Long and Short formats hold dates. Any other format is treated as a time, and
                // only TimeOfDay is returned.
                if ((control.Format == DateTimePickerFormat.Long) || (control.Format == DateTimePickerFormat.Short))
                {
                    oValue = control.Value;
                }
                else
                {
                    oValue = control.Value.TimeOfDay;  // Gotta return a timespan here...
                }
            }
            else if (c is DateTimePicker)
            {
                oValue = ((DateTimePicker)c).Value;
            }
            else if (c is ColorUIControl)
            {
                // The colour is stored as an ARGB int, which LoadControlData converts back.
                oValue = ((ColorUIControl)c).SelectedColor.ToArgb();
            }
            else if (c is NumericUpDownCurrencyControl)
            {
                oValue = ((NumericUpDownCurrencyControl)c).CurrencyTextBox.DecimalValue;
            }
            else if (c is NumericUpDownPercentControl)
            {
                oValue = ((NumericUpDownPercentControl)c).PercentTextBox.PercentValue;
            }
            else if (c is AudioCodecSelector)
            {
                oValue = ((AudioCodecSelector)c).DataSource;
            }

            return oValue;
        }

        protected virtual void DualGridMembershipControlChanged(object sender, GridItemsChangedEventArgs e)
        {
            if (!mBindingSuspended)
            {
                // Go ahead and call the code that does the actual work by passing in the right information...
                ControlChanged(sender, e);
            }
        }

        protected virtual void KryptonCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!mBindingSuspended)
            {
                // Go ahead and call the code that does the actual work by passing in the right information...
                ControlChanged(sender, e);
            }
        }

        protected virtual void KryptonCheckSet_CheckedButtonChanged(object sender, EventArgs e)
        {
            if (!mBindingSuspended)
            {
                // Go ahead and call the code that does the actual work by passing in the right information...
                ControlChanged(sender, e);
            }
        }

        protected virtual void ControlSelectedIndexChanged(Object sender, EventArgs e)  // Can't pass the value of the sender because this is a generic handler
        {
            if (!mBindingSuspended)
            {
                // Go ahead and call the code that does the actual work by passing in the right information...
                ControlChanged(sender, e);
            }
        }

        protected virtual void ControlTextChanged(Object sender, EventArgs e)  // Can't pass the value of the sender because this is a generic handler
        {
            //Handle after ComboBox ControlSelectedValueChanged Event Fires
            if (!mBindingSuspended)
            {
                ControlChanged(sender, e);
            }
        }

        protected virtual void ControlKeyUp(Object sender, KeyEventArgs e)
        {
            // Key values 18 (Alt) and 91-93 (Windows and application keys) are ignored together
            // with Shift and Ctrl. Modifier key releases then do not count as edits.
            if (!mBindingSuspended && e.KeyCode!=Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyValue != 18 && e.KeyValue != 91 && e.KeyValue != 92 && e.KeyValue != 93)
            {
                //18 is keyValue of AltKey, 91 to 93 are the Windows and Apps keys, however we need this for KeyUp

                // Fires for all keystrokes, but let's us mark text control changes as needed.
                ControlChanged(sender, e);
            }
        }

        protected virtual void ControlLostFocus(Object sender, EventArgs e)
        {
        }

        protected virtual void ControlEnter(Object sender, EventArgs e)
        {
            // notify the app, this container is now working with curr data so that relative actions(integration)
            // will show up in the task list too as the actions should work against this container.
            App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(
                (IBusinessObjectContainer)(this.DataSourceContainer as BusinessObjectContainer),
                Actions.Edit));
        }

        protected virtual void ControlEnabledChanged(Object sender, EventArgs e)
        {

            // make sure we don't do this if we are just initializing the non multi edit supporting controls to a false enabled value
            // The reason for this is we set the enabled to false on these controls then to true in LoadState() bc EnabeldChanged is fired to refresh the properties for other MultiEdit contros
            // which in the case of these controls can't be added to the mBoundControlsInfo HashMapp and the sets the original value to its current value.
            if (!mInitializingNonMultiSelectEditControl)
            {
                // Store away the current enabled state so that when we exit multi edit mode we can restore the orginal value
                Control control = (Control)sender;
                BindingInfo bInfo;
                if (mBoundControlsInfo.TryGetValue(control, out bInfo))
                {
                    // The user-visible enabled state is recorded so it can be restored when
                    // leaving multi-select mode. The LoadState flag skips this for temporary
                    // disables.
                    bInfo.OriginalEnabledState = control.Enabled;
                }
            }
        }

        protected virtual void UpdateInformationBar(ValidationError aError)
        {
            // In the extended layout, errors appear in the category page's information grid
            // instead, so the page bar is left unchanged.
            if (App.Options.DisplayLayout == DisplayLayout.Extended && this.PageLayout == DisplayLayout.Extended)
            {
                return;
            }

            // An error with an empty description hides the bar rather than showing a blank
            // message.
            if (ShowInformationBar && aError != null && aError.Description != String.Empty)
            {
                informationBarControl.Tag = aError;
                switch (aError.Severity)
                {
                    case ValidationError.RuleSeverity.Error:
                        informationBarControl.ShowErrorMessage(aError.Description);
                        break;
                    case ValidationError.RuleSeverity.Warning:
                        informationBarControl.ShowWarningMessage(aError.Description);
                        break;
                    case ValidationError.RuleSeverity.Information:
                        informationBarControl.ShowInformationMessage(aError.Description);
                        break;
                    default:
                        informationBarControl.ShowWarningMessage(aError.Description);
                        break;
                }
            }
            else
            {
                HideInformationBar();
            }
        }

        protected virtual void UpdateInformationBar(BrokenRule rule)
        {
            if (App.Options.DisplayLayout == DisplayLayout.Extended && this.PageLayout == DisplayLayout.Extended)
            {
                return;
            }

            if(ShowInformationBar && rule != null)
            {
                informationBarControl.Tag = rule;
                switch (rule.Severity)
                {
                    case RuleSeverity.Error:
                        informationBarControl.ShowErrorMessage(rule.Description);
                        break;
                    case RuleSeverity.Warning:
                        informationBarControl.ShowWarningMessage(rule.Description);
                        break;
                    case RuleSeverity.Information:
                        informationBarControl.ShowInformationMessage(rule.Description);
                        break;
                    default:
                        informationBarControl.ShowWarningMessage(rule.Description);
                        break;
                }

                // Fix-it is offered only when the rule suggests a value.
                informationBarControl.FixItVisible = rule.SuggestedValue != null;

                HighlightControlWithBrokenRule(rule.Property, rule.Severity);
            }
            else
            {
                HideInformationBar();
            }
        }


        protected virtual void HighlightControlWithBrokenRule(string propertyName, RuleSeverity severity)
        {
            if (mBoundControlsInfo == null)
            {
                return;
            }

            foreach (Control control in mBoundControlsInfo.Keys)
            {
                BindingInfo binding;
                // The loop stops at the first control without a binding, and controls after it are
                // left as they are.
                if (!mBoundControlsInfo.TryGetValue(control, out binding) || binding == null)
                {
                    return;
                }

                //Do not color checkbox backgrounds.
                if (!(control is CheckBox || control is RadioButton || control is RadioButtonAdv))
                {
                    if (propertyName != null && binding.PropertyName.Equals(propertyName))
                    {
                        switch (severity)
                        {
                            case RuleSeverity.Error:
                                control.BackColor = informationBarControl.ErrorBackColor;
                                break;
                            case RuleSeverity.Warning:
                                control.BackColor = informationBarControl.WarningBackColor;
                                break;
                            case RuleSeverity.Information:
                                control.BackColor = informationBarControl.InformationBackColor;
                                break;
                            default:
                                control.BackColor = informationBarControl.WarningBackColor;
                                break;
                        }
                    }
                    else
                    {
                        control.BackColor = SystemColors.Window;
                    }
                }
            }
        }

        protected virtual void HideInformationBar()
        {
            informationBarControl.Tag = null;
            informationBarControl.FixItVisible = false;
            informationBarControl.Visible = false;
            HighlightControlWithBrokenRule(null, RuleSeverity.Information);
        }

        protected virtual void ShowDisabledPanel(string captionText)
        {
            bool showCaption = !String.IsNullOrEmpty(captionText);
            if (!disabledPanel.Visible)
            {
                disabledPanel.ShowCaption = showCaption;
                // A null caption is treated as empty and the text is shown in upper case. The
                // panel is only set up when it is hidden, so a second call does not change the
                // caption.
                disabledPanel.CaptionText = (captionText ?? String.Empty).ToUpper();
                disabledPanel.Opacity = 0.50F;
                disabledPanel.Visible = true;
                disabledPanel.Dock = DockStyle.Fill;
                disabledPanel.BringToFront();
                disabledPanel.Focus();
            }
        }

        protected virtual void OnDataSourceContainerDisposing(object sender, DisposingEventArgs e)
        {
            IBusinessObjectContainer container = (e.ObjectToDispose as IBusinessObjectContainer);
            if (container == null)
            {
                return;
            }

            IEntityPage entityPageDisposing = (sender as IEntityPage);

            if (!e.Cancel && entityPageDisposing != null)
            {
                // Another page's tab is closing while this one is not. If that page's record was
                // saved before and has unsaved edits, the container is reloaded from its source,
                // so those edits do not stay in memory for this page.
                if (entityPageDisposing.IsClosing && !IsClosing)
                {
                    //If no save is happening and a tab is closing and entity is not new and dirty and the tab is not cancelled close
                    if (entityPageDisposing.DataSourceContainer != null && !entityPageDisposing.DataSourceContainer.IsNew && entityPageDisposing.DataSourceContainer.IsDirty)
                    {
                        //Residual changes from tab close however by time we start getting up to here the save is about to commence,
                        //so reload the entity from the data source for this unsaved tab.
                        container.Refresh();
                    }
                }

                // Disposal of the shared container is cancelled unless the disposing page sits on
                // the same tab as this page. A container shared with pages on other tabs stays
                // alive.
                e.Cancel = !(App.Tabs.FindTabForPage(entityPageDisposing) == App.Tabs.FindTabForPage(this));
            }
        }

        protected virtual IEnumerable<BrokenRulesInfo> BrokenRulesDialog_PopulateGrid()
        {
            List<BrokenRulesInfo> list = new List<BrokenRulesInfo>();

            if (DataSource != null)
            {
                string lSource = DataSource.Name;
                if (string.IsNullOrEmpty(lSource))
                {
                    lSource = DataSource.GetType().Name;
                    Category category = App.GetCategoryForType(DataSource.GetType());
                    if (category != null)
                    {
                        lSource = category.Name;
                    }
                }

                // Each broken rule is tagged with the record's name. An unnamed record falls back
                // to its category name, and then to its type name.
                list = DataSource.BrokenRulesCollection.Select(br => new BrokenRulesInfo(br, lSource)).ToList();
            }

            return list;
        }

        protected virtual void InitializeBrokenRulesSplashPanel(bool aIsModal)
        {
            if (mInformationBarHideSplashTimer != null)
            {
                mInformationBarHideSplashTimer.Stop();
            }

            if (mBrokenRulesSplashPanel != null && mBrokenRulesSplashPanel.Visible)
            {
                mBrokenRulesSplashPanel.HideSplash();
            }

            // Handlers on the previous panel and timers are detached before new ones are created.
            // Each hover builds a fresh panel, and old timers would otherwise still call into it.
            unhookBrokenRulePopupEvents();
            if (mBrokenRulesSplashPanel != null)
            {
                mBrokenRulesSplashPanel.Controls.Remove(mBrokenRulesDialog);
                mBrokenRulesSplashPanel.Dispose();
            }
            if (mInformationBarHideSplashTimer != null)
            {
                mInformationBarHideSplashTimer.Dispose();
            }
            if (mInformationBarShowSplashTimer != null)
            {
                mInformationBarShowSplashTimer.Dispose();
            }

            // Create and position the SplashPanel to be shown directly under the information bar
            mBrokenRulesSplashPanel = new SplashPanel();
            // Remote desktop sessions get a flat white background with no animation. Gradients and
            // fades render poorly over remote connections.
            if (SystemInformation.TerminalServerSession)
            {
                mBrokenRulesSplashPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.White);
                mBrokenRulesSplashPanel.ShowAnimation = false;
            }
            else
            {
                mBrokenRulesSplashPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(202, 223, 253), Color.Transparent);
                mBrokenRulesSplashPanel.ShowAnimation = true;
            }
            mBrokenRulesSplashPanel.BorderStyle = Border3DStyle.Flat;
            mBrokenRulesSplashPanel.BorderType = SplashBorderType.SingleBorder;
            mBrokenRulesSplashPanel.DiscreetLocation = new Point(0, 0);
            mBrokenRulesSplashPanel.Location = informationBarControl.Location;
            mBrokenRulesSplashPanel.Padding = new Padding(informationBarControl.Height);
            mBrokenRulesSplashPanel.Name = "mBrokenRulesSplashPanel";
            mBrokenRulesSplashPanel.Size = new System.Drawing.Size(866, 367);
            mBrokenRulesSplashPanel.TabIndex = 1;
            mBrokenRulesSplashPanel.Text = "";
            mBrokenRulesSplashPanel.Visible = false;
            mBrokenRulesSplashPanel.SlideStyle = SlideStyle.FadeIn;
            mBrokenRulesSplashPanel.DesktopAlignment = SplashAlignment.TopCenter;
            mBrokenRulesSplashPanel.TimerInterval = (Int32)TimeSpan.FromSeconds(1).TotalMilliseconds;
            mBrokenRulesSplashPanel.SuspendAutoCloseWhenMouseOver = true;
            mBrokenRulesSplashPanel.CloseOnClick = false;
            mBrokenRulesSplashPanel.AnimationSteps = 25;
            mBrokenRulesSplashPanel.AnimationSpeed = 2;
            mBrokenRulesSplashPanel.BackColor = Color.Black;

            // The dialog is a Form, so it must be non-top-level before it can be embedded as a
            // child of the splash panel.
            mBrokenRulesDialog.TopLevel = false;
            mBrokenRulesSplashPanel.Controls.Add(mBrokenRulesDialog);
            mBrokenRulesDialog.Dock = DockStyle.Fill;
            mBrokenRulesDialog.Show();
            mBrokenRulesDialog.Move -= RepaintSplashPanel;
            mBrokenRulesDialog.Move += RepaintSplashPanel;

            // Both timers fire once only (AutoReset false) and are marshalled to the UI thread
            // through SynchronizingObject. Hiding waits as long as the panel's own timer interval
            // (1 s), and showing waits 2 s after hover.
            mInformationBarHideSplashTimer = new System.Timers.Timer()
            {
                AutoReset = false,
                Enabled = false,
                Interval = mBrokenRulesSplashPanel.TimerInterval,
                SynchronizingObject = this,
            };
            mInformationBarShowSplashTimer = new System.Timers.Timer()
            {
                AutoReset = false,
                Enabled = false,
                Interval = TimeSpan.FromSeconds(2).TotalMilliseconds,
                SynchronizingObject = this,
            };

            hookBrokenRulePopupEvents(aIsModal);

            // Adjust dimensions to fit the grid in the dialog
            mBrokenRulesSplashPanel.Width = informationBarControl.Width;
            mBrokenRulesDialog.DataSource = BrokenRulesDialog_PopulateGrid();

            // Position the popup appropriately.
            Point controlLocation = kryptonHeader.Location;
            Point mousePosition = PointToClient(MousePosition);
            controlLocation.Offset(0, kryptonHeader.Height);

            // The popup is centred on the mouse X position, shifted left by the padding (the
            // information bar height). It is then kept within the information bar's horizontal
            // span. For example, a bar at X 0 with width 600 and a panel width of 600 gives an
            // offset of 0.
            int horizontalOffset = (mBrokenRulesSplashPanel.Padding.All * -1) + (mousePosition.X - (mBrokenRulesSplashPanel.Width / 2));
            if ((horizontalOffset + mBrokenRulesSplashPanel.Width) > informationBarControl.Location.X + informationBarControl.Width)
            {
                horizontalOffset -= (horizontalOffset + mBrokenRulesSplashPanel.Width) - (informationBarControl.Location.X + informationBarControl.Width);
            }
            else if (horizontalOffset < informationBarControl.Location.X)
            {
                horizontalOffset = informationBarControl.Location.X;
            }

            Point popupLocationOnScreen = new Point(controlLocation.X, controlLocation.Y);
            popupLocationOnScreen.Offset(horizontalOffset, mBrokenRulesSplashPanel.Height * -1);
            // On a page hosted directly in a Tab, or when the popup would rise above the main
            // window, it is placed below the header. Otherwise it opens upward by its own height.
            // The location is kept in Tag for ShowSplash.
            if (((Parent != null && Parent.GetType() == typeof(Tab)) || (App.ApplicationContext.MainForm.PointToScreen(PointToScreen(popupLocationOnScreen)).Y) <= App.ApplicationContext.MainForm.Location.Y))
            {
                controlLocation.Offset(horizontalOffset, mBrokenRulesSplashPanel.Padding.All);
            }
            else
            {
                controlLocation.Offset(horizontalOffset, mBrokenRulesSplashPanel.Height * -1);
            }

            mBrokenRulesSplashPanel.Tag = controlLocation;
        }

        private void RepaintSplashPanel(object sender, EventArgs e)
        {
            mBrokenRulesSplashPanel.Invalidate();
        }

        protected void hookEntityEvents()
        {
            if (mBusinessObjectContainer != null)  // Hook up the changed event so we can repopulate the page with the new DataSource data if it changes
            {
                mBusinessObjectContainer.DataSourceChanged += OnDataSourceChanged;
                BusinessObjectContainer rootLevelBusinessEntity = mBusinessObjectContainer as BusinessObjectContainer;
                if (rootLevelBusinessEntity != null)
                {
                    rootLevelBusinessEntity.ValidationErrorNotify += ActiveEntity_ValidationErrorNotify;  // Hook this so we can show errors in a center place

                    // Hook this result to the underlying category as well
                    Category category = App.GetCategoryForContainer(rootLevelBusinessEntity);
                    if (category != null)
                    {
                        category.Refreshed += businessObjectContainer_Category_Refreshed;
                        category.DataSourceChanged += category_DataSourceChanged;
                    }
                }
                mBusinessObjectContainer.Disposing += OnDataSourceContainerDisposing;
                mBusinessObjectContainer.Refreshed += businessObjectContainer_Refreshed;
            }
        }
        /// <summary>
        /// Virtual methods that hook up the broken rule informerview splash panel and dialog
        /// </summary>
        protected virtual void hookBrokenRulePopupEvents(bool aIsModal)
        {
            // Hover show and hide only apply to the non-modal popup. The modal one is closed by
            // the user.
            if (!aIsModal)
            {
                //Disable the Auto-hide functionality on the non-modal version of this panel
                mBrokenRulesSplashPanel.SplashMouseEnter += BrokenRulesSplashPanel_SplashMouseEnter;
                mBrokenRulesSplashPanel.SplashMouseLeave += BrokenRulesSplashPanel_SplashMouseLeave;
                mInformationBarHideSplashTimer.Elapsed += InformationBarHideSplashTimer_Elapsed;
                mInformationBarShowSplashTimer.Elapsed += InformationBarShowSplashTimer_Elapsed;
            }
            mBrokenRulesSplashPanel.SplashDisplayed += BrokenRulesSplashPanel_SplashDisplayed;
            ((Form)mBrokenRulesDialog).FormClosing += BrokenRulesDialog_FormClosing;
        }
        protected virtual void hookEvents()
        {
            App.SaveProfile += App_SaveProfile;
            App.Options.PropertyChanged += Options_PropertyChanged;
            App.BeforeSaveValidating += App_BeforeSaveValidating;
            App.BeforeSave += Call_AppBeforeSave_IfRequired;
            App.AfterSave += Call_AppAfterSave_IfRequired;
            App.SaveCompleted += Call_AppSaveCompleted_IfRequired;
            mMultiEditTimer.Elapsed += m_multiEditTimer_Elapsed;
            mUpdateInformationBarTimer.Tick += mUpdateInformationBarTimer_Elapsed;

            informationBarControl.MouseHover += InformationBarControl_MouseHover;
            informationBarControl.MouseLeave += InformationBarControl_MouseLeave;

            //Fires the SyncIncomplete Event
            mSyncIncompleteTimer.Elapsed += SyncIncomplete;
           
            // Entity events are removed before being added again. A second call to hookEvents then
            // leaves exactly one subscription per handler, not two.
            unhookEntityEvents();  // We can call this in case we called this method before and already hooked these events
            hookEntityEvents();
        }
        protected virtual void unhookEvents()
        {
            App.SaveProfile -= App_SaveProfile;
            App.Options.PropertyChanged -= Options_PropertyChanged;
            App.BeforeSaveValidating -= App_BeforeSaveValidating;
            App.BeforeSave -= Call_AppBeforeSave_IfRequired;
            App.AfterSave -= Call_AppAfterSave_IfRequired;
            App.SaveCompleted -= Call_AppSaveCompleted_IfRequired;

            //BrokenRuleDialog Events
            ((Form)mBrokenRulesDialog).FormClosing -= BrokenRulesDialog_FormClosing;

            mMultiEditTimer.Elapsed -= m_multiEditTimer_Elapsed;
            mUpdateInformationBarTimer.Tick -= mUpdateInformationBarTimer_Elapsed;

            unhookBrokenRulePopupEvents();
           
            informationBarControl.MouseHover -= InformationBarControl_MouseHover;
            informationBarControl.MouseLeave -= InformationBarControl_MouseLeave;

            mSyncIncompleteTimer.Elapsed -= SyncIncomplete;

            unhookEntityEvents();
            unhookControlEvents();
        }

        protected virtual void BeforeDispose()
        {
            unhookEvents();            
            cleanupBeforeDispose();
        }

        protected virtual void AfterDispose()
        {
            
        }

        /// <summary>
        /// Override this in your derived classes if you need to do 
        /// any extra clean-up of unmanaged resources before the page
        /// is disposed. Timing in between UnHookEvents() and Dispose().
        /// </summary>
        protected virtual void cleanupBeforeDispose()
        {
            if (mMultiEditTimer != null)
            {
                mMultiEditTimer.Dispose();
            }
            if (mUpdateInformationBarTimer != null)
            {
                mUpdateInformationBarTimer.Dispose();
            }
            if (mInformationBarHideSplashTimer != null)
            {
                mInformationBarHideSplashTimer.Dispose();
            }
            if (mInformationBarShowSplashTimer != null)
            {
                mInformationBarShowSplashTimer.Dispose();
            }

            if (mSyncIncompleteTimer != null)
            {
                mSyncIncompleteTimer.Dispose();
            }

            // If the container is missing or already disposing, this returns before the container
            // is told to dispose for this page. A derived override should keep the timers in that
            // order.
            if (mBusinessObjectContainer == null || mBusinessObjectContainer.IsDisposing)
            {
                return;
            }

            DataSourceContainer.Dispose(this);
        }

        /// <summary>
        /// Unhook all of our events we've hooked up when this page is shown.
        /// </summary>
        protected void unhookEntityEvents()
        {
            if (mBusinessObjectContainer != null)  // unhook to prevent memory leaks
            {
                mBusinessObjectContainer.DataSourceChanged -= OnDataSourceChanged;
                BusinessObjectContainer rootLevelBusinessEntity = mBusinessObjectContainer as BusinessObjectContainer;
                if (rootLevelBusinessEntity != null)
                {
                    rootLevelBusinessEntity.ValidationErrorNotify -= ActiveEntity_ValidationErrorNotify;

                    // Unhook this result from the underlying category as well
                    Category category = App.GetCategoryForContainer(rootLevelBusinessEntity);
                    if (category != null)
                    {
                        category.Refreshed -= businessObjectContainer_Category_Refreshed;
                        category.DataSourceChanged -= category_DataSourceChanged;
                    }
                }
                mBusinessObjectContainer.Disposing -= OnDataSourceContainerDisposing;
                mBusinessObjectContainer.Refreshed -= businessObjectContainer_Refreshed;
            }
        }

        protected virtual void unhookControlEvents()
        {
            try
            {
                if (mBoundControlsInfo != null && mBoundControlsInfo.Values.Count > 0)
                {
                    foreach (Control control in mBoundControlsInfo.Keys)
                    {
                        control.EnabledChanged -= ControlEnabledChanged;

                        // Unhook by the various control type as needed
                        // Unhook dual state buttons
                        if (!(control is UpDownBase) && control is TextBoxBase)
                        {
                            control.Enter -= ControlEnter;
                            control.LostFocus -= ControlLostFocus;
                            control.TextChanged -=  ControlChanged;
                        }
                        else if (control is CheckBox)
                        {
                            ((CheckBox)control).CheckedChanged -=  ControlChanged;
                        }
                        else if (control is RadioButton)
                        {
                            ((RadioButton)control).CheckedChanged -=  ControlChanged;
                        }
                        else if (control is RadioButtonAdv)
                        {
                            ((RadioButtonAdv)control).CheckChanged -=  ControlChanged;
                        }
                        // Unhook spinner type controls
                        else if (control is UpDownBase)
                        {
                            ((NumericUpDown)control).ValueChanged -= ControlNumericUpDownValueChanged;
                        }
                        // Unhook combo box controls
                        else if (control is ComboBox)
                        {
                            ((ComboBox)control).SelectedIndexChanged -= ControlSelectedIndexChanged;
                            if (control is CheckedComboBox)
                            {
                                ((CheckedComboBox)control).DropDownClosed -= ControlChanged;
                            }
                            // This removes the TextUpdate handler that hookControlEvents adds
                            // for drop-down combo boxes.
                            if (((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                            {
                                ((ComboBox)control).TextUpdate -=  ControlTextChanged;
                            }
                        }
                        // Unhook Regular buttons (not setup as CheckButtons)
                        else if (control is KryptonCheckButton)
                        {
                            ((KryptonCheckButton)control).CheckedChanged -= KryptonCheckBox_CheckedChanged;
                        }
    
                        // Unhook Time Controls
                        else if (control is TimeSpanEditControl)
                        {
                            ((TimeSpanEditControl)control).ValueChanged -= ControlNumericUpDownValueChanged;
                        }
                        else if (control is DateTimePickerAdv)
                        {
                            ((DateTimePickerAdv)control).ValueChanged -= ControlNumericUpDownValueChanged;
                        }
                        else if (control is DateTimePicker)
                        {
                            ((DateTimePicker)control).ValueChanged -= ControlChanged;
                        } // Unhook ColorUIControl controls
                        else if (control is ColorUIControl)
                        {
                            ((ColorUIControl)control).ColorSelected -= ControlChanged;
                        }

                            //Unhook numeric control with currency mask
                        else if (control is NumericUpDownCurrencyControl)
                        {
                            ((NumericUpDownCurrencyControl)control).DecimalValueChanged -= ControlNumericUpDownCurrencyDecimalValueChanged;
                        }

                            //Unhook numeric control with percent mask
                        else if (control is NumericUpDownPercentControl)
                        {
                            ((NumericUpDownPercentControl)control).DoubleValueChanged -= ControlNumericUpDownPercentDoubleValueChanged;
                        }

                        // Unhook any of our special controls...
                        else if (control is EntityCollectionControl)
                        {
                            ((EntityCollectionControl)control).ValueChanged -= ControlChanged;
                            ((EntityCollectionControl)control).UnhookEvents();
                        }
                        else if (control is AudioCodecSelector)
                        {
                            ((AudioCodecSelector)control).PropertyChanged -= AudioCodecSelector_PropertyChanged;
                        }
                    }
                }
            }
            catch { }  // We'll just ignore any errors at this point because we're shutting down... 
        }

        protected virtual void unhookBrokenRulePopupEvents()
        {
            if (mBrokenRulesSplashPanel != null)
            {
                mBrokenRulesSplashPanel.SplashMouseEnter -= BrokenRulesSplashPanel_SplashMouseEnter;
                mBrokenRulesSplashPanel.SplashMouseLeave -= BrokenRulesSplashPanel_SplashMouseLeave;
                mBrokenRulesSplashPanel.SplashDisplayed -= BrokenRulesSplashPanel_SplashDisplayed;
            }

            if (mBrokenRulesDialog != null)
            {
                ((Form)mBrokenRulesDialog).FormClosing -= BrokenRulesDialog_FormClosing;
            }

            if (mInformationBarHideSplashTimer != null)
            {
                mInformationBarHideSplashTimer.Stop();
                mInformationBarHideSplashTimer.Elapsed -= InformationBarHideSplashTimer_Elapsed;
            }
            if (mInformationBarShowSplashTimer != null)
            {
                mInformationBarShowSplashTimer.Stop();
                mInformationBarShowSplashTimer.Elapsed -= InformationBarShowSplashTimer_Elapsed;
            }
        }
        protected virtual void UpdateFileSyncStatusHeader(Func<String,Guid,FileSyncStatusEventArgs> searchRecord,Guid recordID)
        {
            int serverSyncCount = 0;
            bool downloadInProgress = false;

            Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader", recordID);

            //Check the remote file sync status for this remote device.
            foreach (string servers in App.RemoteFileSynStatus.Keys)
            {
                Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - {1}", recordID, servers);
                foreach (FileSyncStatusEventArgs fileSyncStatus in App.RemoteFileSynStatus[servers])
                {
                    Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - {1} - {2} : {3} : {4}", recordID, servers, fileSyncStatus.EntityName, fileSyncStatus.State, fileSyncStatus.Description);
                    Callflow matchingCallflow = (Callflow)LookUpManager.CallFlowAll[fileSyncStatus.ID];
                    Subroutine matchingSubrouting = (Subroutine)LookUpManager.SubroutineAll[fileSyncStatus.ID];

                    //Check for any workflows that are currently downloading files that we were viewing or updated and display information according to the download status.
                    if ((matchingSubrouting != null && matchingSubrouting.ID == DataSource.ID) ||
                        (matchingCallflow != null && matchingCallflow.ID == DataSource.ID))
                    {
                        downloadInProgress = true;
                        if (fileSyncStatus.State == ProgressState.Completed)
                        {
                            serverSyncCount++;
                            Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - Workflow/Subroutine Completed - serverSyncCount[{1}]", recordID,serverSyncCount);
                        }
                    }
                    else if (DataSource.ID == recordID)
                    {
                        Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - downloadInProgress = true - DataSource.ID = {1}", recordID, DataSource.ID);
                        downloadInProgress = true;
                    }
                    //Used to show status for any file syncs of the workflow folders.
                    else if (fileSyncStatus.DownloadContentType == DownloadContentType.WorkflowFolder
                            && fileSyncStatus.State == ProgressState.Completed)
                    {
                        serverSyncCount++;
                        Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - Workflow Folder Completed - serverSyncCount[{1}]", recordID, serverSyncCount);
                    }
                }//Loop Record List
                // Once a download is in progress, any Offline entry on a server ends the check at
                // once as incomplete. The header event is then raised by SyncIncomplete, not by
                // the code below.
                if (downloadInProgress)
                {
                    //Establishes if any of the servers are in a failed state, SyncIncomplete
                    if (App.RemoteFileSynStatus[servers].FindAll(a => a.State == ProgressState.Offline).Any())
                    {
                        Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - SyncIncomplete, Remote IVR Offline Detected", recordID);
                        SyncIncomplete(this, EventArgs.Empty);
                        return;
                    }
                }
            }
            //figure out the total amount of remoteIvr servers in the enterprise
            int remoteIvrServerCount = App.RemoteIvrServers.Count();

            // Progress is shown while fewer completions than remote servers have been counted. In
            // every other case, including no download at all, the sync is reported complete. For
            // example, 2 of 3 shows in progress, and 3 of 3 shows complete.
            if (serverSyncCount < remoteIvrServerCount && downloadInProgress)
            {
                Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - SyncInProgress - {1} of {2}", recordID, serverSyncCount, remoteIvrServerCount);
                //Indicate that sync is still in progress
                SyncInProgress(serverSyncCount);
            }
            else
            {
                Logger.Log(this, Level.Info, "{0} UpdateFileSyncStatusHeader - SyncComplete - {1} of {2}", recordID, serverSyncCount, remoteIvrServerCount);
                //This entity was not modified on any servers since we've opened the tab.
                //Indicate that sync has already been completed
                SyncComplete(); 
            }

            //Update Files sync header for my workflows page
            FireFileSyncUpdateHeader(this, EventArgs.Empty);
        }

        protected void SyncInProgress(int remoteIvrServerSyncCount)
        {
            this.kryptonHeader.StateCommon.Content.LongText.Color1 = Color.FromArgb(30, 57, 91);
            this.kryptonHeader.Values.Description = String.Format(Properties.Resources.SyncIvrProgress, remoteIvrServerSyncCount, App.RemoteIvrServers.Count());

            //Start a fresh timer everytime our server's sync count is updated
            //Timer will count down from set timer in constructor off the synchronizing object.
            if (!mSyncIncompleteTimer.Enabled)
            {
                mSyncIncompleteTimer.Enabled = true;
                mSyncIncompleteTimer.Start();
            }
        }
        protected void SyncComplete()
        {
            this.kryptonHeader.StateCommon.Content.LongText.Color1 = Color.FromArgb(30, 57, 91);
            this.kryptonHeader.Values.Description = Properties.Resources.SyncCompleted;
            mSyncIncompleteTimer.Enabled = false;
            mSyncIncompleteTimer.Stop();

            //NOTE: The background sync should clear out the download status as well.  But we shouldn't rely on this 
            //MUST Clear out the status.
            foreach (String key in App.RemoteFileSynStatus.Keys.ToList())
            {
                List<FileSyncStatusEventArgs> entityCompleted = App.RemoteFileSynStatus[key].FindAll(c=>c.DownloadSuccessful && (c.ID==DataSource.ID || c.DownloadContentType==DownloadContentType.WorkflowFolder || c.DownloadContentType==DownloadContentType.RecordingFile));
                entityCompleted.ForEach(c => {
                    Logger.Log(Level.Debug,"Removing [{0}] from the RemoteFileSyncStatus dictionary for server {1}",c.ToString(), key);
                    App.RemoteFileSynStatus[key].Remove(c);
                });                
            }

        }
        protected void SyncIncomplete(object sender, EventArgs e)
        {
            //This will show the update no matter what tab were in.
            ShowInformationBar = true;
            // This handler also runs on the System.Timers thread-pool thread when the timeout
            // elapses, so header changes are marshalled through Invoke.
            this.Invoke(new MethodInvoker(() =>
            {
                this.kryptonHeader.StateCommon.Content.LongText.Color1 = Color.DarkRed;
                this.kryptonHeader.Values.Description = String.Format(Properties.Resources.SyncIncomplete);
            }));

            //Clock ticks down from timer, need to stop events manually if the sync has already been completed.
            mSyncIncompleteTimer.Enabled = false;
            mSyncIncompleteTimer.Stop();            

            //Update Files sync header for my workflows page
            FireFileSyncUpdateHeader(this, EventArgs.Empty);
        }
        protected void FireFileSyncUpdateHeader(object sender, EventArgs args)
        {
            jaltaRen.Common.EventsHelper.Fire(FileSyncUpdateHeader, sender, args);
        }
        public virtual void handleHotKey_Pressed(Object sender, EventArgs e)
        {
        }
        #endregion custom methods

        #region private events

        protected virtual void ControlNumericUpDownCurrencyDecimalValueChanged(object sender, EventArgs e)
        {
            if (!mBindingSuspended)
            {
                ControlChanged(sender, e);
            }
        }

        protected virtual void ControlNumericUpDownPercentDoubleValueChanged(object sender, EventArgs e)
        {
            if (!mBindingSuspended)
            {
                ControlChanged(sender, e);
            }
        }

        /// <summary>
        ///    Handles any value changes from all the controls that use NumericUpDownValueChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ControlNumericUpDownValueChanged(Object sender, EventArgs e)  // Can't pass the value of the sender because this is a generic handler
        {
            if (!mBindingSuspended)
            {
                // Go ahead and call the code that does the actual work by passing in the right information...
                ControlChanged(sender, e);
            }
        }

        protected virtual void businessObjectContainer_Category_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
        {
            PageIsDirty = false;
        }

        protected virtual void businessObjectContainer_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
        {
            PageIsDirty = false;
        }

        protected virtual void category_DataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            if (e.ChangeType == ItemChangeType.Saved)
            {
                PageIsDirty = false;
                RaiseRefreshingTabs();
            }
            else if (e.ChangeType == ItemChangeType.Refresh)
            {
                PageIsDirty = false;
                RaiseRefreshingTabs();
            }
        }

        protected virtual void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
        {
            if (args.ChangeType == ItemChangeType.Changed)
            {
                //this indicate that the entity is dirty. So we show it in bold on the tab
                if (!PageIsDirty)
                {
                    PageIsDirty = true;
                }
                // Tabs show the record name, so a rename also refreshes tab captions.
                if (args.ChangedPropertyName == "Name")
                {
                    RaiseRefreshingTabs();
                }
            }
            else if (args.ChangeType == ItemChangeType.Saved)
            {
                PageIsDirty = false;
                RaiseRefreshingTabs();
            }
            else if (args.ChangeType == ItemChangeType.Refresh)
            {
                PageIsDirty = false;
                RaiseRefreshingTabs();
            }

            // Make sure that we're not handling a DataSourceChanged event here in newly constructed Data Page
            if (args.ChangedPropertyName != null && !IsClosing && BoundControlsInfo != null && BoundControlsInfo.Any())
            {
                //The entity we're handling is the same entity as the container...
                if (args.ChangedPropertyName.Equals(@"Datasource", StringComparison.CurrentCultureIgnoreCase))
                {
                    ResetState();  // reset the whole page
                    PageLoad();

                    if (DataSource != null && !IsClosing)
                    {
                        LoadState();
                        Activate();
                        base.Refresh();
                        updateHeader();
                    }
                }
                else
                {
                    OperateUnderSuspendedBinding(
                        new Action(() =>
                                   {
                                       // Controls are reloaded only when bound to the changed
                                       // property. The binding currently being written
                                       // (mChangingBoundControl) is left out, so the user's own
                                       // edit is not echoed back into the control mid-typing.
                                       foreach (BindingInfo bindingInfo in mBoundControlsInfo.Values.Where(bindingInfo=> bindingInfo != mChangingBoundControl).Where(bindingInfo => !string.IsNullOrEmpty(bindingInfo.PropertyName)).Where(bindingInfo => bindingInfo.PropertyName.Equals(args.ChangedPropertyName)))
                                       {
                                           LoadControlData(bindingInfo.Control);
                                       }
                                   }));

                    if (args.ChangedPropertyName.Equals("Name"))
                    {
                        updateHeader();
                    }
                }
            }
        }

        protected virtual void LoadControlData(Control control)
        {
            BindingInfo bInfo;
            // first check to see if the control is visible....
            if (!mBoundControlsInfo.TryGetValue(control, out bInfo) || bInfo == null || bInfo.AutoLoadControlData == false || DataSourceContainer == null) 
            {
                return;
            }

            object datasource = null;
            // Check to see if we are passing the property name, and if so, fetch the value from the entity
            if (DataSourceContainer.DataSource.Count > 0 && !String.IsNullOrEmpty(bInfo.PropertyName))
            {
                Type bindingType = DataSource.GetType();
                PropertyInfo pInfo = bindingType.GetProperty(bInfo.PropertyName);
                if (pInfo != null && pInfo.CanRead)
                {
                    bool firstElement = true;
                    foreach (object item in DataSourceContainer.DataSource)
                    {
                        object temp = pInfo.GetValue(item, null);
                        // With several records selected, the control shows a value only if every
                        // record has the same value for the property. At the first difference the
                        // value becomes null, so the control shows its blank or indeterminate
                        // state. A null on any record after the first also counts as a difference.
                        if (firstElement || ((temp != null) && temp.Equals(datasource)))
                        {
                            datasource = temp;
                        }
                        else
                        {
                            datasource = null; // set to null 
                            break; // save some loopting over the list
                        }
                        firstElement = false;
                    }
                    // Permissions are only rechecked when a readable property was found. Controls
                    // with no PropertyName keep their current enabled state.
                    CanWriteControls(bInfo);
                }
            }

            // Go ahead and update the control with the value we've retrieved
            if (!(control is UpDownBase) && control is TextBoxBase)
            {
                // Non-string values are shown through ToString, and null is shown as an empty
                // string, so the cast to string below never fails.
                if (!(datasource is string))
                {
                    //Here we check to see whether the control items value is empty. If 
                    //it is then we assign the value as 'empty'
                    datasource = (datasource != null) ? datasource.ToString() : string.Empty;
                }
                control.Text = (string)datasource;
            }
            else if (control is CheckBox)  // dual state
            {
                if (datasource == null)
                {
                    ((CheckBox)control).CheckState = CheckState.Indeterminate;
                }
                else
                {
                    ((CheckBox)control).Checked = (bool)datasource;
                }
            }
            else if (control is RadioButton)
            {
                ((RadioButton)control).Checked = (datasource != null && (bool)datasource);
            }
            else if (control is RadioButtonAdv)
            {
                // A RadioButtonAdv is checked only when its CheckedInt matches the stored integer,
                // with null treated as 0. A mismatch leaves the button unchanged rather than
                // unchecking it.
                if ((((RadioButtonAdv)control).CheckedInt) == (datasource != null ? Convert.ToInt32(datasource) : 0))
                {
                    ((RadioButtonAdv)control).Checked = true;
                }
            }
            else if (control is NullableNumericUpDown)
            {
                NullableNumericUpDown nullableupdown = control as NullableNumericUpDown;

                decimal dResult;
                try
                {
                    // A value that cannot be converted becomes decimal.MinValue. That is below any
                    // Minimum, so the control is shown as null instead of throwing.
                    dResult = Convert.ToDecimal(datasource);
                }
                catch
                {
                    dResult = decimal.MinValue;
                }

                if (datasource == null || dResult < nullableupdown.Minimum || dResult > nullableupdown.Maximum)
                {
                    nullableupdown.IsNull = true;
                }
                else
                {
                    nullableupdown.Value = dResult;
                }
            }
            else if (control is UpDownBase)
            {
                 ((NumericUpDown)control).Value = (datasource == null)
                        ? ((NumericUpDown)control).Minimum
                        : Math.Max(Math.Min(Convert.ToDecimal(datasource), ((NumericUpDown)control).Maximum),
                                   ((NumericUpDown)control).Minimum);
                  
            }
            else if (control is CheckedComboBox)
            {
                CheckedComboBox chkCombobox = control as CheckedComboBox;
                for (int i = 0; i < chkCombobox.Items.Count; i++)
                {
                    chkCombobox.SetItemChecked(Convert.ToInt16(i), false);
                }
                if (datasource != null)
                {
                    string datasourceString = datasource as string;
                    if (datasourceString != null)
                    {
                        // A string value is a list of item indexes split on the first character of
                        // ValueSeparator. Each part is parsed as an Int16 index and checked. Any
                        // other value is taken as a single index.
                        string[] values = datasourceString.Split(new char[] { chkCombobox.ValueSeparator.ToCharArray()[0] });
                        foreach (string val in values)
                        {
                            chkCombobox.SetItemChecked(Convert.ToInt16(val), true);
                        }
                    }
                    else
                    {
                        chkCombobox.SetItemChecked(Convert.ToInt16(datasource), true);
                    }
                  }

               
            }
            else if (control is ComboBox)
            {
                ComboBox comboBox = control as ComboBox;
                if (datasource == null)
                {
                    // A SelectedIndex of -1 clears the selection for null or mixed multi-select
                    // values.
                    comboBox.SelectedIndex = -1;
                }
                else if (String.IsNullOrEmpty(comboBox.ValueMember))
                {
                    // Without a ValueMember, the stored object itself is selected, which matches
                    // GetValueFromControl returning SelectedItem.
                    comboBox.SelectedItem = datasource;
                }
                else
                {
                    comboBox.SelectedValue = datasource;
                }
            }
            else if (control is KryptonCheckButton)  // dual state
            {
                ((KryptonCheckButton)control).Checked = (datasource != null && (bool)datasource);
            }
            else if (control is TimeSpanEditControl)
            {
                ((TimeSpanEditControl)control).Value = (datasource == null) ? TimeSpan.Zero : (TimeSpan)datasource;
            }
            else if (control is ColorUIControl)
            {
                // we're storing it as an int in the DateSource
                if (datasource is int)
                {
                    ((ColorUIControl)control).SelectedColor = Color.FromArgb((int)datasource);
                }
                else if (datasource is Color)
                {
                    ((ColorUIControl)control).SelectedColor = (Color)datasource;
                }
                else
                {
                    ((ColorUIControl)control).SelectedColor = Color.Empty;
                }
            }
            else if (control is DateTimePickerAdv)
            {
                DateTimePickerAdv dateTimePicker = control as DateTimePickerAdv;

                if (datasource != null)
                {
                    // Covers the date fields
                    if (datasource is DateTime)
                    {
                        DateTime dtVal = (DateTime)datasource;

                        // Dates are clamped to the picker's MinValue/MaxValue dates, because
                        // assigning an out-of-range value to the picker is not allowed.
                        if (dtVal < dateTimePicker.MinValue.Date)
                        {
                            dtVal = dateTimePicker.MinValue.Date;
                        }
                        else if (dtVal > dateTimePicker.MaxValue.Date)
                        {
                            dtVal = dateTimePicker.MaxValue.Date;
                        }

                        dateTimePicker.Value = dtVal;
                    }
                        // Covers the time fields which get stored as a TimeSpan here
                    else if (datasource is TimeSpan)
                    {
                        TimeSpan span = (TimeSpan)datasource;

                        // Time-only values are stored as TimeSpan. They are shown on today's date,
                        // and GetValueFromControl returns only TimeOfDay for non-date formats, so
                        // the date part never reaches the record.
                        dateTimePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, span.Hours, span.Minutes, span.Seconds, 0);
                    }
                }
            }
            else if (control is DateTimePicker)
            {
                DateTimePicker dtPicker = control as DateTimePicker;
                // Null becomes DateTime.MinValue, which the clamp below raises to the picker's
                // MinDate.
                DateTime dateTimeVal = DateTime.MinValue;
                if (datasource != null)
                {
                    dateTimeVal = (DateTime)datasource;
                }

                if (dateTimeVal < dtPicker.MinDate)
                {
                    dateTimeVal = dtPicker.MinDate;
                }
                else if (dateTimeVal > dtPicker.MaxDate)
                {
                    dateTimeVal = dtPicker.MaxDate;
                }

                dtPicker.Value = dateTimeVal;
            }
            else if(control is NumericUpDownCurrencyControl)
            {
                NumericUpDownCurrencyControl currencyControl = control as NumericUpDownCurrencyControl;
                currencyControl.CurrencyTextBox.DecimalValue = (datasource == null) ? 0.00M : Convert.ToDecimal(datasource);                
            }
            else if (control is NumericUpDownPercentControl)
            {
                NumericUpDownPercentControl percentControl = control as NumericUpDownPercentControl;
                percentControl.PercentTextBox.PercentValue = (datasource == null) ? 0.00D : Convert.ToDouble(datasource);
            }
            else if (control is Label)
            {
                Label lab = control as Label;
                lab.Text = (datasource == null) ? string.Empty : datasource.ToString();
            }
            else if (control is DataGridView)
            {
                DataGridView dgv = control as DataGridView;
                dgv.DataSource = datasource;
            }
            else if (control is EntityCollectionControl)
            {
                EntityCollectionControl ecc = control as EntityCollectionControl;
                if (datasource == null)
                {
                    // An entity collection control treats null as "no selection", represented by
                    // Guid.Empty.
                    datasource = Guid.Empty;
                }
                else
                {
                    if (datasource is string)
                    {
                        // A string holding a GUID selects that item. Any other string is
                        // free-entry dialable text, and it is also shown as the name when the
                        // display text is used as the value.
                        if (Helper.IsGuid(datasource.ToString()))
                        {
                            datasource = new Guid(datasource.ToString());
                        }
                        else
                        {
                            ecc.TextDialable.Text = datasource.ToString();
                            if (ecc.UseDisplayTextAsValue)
                            {
                                ecc.TextName.Text = datasource.ToString();
                            }
                        }
                    }
                }
                if (datasource is Guid)
                {
                    ecc.Value = (Guid)datasource;
                }
            }
            else if (control is RecordedAnnouncementCollectionControl)
            {         
                RecordedAnnouncementCollectionControl raCombo = control as RecordedAnnouncementCollectionControl;
                raCombo.Value = (datasource == null) ? Guid.Empty : (Guid)datasource;
            }
            else if (control is ListView)
            {
                if(datasource != null)
                {
                    // The stored value is a single comma-separated string, and each part becomes
                    // one list item.
                    string[] arrList = ((string)datasource).Split(new char[]{','});
                    ListView listView = control as ListView;
                    listView.Items.Clear();
                    
                    foreach(string data in arrList)
                    {
                        listView.Items.Add(data);
                    }
                }
            }
            else if(control is ListBox)
            {
                ListBox listBox = control as ListBox;
                // The list box is cleared even for null, so a missing list shows as empty rather
                // than keeping the old items.
                listBox.Items.Clear();
                if (datasource != null)
                {
                    foreach (string val in (List<string>)datasource)
                    {
                        listBox.Items.Add(val);
                    }
                }
            }
            else if (control is ActiveDirectorySelector)
            {
                ((ActiveDirectorySelector)control).Entries = ((List<string>)datasource).Select(aPath => new DirectoryEntry(aPath)).ToList();
            }
            else if(control is AudioCodecSelector)
            {
                ((AudioCodecSelector)control).DataSource = (List<AudioCodecs>)datasource;
            }
        }

        protected virtual void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            // Restarting the 500 ms timer collapses a burst of validation notices into one bar
            // update.
            mUpdateInformationBarTimer.Stop();
            mUpdateInformationBarTimer.Start();

            if (App.Options.DisplayLayout == DisplayLayout.Extended)
            {
                Tab tab = App.Tabs.FindTabForPage(this);
                if (tab != null)
                {
                    DataSplitLayoutPageBase splitPage = (tab.Page as DataSplitLayoutPageBase);
                    if (splitPage != null && splitPage.CategoryPage != null)
                    {
                        splitPage.CategoryPage.SetInformationGridUpdate(e.Rule);
                    }
                }
            }
        }

        protected virtual void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
        {
            if (mInformationBarShowSplashTimer != null)
            {
                mInformationBarShowSplashTimer.Stop();
            }
            if (mBrokenRulesSplashPanel == null || !mBrokenRulesSplashPanel.IsShowing())
            {
                InitializeBrokenRulesSplashPanel(true);
                // The modal version never auto-closes. A MaxValue interval together with
                // SuspendAutoCloseMode keeps it open until the user closes it.
                mBrokenRulesSplashPanel.TimerInterval = Int32.MaxValue;
                // MouseLeave is detached while the modal splash is open. Otherwise leaving the bar
                // to reach the popup would start the hide timer.
                informationBarControl.MouseLeave -= InformationBarControl_MouseLeave;
                //Show as modal by providing main window as parent
                mBrokenRulesSplashPanel.ShowDialogSplash(PointToScreen((Point)mBrokenRulesSplashPanel.Tag), App.ApplicationContext.MainForm);
                mBrokenRulesSplashPanel.SuspendAutoCloseMode();
                informationBarControl.MouseLeave += InformationBarControl_MouseLeave;
            }
        }

        protected virtual void informationBarControl_FixItClicked(object sender, EventArgs e)
        {
            if (DataSourceContainer != null && DataSourceContainer.DataSource != null)
            {
                // With a single record only that record is fixed. When several records are
                // selected in an entity collection, FixAll is used.
                if (DataSource != null && !(IsInMultiEditMode() && DataSourceContainer.DataSource is IEntityCollection))
                {
                    DataSource.Fix();
                }
                else if (DataSourceContainer.DataSource is IEntityCollection)
                {
                    (DataSourceContainer.DataSource as IEntityCollection).FixAll();
                }
            }
        }

        protected virtual void InformationBarControl_MouseHover(object sender, EventArgs e)
        {
            InitializeBrokenRulesSplashPanel(false);
            mInformationBarShowSplashTimer.Start();
        }

        protected virtual void BrokenRulesSplashPanel_SplashMouseEnter(object sender, EventArgs e)
        {
            // While the pointer is over the popup, both timers stop and auto-close is suspended.
            mInformationBarShowSplashTimer.Stop();
            mInformationBarHideSplashTimer.Stop();
            mBrokenRulesSplashPanel.SuspendAutoCloseMode();
        }

        protected virtual void BrokenRulesSplashPanel_SplashMouseLeave(object sender, EventArgs e)
        {
            mInformationBarShowSplashTimer.Stop();
            mBrokenRulesSplashPanel.HideSplash();
        }

        protected virtual void BrokenRulesDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the embedded dialog would dispose the shared instance, so the close is
            // cancelled and only the splash is hidden.
            e.Cancel = true;
            mBrokenRulesSplashPanel.HideSplash();
        }

        /// <summary>
        /// Once we've successfully saved the data, clean-up and remove the page recovery logic.
        /// </summary>
        /// <param name="sender">application object, that sent this "save completed" event.</param>
        /// <param name="e">Result of the save process.</param>
        protected virtual void App_SaveCompleted(object sender, SaveCompletedEventArgs e)
        {            
            // Page recovery state is removed after a save without errors, unless the pre-save
            // check reported both broken rules and errors.
            if (e.BeforeSaveResponse == null || (e.BeforeSaveResponse.HasBrokenRules == false || e.BeforeSaveResponse.HasErrors == false))
            {
                if (e.SaveResponse.HasErrors == false && DataSourceContainer != null)
                {
                    App.RemovePageStateInfo(DataSourceContainer.ID);
                }
            }
        }

        /// <summary>
        /// When the application validates before save, enforce the validation of the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void App_BeforeSaveValidating(object sender, BeforeSaveValidationEventArgs e)
        {
            if (mMultiEditTimer != null)
            {
                //Forcefully process the latest queued changes
                m_multiEditTimer_Elapsed(this, EventArgs.Empty as ElapsedEventArgs);
            }
        }

        private void Call_AppBeforeSave_IfRequired(object sender, BeforeSaveEventArgs e)
        {
            // Each save notice is acted on only when it is not a targeted save, or when its first
            // record is this page's record (compared by reference).
            if ((e.Cancel == false) && (e.BeforeSaveResponse.BusinessObjectContainer == null || ReferenceEquals(e.BeforeSaveResponse.BusinessObjectContainer.FirstEntity, DataSource)))
            {
                App_BeforeSave(sender, e);
            }
        }

        private void Call_AppAfterSave_IfRequired(object sender, AfterSaveEventArgs e)
        {
            if (e.BeforeSaveResponse.BusinessObjectContainer == null || ReferenceEquals(e.BeforeSaveResponse.BusinessObjectContainer.FirstEntity, DataSource))
            {
                App_AfterSave(sender, e);
            }
        }

        private void Call_AppSaveCompleted_IfRequired(object sender, SaveCompletedEventArgs e)
        {
            if (e.BeforeSaveResponse.BusinessObjectContainer == null ||ReferenceEquals(e.BeforeSaveResponse.BusinessObjectContainer.FirstEntity, DataSource))
            {
                App_SaveCompleted(sender, e);
            }
        }

        protected virtual void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
        }

        protected virtual void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            if (DataSource != null)
            {
                PageIsDirty = DataSource.IsDirty;

                //Since the entity saved, its not illegal any longer.  Run write permissions check to enable/disable controls.
                CanWriteControls();
            }
        }

        protected virtual void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected virtual void InformationBarControl_MouseLeave(object sender, EventArgs e)
        {
            //Delay hiding of broken rule status GUI so that user has time to move mouse before hiding.
            if (mInformationBarShowSplashTimer != null)
            {
                // Leaving the bar cancels a pending show and restarts the hide delay, so there is
                // time to move onto the popup.
                mInformationBarShowSplashTimer.Stop();
            }

            if (mInformationBarHideSplashTimer != null)
            {
                mInformationBarHideSplashTimer.Stop();
                mInformationBarHideSplashTimer.Start();
            }
        }

        protected virtual void BrokenRulesSplashPanel_SplashDisplayed(object sender, EventArgs e)
        {
            mBrokenRulesSplashPanel.SuspendAutoCloseMode();
        }

        protected virtual void clearHeader()
        {
            if (kryptonHeader != null)
            {
                kryptonHeader.Values.Heading = String.Empty;
                kryptonHeader.Values.Image = null;
                kryptonHeader.Values.Description = String.Empty;
            }
        }

        protected virtual void updateHeader()
        {
            updateHeader(true, String.Empty, String.Empty);
        }

        protected virtual void updateHeader(bool useNameProperty)
        {
            updateHeader(useNameProperty, String.Empty, String.Empty);
        }

        protected virtual void updateHeader(bool useNameProperty, string displayValue, string displayType)
        {

            updateHeader(useNameProperty, String.Empty, displayValue, displayType);
        }

        protected virtual void updateHeader(bool useNameProperty, string tabText, string displayValue, string displayType)
        {
            if (kryptonHeader != null)
            {
                if (mBusinessObjectContainer != null)
                {
                    // An explicit display value takes priority over the container name in the
                    // heading.
                    kryptonHeader.Values.Heading = (!String.IsNullOrEmpty(displayValue)) ? displayValue : mBusinessObjectContainer.Name;

                    kryptonHeader.Values.Image = Image;
                    if (DataSource == null)
                    {
                        kryptonHeader.Values.Description = String.Empty;
                    }
                    else if (App.GetCategoryForContainer(mBusinessObjectContainer) != null)
                    {
                        // An empty display type falls back to the category name as the
                        // description.
                        kryptonHeader.Values.Description = displayType == String.Empty ? App.GetCategoryForContainer(mBusinessObjectContainer).Name : displayType;
                    }
                    else
                    {
                        kryptonHeader.Values.Description = String.Empty;
                    }

                    // With several records selected, the heading lists every record name,
                    // separated by commas, inside the PropertiesFor format.
                    if (mBusinessObjectContainer.DataSource != null && mBusinessObjectContainer.DataSource.Count > 1)
                    {
                        StringBuilder headingSB = new StringBuilder();
                        for (int i = 0; i < mBusinessObjectContainer.DataSource.Count; i++)
                        {
                            headingSB.Append(GetDataSourceName((IEntity)mBusinessObjectContainer.DataSource[i]));
                            if (i + 1 < mBusinessObjectContainer.DataSource.Count)
                            {
                                headingSB.Append(", ");
                            }
                        }
                        kryptonHeader.Values.Heading = String.Format(Properties.Resources.PropertiesFor, headingSB);
                    }
                }
                else
                {
                    kryptonHeader.Values.Heading = String.Empty;
                    kryptonHeader.Values.Image = null;
                    kryptonHeader.Values.Description = String.Empty;
                }
            }
        }

        protected virtual string GetDataSourceName(IEntity iEntity)
        {
            return iEntity.Name;
        }

        protected void HandleControlChanged(Control control)
        {
            // All writes happen with binding suspended. Setting entity properties raises
            // DataSourceChanged, and without the suspension that would reload the very control
            // being edited.
            OperateUnderSuspendedBinding(
                new Action(() =>
                {
                    BindingInfo bInfo;
                    bool exists = mBoundControlsInfo.TryGetValue(control, out bInfo);

                    // The Before event is raised even when no binding is found, so subscribers
                    // always see a matching Before/After pair. OperateUnderSuspendedBinding raises
                    // the After event in its finally block.
                    OnBeforeHandleControlChanged(this, new HandleControlChangedEventArgs(bInfo));

                    if (control != null && exists && bInfo != null && DataSourceContainer != null && DataSourceContainer.DataSource != null && DataSourceContainer.DataSource.Count > 0)
                    {
                        object value = GetValueFromControl(control);

                        Type bindingType = DataSource.GetType();
                        PropertyInfo pInfo = bindingType.GetProperty(bInfo.PropertyName);
                        if (pInfo != null && pInfo.CanWrite)
                        {
                            // check to see how we have to cast the data for our specific data source here
                            if (pInfo.PropertyType == typeof(float) && value is decimal)
                            {
                                value = (float)(decimal)value;
                            }
                            else if (pInfo.PropertyType == typeof(double) && value is decimal)
                            {
                                value = (double)(decimal)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int16) && value is Int32)
                            {
                                value = (Int16)(Int32)value;
                            }
                            else if (pInfo.PropertyType == typeof(float) && value is double) // there is a Precision issue here with casting the double to a float???
                            {
                                value = (float)(double)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int16) && value is Int64)
                            {
                                value = (Int16)(Int64)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int32) && value is Int64)
                            {
                                value = (Int32)(Int64)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int32) && value is double)
                            {
                                value = (Int32)(double)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int32) && value is decimal)
                            {
                                value = (Int32)(decimal)value;
                            }
                            else if (pInfo.PropertyType == typeof(byte) && value is Int16)
                            {
                                value = (byte)(Int16)value;
                            }
                            else if (pInfo.PropertyType == typeof(byte) && value is Int32)
                            {
                                value = (byte)(Int32)value;
                            }
                            else if (pInfo.PropertyType == typeof(byte) && value is Int64)
                            {
                                value = (byte)(Int64)value;
                            }
                            else if (pInfo.PropertyType == typeof(float) && value is float) // there is a Precision issue here with casting the double to a float???
                            {
                                value = (byte)(float)value;
                            }
                            else if (pInfo.PropertyType == typeof(byte) && value is double) // there is a Precision issue here with casting the double to a float???
                            {
                                value = (byte)(double)value;
                            }
                            else if (pInfo.PropertyType == typeof(byte) && value is decimal)
                            {
                                value = (byte)(decimal)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int16) && value is Decimal)
                            {
                                value = (Int16)(decimal)value;
                            }
                            else if (pInfo.PropertyType == typeof(decimal) && value is Int32)
                            {
                                value = (decimal)(Int32)value;
                            }
                            else if (pInfo.PropertyType == typeof(decimal) && value is double)  // there is a Prec
                            {
                                value = (decimal)(double)value;
                            }
                            else if (pInfo.PropertyType == typeof(Guid) && value is string) // we need to cast guids from string values
                            {
                                string stringVal = (string)value;
                                // An empty string is written as Guid.Empty rather than given to
                                // the Guid constructor, which rejects empty input.
                                value = (String.IsNullOrEmpty(stringVal)) ? Guid.Empty : new Guid(stringVal);
                            }
                            else if (pInfo.PropertyType == typeof(string) && !(value is string)) // we need to cast guids from string values
                            {
                                // A null value becomes an empty string here, so a string property
                                // never receives null from a non-string control value.
                                if (value == null)
                                {
                                    value = String.Empty;
                                }
                                value = value.ToString();
                            }
                            else if (pInfo.PropertyType == typeof(DateTimeOffset) && value is DateTime)
                            {
                                // A DateTime is turned into a DateTimeOffset by the implicit
                                // conversion, which takes its offset from the DateTime's Kind.
                                value = (DateTimeOffset)(DateTime)value;
                            }
                            else if (pInfo.PropertyType == typeof(Int32) && value is bool)
                            {
                                // Boolean controls bound to an Int32 property store 1 for checked
                                // and 0 for unchecked.
                                value = (bool)value ? 1 : 0;
                            }

                            try
                            {
                                // At or below MultiEditThreshold (15) selected records, the value
                                // is written to each record on the UI thread. Above it, the writes
                                // go to a background worker behind a modal progress form. For
                                // example, 15 records are written inline, while 16 records show
                                // the progress dialog with a bar maximum of 16.
                                if (DataSourceContainer.DataSource.Count <= MultiEditThreshold)
                                {
                                    //set the same value in all the selected business entities.
                                    foreach (Object item in DataSourceContainer.DataSource)
                                    {
                                        pInfo.SetValue(item, value, null);
                                    }
                                }
                                else //offload to background worker thread.
                                {
                                    CategoryPageBase categoryPage = this.GetCategoryPage();
                                    if (categoryPage != null && categoryPage.GroupingFilteredList != null &&
                                        categoryPage.GroupingFilteredList.Grid != null)
                                    {
                                        categoryPage.GroupingFilteredList.Grid.BeginUpdate();
                                    }
                                    BackgroundWorker updateMultiEntity = new BackgroundWorker
                                    {
                                        WorkerSupportsCancellation = true,
                                    };

                                    updateMultiEntity.DoWork += handleControlChangedBackGroundWorker_DoWork;
                                    updateMultiEntity.RunWorkerCompleted += handleControlChangedBackGroundWorker_RunWorkerCompleted;

                                    using (
                                        mLoadingProgressForm =
                                        new LoadingProgressForm(LoadingProgressForm.Style.Message |
                                                                LoadingProgressForm.Style.Percentage, true, true)
                                        {
                                            LoadingStatusMessage = YourSiteExplorer.Properties.Resources.ApplyingChanges
                                        })
                                    {
                                        mLoadingProgressForm.ProgressBar.Maximum = DataSourceContainer.DataSource.Count;
                                        mLoadingProgressForm.ProgressBar.Step = 1;

                                        // The worker argument is a two-item list: index 0 is the
                                        // PropertyInfo and index 1 is the converted value. The
                                        // DoWork handler reads it in that order.
                                        List<object> entityDataAndValue = new List<object>() { pInfo, value};

                                        // The worker is started before ShowDialog blocks.
                                        // ShowDialog keeps the UI responsive until the completion
                                        // handler hides the form.
                                        updateMultiEntity.RunWorkerAsync(entityDataAndValue);
                                        if (DataSourceContainer.DataSource.Count > MultiEditThreshold)
                                        {
                                            mLoadingProgressForm.ShowDialog(App.ApplicationContext.MainForm);
                                        }
                                        if (mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs != null &&
                                            mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error != null)
                                        {
                                            MessageBox.Show(
                                                mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error.
                                                    Message);
                                        }
                                    }
                                }

                            }
                            finally
                            {
                                //dispose of the loading form.
                                mLoadingProgressForm = null;
                                CategoryPageBase categoryPage = this.GetCategoryPage();
                                if (categoryPage != null && categoryPage.GroupingFilteredList != null &&
                                    categoryPage.GroupingFilteredList.Grid != null)
                                {
                                    // This balances the grid BeginUpdate in the background branch.
                                    // The grid repaints once after all records are written, not
                                    // once per record.
                                    categoryPage.GroupingFilteredList.Grid.EndUpdate(true);
                                }
                            }
                        }
                        // The header shows the record name, so it is rebuilt only when the Name
                        // property changes.
                        if (bInfo.PropertyName.Equals("Name"))
                        {
                            updateHeader();
                        }

                        // Writing a value can change which properties are writable, so permissions
                        // are re-evaluated for every bound control.
                        CanWriteControls();
                    }
                }));
        }

        private void handleControlChangedBackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (mLoadingProgressForm != null)
            {
                mLoadingProgressForm.Hide();
                // The completion args are stored on the form before its dialog returns.
                // HandleControlChanged reads them afterwards to show any error message from the
                // worker.
                mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = e;
            }

            // The licence tracker's events were suspended when the worker started. They are
            // resumed here on completion, whether the worker finished, was cancelled or failed.
            LicenseTracker.Get().SuspendEvents = false;

            if (e.Result != null)
            {
                PropertyInfo pInfo = e.Result as PropertyInfo;
                if (pInfo != null)
                {
                    // A single synthetic Changed event replaces the per-record notifications that
                    // were suppressed during the background loop. It marks the page dirty and
                    // reloads controls bound to this property.
                    OnDataSourceChanged(this, new ContainerDataSourceChangedEventArgs(this, ItemChangeType.Changed, pInfo.Name));
                }
            }
        }

        private void handleControlChangedBackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BindingSuspended = true;
            LicenseTracker.Get().SuspendEvents = true;
            List<Object> entityDataAndValue = e.Argument as List<Object>;
            if (entityDataAndValue == null)
            {
                e.Cancel = true;
                return;
            }
            PropertyInfo pInfo = (PropertyInfo)entityDataAndValue[0];
            object value = entityDataAndValue[1];

            for (int af = 0; af < DataSourceContainer.DataSource.Count; af++)
            {
                // The page's own DataSourceChanged handler is detached around each write. This
                // stops every record raising a per-property reload of the controls from the worker
                // thread. The finally block re-attaches the handler even if the setter throws, so
                // it stays attached exactly once.
                DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;
                try
                {
                    pInfo.SetValue(DataSourceContainer.DataSource[af], value, null);
                    if (DataSourceContainer.DataSource.Count > MultiEditThreshold)
                    {
                        if (mLoadingProgressForm.IsHandleCreated)
                        {
                            // The progress bar is owned by the UI thread, so it is updated through
                            // Invoke. The value is af + 1 so that after the last record it equals
                            // the maximum (DataSource.Count).
                            mLoadingProgressForm.ProgressBar.Invoke(new MethodInvoker(() => { mLoadingProgressForm.ProgressBar.Value = af + 1; })); 
                        }
                    }
                }
                finally
                {
                    DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
                }
            

                if (DataSourceContainer.DataSource.Count > MultiEditThreshold)
                {
                    if (mLoadingProgressForm.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // The PropertyInfo is handed back as the result. The completion handler then raises
            // one Changed notification for this property instead of one per record.
            e.Result = pInfo;
        }

        private void App_SaveProfile(object sender, EventArgs e)
        {
            SaveState();
        }



        /// <summary>
        /// This raises the RefreshingTabs event.
        /// </summary>
        private void RaiseRefreshingTabs()
        {
            App.RefreshingTabs(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event that fires off when the timer has expired. In order to improve performance of our pages while
        /// users type into the text boxes, we wait before we update the entitie's value.
        /// This way users don't get the following chain of events happening every time they type a character:
        /// page change -> app change -> entity change -> container change
        /// This is a general purpose mechanism, but may need to be implemented for spin controls as well
        /// to keep them from being laggy too.
        /// </summary>
        /// <param name="sender">timer control that initated the event</param>
        /// <param name="e">elasped timer event object</param>
        private void m_multiEditTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // The timer is stopped first so it cannot fire again while the queue is drained.
            // ForceEntityUpdate and App_BeforeSaveValidating also call this handler directly.
            mMultiEditTimer.Stop();

            // The lock serialises draining, because this method can be entered from the timer and
            // directly from save validation.
            lock (mMultiEditTimerPadLock)
            {
                // Controls are applied in the order they first changed. The queue holds each
                // control only once (see ControlChanged), so a control edited several times is
                // written once with its latest value.
                while (mChangedControls.Any())
                {
                    HandleControlChanged(mChangedControls.Dequeue());
                }
            }
        }

        private void mUpdateInformationBarTimer_Elapsed(Object sender, EventArgs e)
        {
            mUpdateInformationBarTimer.Stop();

            //If there are broken rules show the one with the most value.
            if (DataSource != null && DataSource.PrioritizedBrokenRules != null && DataSource.PrioritizedBrokenRules.Any())
            {
                // The rules are applied in reverse priority order. Each call overwrites the bar,
                // so the highest-priority rule is the last one applied and is the one left
                // showing.
                DataSource.PrioritizedBrokenRules.OfType<BrokenRule>().Reverse().ToList().ForEach(UpdateInformationBar);
            }
            else
            {
                UpdateInformationBar((BrokenRule)null);
            }
        }

        /// <summary>
        /// Method that sets up various events that are unique to the specific type of control
        /// </summary>
        /// <param name="aControl">control that has just been added for monitoring</param>
        private void hookControlEvents(Control aControl)
        {
            // Hook up the additional needed events
            aControl.EnabledChanged += new EventHandler(ControlEnabledChanged);

            // Hook up the various types of events as needed. We don't use a switch
            // because there may be multiple blocks of code here for controls the same inherit from one class
            // like the TXT and Regular textboxes for example.
            if (!(aControl is UpDownBase) && aControl is TextBoxBase)
            {
                aControl.Enter += ControlEnter; // use with lost focus to disable entity change notification
                aControl.LostFocus += ControlLostFocus;
                aControl.TextChanged += ControlChanged;  // Handles inputint the normal typeables (TextBoxes, TXTBoxes, MaskedTextBoxes)
            }
            else if (aControl is CheckBox)
            {
                ((CheckBox)aControl).CheckedChanged += ControlChanged;  // Handle boolean value updates
            }
            else if (aControl is RadioButton)
            {
                ((RadioButton)aControl).CheckedChanged += ControlChanged;  // Handle boolean value updates
            }
            else if (aControl is RadioButtonAdv)
            {
                ((RadioButtonAdv)aControl).CheckChanged += ControlChanged;  // Handle boolean value updates
            }
            else if (aControl is UpDownBase)
            {
                ((NumericUpDown)aControl).ValueChanged += ControlNumericUpDownValueChanged;
            }
            else if (aControl is ComboBox)
            {
                ComboBox comboBox = (ComboBox)aControl;
                if (comboBox is CheckedComboBox)
                {
                    ((CheckedComboBox)comboBox).DropDownClosed += ControlChanged;
                }
                else
                {
                    comboBox.SelectedIndexChanged += ControlSelectedIndexChanged;
                    if (comboBox.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        // Editable drop-downs also report typed text, so free entry is queued like
                        // a selection.
                        comboBox.TextUpdate += ControlTextChanged;
                    }
                }
            }
            else if (aControl is KryptonCheckButton)
            {
                ((KryptonCheckButton)aControl).CheckedChanged += KryptonCheckBox_CheckedChanged;
            }
            else if (aControl is TimeSpanEditControl)
            {
                ((TimeSpanEditControl)aControl).ValueChanged += ControlNumericUpDownValueChanged;
            }
            else if (aControl is DateTimePickerAdv)
            {
                ((DateTimePickerAdv)aControl).ValueChanged += ControlNumericUpDownValueChanged;
            }
            else if (aControl is DateTimePicker)
            {
                ((DateTimePicker)aControl).ValueChanged += ControlChanged;
            }
            else if (aControl is ColorUIControl)
            {
                ((ColorUIControl)aControl).ColorSelected += ControlChanged;
            }
            else if (aControl is NumericUpDownCurrencyControl)
            {
                ((NumericUpDownCurrencyControl)aControl).DecimalValueChanged += ControlNumericUpDownCurrencyDecimalValueChanged;
            }
            else if (aControl is NumericUpDownPercentControl)
            {
                ((NumericUpDownPercentControl)aControl).DoubleValueChanged += ControlNumericUpDownPercentDoubleValueChanged;
            }
            // Add any other custom controls that we want to automatically link up special events to here...
            else if (aControl is EntityCollectionControl)
            {
                ((EntityCollectionControl)aControl).ValueChanged += ControlChanged;
            }
            else if (aControl is ActiveDirectorySelector)
            {
                ((ActiveDirectorySelector)aControl).EntriesChanged += ControlChanged;
            }
            else if(aControl is AudioCodecSelector)
            {
                ((AudioCodecSelector)aControl).PropertyChanged += AudioCodecSelector_PropertyChanged;
            }
        }

        protected virtual void AudioCodecSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!mBindingSuspended)
            {
                //General implementation of a Control changed, the AudioCodecSelector requires a bit more to work with
                //the multiEdit and implementation of this abstract class will attempt to use the AudioCodecSelector.DataSource
                //as a part of the GetValueFromControl.

                // Go ahead and call the code that does the actual work by passing in the right information...
                ControlChanged(sender, e);
            }
        }

        /// <summary>
        /// Initialize our UpdateEntity timer that gets used with the keyboard entered
        /// control event code.
        /// </summary>
        private void initializeMultiEditTimer()
        {
            // A new timer replaces the one from the constructor, with a 1-second single-shot
            // interval on the UI thread. It is attached in hookEvents, which LoadState calls after
            // this.
            mMultiEditTimer = new System.Timers.Timer
            {
                SynchronizingObject = this,  // Set this so the event fires on the main screen thread not worker thread which spit out exception b/c of cross-threading violations
                Interval = 1000,  // Wait 1 second
                AutoReset = false  // Don't let it reset, we'll manage this ourselves
            };
        }

        /// <summary>
        /// Initialize our UpdateEntity timer that gets used with the keyboard entered
        /// control event code.
        /// </summary>
        private void initializemUpdateInformationBarTimer()
        {
            // The information bar is refreshed 500 ms after the last validation notice.
            mUpdateInformationBarTimer = new System.Windows.Forms.Timer
            {
                Interval = 500
            };
        }

        /// <summary>
        /// Fired off after the mInformationBarShowSplashTimer has expired 
        /// without the user interacting in some way with the error dialog.
        /// </summary>
        /// <param name="sender">mInformationBarShowWndTimer</param>
        /// <param name="e">Empty event args</param>
        private void InformationBarHideSplashTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            mBrokenRulesSplashPanel.HideSplash();
        }

        /// <summary>
        /// Fired off when this timer has elapsed. This happens as the result of a 
        /// mouseover event happening first.
        /// </summary>
        /// <param name="sender">mInformationBarShowWndTimer</param>
        /// <param name="e">Empty event args</param>
        private void InformationBarShowSplashTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            mInformationBarShowSplashTimer.Stop();
            // The popup is shown without taking focus, so the user's typing is not interrupted.
            mBrokenRulesSplashPanel.ShowSplash(PointToScreen((Point)mBrokenRulesSplashPanel.Tag), null, false);  // show without taking focus..
        }

        private void CanWriteControls()
        {
            foreach (BindingInfo bInfo in mBoundControlsInfo.Values)
            {
                CanWriteControls(bInfo);
            }
        }

        private void CanWriteControls(BindingInfo bInfo)
        {
            // Having multiple entities selected invalidates the property being displayed so allow that to be editable.
            if (IsInMultiEditMode())
            {
                return;
            }
            // In multi-select mode writability is not checked here, because it depends on one
            // record. Otherwise the result also becomes the new original state, so a later
            // LoadState restores the permission-based state.
            bool writeable = DataSource.CanWriteProperty(bInfo.PropertyName);
            //If control is not a splitbutton, we remove this control's ability to set the enabled value from LoadState()
            if (!(bInfo.Control is CustomSplitButton))
            {
                //disabling controls from their binding info 
                // (controls like buttons that cannot be given a BindingInfo will disabled through their container)
                bInfo.Control.Enabled = bInfo.OriginalEnabledState = writeable;
                if (bInfo.Control.Parent is EntityCollectionControl)
                {
                    //Disable the Parent of this control as we have disabled the control and the description will be immutible with our current settings.
                    bInfo.Control.Parent.Enabled = writeable;
                }

                //Disable/Enable any buttons that we have marked as related to this data control.
                foreach (Control control in bInfo.RelatedControls)
                {
                    control.Enabled = bInfo.Control.Enabled;
                }
            }

            //We can now reference the SectionID and CategoryID for the Type to determin which controls we need to perform
            //custom control enabling/disabling.
            Section relatedSection = App.GetSectionForType(DataSourceContainer.GetDataSourceType());
            Guid relatedCategoryID = App.GetCategoryIDForType(DataSourceContainer.GetDataSourceType());

            //The control will have its enabled property set in loadState prior to being called.
            //We only need to change the Enabled property from the value calculated there.
            //Any controlling circumstance related to section controlled controls.
            // Only applies to LoadControlData(Control control/BindingInfo)
            // Presumes the observing entity / control has already been enabled.
            if (bInfo.Control.Enabled)
            {
                if (DataSourceContainer != null && DataSourceContainer.DataSource != null && DataSourceContainer.GetDataSourceType() != null
                    && relatedSection != null && (relatedSection.ID == App.EnterpriseSectionIdentifier))
                {                    
                    //Check to see if the enterprise hosted only has a nessecary enterprise license mode to enable/disable the control.                    
                    if (App.EnterpriseReadOnlyEnabled)
                    {
                        bInfo.Control.Enabled = false;
                    }
                }
                else if (DataSourceContainer != null && DataSourceContainer.DataSource != null && DataSourceContainer.GetDataSourceType() != null && relatedSection != null &&
                    (relatedSection.ID == App.DeviceSectionIdentifier || relatedSection.ID == App.CCSSectionIdentifier || relatedSection.ID==App.CallAccountingSectionIdentifier))
                {
                    //Check to see if an advanced supervisor license is being used
                    //if not read only at in wfm site for VWM and WFA, do not do anything, because we want to show regular view.
                    if (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.Advanced &&
                        (!App.VwmDeviceReadOnlyEnabled || !App.WfsNoAccessEnabled))
                    {
                        //For the case in which the VWM section he has read only access to the VWM device so we need to allow editing for WFA devices 
                        if (!App.VwmDeviceReadOnlyEnabled &&
                            EmployeeAdvancedSupervisorMapDeviceToControl.ContainsKey(
                                App.IntelligentQueueSectionIdentifier) &&
                            EmployeeAdvancedSupervisorMapDeviceToControl[App.IntelligentQueueSectionIdentifier]
                                .Contains(bInfo.Control))
                        {
                            bInfo.Control.Enabled = true;
                        }
                        //If at WFS site read only then we only disable controls for employee otherwise we modify the logic for enabling/disabling controls.
                        if (!App.WfsNoAccessEnabled && relatedCategoryID == App.EmployeeCategoryIdentifier)
                        {
                            bInfo.Control.Enabled = (EmployeeAdvancedSupervisorMapDeviceToControl.ContainsKey(App.EmployeeCategoryIdentifier) &&
                                                    EmployeeAdvancedSupervisorMapDeviceToControl[App.EmployeeCategoryIdentifier].Contains(bInfo.Control));
                        }
                    }
                    else
                    {
                        // Without the advanced licence, every control in the device map is
                        // disabled when devices are read-only.
                        if (App.DeviceReadOnlyEnabled &&
                            EmployeeAdvancedSupervisorMapDeviceToControl.Values.SelectMany(lControl => lControl)
                                                                        .ToList()
                                                                        .Contains(bInfo.Control))
                        {
                            //Disable the control if we want to view the control as read only
                            bInfo.Control.Enabled = false;
                        }

                    }
                }
                else if (DataSourceContainer != null && DataSourceContainer.DataSource != null && DataSourceContainer.GetDataSourceType() != null
                    && relatedSection != null && relatedSection.ID == App.IntelligentQueueSectionIdentifier)
                {
                    Type dataSourceType = DataSourceContainer.GetDataSourceType();
                    Category category = App.GetCategoryForType(dataSourceType);
                    if (category != null)
                    {
                        // Queue categories are matched to the call-flow, device or prompt
                        // read-only flag. A category appears in at most one of these checks
                        // because the branches are exclusive.
                        if (App.c_VwmDevicesControlledByPortCallflowFlag.Contains(category.ID))
                        {
                            if (App.VwmPortCallflowDeviceReadOnlyEnabled)
                            {
                                bInfo.Control.Enabled = false;
                            }
                        }
                        else if (App.c_VwmDevicesControlledByDeviceFlag.Contains(category.ID))
                        {
                            if (App.VwmDeviceReadOnlyEnabled)
                            {
                                bInfo.Control.Enabled = false;
                            }
                        }
                        else if (App.c_VwmDevicesControlledByPromptFlag.Contains(category.ID))
                        {
                            if (App.VwmPromptDeviceReadOnlyEnabled)
                            {
                                bInfo.Control.Enabled = false;
                            }
                        }
                    }
                }
            }
        }

        private void OnBeforeHandleControlChanged(object sender, HandleControlChangedEventArgs e)
        {
            // The binding being written is remembered until the After event, so
            // OnDataSourceChanged can skip reloading that control.
            mChangingBoundControl = e.Binding;
            jaltaRen.Common.EventsHelper.Fire(BeforeHandleControlChanged, sender, e);
        }

        private void OnAfterHandleControlChanged(object sender, HandleControlChangedEventArgs e)
        {
            mChangingBoundControl = null;
            jaltaRen.Common.EventsHelper.Fire(AfterHandleControlChanged, sender, e);
        }

        private void RaiseRefreshEvent()
        {
            if (Refreshed != null)
            {
                Refreshed(this, EventArgs.Empty);
            }
        }
        #endregion private events

        #region Form Designer Stuff
        private System.ComponentModel.IContainer components;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader;
        protected jaltaRen.Windows.Forms.Controls.InformationDisplayControl informationBarControl;
        protected System.Windows.Forms.Panel panelContentContainer;
        private YourSiteExplorer.Controls.TransparentPanel disabledPanel;
        protected System.Windows.Forms.Panel panelBaseHeader;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (!InDesignMode)
            {
                BeforeDispose();
            }
            // The base dispose runs only on the UI thread. A call from another thread runs only
            // the unhooking and cleanup.
            if (!this.InvokeRequired)
            {
                base.Dispose(disposing);
                if (!InDesignMode)
                {
                    AfterDispose();
                }
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPageBase));
            this.kryptonHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.panelContentContainer = new System.Windows.Forms.Panel();
            this.informationBarControl = new jaltaRen.Windows.Forms.Controls.InformationDisplayControl();
            this.panelBaseHeader = new System.Windows.Forms.Panel();
            this.disabledPanel = new YourSiteExplorer.Controls.TransparentPanel();
            this.panelBaseHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Name = "panelContentContainer";
            // 
            // informationBarControl
            // 
            this.informationBarControl.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.ErrorBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.HighlightBackColorError = System.Drawing.Color.Red;
            this.informationBarControl.HighlightBackColorInformation = System.Drawing.SystemColors.Highlight;
            this.informationBarControl.HighlightBackColorWarning = System.Drawing.Color.Yellow;
            this.informationBarControl.HighlightForeColorError = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightForeColorInformation = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightForeColorWarning = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightLinkLabelColor = System.Drawing.Color.Black;
            this.informationBarControl.Icon = null;
            this.informationBarControl.InformationBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.Name = "informationBarControl";
            this.informationBarControl.NormalBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.NormalForeColor = System.Drawing.SystemColors.ControlText;
            this.informationBarControl.NormalLinkLabelColor = System.Drawing.Color.Blue;
            this.informationBarControl.WarningBackColor = System.Drawing.Color.Yellow;
            this.informationBarControl.MessageLinkClicked += new System.EventHandler<jaltaRen.Windows.Forms.Controls.InformationBarMessageLinkClickedEventArgs>(this.InformationBarMessageLinkClicked);
            this.informationBarControl.FixItClicked += new System.EventHandler<System.EventArgs>(this.informationBarControl_FixItClicked);
            // 
            // panelBaseHeader
            // 
            this.panelBaseHeader.Controls.Add(this.kryptonHeader);
            this.panelBaseHeader.Controls.Add(this.informationBarControl);
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Name = "panelBaseHeader";
            // 
            // disabledPanel
            // 
            this.disabledPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.disabledPanel, "disabledPanel");
            this.disabledPanel.Name = "disabledPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.disabledPanel);
            this.Controls.Add(this.panelContentContainer);
            this.Controls.Add(this.panelBaseHeader);
            this.Name = "DataPageBase";
            this.panelBaseHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
