/*
 * Hosts the editor page for one business-object container in a form, and reports which containers
 * the tab and its page hierarchy hold. The container constructor registers the tab in App.Tabs,
 * and FormClosed removes it. Showing the form raises Load, whose handler builds the page through
 * Initialize from the application's default editor type for the container's data source type.
 * OnLoad then has the page load its state, and OnShown activates it. The query methods check the
 * tab's own container first, then the hosted page by its kind, and some of them also search child
 * controls recursively.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Framework.Common.Interfaces;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class Tab : Form, IUniqueID
    {
        #region Public Properties

        /// <summary>
        /// Null until the Load handler has run Initialize.
        /// </summary>
        public Control Page
        {
            get { return m_page; }
        }

        public IBusinessObjectContainer BusinessObjectContainer
        {
            get { return m_container; }
            
        }

		public bool IsClosing
		{
			get { return m_isClosing; }
			// Forwards the flag to an entity page. Tab_FormClosing writes the field directly, so
			// that path does not reach the page.
			set
			{ 
				m_isClosing = value;
				if (m_page is IEntityPage)
				{
					((IEntityPage)m_page).IsClosing = m_isClosing;
				}
					
			}
		}

		public bool DisableNotifyOnClosing { get; set; }
		/// <summary>
		/// Copied from the container in the constructor; it stays Guid.Empty when the parameterless
		/// constructor is used.
		/// </summary>
		public Guid ID { get { return m_id; } }

        /// <summary>
        /// Created once in the constructor and reused; it is part of Controls only between
        /// ShowPageLoadingStatusPanel and HidePageLoadingStatusPanel.
        /// </summary>
        public jaltaRen.CustomControls.LoadingStatusPanel LoadingStatusPanel { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Builds the form and the loading panel only; it sets no container or ID and does not
        /// register the tab in App.Tabs.
        /// </summary>
        public Tab()
        {
            InitializeComponent();
            this.LoadingStatusPanel = new jaltaRen.CustomControls.LoadingStatusPanel() { StatusText = Resources.Loading };
        }

        /// <summary>
        /// Chains to this() first so that InitializeComponent has wired the Load and closing
        /// handlers before the tab is titled and added to App.Tabs. A null container throws when
        /// its ID is read.
        /// </summary>
        public Tab(IBusinessObjectContainer entityContainer)
            : this()
        {
            m_container = entityContainer;
            this.m_id = entityContainer.ID;
            UpdatePageTitle();
            ObjectModel.App.Tabs.Add(this);
        }

        /// <summary>
        /// The tab's own container wins when its type matches. Otherwise the hosted page is checked
        /// by kind: a split page, then a category page, then a data page. The method returns null
        /// when nothing matches, and it searches sub-pages only after one of these direct checks
        /// has matched.
        /// </summary>
        public IBusinessObjectContainer GetFirstContainerOfType(Type aType)
        {
            IBusinessObjectContainer foundContainer = null;

            if (BusinessObjectContainer.GetDataSourceType().Equals(aType))
            {
                foundContainer = BusinessObjectContainer;
            }
            else if (Page is IEntityPage)
            {
                IEntityPage page = Page as IEntityPage;

                DataSplitLayoutPageBase dataSplitPage = page as DataSplitLayoutPageBase;
                if (dataSplitPage != null)
                {
                    // When the split page or one of its category or property pages matches, the
                    // result comes from searching the child controls, falling back to the split
                    // page's own container when it matches, so a category or property page match
                    // can still give null.
                    if (dataSplitPage.DataSourceContainer.GetDataSourceType().Equals(aType)
                        || (dataSplitPage.CategoryPage != null && dataSplitPage.CategoryPage.DataSourceContainer != null &&
                        dataSplitPage.CategoryPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                        || (dataSplitPage.PropertyPage != null && dataSplitPage.PropertyPage.DataSourceContainer != null &&
                        dataSplitPage.PropertyPage.DataSourceContainer.GetDataSourceType().Equals(aType)))
                    {
                        return FindContainerInSubPagesOfType(dataSplitPage, aType)
                            ?? (dataSplitPage.DataSourceContainer.GetDataSourceType().Equals(aType) ? dataSplitPage.DataSourceContainer : null);
                    }
                }

                // For a category page whose own container matches, only the sub-page search
                // decides the result, so this can return null even though the category page itself
                // matched.
                CategoryPageBase categoryPage = page as CategoryPageBase;
                if (categoryPage != null && categoryPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                {
                    return FindContainerInSubPagesOfType(categoryPage, aType);
                }

                // A plain data page has no sub-pages to search, so its own container is returned
                // directly.
                DataPageBase dataPage = page as DataPageBase;
                if (dataPage != null && dataPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                {
                    return dataPage.DataSourceContainer;
                }
            }

            return foundContainer;
        }

        /// <summary>
        /// Reports whether the tab's own container, or any container on the hosted page, has the
        /// given data source type. Unlike GetFirstContainerOfType, it also searches the sub-pages
        /// when the direct checks fail.
        /// </summary>
        /// <summary>
        /// Asks the tab to close, as when <paramref name="sender"/> deletes the entity it shows;
        /// false when the tab (or its page) cancelled the close and stays open.
        /// </summary>
        public bool MayClose(object sender)
        {
            // Close raises FormClosing, and a handler can cancel it there. IsDisposed then signals
            // the outcome, because Close disposes a form shown modelessly once closing goes ahead.
            Close();
            return IsDisposed;
        }

        /// <summary>
        /// Follows the same order as GetFirstContainerOfType, but it only reports a match. The
        /// category and data page checks still run after a split page has matched, which leaves the
        /// result true.
        /// </summary>
        public bool ContainsContainerOfType(Type aType)
        {
            bool bFound = false;
            
            if (BusinessObjectContainer.GetDataSourceType().Equals(aType))
            {
                //Check to see if my container is of the type in question.
                bFound = true;
            }
            else if (Page is IEntityPage)
            {
                IEntityPage page = Page as IEntityPage;

                //Check to see if I have any children that have containers of type in quesiton.
                DataSplitLayoutPageBase dataSplitPage = page as DataSplitLayoutPageBase;
                if (dataSplitPage != null)
                {
                    if (dataSplitPage.DataSourceContainer.GetDataSourceType().Equals(aType)
                        || (dataSplitPage.CategoryPage != null && dataSplitPage.CategoryPage.DataSourceContainer != null &&
                        dataSplitPage.CategoryPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                        || (dataSplitPage.PropertyPage != null && dataSplitPage.PropertyPage.DataSourceContainer != null &&
                        dataSplitPage.PropertyPage.DataSourceContainer.GetDataSourceType().Equals(aType)))
                    {
                        bFound = true;
                    }
                    else if (FindContainerInSubPagesOfType(dataSplitPage, aType) != null)
                    {
                        bFound = true;
                    }
                }

                CategoryPageBase categoryPage = page as CategoryPageBase;
                if (categoryPage != null && categoryPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                {
                    bFound = true;
                }

                DataPageBase dataPage = page as DataPageBase;
                if (dataPage != null && dataPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                {
                    bFound = true;
                }

            }
            

            return bFound;
        }

        /// <summary>
        /// Matches by Equals on the container instance rather than by data source type; otherwise
        /// it walks the same checks as ContainsContainerOfType.
        /// </summary>
        public bool ContainsContainer(IBusinessObjectContainer container)
        {
            bool bFound = false;

            if (BusinessObjectContainer.Equals(container))
            {
                //Check to see if my container is the one in question.
                bFound = true;
            }
            else if (Page is IEntityPage)
            {
                IEntityPage page = Page as IEntityPage;

                //Check to see if I have any children that have the container in question.
                DataSplitLayoutPageBase dataSplitPage = page as DataSplitLayoutPageBase;
                if (dataSplitPage != null)
                {
                    if (dataSplitPage.DataSourceContainer.Equals(container)
                        || (dataSplitPage.CategoryPage != null && dataSplitPage.CategoryPage.DataSourceContainer != null &&
                        dataSplitPage.CategoryPage.DataSourceContainer.Equals(container))
                        || (dataSplitPage.PropertyPage != null && dataSplitPage.PropertyPage.DataSourceContainer != null &&
                        dataSplitPage.PropertyPage.DataSourceContainer.Equals(container)))
                    {
                        bFound = true;
                    }
                    else if (FindContainerInSubPages(dataSplitPage, container))
                    {
                        bFound = true;
                    }
                }

                CategoryPageBase categoryPage = page as CategoryPageBase;
                if (categoryPage != null && categoryPage.DataSourceContainer.Equals(container))
                {
                    bFound = true;
                }

                DataPageBase dataPage = page as DataPageBase;
                if (dataPage != null && dataPage.DataSourceContainer.Equals(container))
                {
                    bFound = true;
                }
            }


            return bFound;
        }

        public void ShowPageLoadingStatusPanel()
        {
            // Marquee style because loading gives no measurable progress; filling the form and
            // BringToFront cover the hosted page while loading runs.
            this.LoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            this.LoadingStatusPanel.Dock = DockStyle.Fill;
            this.LoadingStatusPanel.Visible = true;
            this.Controls.Add(this.LoadingStatusPanel);
            this.LoadingStatusPanel.BringToFront();
        }

        public void HidePageLoadingStatusPanel()
        {
            // Removes the panel without disposing it, so the same panel can be shown again later.
            this.Controls.Remove(this.LoadingStatusPanel);
        }

        /// <summary>
        /// Returns whether this tab has a page for the specified layout type
        /// </summary>
        /// <param name="pageLayout"></param>
        /// <returns></returns>
        public bool HasPageForLayout(DisplayLayout pageLayout)
        {
            bool bHasPageType = false;

            IEntityPage p = this.Page as IEntityPage;
            if (p != null)
            {
                // PageLayout is treated as a set of flags, so the tab counts as having a layout
                // when any requested bit is set. For example, a page with Horizontal and Vertical
                // both set answers true for Vertical. A page that is not an entity page always
                // answers false.
                bHasPageType = (p.PageLayout & pageLayout) != 0;
            }

            return bHasPageType;
        }

        /// <summary>
        /// Declared with new rather than override, so a call made through a Form or Control
        /// reference skips the page refresh and runs only the base redraw.
        /// </summary>
        public new void Refresh()
        {
            IEntityPage p = this.Page as IEntityPage;
            if (p != null)
            {
                p.Refresh();
            }

            base.Refresh();
        }

        #endregion Public Methods

        #region Protected Methods
        
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, whose handler runs Initialize, so m_page already
            // exists when LoadState and then PageLoad run below.
            base.OnLoad(e);

            IEntityPage page = m_page as IEntityPage;
            if (page != null)
            {
                page.LoadState();
                page.PageLoad();
            }
        }
        
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            IEntityPage page = m_page as IEntityPage;
            if (page != null)
            {
                // The page is told it is shown before it is activated.
                page.PageShown();

                page.Activate();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // When the workflow design surface sits anywhere inside this tab, the workflow manager
            // is cleared so that it does not keep a surface belonging to a closing tab.
            if (App.WorkflowManager.DesignSurfaceHost != null)
            {
                Tab parentTab = GetParentTab(App.WorkflowManager.DesignSurfaceHost);
                if (parentTab == this)
                {
                    App.WorkflowManager.Clear();
                }
            }
        }

        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Walks up the Parent chain and returns the nearest ancestor that is a Tab, or null at the
        /// top of the chain; the starting control itself is never tested.
        /// </summary>
        private static Tab GetParentTab(Control child)
        {
            if (child.Parent is Tab)
            {
                return (child.Parent as Tab);
            }
            
            if (child.Parent == null)
            {
                return null;
            }

            return GetParentTab(child.Parent);

        }

        private void UpdatePageTitle()
        {
            // An ampersand is doubled so that text treating & as a mnemonic prefix shows it
            // literally, and a dirty container gets a " * " suffix. For example, a dirty "R&D"
            // becomes "R&&D * ". It is called only from the constructor, so the title reflects the
            // state at that point.
            this.Text = this.m_container.Name.Replace("&", "&&") + (this.m_container.IsDirty ? " * " : string.Empty);
        }

        private void Initialize()
        {
            // Throws when the application has no editor type for the container's data source type;
            // the finally block in Tab_Load still hides the loading progress.
            Type uiTypes = (App.GetDefaultUIEditorTypeFor(this.m_container.GetDataSourceType()));
            if(uiTypes == null)
            {
                throw new Exception("Can't find UI Editor type for entity container");
            }
            this.AccessibleName = m_container.GetDataSourceType().Name.ToString() ;
            // Activator.CreateInstance needs a public parameterless constructor, and the cast
            // fails if the editor type is not a Control.
            m_page = (Control)Activator.CreateInstance(uiTypes);

            // The container is given to the page before the page is added to the form, so it is in
            // place when OnLoad calls LoadState and PageLoad.
            if (m_page is IEntityPage)
            {
                ((IEntityPage)m_page).DataSourceContainer = m_container;
            }

            m_page.Dock = DockStyle.Fill;

            //Remove controls on form ensuring none are dangling.
            List<Control> removeControlsList = new List<Control>();
            // Controls are copied into a list first because Controls.Remove shifts the remaining
            // indexes, and removing inside the index loop would skip every other control. This
            // clears everything, including the loading panel if it is showing.
            for (int ndx = 0; ndx < Controls.Count; ndx++)
            {
                removeControlsList.Add(Controls[ndx]);
            }
            foreach (Control ctrl in removeControlsList)
            {
                Controls.Remove(ctrl);
            }
            Controls.Add(m_page);
        }

        /// <summary>
        /// Depth-first search over every control, not only pages, in which a child's descendants
        /// are searched before the child itself is tested. It stops at the first entity page whose
        /// container equals the one given.
        /// </summary>
        private static bool FindContainerInSubPages(Control page, IBusinessObjectContainer container)
        {
            foreach (Control child in page.Controls)
            {
                if (FindContainerInSubPages(child, container))
                {
                    return true;
                }
                
                if (child is IEntityPage)
                {
                    IEntityPage entityPage = child as IEntityPage;
                    if (entityPage.DataSourceContainer != null && 
                        entityPage.DataSourceContainer.Equals(container))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Depth-first search that returns the first leaf entity page whose container has the given
        /// data source type, or null. Split and category pages are only searched through and are
        /// never matched by their own container.
        /// </summary>
        private static IBusinessObjectContainer FindContainerInSubPagesOfType(Control page, Type aType)
        {
            IBusinessObjectContainer foundContainer = null;

            foreach (Control child in page.Controls)
            {
                foundContainer = FindContainerInSubPagesOfType(child, aType);
                if (foundContainer != null)
                {
                    break;
                }
                
                if (child is IEntityPage)
                {
                    IEntityPage entityPage = child as IEntityPage;
                    if (entityPage is DataSplitLayoutPageBase || entityPage is CategoryPageBase)
                    {
                        foundContainer = FindContainerInSubPagesOfType(child, aType);
                    }
                    else if (entityPage.DataSourceContainer != null &&
                        entityPage.DataSourceContainer.GetDataSourceType() != null &&
                        entityPage.DataSourceContainer.GetDataSourceType().Equals(aType))
                    {
                        return entityPage.DataSourceContainer;
                    }
                }
            }
            
            return foundContainer;
        }

        private void Tab_Activated(object sender, EventArgs e)
        {
            // Each activation announces this tab's container to the application with the Show
            // action, so context-sensitive views follow the active tab.
            App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(m_container, Actions.Show));
        }

        private void Tab_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over the tab gives it focus without a click.
            if (!this.Focused)
            {
                this.Focus();
            }
        }

        private void Tab_Load(object sender, EventArgs e)
        {
            // When called off the UI thread, the same handler is re-run on the UI thread through
            // Invoke, because Initialize creates and adds controls.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(Tab_Load), sender, e);
            }
            else
            {
                try
                {
                    Initialize();
                }
                finally
                {
                    // Runs even when Initialize throws, so the application's loading indicator is
                    // always hidden; the exception still propagates.
                    App.HideLoadingProgress(sender, new HideLoadingProgressEventArgs());
                }
            }
        }

        private void Tab_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_isClosing = true;
        }

        private void Tab_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with the registration in the container constructor, so App.Tabs holds only
            // tabs that are not yet closed.
            App.Tabs.Remove(this);
        }
        #endregion Private Methods

        #region Protected Members

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        #endregion Private Members

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion Overrides

        #region Private Members
		/// <summary>
		/// Set only in the container constructor; every query method and Initialize read it.
		/// </summary>
		private readonly IBusinessObjectContainer m_container;
		private Control m_page;
		private bool m_isClosing;
		private readonly Guid m_id;
	    #endregion Private Members

        #region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tab));
			this.SuspendLayout();
			// 
			// Tab
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "Tab";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.Tab_Load);
			this.MouseEnter += new System.EventHandler(this.Tab_MouseEnter);
			this.Activated += new System.EventHandler(this.Tab_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Tab_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Tab_FormClosing);
			this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

    }

}
