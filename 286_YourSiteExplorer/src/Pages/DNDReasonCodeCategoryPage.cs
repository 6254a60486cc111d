/*
 * Shows DND reason codes as a grid on a category page, adding to what CategoryPageBase provides.
 * Loading and resetting put a fresh DNDReasonCodeCollection in place while binding is suspended. A
 * new row first pushes a new DNDReasonCode into the shared data source. Deletes that include
 * system reason codes add an error message naming them. The grid's columns are built once, inside
 * a single update block, and the Reporting column is added to the searchable columns.
 */
using jaltaRen.Configuration.BusinessObjects;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{   
    public class DNDReasonCodeCategoryPage : CategoryPageBase
	{
		private System.ComponentModel.IContainer components = null;

        public DNDReasonCodeCategoryPage()
		{
			InitializeComponent();
		}

        public override System.Guid ID
		{
            get { return YourSiteExplorer.ObjectModel.App.DNDReasonCodeCategoryIdentifier; }
        }

        public override void LoadState()
        {
            // Binding is suspended before m_collection is replaced, so the base load that follows
            // starts from the new, empty collection.
            BindingSuspended = true;
            m_collection = new DNDReasonCodeCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            // The base reset runs first, then the collection is swapped between suspending and
            // resuming binding.
            base.ResetState();
            BindingSuspended = true;
            m_collection = new DNDReasonCodeCollection();
            BindingSuspended = false;
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new entity goes into the shared data source first, and the base then handles the
            // grid row at pos.
            DataSourceContainer.DataSource.Add(DNDReasonCode.New());
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void OnBeforeDelete(object sender, jaltaRen.CustomControls.Types.BeforeDeleteEventArgs aArgs)
        {
            if (aArgs != null && aArgs.Entities != null)
            {
                // The query is lazy, so Count and Aggregate below each run it again; it selects
                // only entities for which IsSystemReasonCode returns true.
                IEnumerable<string> lCollectionNames = aArgs.Entities.Where(lEntity => ((DNDReasonCode)lEntity).IsSystemReasonCode()).Select(lEntity => lEntity.Name);
                if (lCollectionNames.Count() > 0)
                {
                    // For system codes named A and B, the message is the resource text, a line
                    // break, "A, ", a line break, then "B". The Count check above keeps Aggregate
                    // from running on an empty sequence, where it would throw.
                    aArgs.ErrorMessages.Add(Properties.Resources.ErrorCannotDeleteSystemDndReasonCodes + System.Environment.NewLine + lCollectionNames.Aggregate((string aCurrent, string aNext) => aCurrent + ", " + System.Environment.NewLine + aNext));
                }
            }
            // The base is called even when errors were added, with the same arguments.
            base.OnBeforeDelete(sender, aArgs);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Returns early once the page is loaded or the grid already has a data source, so
            // columns are not added twice.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
            }
            finally
            {
                // EndUpdate sits in finally so the grid leaves update mode even if LoadColumns or
                // the search setup throws.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNDReasonCodeCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(718, 359);
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(718, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottom;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(718, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(718, 381);
            // 
            // DNDReasonCodeCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "DNDReasonCodeCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
