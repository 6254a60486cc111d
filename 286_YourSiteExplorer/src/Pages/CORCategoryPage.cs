/*
 * Shows a grid of COR business objects inside a category page. The rows come from whatever
 * collection was assigned to corCol before PopulateGrid runs. LoadState and ResetState both swap
 * in a fresh empty CORCollection while binding is suspended, and PopulateGrid later replaces it
 * with corCol. The grid columns are built only once, and every sort path makes sure the Name
 * column, which holds numbers stored as strings, is sorted with StringToIntComparer. The paging
 * control and the filter bar stay hidden after activation and after option changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Csla.Core;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
   public class CORCategoryPage : CategoryPageBase
   {
      /// <summary>
      /// Backing field for corCol. It stays null until a caller assigns it, and the split layout
      /// page sets it to null in its designer code.
      /// </summary>
      private jaltaRen.Configuration.BusinessObjects.CORCollection m_corCol;
      private System.ComponentModel.IContainer components;

      public jaltaRen.Configuration.BusinessObjects.CORCollection corCol
      {
         get { return this.m_corCol; }
         set { m_corCol = value; }
      }

      public CORCategoryPage()
      {
         InitializeComponent();
      }

      public override Guid ID
      {
         get { return App.CORCategoryIdentifier; }
      }

      public override void Activate()
      {
         base.Activate();
         // This is set after the base call, so any value the base gives the filter bar is
         // overridden.
         pagingControl.ShowFilterByBar = false;
      }

      public override void LoadState()
      {
         BindingSuspended = true;
         // A fresh empty collection makes the grid start with no rows; PopulateGrid swaps in
         // corCol later.
         m_collection = new jaltaRen.Configuration.BusinessObjects.CORCollection();
         
         base.LoadState();

         // Hide the paging control
         pagingControl.Visible = false;
      }

      public override void ResetState()
      {
         base.ResetState();
         // Binding is suspended only around the collection swap, so the grid is not rebound while
         // m_collection is being replaced.
         BindingSuspended = true;
         m_collection = new jaltaRen.Configuration.BusinessObjects.CORCollection();  
         BindingSuspended = false;
      }

      public override void PageLoad()
      {
         base.PageLoad();
         groupingFilteredList.ShowImportButton = false;
      }

      protected override void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         base.Options_PropertyChanged(sender, e);

         // Reapplied on every options change, after the base handler, so the filter bar stays
         // hidden.
         pagingControl.ShowFilterByBar = false;
      }

      #region GridEvents
      protected override void InitializeGrid()
      {
         base.InitializeGrid();

         // Columns are loaded only once: a page that is already loaded, or a grid that already has
         // a data source, keeps its existing columns.
         if (IsLoaded || (groupingFilteredList.Grid.DataSource != null))
            return;

         groupingFilteredList.Grid.BeginUpdate();

         try
         {
            // Initialise the key columns
            LoadColumns();
         }
         finally
         {
            // This runs in finally, so the grid leaves update mode even when LoadColumns throws.
            groupingFilteredList.Grid.EndUpdate(true);
         }
      }

      protected override void AddColumnsToSortOn(string name)
      {

         // Skipping names already present stops the same column from being sorted twice, and the
         // comparer is attached only when the column is newly added.
         if (!groupingFilteredList.Grid.TableDescriptor.SortedColumns.Contains(name))
         {
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(name);

            // Add IComparer for sorting properties with datatype of "STring"
            // and having numeric values as it's input
            if (name == COR.Properties.Name.Name)
               groupingFilteredList.Grid.TableDescriptor.SortedColumns[name].Comparer = new Utils.StringToIntComparer();
         }
      }

      protected override void OnSortedColumnsChanged(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs args)
      {
         SortColumnDescriptorCollection sortCols = sender as SortColumnDescriptorCollection;
         // Any sender other than a SortColumnDescriptorCollection is ignored.
         if (sortCols != null)
         {
            foreach (SortColumnDescriptor sortColDescriptor in sortCols)
            {
               string colName = sortColDescriptor.Name;

               if (!groupingFilteredList.Grid.TableDescriptor.SortedColumns.Contains(colName))
                  groupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(colName);

               // Add IComparer for sorting properties with datatype of "STring"
               // and having numeric values as it's input
               if (colName == jaltaRen.Configuration.BusinessObjects.COR.Properties.Name.Name)
               {
                  // An existing comparer on the Name column is left in place; a new one is created
                  // only when none is set.
                  if(groupingFilteredList.Grid.TableDescriptor.SortedColumns[colName].Comparer == null)
                     groupingFilteredList.Grid.TableDescriptor.SortedColumns[colName].Comparer = new Utils.StringToIntComparer();
               }
                  
            }
         }
      }
      #endregion

      protected override void PopulateGrid()
      {
         // If corCol was never assigned, m_collection becomes null here.
         m_collection = corCol;
      }      

      #region Dispose Generated Code
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Designer Generated Code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CORCategoryPage));
         this.panelContentContainer.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupingFilteredList
         // 
         this.groupingFilteredList.IsSupportedQuickSetUp = false;
         this.groupingFilteredList.ShowAddButton = false;
         this.groupingFilteredList.ShowDeleteButton = false;
         this.groupingFilteredList.ShowGroupByToolBar = false;
         this.groupingFilteredList.ShowToolStripTopContainer = false;
         resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
         // 
         // kryptonHeader
         // 
         resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
         this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
         this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterLeft;
         this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
         this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
         this.kryptonHeader.Values.Image = null;
         // 
         // informationBarControl
         // 
         this.informationBarControl.CloseVisible = false;
         resources.ApplyResources(this.informationBarControl, "informationBarControl");
         // 
         // panelContentContainer
         // 
         resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
         // 
         // CORCategoryPage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.HeaderVisible = true;
         this.Name = "CORCategoryPage";
         this.UsePagingControl = true;
         this.Controls.SetChildIndex(this.kryptonHeader, 0);
         this.Controls.SetChildIndex(this.panelContentContainer, 0);
         this.panelContentContainer.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
