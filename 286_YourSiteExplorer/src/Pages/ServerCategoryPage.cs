/*
 * Lists Computer records in a category grid with an extra read-only, unsortable file sync column.
 * Each page refresh asks App for remote sync status. When App raises RemoteFileSyncUpdated, the
 * grid table is invalidated. The cell-style query then rebuilds that column's text from
 * App.RemoteFileSynStatus and App.RemoteIvrServers, caching it per lowercased computer name in
 * FileSyncStatus. LoadState must run before the first cell query, because that is where the cache
 * is created.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Profile;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class ServerCategoryPage : CategoryPageBase
	{
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Maps a lowercased computer name to its last shown sync text. Only LoadState replaces it;
        /// ResetState leaves it as is.
        /// </summary>
        public Dictionary<string, string> FileSyncStatus { get; set; }
        
		public ServerCategoryPage()
			: base()
		{
			InitializeComponent();
		}
		public override Guid ID
		{
			get { return App.ServerCategoryIdentifier; }
		}
		public override void LoadState()
		{
			BindingSuspended = true;
            FileSyncStatus = new Dictionary<string, string>();
			// The page starts from an empty computer collection before the base loads the grid.
			m_collection = new ComputerCollection();
			base.LoadState();
		}

		public override void ResetState()
		{
			base.ResetState();
			m_collection = new ComputerCollection();
		}

		protected override void AddRowToGrid(int pos)
		{
			// A blank-named Computer is added to the bound source before the base inserts the grid
			// row at pos.
			Computer obj = Computer.New();
			obj.Name = String.Empty;
			DataSourceContainer.DataSource.Add(obj);
			base.AddRowToGrid(pos);
		}

		#region Event Handling
		protected override void hookEvents()
		{
            // unhookEvents removes the same two handlers. Removing with a new delegate works
            // because delegates compare equal by target and method.
            App.RemoteFileSyncUpdated += new EventHandler<FileSyncStatusEventArgs>(App_RemoteFileSyncUpdated);
            Refreshed += new EventHandler(ServerCategoryPage_Refreshed);
			base.hookEvents();
		}

        private void ServerCategoryPage_Refreshed(object sender, EventArgs e)
        {
            // The answer comes back later through RemoteFileSyncUpdated, not from this call.
            App.FireRequestRemoteFileSyncStatus();
        }

        private void App_RemoteFileSyncUpdated(object sender, FileSyncStatusEventArgs e)
        {
            // Update the file sync column... 
            UpdateFileSyncRow();
        }

        /// <summary>
        /// Returns an empty string for a null record. Lowercasing lets names be matched regardless
        /// of case.
        /// </summary>
        private string GetComputerName(Record aRecord)
        {
            string computerName = "";
            if (aRecord != null)
                computerName = (aRecord.GetData() as IEntity).Name.ToLower();
            return computerName;
        }

        private void UpdateFileSyncRow()
        {
            // The repaint fires Table_QueryCellStyleInfo for visible cells, and that is where the
            // column text is recomputed.
            this.groupingFilteredList.Grid.TableControl.Invalidate();
        }


		/// <summary>
		/// Unhook the events for trapping certain syncfusion events
		/// </summary>
		/// <remarks>
		/// Subclasses need to override this method
		/// </remarks>
		protected override void unhookEvents()
		{
            App.RemoteFileSyncUpdated -= new EventHandler<FileSyncStatusEventArgs>(App_RemoteFileSyncUpdated);
            Refreshed -= new EventHandler(ServerCategoryPage_Refreshed);
			base.unhookEvents();
		}


		/// <summary>
		/// A sort change passes to the base only when its item is a SortColumnDescriptor for a
		/// column other than file sync. Null items, other item types and changes on that column are
		/// ignored.
		/// </summary>
		protected override void SortedColumns_Changed(object aSender, ListPropertyChangedEventArgs aArgs)
		{
			//Since this column cannot be sorted, don't do anything when sortcolumndescriptor is removed
			if(aArgs.Item != null && aArgs.Item is SortColumnDescriptor
				&& (aArgs.Item as SortColumnDescriptor).Name != cFileSyncColumn)
			{
				base.SortedColumns_Changed(aSender, aArgs);
			}
		}

		#endregion


        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Once the page is loaded, nothing beyond the base setup is redone.
            if (IsLoaded)
                return;

            // Columns and the unbound sync column are added only when no data source is bound yet,
            // inside BeginUpdate, and EndUpdate runs even if loading throws.
            if (this.groupingFilteredList.Grid.DataSource == null)
            {
                this.groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    LoadColumns();
                    addUnboundColumn(Properties.Resources.IvrSyncStatusColumnName);
                }
                finally
                {
                    this.groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        protected override void LoadColumns()
		{
			CategoryView view = App.Options.GetCategoryView(ID);
			PageView pView = App.Options.GetPageView(view);
			// Any saved sort on the file sync column is dropped from the page view before the base
			// applies the stored columns.
			pView.SortedColumns.Remove(cFileSyncColumn);
			base.LoadColumns();
		}

		public override void DisplayColumns(DisplayLayout displayLayout)
		{
			base.DisplayColumns(displayLayout);
			// The sync column is appended after the base chooses the layout's columns, and it is
			// made read-only.
			this.groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Add(cFileSyncColumn);
			this.groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].ReadOnly = true;
		}

        protected override void Table_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
		{
			base.HandleTableQueryCellStyleInfo(e);

			// Base styling is applied first. Only file sync cells in rows whose index is above 1
			// get custom text.
			if (e.TableCellIdentity.RowIndex > 1 && e.TableCellIdentity.Column != null
				&& e.TableCellIdentity.Column.Name == cFileSyncColumn)
			{
				string gridComputerName = GetComputerName(e.TableCellIdentity.DisplayElement.GetRecord());

                bool remoteUpdateFoundInApplicationState = false;


				// A row without a name keeps whatever text the base styling set.
				if (string.IsNullOrEmpty(gridComputerName))
					return;



				
				// The loop stops at the first matching key, so this counts entries for one
				// computer only.
				int recordsDownloadedSuccessfully = 0;
				foreach (string k in App.RemoteFileSynStatus.Keys)
				{
					// Keys are lowercased before comparison, so a key "SRV01" matches grid name
					// "srv01".
					if (gridComputerName == k.ToLower())
					{


						string fileStatusDisplay = "";
						// Successes are only counted. An Offline entry replaces the whole text
						// with the offline message, and any other entry appends its Description
						// and a comma. For [ok, "A" failed, "B" failed] this builds "A,B,". If an
						// Offline entry follows "A", the text becomes the offline message, and a
						// later "B" is appended after it.
						App.RemoteFileSynStatus[k].ToList().ForEach(args =>  
						{
							if (args != null)
							{
								if (args.DownloadSuccessful)
								{
									recordsDownloadedSuccessfully++;
								}
								else if (args.State == ProgressState.Offline)
								{
									fileStatusDisplay = Properties.Resources.SyncStatusIvrOffline;
								}
								else
								{
									fileStatusDisplay = $"{fileStatusDisplay}{args.Description},";
								}
							}
							else
							{
                                Logger.Log(Level.Warn, "ServerCategoryPage:: args is null");
							}
						});



						// Drops the final comma, so "A,B," becomes "A,B".
						if (fileStatusDisplay.EndsWith(","))
							fileStatusDisplay = fileStatusDisplay.Remove(fileStatusDisplay.Length - 1);

						// All entries downloaded (for example 3 of 3), or no text built, means the
						// sync shows as completed. Null entries count toward Count but never
						// toward successes.
						if (String.IsNullOrEmpty(fileStatusDisplay) || recordsDownloadedSuccessfully == App.RemoteFileSynStatus[k].Count)
							fileStatusDisplay = Properties.Resources.SyncCompleted;

						if (FileSyncStatus.ContainsKey(gridComputerName))
							FileSyncStatus[gridComputerName] = fileStatusDisplay;
						else
							FileSyncStatus.Add(gridComputerName, fileStatusDisplay);

						remoteUpdateFoundInApplicationState = true;
						break;
					}

				}

				// A computer with no status entry is blanked, then marked offline if it appears in
				// App.RemoteIvrServers.
				if (!remoteUpdateFoundInApplicationState)
				{
					if (FileSyncStatus.ContainsKey(gridComputerName))
						FileSyncStatus[gridComputerName] = string.Empty;
					else
						FileSyncStatus.Add(gridComputerName, string.Empty);

					// look to see if the computer name matches one in our application state.
                    if (App.RemoteIvrServers.Any(c => c.Name.ToLower() == gridComputerName.ToLower()))
                        FileSyncStatus[gridComputerName] = Properties.Resources.SyncStatusIvrOffline;
				}


				if (FileSyncStatus.ContainsKey(gridComputerName))
				{
					// The cached text for this computer becomes the cell text.
					e.Style.Text = FileSyncStatus[gridComputerName];
				}
				else
				{
                    if (App.RemoteIvrServers.Any(c => c.Name.ToLower() == gridComputerName.ToLower()))
                        e.Style.Text = Properties.Resources.SyncStatusIvrOffline;
                    else
                        e.Style.Text = "";
				}
			}




		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(714, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialPercent;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(714, 427);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(714, 405);
            // 
            // ServerCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "ServerCategoryPage";
            this.Size = new System.Drawing.Size(714, 467);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
