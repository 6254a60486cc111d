using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects.SIP;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	/// <summary>
	/// GatewayMediaServerCategoryPage, provides to view and edit the gateway media server category.
	/// </summary>
	public class GatewayMediaServerCategoryPage : CategoryPageBase
	{
		#region Construction/Destruction
		/// <summary>
		/// Construction
		/// </summary>
		public GatewayMediaServerCategoryPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        #endregion

        #region Constants

        #endregion

        #region Enumerations

        #endregion

        #region Delegates

        #endregion

        #region Events

        #endregion

        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Overriden Category Page Methods

        /// <summary>
        /// Read-only unique ID identifier for this node in the navigation tree.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return App.GatewayMediaServerCategoryIdentifier;
            }
        }


        /// <summary>
        /// Initialize the grid and column set.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Only load the columns once.
            if (IsLoaded ||
                this.groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // Suspend grid painting while columns are loaded and removed, so the grid redraws
            // once. EndUpdate runs in the finally block so the grid is never left suspended if a
            // column step throws.
            this.groupingFilteredList.Grid.BeginUpdate();
			try
			{
				this.LoadColumns();
                // Must run after LoadColumns, because it removes columns by name from the set
                // LoadColumns just built. If it ran first there would be nothing to remove.
                RemoveColumnsBasedOnServerType();

				GridColumnDescriptorCollection gridColumns = this.groupingFilteredList.Grid.TableDescriptor.Columns;
				// The name column is the only searchable column. It is never one of the removed
				// columns, so this lookup finds it whatever the server type.
				this.AddColumnsToSearchOn(gridColumns[GatewayMediaServer.Properties.Name.Name]);
			}
			finally
			{
				this.groupingFilteredList.Grid.EndUpdate(true);
			}
        }

        /// <summary>
        /// Load state, overrode to set binding to false.
        /// </summary>
        public override void LoadState()
        {
            // Make sure we turn off binding before we call the base where it was turned on because
            // we were hidden.  We need to manually clear out the container because the base won't
            // raise the data source changed event because the binding has been suspended.
            this.BindingSuspended = true;
            // A fresh collection has to be in place before the base loads, since with binding
            // suspended the base raises no data source changed event that would clear the old
            // items.
            this.m_collection = new GatewayMediaServerCollection();
            base.LoadState();
        }

        /// <summary>
        /// ResetState, overrode to reset collection as well.
        /// </summary>
        public override void ResetState()
        {
			base.ResetState();
			// The collection is replaced after the base reset, so entries from the earlier load do
			// not stay behind.
			this.m_collection = new GatewayMediaServerCollection();
        }

        /// <summary>
        /// Overrode OnGroupingFilteredListQueryConfirmDelete to handle confirm delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            // When the save button is enabled there are unsaved changes, so the delete is refused
            // and a warning is shown. Setting Handled stops the delete from going ahead.
            if (!e.Handled && App.SaveButtonEnabled)
            {                
                e.MessageBoxArgs.Text = global::YourSiteExplorer.Properties.Resources.DeleteGatewayMediaServerServerWarning;
                App.DisplayMessageBox(this, e.MessageBoxArgs);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Overrode AddRowToGrid to add a new gateway media server with the default
        /// server type and port for the first voice media server.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
			MediaServerCollection mediaServers = LookUpManager.MediaServerVoiceOnly;
            // With no voice media server there is nothing to base the defaults on, so no row is
            // added. The add button is disabled in this case too.
            if (mediaServers.Count == 0)
            {
                return;
            }

            GatewayMediaServer newItem = GatewayMediaServer.New();
            newItem.Name = string.Empty;
            // These are the defaults for every server other than the multi-cluster or cloud kinds
            // checked below.
            newItem.ServerType = GatewayMediaServerType.EventMessageFile;
            newItem.ServerPort = 5063;
            if (mediaServers.First().MediaServerType == jaltaRen.Lookup.NodeTypes.MiVoiceBusinessMediaServer)
            {
                // A server of this node type may still not be a SIPMediaServer. In that case the
                // as-cast gives null and the defaults above are kept.
                var mediaServerSIP = mediaServers.First() as SIPMediaServer;
                if (mediaServerSIP != null)
                {
                    if (mediaServerSIP.ServerType == PbxType.MiVoiceBusinessMultiCluster || mediaServerSIP.ServerType == PbxType.MiVoiceBusinessCloud)
                    {
                        newItem.ServerType = GatewayMediaServerType.EventFromMSF;
                        // Multi-cluster and cloud servers get the MSF event type on port 443. This
                        // matches RemoveColumnsBasedOnServerType, which keeps JwtIssuer for the
                        // same servers.
                        newItem.ServerPort = 443;
                    }
                }                
            }
            
            // The item is added to the data source before the base call, so the base can find the
            // new row when it positions the grid.
            DataSourceContainer.DataSource.Add(newItem);
            base.AddRowToGrid(pos);
        }
		#endregion

    
		/// <summary>
		/// Removes the grid columns that do not apply to the type of the first voice media server.
		/// </summary>
		private void RemoveColumnsBasedOnServerType()
		{
			var mediaServers = LookUpManager.MediaServerVoiceOnly;
			if (mediaServers.Count == 0)
			{
				return;
			}

			// Only the first voice media server decides which columns are shown. Any other server
			// type keeps every column.
			if (mediaServers.First().MediaServerType == jaltaRen.Lookup.NodeTypes.NuPoint)
			{
				// JwtIssuer
				groupingFilteredList.Grid.TableDescriptor.Columns.Remove(nameof(GatewayMediaServer.JwtIssuer));
			}
			else if (mediaServers.First().MediaServerType == jaltaRen.Lookup.NodeTypes.MiVoiceBusinessMediaServer)
			{
				var mediaServerSIP = mediaServers.First() as SIPMediaServer;
				if (mediaServerSIP != null &&
                    (mediaServerSIP.ServerType == PbxType.MiVoiceBusinessMultiCluster || mediaServerSIP.ServerType == PbxType.MiVoiceBusinessCloud))
				{
                    // Multi-cluster and cloud servers do not use these three fields, but they keep
                    // JwtIssuer. Every other MiVoice Business server loses JwtIssuer instead.
                    groupingFilteredList.Grid.TableDescriptor.Columns.Remove(nameof(GatewayMediaServer.ConsumerId));
                    groupingFilteredList.Grid.TableDescriptor.Columns.Remove(nameof(GatewayMediaServer.SharedSecret));
                    groupingFilteredList.Grid.TableDescriptor.Columns.Remove(nameof(GatewayMediaServer.AdminUsername));
				}
				else
				{
					// JwtIssuer
					groupingFilteredList.Grid.TableDescriptor.Columns.Remove(nameof(GatewayMediaServer.JwtIssuer));
				}
			}
		}
		#region IDisposable Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code

		/// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new System.Drawing.Size(769, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(769, 275);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(769, 253);
			MediaServerCollection mediaServers = LookUpManager.MediaServerVoiceOnly;
            if (mediaServers.Count == 0)
            {
                groupingFilteredList.EnableAddButton = false;
            }
		        // 
			// kryptonHeader
			// 
			this.kryptonHeader.AutoSize = false;
			this.kryptonHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.kryptonHeader.Location = new System.Drawing.Point(0,0);
			this.kryptonHeader.Margin = new System.Windows.Forms.Padding(0);
			this.kryptonHeader.Name = "kryptonHeader";
			this.kryptonHeader.Size = new System.Drawing.Size(716, 40);

			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.SystemColors.ActiveCaption;
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.TabIndex = 3;
			this.kryptonHeader.Values.Description = "";
			this.kryptonHeader.Values.Heading = "";
			this.kryptonHeader.Values.Image = null;

			kryptonHeader.Visible = false;

            // 
            // GatewayMediaServerCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GatewayMediaServerCategoryPage";
            this.Size = new System.Drawing.Size(769, 325);
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
