/*
 * Hosts a WPF start page control inside a Windows Forms ElementHost and feeds it a data source
 * kept as the first item of the business object container's list. LoadState builds a new control
 * from that source. ResetState resets and detaches the control, then replaces the list with one
 * fresh source read from the current client settings. When the source's ShowYSEStartPage changes,
 * OnDataSourceChanged writes the value back to the settings, and the next
 * CreateStartPageDataSource call reads it from there. The page never reports itself dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    public class StartPage : DataPageBase
    {
        #region Private Data

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its Child is null after InitializeComponent and after ResetState, and holds a
        /// StartPageControl between LoadState and ResetState.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost mWpfElementHost;

        #endregion

        #region Constructors

        public StartPage()
          : base()
        {
            this.InitializeComponent();

            // Disable page header.
            kryptonHeader.Visible = false;
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////////////////

        #region Public Properties

        public YourSiteExplorer.StartPage.WPFControls.StartPageDataSource DataSource
        {
            get
            {
                // The lock is a static field of DataPageBase, so this read is serialized with any
                // other code that holds the same lock.
                lock (DataPageBase.mDataSourcePadLock)
                {
                    YourSiteExplorer.StartPage.WPFControls.StartPageDataSource source = null;

                    // Yields null when the container or its list is missing or the list is empty;
                    // if the first item is not a StartPageDataSource, the as-cast also yields
                    // null.
                    if (mBusinessObjectContainer != null &&
                        mBusinessObjectContainer.DataSource != null &&
                        mBusinessObjectContainer.DataSource.Count > 0)
                    {
                        source = mBusinessObjectContainer.DataSource[0] as YourSiteExplorer.StartPage.WPFControls.StartPageDataSource;
                    }

                    return source;
                }
            }
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////////////////

        #region Methods

        public override void LoadState()
        {
            //----------------------
            // Configure WPF control.
            //----------------------
            mWpfElementHost.Child = new YourSiteExplorer.StartPage.WPFControls.StartPageControl(this.DataSource);

            // The control above is rebuilt on every load, replacing any earlier child, and it
            // receives whatever DataSource returns, null included.
            base.LoadState();
        }

        public override void ResetState()
        {
            //------------------------
            // Reset user control
            //------------------------
            YourSiteExplorer.StartPage.WPFControls.StartPageControl startPageControl = mWpfElementHost.Child as YourSiteExplorer.StartPage.WPFControls.StartPageControl;
            // ResetState expects LoadState to have attached the control first; with any other
            // child, or none, the cast gives null and this call throws.
            startPageControl.ResetState();

            //------------------------
            // Reset container.
            //------------------------
            mWpfElementHost.Child = null;
            // A single fresh source replaces the list, so the DataSource read by the next
            // LoadState reflects the current server address and setting.
            mBusinessObjectContainer.DataSource = new System.Collections.Generic.List<YourSiteExplorer.StartPage.WPFControls.StartPageDataSource>()
                                                      {
                                                          CreateStartPageDataSource()
                                                      };

            base.ResetState();
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////////////////

        #region Properties

        public override bool PageIsDirty
        {
            get { return false; }
            // The assigned value is ignored and false is passed on, so the page stays clean.
            set { base.PageIsDirty = false;}
        }

        protected override void OnDataSourceChanged(object sender, YourSiteExplorer.ObjectModel.Types.ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // Only this property name, compared case-sensitively, is persisted; other changes just
            // reach the base handler.
            if (e.ChangedPropertyName.Equals("ShowYSEStartPage"))
            {
                jaltaRen.BAL.Settings.Client.ShowYSEStartPage = this.DataSource.ShowYSEStartPage;
            }
        }
        #endregion

        #region Static Methods

        public static YourSiteExplorer.StartPage.WPFControls.StartPageDataSource CreateStartPageDataSource()
        {
            //---------------------
            // Create data source.
            //---------------------
            YourSiteExplorer.StartPage.WPFControls.StartPageDataSource source = new YourSiteExplorer.StartPage.WPFControls.StartPageDataSource()
            {
                ServerIPAddress = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress,
                ShowYSEStartPage = jaltaRen.BAL.Settings.Client.ShowYSEStartPage,
            };

            return source;
        }

        #endregion

        #region Dispose, Designer and Private Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPage));
            this.mWpfElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVerticalBottomLeft;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            //
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            //
            // panelContentContainer
            //
            this.panelContentContainer.Controls.Add(this.mWpfElementHost);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // mWpfElementHost
            // 
            resources.ApplyResources(this.mWpfElementHost, "mWpfElementHost");
            this.mWpfElementHost.Name = "mWpfElementHost";

            this.mWpfElementHost.Child = null;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = false;
            this.Name = "StartPage";
            this.ShowInformationBar = false;
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
