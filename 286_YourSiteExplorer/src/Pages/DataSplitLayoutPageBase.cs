/*
 * Hosts a two-pane page: a category grid page sits first in the split container's first panel, and
 * the second panel shows a property editor built for whatever rows are selected in that grid. Grid
 * selection changes restart a 100 ms one-shot timer; when it fires, the selection is read, sorted
 * into none, one or many items, and bound to a reused or newly created editor while a shared
 * loading panel in the second pane reports progress. Layout follows the application's
 * DisplayLayout option, which sets the splitter orientation, collapses the editor pane when
 * extended layout is unsupported and restores the persisted splitter position. LoadState creates
 * the configured timer and hooks grid, application and option events, so selection changes are
 * followed only after it runs. unhookEvents and the dispose path detach those events again.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using Syncfusion.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;
using ListView=System.Windows.Forms.ListView;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Pages.Queues;
using System.Drawing.Drawing2D;
using System.Timers;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using System.ServiceModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class DataSplitLayoutPageBase : DesignModeUserControl,IEntityPage
    {
        #region Fields (8)

        /// <summary>
        /// The editor in the second split pane. bindSelectionsToPropertyPage replaces it when the
        /// selection needs a different editor type and reuses it otherwise. It is null until a
        /// selection is bound here or a derived page sets it.
        /// </summary>
        protected DataPageBase m_propertyPage;

        /// <summary>
        /// Debounce timer for grid selection changes. The constructor's instance has default
        /// settings; LoadState replaces it with the 100 ms one-shot timer that raises Elapsed on
        /// this control.
        /// </summary>
        protected System.Timers.Timer m_selectionTimer;

        /// <summary>
        /// True when the last processed selection can be shown in the editor. It is set true for a
        /// single item and false for none. For several items it takes the result of the type check
        /// and then IsValidMultiSelectEditOperation. When it is false, processSelectedRecords
        /// leaves the loading panel in place.
        /// </summary>
        private bool m_isValidSelection;
        /// <summary>
        /// Set when an application tab refresh stopped a pending selection run, so OnAppRefreshed
        /// knows to restart the timer.
        /// </summary>
        private bool m_selectionPausedForRefresh;
        /// <summary>
        /// Backing field for DataSourceContainer. Setting it through the property also refreshes
        /// the header.
        /// </summary>
        private IBusinessObjectContainer m_container;
        private bool m_isClosing;
        /// <summary>
        /// One panel instance serves both as the progress display during loading and as the message
        /// panel for an invalid multi-selection. It is added to and removed from the second pane
        /// repeatedly and disposed in cleanupBeforeDispose.
        /// </summary>
        private LoadingStatusPanel mLoadingPanel;
        private System.ComponentModel.IContainer components;

        protected SplitContainerAdv splitContainer;
        protected ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader;
        protected jaltaRen.Windows.Forms.Controls.InformationDisplayControl informationBarControl;
        protected System.Windows.Forms.Panel panelContentContainer;
        #endregion Fields



        /// <summary>
        /// Backing value for VerticalSplitterDistanceFactor, starting at half.
        /// </summary>
        float m_verticalSplitterDistanceFactor = 0.5f;
        float m_horizontalSplitterDistanceFactor = 0.5f;


        #region Constructors (1)

        public DataSplitLayoutPageBase()
        {
            m_isValidSelection = false;
            InitializeComponent();

            // This timer has no interval, reset or synchronizing settings. LoadState stops,
            // disposes and replaces it before hooking the Elapsed handler.
            m_selectionTimer = new System.Timers.Timer();
            DoubleBuffered = true;

            // Subscribing the page to its own HotKeyHandler event means OnHotKey_Pressed fires the
            // event, which reaches HotKey_Pressed and so the property page.
            HotKeyHandler += HotKey_Pressed;

            // Created once here and reused for every selection load.
            mLoadingPanel = new LoadingStatusPanel();
        }

        #endregion Constructors

        #region Events (3)

        /// <summary>
        /// Raised by GroupingFilteredList_FilterBySelection with the same filter arguments, after
        /// the new where clause is stored on the category page and before that page refreshes.
        /// </summary>
        public event EventHandler<jaltaRen.CustomControls.Types.FilterEventArgs> BeforeFilterLoad;

        /// <summary>
        /// Forwards the category page's Refreshed event; OnLoad attaches the forwarding handler.
        /// </summary>
        public event EventHandler Refreshed;
        public event EventHandler HotKeyHandler;

        #endregion Events

        #region Properties (11)


        [Browsable(true), DefaultValue(0.5f), Description("The factor which to multiply by the form width (i.e 0.5 * form width puts the splitter half way)")]
        public float VerticalSplitterDistanceFactor
        {
            get { return m_verticalSplitterDistanceFactor; }
            set { m_verticalSplitterDistanceFactor = value; }
        }

        [Browsable(true), DefaultValue(0.5f), Description("The factor which to multiply by the form width (i.e 0.5 * form width puts the splitter half way)")]
        public float HorizontalSplitterDistanceFactor
        {
            get { return m_horizontalSplitterDistanceFactor; }
            set { m_horizontalSplitterDistanceFactor = value; }
        }

        /// <summary>
        /// A flag to indicate whether the page has Dirty data.
        /// </summary>
        [Browsable(false)]
        public virtual bool PageIsDirty
        {
            // Combines both child pages with OR. With the category page dirty and the property
            // page clean the result is true; with neither child present it is false.
            get
            {
                bool isDirty = false;

                if (PropertyPage != null)
                {
                    isDirty = PropertyPage.PageIsDirty;
                }

                if (CategoryPage != null)
                {
                    isDirty = isDirty || CategoryPage.PageIsDirty;
                }

                return isDirty;
            }
            // Pushes the same value to both child pages, so setting false clears the category
            // page's and the property page's flags together.
            set
            {
                if (CategoryPage != null)
                {
                    CategoryPage.PageIsDirty = value;
                }

                if (PropertyPage != null)
                {
                    PropertyPage.PageIsDirty = value;
                }
            }
        }


        /// <summary>
        /// Gets the property page.
        /// </summary>
        /// <value>The property page.</value>
        [Browsable(false)]
        public virtual DataPageBase PropertyPage
        {
            get { return m_propertyPage; }
        }


        /// <summary>
        /// Gets the category page.
        /// </summary>
        /// <value>The category page.</value>
        [Browsable(false)]
        public virtual CategoryPageBase CategoryPage
        {
            get
            {
                // The category page is whatever control sits at index 0 of the first split panel.
                // An empty panel, or a first control of another type, gives null, which is why
                // callers check for null before use.
                if (splitContainer.Panel1.Controls.Count > 0)
                {
                    return (splitContainer.Panel1.Controls[0]) as CategoryPageBase;
                }

                return null;
            }
        }


        /// <summary>
        /// The business object container which contains the category data
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IBusinessObjectContainer DataSourceContainer
        {
            get { return m_container; }
            set
            {
                // updateHeader reads m_container, so the field is assigned before the header
                // refresh runs.
                m_container = value;
                
                updateHeader();
            }
        }


        /// <summary>
        /// A flag to indicate whether the page is being shutdown.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsClosing
        {
            get { return m_isClosing; }
            set
            {
                // Stored first, then copied to both child pages. The property page's grid update
                // handlers check this flag and skip BeginUpdate and EndUpdate while closing.
                m_isClosing = value;

                if (CategoryPage != null)
                {
                    CategoryPage.IsClosing = m_isClosing;
                }

                if (m_propertyPage != null)
                {
                    m_propertyPage.IsClosing = m_isClosing;
                }
            }
        }


        /// <summary>
        /// A flag to indicate whether the page has been initialized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInitialized { get; set; }


        /// <summary>
        /// A flag to indicate whether the page has been loaded.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded { get; set; }


        /// <summary>
        /// The PageLayout supported by this page.
        /// </summary>
        public virtual DisplayLayout PageLayout
        {
            // Declares the supported layouts as flags. The base value lacks Extended, so
            // ChangeDisplayLayout falls back to Horizontal unless a derived page adds Extended.
            get { return DisplayLayout.Horizontal; }
        }

        [DefaultValue(true)]
        public bool HeaderVisible
        {
            // Proxies the header's visibility. initializeSplitterLayout sets this on the property
            // page to hide that page's header in supported extended layout.
            get { return kryptonHeader.Visible; }
            set { kryptonHeader.Visible = value; }
        }


        /// <summary>
        /// A flag to indicate whether binding should be suspended for a page.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BindingSuspended { get; set; }

        /// <summary>
        /// Reads through DataSourceContainer without a null check, so the container must be
        /// assigned before this is used.
        /// </summary>
        public IList DataSource { get { return DataSourceContainer.DataSource; } }

        #endregion Properties

        #region Methods (33)


        // Public Methods (23) 

        /// <summary>
        /// Resets the page to its initial state.
        /// </summary>
        public virtual void ResetState()
        {
            // Handlers are detached first, so grid and application events stop reaching this page
            // before the timer is stopped and disposed.
            unhookEvents();

            if (m_selectionTimer != null)
            {
                m_selectionTimer.Stop();
                m_selectionTimer.Dispose();
            }

            if (CategoryPage != null)
            {
                CategoryPage.ResetState();
            }

            if (m_propertyPage != null)
            {
                // The property page is hidden and reset but kept, so a later selection of the same
                // type can reuse it in bindSelectionsToPropertyPage.
                m_propertyPage.Visible = false;
                m_propertyPage.ResetState();
            }
        }

        /// <summary>
        /// Loads the persisted user's opton state.
        /// </summary>
        public virtual void LoadState()
        {
            BindingSuspended = true;

            // The persisted splitter position is applied only while the application is loading a
            // profile.
            if (App.ProfileLoading)
            {
                LoadProfileState();
            }

            // Unhooking before hooking keeps each handler subscribed once even when LoadState runs
            // again. The old timer's Elapsed handler is removed here before that timer is
            // disposed.
            unhookEvents();

            if (m_selectionTimer != null)
            {
                m_selectionTimer.Stop();
                m_selectionTimer.Dispose();
            }

            // The replacement timer must exist before hookEvents runs, because hookEvents attaches
            // Elapsed to whatever m_selectionTimer holds.
            initializeSelectionTimer();

            hookEvents();
        }

        /// <summary>
        /// Activates the page for the first time.
        /// </summary>
        public virtual void Activate()
        {
            if (CategoryPage != null)
            {
                // The category page is activated before it is made visible, which undoes the hide
                // done in PageLoad.
                CategoryPage.Activate();
                CategoryPage.Visible = true;
            }
        }

        /// <summary>
        /// Called before the page is shown.
        /// </summary>
        public virtual void PageLoad()
        {
            if (CategoryPage != null)
            {
                // Hidden before loading, so it stays out of sight until Activate shows it.
                CategoryPage.Visible = false;
                CategoryPage.PageLoad();
            }

            if (PropertyPage != null)
            {
                PropertyPage.PageLoad();
            }
        }

        /// <summary>
        /// Called when the page is first shown.
        /// </summary>
        public virtual void PageShown()
        {
            // Layout is applied from the current option before the child pages are told they are
            // shown, so they see the final orientation and columns.
            ChangeDisplayLayout();

            if (CategoryPage != null)
            {
                CategoryPage.PageShown();
            }

            if (PropertyPage != null)
            {
                PropertyPage.PageShown();
            }
        }


        /// <summary>
        /// Refresh the data page.
        /// </summary>
        public override void Refresh()
        {
            if (CategoryPage != null)
            {
                try
                {
                    // Sorting is cleared inside BeginUpdate and EndUpdate so the grid redraws
                    // once. The finally keeps EndUpdate paired with BeginUpdate if clearing
                    // throws.
                    CategoryPage.GroupingFilteredList.Grid.BeginUpdate();
                    CategoryPage.GroupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();
                }
                finally
                {
                    CategoryPage.GroupingFilteredList.Grid.EndUpdate(true);
                }

                if (PropertyPage != null)
                {
                    // The editor refreshes first; the category grid then reloads, and the
                    // selection is reprocessed from the refreshed rows.
                    PropertyPage.Refresh();
                }

                CategoryPage.Refresh();
                CategoryPage.SetGridToMode(App.Options.DisplayLayout);
                // Rebuilds the editor from the grid's current selection after the reload.
                processSelectedRecords();
            }

            // Runs even without a category page, clearing both child pages' dirty flags through
            // the PageIsDirty setter.
            PageIsDirty = false;
        }


        /// <summary>
        /// Event handler for a resize event for the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void DataSplitLayoutPageBase_Resize(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler for selections being changed.
        /// </summary>
        public virtual void CategoryPageGrid_SelectedRecordsChanged(Object sender, SelectedRecordsChangedEventArgs e)
        {
            // Restarts the debounce timer in two cases. The first is when an active container
            // exists, its ID differs from this page's container, and the grid allows
            // OptimizedSelectionChanged. The second is when the change is not a Clearing action or
            // carries a record. Example: a Clearing event with SelectedRecord null, while the
            // active container has this page's ID, does nothing. A burst of other changes leads to
            // one processing run about 100 ms after the last one.
            if((((App.ActiveBusinessObjectContainer != null) && ((DataSourceContainer.ID != App.ActiveBusinessObjectContainer.ID) && ((CategoryPage.GroupingFilteredList.Grid.AllowedOptimizations & Syncfusion.Grouping.EngineOptimizations.OptimizedSelectionChanged) == Syncfusion.Grouping.EngineOptimizations.OptimizedSelectionChanged))) || 
                ((e.Action != SelectedRecordsChangedType.Clearing) || (e.SelectedRecord != null))))
            {
                // Stop followed by Start restarts the countdown from zero, so an earlier change
                // cannot fire before the burst ends.
                m_selectionTimer.Stop();
                m_selectionTimer.Start();
            }
        }

        //Called from CategoryPage when ClickableCell are invoked 
        public virtual void CategoryPage_ForceSelectedRecordsChanged(object sender, System.EventArgs e)
        {
            // Runs the selection handler at once instead of waiting for the timer. The as-cast of
            // EventArgs.Empty to ElapsedEventArgs yields null; m_selectTimer_Elapsed does not read
            // its arguments.
            m_selectTimer_Elapsed(sender, EventArgs.Empty as System.Timers.ElapsedEventArgs);
        }

        public virtual void CategoryPage_OpeningEntityInNewWindow(object sender, OpeningEntityInNewWindowEventArgs e)
        {
            // Binding on the editor is suspended while the entity opens in another window and
            // resumed in CategoryPage_OpenedEntityInNewWindow.
            if(m_propertyPage != null)
            {
                m_propertyPage.BindingSuspended = true;
            }
        }


        public virtual void CategoryPage_OpenedEntityInNewWindow(object sender, OpenedEntityInNewWindowEventArgs e)
        {
            if (m_propertyPage != null)
            {
                // After binding resumes, group and queue editors reload their membership controls;
                // other editor types only resume binding.
                m_propertyPage.BindingSuspended = false;

                if (m_propertyPage is DataGroupPageBase)
                {
                    ((DataGroupPageBase)m_propertyPage).RefreshMembershipControl();
                }
                else if (m_propertyPage is QueuePageBase)
                {
                    ((QueuePageBase)m_propertyPage).RefreshMembershipControl();
                }
            }   
        }

        public void OnHotKey_Pressed(Object sender, KeyEventArgs e)
        {
            // Fires HotKeyHandler, which the constructor wired to HotKey_Pressed, so the key
            // reaches the property page through this event.
            EventsHelper.Fire(HotKeyHandler, sender, e);
        }

        public virtual void HotKey_Pressed(Object sender, EventArgs e)
        {
            // Nothing happens until a property page exists.
            if (m_propertyPage != null)
            {
                m_propertyPage.OnHotKey_Pressed(sender, e);
            }
        }  
        #endregion Methods

        #region Methods (8)

        // Protected Methods (8) 

        protected virtual void ChangeDisplayLayout()
        {
            // Uses the application's current DisplayLayout option.
            ChangeDisplayLayout(App.Options.DisplayLayout);
        }

        /// <summary>
        /// Changes the Layout of the option page to horizontal or vertical depending on the SplitDisplayMode selected.
        /// </summary>
        /// <param name="layout">SplitDisplayMode chosen(vertical or horizontal).</param>
        protected virtual void ChangeDisplayLayout(DisplayLayout layout)
        {
            // Layout names and splitter orientations are crossed: Horizontal layout sets
            // Orientation.Vertical, Vertical layout sets Orientation.Horizontal, and unknown
            // values also get Orientation.Horizontal.
            switch (layout)
            {
                case DisplayLayout.Horizontal:
                    {
                        splitContainer.Orientation = Orientation.Vertical;
                        break;
                    }
                case DisplayLayout.Vertical:
                    {
                        splitContainer.Orientation = Orientation.Horizontal;
                        break;
                    }
                // When the page supports Extended, this case leaves the orientation unchanged;
                // initializeSplitterLayout may then switch Horizontal to Vertical.
                case DisplayLayout.Extended:
                    {
                        //default to horizontal if extended is not supported
                        if ((PageLayout & DisplayLayout.Extended) == DisplayLayout.Undefined)
                        {
                            // An unsupported Extended layout reruns the whole method as Horizontal
                            // and returns, so the remaining steps run once, with Horizontal.
                            // Derived pages that add Extended to PageLayout skip this fallback.
                            ChangeDisplayLayout(DisplayLayout.Horizontal);
                            return;
                        }
                        break;
                    }
                default:
                    {
                        splitContainer.Orientation = Orientation.Horizontal;
                        break;
                    }
            }

            if (CategoryPage != null)
            {
                CategoryPage.SetGridToMode(layout);

                CategoryPage.DisplayColumns(layout);

                // This checks the application option rather than the layout argument. In the
                // Horizontal fallback for an unsupported Extended option, quick setup is therefore
                // still hidden.
                if (App.Options.DisplayLayout == DisplayLayout.Extended)
                {
                    CategoryPage.GroupingFilteredList.ShowQuickSetup = false;
                }
                else
                {
                    // Quick setup is switched on only when the list supports it. When it is
                    // unsupported, ShowQuickSetup keeps its previous value.
                    if (CategoryPage.GroupingFilteredList.IsSupportedQuickSetUp)
                    {
                        CategoryPage.GroupingFilteredList.ShowQuickSetup = CategoryPage.GroupingFilteredList.IsSupportedQuickSetUp;
                    }
                }
            }

            // Group editors also reselect their columns, using the category of their own
            // container.
            if (PropertyPage != null && PropertyPage is DataGroupPageBase)
            {
                (PropertyPage as DataGroupPageBase).DisplayColumns(App.GetCategoryForContainer(PropertyPage.DataSourceContainer).ID);
            }

            // Splitter layout runs before the distance, so collapse state, splitter width and
            // orientation are settled before the persisted position is applied.
            initializeSplitterLayout(layout);
            initializeSplitterDistance(layout);
        }

        /// <summary>
        /// Sets the splitters distance from the persisted layout.
        /// </summary> 
        protected virtual void initializeSplitterDistance(DisplayLayout layout)
        {
            // Without a data source container there is no category to look up, so the splitter
            // stays where it is.
            if (DataSourceContainer != null)
            {
                CategoryView categoryView = App.Options.GetCategoryView(App.GetCategoryForContainer(DataSourceContainer).ID);

                if (categoryView != null)
                {
                    // A view saved for this exact layout wins and a view saved for All is the
                    // fallback. With neither, the distance is left unchanged.
                    PageView view = categoryView.PageViews.Find(vw => { return (vw.DisplayLayout == layout); });
                    if (view == null)
                    {
                        view = categoryView.PageViews.Find(vw => { return (vw.DisplayLayout == DisplayLayout.All); });
                    }
                    
                    if (view != null)
                    {
                        splitContainer.SplitterDistance = view.SplitterPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the splitters layout.
        /// </summary>
        protected virtual void initializeSplitterLayout(DisplayLayout layout)
        {
            // Captured before the collapse state changes, to detect a switch to Extended from a
            // collapsed editor pane.
            bool previousWasCollapsed = splitContainer.Panel2Collapsed;
            // Extended support is judged by the property page's flags, not this page's, and is
            // false while no editor exists.
            bool extendedIsSupported = ((PropertyPage != null) && ((PropertyPage.PageLayout & DisplayLayout.Extended) == DisplayLayout.Extended));

            // The editor pane collapses only in Extended layout when the editor does not support
            // that layout.
            splitContainer.Panel2Collapsed = PropertyPageCollapsed(layout);

            if (!splitContainer.Panel2Collapsed)
            {
                splitContainer.Panel1MinSize = 0;
            }

            // A collapsed editor pane gets a 1-pixel splitter; an open one gets a 7-pixel
            // splitter.
            splitContainer.SplitterWidth = (splitContainer.Panel2Collapsed ? 1 : 7);
            if (splitContainer.Panel2Collapsed)
            {
				if (splitContainer.Orientation == Orientation.Horizontal)
				{
					// With the second pane collapsed, the first pane's minimum fills the
					// container. Example: an 800-pixel-wide container with a 1-pixel splitter gets
					// Panel1MinSize 799. Horizontal orientation uses the width; any other
					// orientation uses the height.
					splitContainer.Panel1MinSize = splitContainer.Size.Width - splitContainer.SplitterWidth;
				}
				else
				{
					splitContainer.Panel1MinSize = splitContainer.Size.Height - splitContainer.SplitterWidth;
				}
            }

            // Extended layout with a supporting editor switches a Horizontal splitter to Vertical;
            // an existing Vertical orientation is kept.
            if ((layout == DisplayLayout.Extended) 
                  && extendedIsSupported 
                  && (splitContainer.Orientation == Orientation.Horizontal))
            {
                splitContainer.Orientation = Orientation.Vertical;
            }

            if (PropertyPage != null)
            {
                // The editor hides its header in supported Extended layout and shows it in every
                // other case.
                if ((layout == DisplayLayout.Extended) && extendedIsSupported)
                {
                    PropertyPage.HeaderVisible = false;
                }
                else
                {
                    PropertyPage.HeaderVisible = true;
                }
            }

            // When Extended reopens a previously collapsed pane, the persisted splitter position
            // is applied again so the reopened pane takes its saved size.
            if ((layout == DisplayLayout.Extended) && previousWasCollapsed)
            {
                initializeSplitterDistance(layout);
            }
        }

        /// <summary>
        /// Determines if the Property Page is to be collapsed
        /// </summary>
        /// <param name="layout"></param>
        /// <returns></returns>
        protected virtual bool PropertyPageCollapsed(DisplayLayout layout)
        {
            // True only for Extended layout when there is no editor or the editor's PageLayout
            // lacks the Extended flag. Every other layout keeps the pane open.
            return ((layout == DisplayLayout.Extended)
                    && (PropertyPage == null || ((PropertyPage.PageLayout & DisplayLayout.Extended) != DisplayLayout.Extended)));
        }

        protected void processSelectedRecords()
        {
            // remove any status panel we may have already anywhere it may possibly be
            splitContainer.Panel2.Controls.Remove(mLoadingPanel);

            // setup the loading status panel so that it looks correct the second time it is shown up by stepping on itself
            mLoadingPanel.StatusLabel.Font = new System.Drawing.Font(mLoadingPanel.StatusLabel.Font, FontStyle.Regular);
            // Font, colour and progress bar are reset to the normal loading look, because
            // showInvalidSelectionPropertyPage leaves the shared panel bold, black and without its
            // progress bar.
            mLoadingPanel.StatusLabel.ForeColor = SystemColors.AppWorkspace;
            mLoadingPanel.StatusText = YourSiteExplorer.Properties.Resources.Loading;
            mLoadingPanel.ProgressBar.Visible = true;
            mLoadingPanel.ProgressBar.Style = ProgressBarStyle.Continuous;

            // add the loading status panel now to the container
            mLoadingPanel.Dock = DockStyle.None;
            // Dock is reset through None before Fill, so fill docking is applied afresh for this
            // showing.
            mLoadingPanel.Dock = DockStyle.Fill;
            mLoadingPanel.Visible = true;
            mLoadingPanel.Invalidate(true);
            splitContainer.Panel2.Controls.Add(mLoadingPanel);
            mLoadingPanel.BringToFront();
            splitContainer.Panel2.Invalidate(true);
            // Update paints the pane synchronously, so the loading panel appears before the
            // selection work that follows occupies the UI thread.
            splitContainer.Panel2.Update();

            if (CategoryPage != null)
            {
                try
                {
                    // The flag is raised around the processing and cleared in the finally even
                    // when binding throws.
                    CategoryPage.IsProcessingSelectedRecords = true;
                    List<object> selectedItems = CategoryPage.GroupingFilteredList.GetAllSelectedItems();
                    
                    processSelectedRecords(selectedItems);

                    // The notification lists every selected item cast to IEntity; items that are
                    // not entities become null entries.
                    ContextSensitiveInfoEventArgs contextSensitiveArgs
                           = new ContextSensitiveInfoEventArgs(from entity in selectedItems
                                                               select entity as IEntity,
                                                               Actions.SelectionChanged);

                    // Fire off the context sensitive event that the selections have changed
                    // this event will be handled by the UI Editor
                    App.NotifyContextSensitiveInfoChanged(this, contextSensitiveArgs);
                }
                finally
                {
                    CategoryPage.IsProcessingSelectedRecords = false;

                    // On a valid selection the loading panel is removed. On an invalid one it
                    // stays: either it was already removed for an empty selection, or it now shows
                    // the invalid-selection message.
                    if (m_isValidSelection)
                    {
                        splitContainer.Panel2.Controls.Remove(mLoadingPanel);
                    }
                }
            }
        }

        protected virtual void processSelectedRecords(List<Object> selectedObjects)
        {
            // Empty selection: the loading panel goes and the editor is reset and hidden.
            if (selectedObjects.Count == 0)
            {
                m_isValidSelection = false;

                splitContainer.Panel2.Controls.Remove(mLoadingPanel);
                showBlankPropertyPage();
            }
            else if (selectedObjects.Count == 1)
            {
                // A single item counts as valid whatever its type.
                m_isValidSelection = true;

                showBlankPropertyPage();
                Type selectionType = selectedObjects[0].GetType();

                // The item's ID is looked up among the business object containers. Without a
                // category page, the item is bound to the editor even when it matches a container.
                BusinessObjectContainer selectedObjectContainer = (App.BusinessObjectContainers.FindByID(((IEntity)selectedObjects[0]).ID)) as BusinessObjectContainer;

                // Selected Object Only has a Pointer to Undelying Data Object
                // Go Ahead and Open the Related Entity in a new Window
                if ((selectedObjectContainer != null) && (CategoryPage != null))
                {
                    CategoryPage.OpenEntityInNewWindow();
                }
                else
                {
                    // selected entity object has a full object so bind it to the property page
                    bindSelectionsToPropertyPage(selectionType, selectedObjects);
                }

                if (CategoryPage != null)
                {
                    // Focus returns to the grid after the item is opened or bound.
                    CategoryPage.GroupingFilteredList.Focus();
                }
            }
            else
            {
                // Two or more items start as invalid until the type check below sets the flag.
                m_isValidSelection = false;

                showBlankPropertyPage();
                List<object> datasourceEntities = new List<object>();
                Type selectionType = selectedObjects[0].GetType();
                mLoadingPanel.StatusText = YourSiteExplorer.Properties.Resources.LoadingProperties;
                // Progress here counts one step per item checked, up to the number of selected
                // items.
                mLoadingPanel.ProgressBar.Value = 1;
                mLoadingPanel.ProgressBar.Maximum = selectedObjects.Count;
                mLoadingPanel.Invalidate(true);
                mLoadingPanel.Update();

                foreach (Object obj in selectedObjects)
                {
                    // Every item must share the first item's runtime type. Example: items of types
                    // A, A, A leave the flag true; A, A, B end the loop at the third item with the
                    // flag false.
                    m_isValidSelection = (obj.GetType() == selectionType);
                    if (!m_isValidSelection) break;

                    IEntity entity = (IEntity)obj;
                    // Each item is replaced by the data source entity found for its ID, or kept as
                    // it is when none is found.
                    IEntity dataSourceEntity = App.BusinessObjectContainers.FindContainerDataSourceByID(entity.ID) as IEntity;
                    datasourceEntities.Add((dataSourceEntity ?? obj));
                    incrementLoadingPanelProgress(1);
                }

                mLoadingPanel.Invalidate(true);
                mLoadingPanel.Update();

                // The base IsValidMultiSelectEditOperation returns the loop's result, so by
                // default a same-type selection is editable. Derived pages can narrow this.
                m_isValidSelection = IsValidMultiSelectEditOperation(selectedObjects);

                
                
                if ((selectedObjects.Count < 2) || m_isValidSelection)
                {
                    // The bind is timed through DebugStopWatch, labelled with the current editor's
                    // type, or an empty name when there is no editor.
                    using (DebugStopWatch stopWatch = new DebugStopWatch(string.Format("bindSelectionsToPropertyPage for {0}", m_propertyPage == null ? string.Empty : m_propertyPage.GetType().ToString())))
                    {
                        Type selectionTypeToUse = selectedObjects[0].GetType();
                        bindSelectionsToPropertyPage(selectionTypeToUse, datasourceEntities);
                    }
                        

                    
                }
                else if (!m_isValidSelection)
                {
                    // A mixed or rejected multi-selection shows the message panel instead of an
                    // editor.
                    showInvalidSelectionPropertyPage();
                }
            }
        }

        protected virtual void bindSelectionsToPropertyPage(Type selectionType, List<Object> selectedObjects)
        {
            // Application-wide loading progress is shown here and hidden again in the finally
            // below.
            App.ShowLoadingProgress(null, new ShowLoadingProgressEventArgs());

            mLoadingPanel.StatusText = YourSiteExplorer.Properties.Resources.Loading;
            mLoadingPanel.ProgressBar.Value = 0;
            mLoadingPanel.ProgressBar.Maximum = 100;
            mLoadingPanel.ProgressBar.Invalidate(true);
            // Progress steps: 30 here, 10 if a new container is built, then 10 after each of six
            // later steps, reaching 90 or 100. The finally sets the bar to 100 either way.
            incrementLoadingPanelProgress(30);

            Type uiEditorType = getUIEditorTypeFor(selectionType);

            // A new editor is needed when none exists or when the editor type for the selection
            // differs from the current editor's type.
            bool createEditor = ((m_propertyPage == null) || (uiEditorType != m_propertyPage.GetType()));
            
            if (createEditor && m_propertyPage != null) // make sure to dispose of this if it exists
            {
                // The old editor's handlers are detached before it leaves the pane and is
                // disposed, so its container stops calling into this page.
                unhookPropertyPageEvents();
                splitContainer.Panel2.Controls.Remove(m_propertyPage);

                 m_propertyPage.Dispose();
                 m_propertyPage = null;
            }


            // Create Container. Needs to be either a Collection or One Entity.
            BusinessObjectContainer selectedContainer = (App.BusinessObjectContainers.FindByID(((IEntity)selectedObjects[0]).ID)) as BusinessObjectContainer;

            // A lone item that maps to an existing container reuses that container. Several items,
            // or an item without a container, are wrapped in a new BusinessObjectContainer.
            if ((selectedContainer == null) || (selectedObjects.Count > 1))
            {
                selectedContainer = new BusinessObjectContainer(selectedObjects);
                incrementLoadingPanelProgress(10);
            }

            try
            {
                splitContainer.Panel2.Invalidate(true);
                splitContainer.Panel2.Update();

                if (createEditor)
                {
                    DataPageBase propertyPage  = (DataPageBase)createUIEditorFor(selectionType);
                    // Kept hidden while it is configured and loaded; it is shown after Activate,
                    // or in the finally if loading fails.
                    propertyPage.Visible = false;

                    m_propertyPage = propertyPage;
                    initializePropertyPageComponents();

                    splitContainer.Panel2.Controls.Add(m_propertyPage);
                    // Sent to the back so the loading panel stays on top while loading.
                    m_propertyPage.SendToBack();

                    m_propertyPage.DataSourceContainer = selectedContainer;

                    hookPropertyPageEvents();    // keep this after the DataSourceContainer has been set
                    initializePropertyPageComponents(); // the containers layout settings seem to require doing this twice
                }
                else
                {
                    m_propertyPage.DataSourceContainer = selectedContainer;
                }
				incrementLoadingPanelProgress(10);

                // The editor goes through the same sequence this page exposes: LoadState,
                // PageLoad, PageShown, then Activate.
                m_propertyPage.LoadState();
                incrementLoadingPanelProgress(10);

                m_propertyPage.PageLoad();
                incrementLoadingPanelProgress(10);

                m_propertyPage.PageShown();
                incrementLoadingPanelProgress(10);

                m_propertyPage.Activate();
                incrementLoadingPanelProgress(10);

                if (!m_propertyPage.Visible)
                {
                    m_propertyPage.Visible = true;
                }

                // Splitter layout is redone now, because the collapse state and header visibility
                // depend on the new editor's PageLayout.
                initializeSplitterLayout(App.Options.DisplayLayout);
                incrementLoadingPanelProgress(10);
            }
            finally
            {
                // The editor is shown even when loading threw.
                if ((m_propertyPage != null) && !m_propertyPage.Visible)
                {
                    m_propertyPage.Visible = true;
                }

                // complete the load.
                mLoadingPanel.ProgressBar.Value = 100;
                mLoadingPanel.Invalidate(true);
                mLoadingPanel.Update();
                App.HideLoadingProgress(null, new HideLoadingProgressEventArgs());
            }
        }

        /// <summary>
        /// Derived pages can override this to build a different editor. The caller casts the result
        /// to DataPageBase.
        /// </summary>
        protected virtual Control createUIEditorFor(Type selectionType)
        {
            return App.CreateDefaultUIEditorFor(selectionType);
        }

        /// <summary>
        /// Must agree with createUIEditorFor, because its result is compared with the current
        /// editor's type to decide whether the editor is reused.
        /// </summary>
        protected virtual Type getUIEditorTypeFor(Type selectionType)
        {
            return App.GetDefaultUIEditorTypeFor(selectionType);
        }

        protected virtual void showBlankPropertyPage()
        {
            if (m_propertyPage != null)
            {
                // The editor object is kept for reuse; only its state and container are cleared.
                m_propertyPage.ResetState();

                if (m_propertyPage.DataSourceContainer != null)
                {
                    // The container is disposed with the editor passed in, then detached from the
                    // editor.
                    m_propertyPage.DataSourceContainer.Dispose(m_propertyPage);
                }

                m_propertyPage.DataSourceContainer = null;
                m_propertyPage.Visible = false;
            }
        }

        protected virtual void showInvalidSelectionPropertyPage()
        {
            // Reuses the loading panel as a message panel: it is removed, restyled with a bold
            // black message and no progress bar, then put back on top.
            splitContainer.Panel2.Controls.Remove(mLoadingPanel);

            mLoadingPanel.ProgressBar.Style = ProgressBarStyle.Continuous;
            mLoadingPanel.Dock = DockStyle.None;
            mLoadingPanel.Dock = DockStyle.Fill;
            mLoadingPanel.ProgressBar.Visible = false;

            mLoadingPanel.StatusLabel.Font = new System.Drawing.Font(mLoadingPanel.StatusLabel.Font, FontStyle.Bold);
            mLoadingPanel.StatusLabel.ForeColor = Color.Black;
            mLoadingPanel.Visible = true;
            mLoadingPanel.StatusText = YourSiteExplorer.Properties.Resources.ErrorInvalidMultiSelectOperation;

            splitContainer.Panel2.Controls.Add(mLoadingPanel);
            mLoadingPanel.BringToFront();
            splitContainer.Panel2.Invalidate(true);
            splitContainer.Panel2.Update();
        }

        protected virtual void initializePropertyPageComponents()
        {
            // Mirrors the styling this page's designer applies to itself and fills the pane.
            // bindSelectionsToPropertyPage calls this twice for a new editor.
            m_propertyPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            m_propertyPage.BackColor = Color.White;
            m_propertyPage.BorderStyle = BorderStyle.FixedSingle;
            m_propertyPage.GradientEndColor = SystemColors.ControlLight;
            m_propertyPage.GradientStartColor = Color.White;
            m_propertyPage.MinimumSize = new Size(2, 2);
            m_propertyPage.Name = "m_propertyPage";
            m_propertyPage.Dock = DockStyle.Fill;
        }


        /// <summary>
        /// Empty hook for derived pages. hookPropertyPageEvents attaches it only in Extended
        /// layout.
        /// </summary>
        protected virtual void propertyPage_EntityContainer_DataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
        }

        protected virtual bool IsValidMultiSelectEditOperation(List<object> selectedObjects)
        {
            // The base check accepts whatever result the type loop left in m_isValidSelection.
            return m_isValidSelection;
        }

        protected virtual void togglePropertyPage(DataPageBase propertyPage, DataPageBase quickSetupPage, bool isQuickSetupModeActive)
        {
            // The quick setup page is shown and raised when quick setup is active, and hidden and
            // lowered otherwise.
            quickSetupPage.Visible = isQuickSetupModeActive;

            if (isQuickSetupModeActive)
            {
                if (propertyPage != null)
                {
                    propertyPage.SendToBack();
                }
                quickSetupPage.BringToFront();
            }
            else
            {
                quickSetupPage.SendToBack();
                if (propertyPage != null)
                {
                    propertyPage.BringToFront();
                }
            }

            // With no selected rows, the property page is visible only while quick setup is
            // active; with a selection, it is visible only while quick setup is not.
            if (CategoryPage != null && CategoryPage.GroupingFilteredList.GetAllSelectedItems().Count == 0)
            {
                if (propertyPage != null)
                {
                    propertyPage.Visible = isQuickSetupModeActive;
                }
            }
            else
            {
                if (propertyPage != null)
                {
                    propertyPage.Visible = !isQuickSetupModeActive;
                }
            }


        }

        protected virtual void handleSelectionTimerElapsed()
        {
            // No exception from processing leaves this method. Communication failures from WCF
            // endpoints, sockets and the CSLA data portal get a communication error box with the
            // exception message appended. Anything else is logged and shown through the standard
            // error task dialog.
            try
            {
                processSelectedRecords();
            }
            catch (EndpointNotFoundException ex)
            {
                Logger.Log(Level.Error, "handleSelectionTimerElapsed. {0}", ex);
                System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.ErrorCommunication + Environment.NewLine + ex.Message,
                                                     YourSiteExplorer.Properties.Resources.ErrorMessageTitle,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                Logger.Log(Level.Error, "handleSelectionTimerElapsed {0}", ex);
                System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.ErrorCommunication + Environment.NewLine + ex.Message,
                                    YourSiteExplorer.Properties.Resources.ErrorMessageTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

            }
            catch (Csla.DataPortalException ex)
            {
                Logger.Log(Level.Error, "handleSelectionTimerElapsed {0}", ex);
                System.Windows.Forms.MessageBox.Show(YourSiteExplorer.Properties.Resources.ErrorCommunication + Environment.NewLine + ex.Message,
                                                     YourSiteExplorer.Properties.Resources.ErrorMessageTitle,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "handleSelectionTimerElapsed {0}", ex);

                TaskDialog.ShowStandardErrorDialog(ex,
                                                    YourSiteExplorer.Properties.Resources.ErrorMessageTitle,
                                                    false,
                                                    null,
                                                    YourSiteExplorer.Properties.Resources.ErrorUnknown,
                                                    string.Empty,
                                                    true,
                                                    true);
            }
        }

        protected virtual void updateHeader()
        {
            if (kryptonHeader != null)
            {
                // The heading shows the container's name, and an image appears only for Category
                // containers. Without a container, heading, image and description are cleared; the
                // description is not changed when a container is set.
                if(m_container != null)
                {
                    kryptonHeader.Values.Heading = m_container.Name;
                    kryptonHeader.Values.Image = (m_container is Category ? (m_container as Category).Image : null);
                }
                else
                {
                    kryptonHeader.Values.Heading = String.Empty;
                    kryptonHeader.Values.Image = null;
                    kryptonHeader.Values.Description = String.Empty;
                }
            }
        }

        protected override void OnLoad(EventArgs aEventArgs)
        {
            base.OnLoad(aEventArgs);

            // Forward the category page's refresh event
            if (CategoryPage != null)
            {
                // The anonymous handler is not stored in a field, so unhookEvents does not detach
                // it.
                CategoryPage.Refreshed += new EventHandler(delegate(Object aSender, EventArgs aArgs)
                {
                    RaiseRefreshEvent();
                });
            }
        }




        /// <summary>
        /// Hooks component events.
        /// </summary>
        protected virtual void hookEvents()
        {
            // All category-page subscriptions, including the application's tab-refresh events,
            // depend on having a category page at hook time.
            if (CategoryPage != null)
            {
                CategoryPage.GroupingFilteredList.Grid.SelectedRecordsChanged += CategoryPageGrid_SelectedRecordsChanged;
                CategoryPage.GroupingFilteredList.DeletedComplete += GroupingFilteredList_DeletedComplete;
                CategoryPage.GroupingFilteredList.DeletingRow += GroupingFilteredList_DeletingRow;
                CategoryPage.ForceSelectedRecordsChanged += CategoryPage_ForceSelectedRecordsChanged;
                CategoryPage.OpeningEntityInNewWindow += CategoryPage_OpeningEntityInNewWindow;
                CategoryPage.OpenedEntityInNewWindow += CategoryPage_OpenedEntityInNewWindow;
                CategoryPage.StandardCategoryPageTabCaught += HandleNonExtendedGridTab;
                App.RefreshTabs += OnRefreshTabs;
                App.AppRefreshed += OnAppRefreshed;

                if (CategoryPage.DataSource != null)
                {
                    CategoryPage.DataSource.Refreshed += CategoryPage_DataSource_Refreshed;
                }

                CategoryPage.GroupingFilteredList.FilterBySelection += GroupingFilteredList_FilterBySelection;
            }

            if (!InDesignMode)
            {
                // Options events are not subscribed in design mode.
                App.Options.PropertyChanged += Options_PropertyChanged;
            }

            // Attached to the timer current at this point, which LoadState has just replaced.
            m_selectionTimer.Elapsed += m_selectTimer_Elapsed;

            hookPropertyPageEvents();
        }
        private void OnAppRefreshed(object sender, EventArgs e)
        {
            // Resumes a selection run that OnRefreshTabs paused; nothing happens if no run was
            // pending.
            if (m_selectionPausedForRefresh)
            {
                m_selectionPausedForRefresh = false;
                m_selectionTimer.Start();
            }
        }

        private void OnRefreshTabs(object sender, EventArgs e)
        {
            // Only a pending run is paused; an idle timer stays idle through the refresh.
            if (m_selectionTimer.Enabled)
            {
                m_selectionTimer.Stop();
                m_selectionPausedForRefresh = true;
            }
        }

        /// <summary>
        /// Unhooks component events.
        /// </summary>
        protected virtual void unhookEvents()
        {
            // Category unsubscriptions need the whole chain down to TableControl. If any part is
            // null, those subscriptions are left as they are.
            if (CategoryPage != null &&
                CategoryPage.GroupingFilteredList != null &&                
                CategoryPage.GroupingFilteredList.Grid != null &&
                CategoryPage.GroupingFilteredList.Grid.TableControl != null)
            {
                CategoryPage.GroupingFilteredList.Grid.SelectedRecordsChanged -= CategoryPageGrid_SelectedRecordsChanged;
                CategoryPage.GroupingFilteredList.DeletedComplete -= GroupingFilteredList_DeletedComplete;
                CategoryPage.GroupingFilteredList.DeletingRow -= GroupingFilteredList_DeletingRow;
                CategoryPage.ForceSelectedRecordsChanged -= CategoryPage_ForceSelectedRecordsChanged;
                CategoryPage.OpeningEntityInNewWindow -= CategoryPage_OpeningEntityInNewWindow;
                CategoryPage.OpenedEntityInNewWindow -= CategoryPage_OpenedEntityInNewWindow;
                CategoryPage.StandardCategoryPageTabCaught -= HandleNonExtendedGridTab;
                App.RefreshTabs -= OnRefreshTabs;
                App.AppRefreshed -= OnAppRefreshed;
                
                if (CategoryPage.DataSource != null)
                {
                    CategoryPage.DataSource.Refreshed -= CategoryPage_DataSource_Refreshed;
                }

                CategoryPage.GroupingFilteredList.FilterBySelection -= GroupingFilteredList_FilterBySelection;
            }

            if (m_selectionTimer != null)
            {
                // Removing a handler that is not attached has no effect on a C# event, so repeated
                // unhooking is tolerated.
                m_selectionTimer.Elapsed -= m_selectTimer_Elapsed;
            }

            if (!InDesignMode)
            {
                App.Options.PropertyChanged -= Options_PropertyChanged;

            }

            unhookPropertyPageEvents();
        }

        protected virtual void hookPropertyPageEvents()
        {
            if (m_propertyPage != null)
            {
                m_propertyPage.BeforeHandleControlChanged += m_propertyPage_BeforeHandleControlChanged;
                m_propertyPage.AfterHandleControlChanged += m_propertyPage_AfterHandleControlChanged;

                // DataSourceChanged is attached only in Extended layout. In other layouts it is
                // removed, which does nothing if it was never attached.
                if (m_propertyPage.DataSourceContainer != null)
                {
                    if (App.Options.DisplayLayout == DisplayLayout.Extended)
                    {
                        m_propertyPage.DataSourceContainer.DataSourceChanged += propertyPage_EntityContainer_DataSourceChanged;
                    }
                    else
                    {
                        m_propertyPage.DataSourceContainer.DataSourceChanged -= propertyPage_EntityContainer_DataSourceChanged;
                    }
                }
            }
        }

        protected virtual void unhookPropertyPageEvents()
        {
            if (m_propertyPage != null)
            {
                m_propertyPage.BeforeHandleControlChanged -= m_propertyPage_BeforeHandleControlChanged;
                m_propertyPage.AfterHandleControlChanged -= m_propertyPage_AfterHandleControlChanged;

                if (m_propertyPage.DataSourceContainer != null)
                {
                    m_propertyPage.DataSourceContainer.DataSourceChanged -= propertyPage_EntityContainer_DataSourceChanged;
                }
            }
        }

        protected virtual void SaveState()
        {
            // Save layout...
            if (DataSourceContainer != null)
            {
                // Stores the current splitter distance in the page view that App.Options picks for
                // the category. LoadProfileState reads it back the same way.
                CategoryView categoryView = App.Options.GetCategoryView(App.GetCategoryForContainer(DataSourceContainer).ID);

                if (categoryView != null)
                {
                    PageView view = App.Options.GetPageView(categoryView);
                    if (view != null)
                    {
                        view.SplitterPosition = splitContainer.SplitterDistance;
                    }
                }
            }
        }




        /// <summary>
        /// A public pair for detaching and reattaching the timer's Elapsed handler. Each
        /// HookSelectionTimer call adds another subscription, so calls should stay balanced.
        /// </summary>
        public void UnHookSelectionTimer()
        {
            if (m_selectionTimer != null)
            {
                m_selectionTimer.Elapsed -= m_selectTimer_Elapsed;
            }
        }

        public void HookSelectionTimer()
        {
            if (m_selectionTimer != null)
            {
                m_selectionTimer.Elapsed += m_selectTimer_Elapsed;
            }
        }

        protected virtual void BeforeDispose()
        {
            // Called from Dispose after components are disposed and before base.Dispose, on both
            // the disposing and the finalizer paths, so events are detached before the base
            // control is torn down.
            unhookEvents();
            cleanupBeforeDispose();
        }

        protected virtual void cleanupBeforeDispose()
        {
            if (m_selectionTimer != null)
            {
                m_selectionTimer.Stop();
                m_selectionTimer.Dispose();
            }

            // A container that is already disposing is not disposed again. This page is passed to
            // the container's Dispose.
            if ((DataSourceContainer != null) && (!DataSourceContainer.IsDisposing))
            {
                DataSourceContainer.Dispose(this);   
            }

            // The loading panel is disposed whether or not a container was disposed above.
            mLoadingPanel.Dispose();
        }


        protected virtual void AfterDispose()
        {
        }


        protected virtual void HidePropertyPageLoadingStatusPanel()
        {
        }

        #region EventHandlers
        protected virtual void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the DisplayLayout option triggers a relayout.
            if (e.PropertyName == "DisplayLayout")
            {
                ChangeDisplayLayout();
            }
        }

        protected void HandleNonExtendedGridTab(object sender, GridTableControlKeyPressEventArgs e)
        {
            if(m_propertyPage != null)
            {
                // A Tab press caught by a non-extended grid moves focus into the editor's first
                // control.
                m_propertyPage.FocusFirstControl();
            }
        }
        
        #endregion

        private void RaiseRefreshEvent()
        {
            // Raised only when subscribers are attached.
            if (Refreshed != null)
            {
                Refreshed.Invoke(this, EventArgs.Empty);
            }
        }
        #region HelperMethods

        private void incrementLoadingPanelProgress(int aValue)
        {
            // Increment stops at the bar's Maximum. Update repaints synchronously, because loading
            // runs on the UI thread and would otherwise delay painting until it returns.
            mLoadingPanel.ProgressBar.Increment(aValue);
            mLoadingPanel.Invalidate(true);
            mLoadingPanel.Update();
        }
        #endregion

        private void GroupingFilteredList_FilterBySelection(object sender, jaltaRen.CustomControls.Types.FilterEventArgs e)
        {
            if (CategoryPage != null)
            {
                #region cleanup from previous tabs sorted column state changes.
                try
                {
                    CategoryPage.GroupingFilteredList.Grid.BeginUpdate();
                    CategoryPage.GroupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();
                }
                finally
                {
                    CategoryPage.GroupingFilteredList.Grid.EndUpdate(true);
                }
                #endregion

                // The where clause is stored before listeners see BeforeFilterLoad and before the
                // refresh that applies it. The selection is then reprocessed against the filtered
                // rows.
                CategoryPage.SearchAndFilterWhereClause = e.WhereInfos;
                EventsHelper.Fire(BeforeFilterLoad, this, e);
                CategoryPage.Refresh();
                processSelectedRecords();
            }
        }


        private void initializeSelectionTimer()
        {
            // SynchronizingObject raises Elapsed on this control's thread. The 100 ms interval
            // with AutoReset false gives one tick per restart.
            m_selectionTimer = new System.Timers.Timer
            {
                SynchronizingObject = this,
                Interval = 100,
                AutoReset = false
            };
        }

        private void GroupingFilteredList_DeletedComplete(object sender, EventArgs e)
        {
            // After a delete, the dirty state follows the container and the editor is cleared.
            PageIsDirty = DataSourceContainer.IsDirty;
            showBlankPropertyPage();
        }

        private void LoadProfileState()
        {
            // Load layout...
            if (DataSourceContainer != null)
            {
                // Unlike initializeSplitterDistance, this path picks the page view through
                // App.Options.GetPageView and also checks for a missing category.
                Category category = App.GetCategoryForContainer(DataSourceContainer);
                
                if (category != null)
                {
                    CategoryView categoryView = App.Options.GetCategoryView(category.ID);
                    if (categoryView != null)
                    {
                        PageView view = App.Options.GetPageView(categoryView);
                        if (view != null)
                        {
                            splitContainer.SplitterDistance = view.SplitterPosition;
                        }
                    }
                }
            }
        }

        void m_selectTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping also covers direct calls from CategoryPage_ForceSelectedRecordsChanged: any
            // pending tick is cancelled, so the selection is not processed a second time.
            m_selectionTimer.Stop();
            handleSelectionTimerElapsed();

            // Application selection listeners are notified after processing, including when
            // processing failed and was reported.
            App.NotifySelectionChanged();
        }

        void m_propertyPage_BeforeHandleControlChanged(object sender, HandleControlChangedEventArgs e)
        {
            // BeginUpdate here and EndUpdate in the After handler bracket the editor's control
            // change. Both are skipped when there is no category page or the page is closing.
            if (CategoryPage != null && !IsClosing)
            {
                CategoryPage.GroupingFilteredList.Grid.BeginUpdate();
            }
        }

        void m_propertyPage_AfterHandleControlChanged(object sender, HandleControlChangedEventArgs e)
        {
            if (CategoryPage != null && !IsClosing)
            {
                CategoryPage.GroupingFilteredList.Grid.EndUpdate(true);
            }
        }

        private void GroupingFilteredList_DeletingRow(object sender, DeleteRowEventArgs e)
        { 
        }

        private void CategoryPage_DataSource_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
        {
            // A data source refresh marks both child pages clean.
            PageIsDirty = false;
        }
        #endregion
    }

}
