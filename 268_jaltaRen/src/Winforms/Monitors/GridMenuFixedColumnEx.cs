/*
 * Adds three check items to a DevExpress grid view's column header menu that set the column's
 * FixedStyle to none, left or right. ShowGridMenu builds the items with captions from a resource
 * table and icons from an image list, checking the one that matches the column's current Fixed
 * value. Each item carries its column and style in a MenuInfo tag, which OnFixedClick reads back
 * to apply the choice.
 */
using System;
using System.ComponentModel;
using System.Resources;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;

namespace jaltaRen.WinForms.Monitors
{
   public class GridMenuFixedColumnEx : System.ComponentModel.Component
   {
      System.Windows.Forms.ImageList imageList2;
      private System.ComponentModel.IContainer components;   // Required designer variable.
      private System.Resources.ResourceManager m_rm = null;

      public GridMenuFixedColumnEx( System.ComponentModel.IContainer container )
      {
         // Adding to the container ties this component's disposal to the container's.
         container.Add( this );

         InitializeComponent();
         // The caption keys MenuFixNone, MenuFixLeft and MenuFixRight are looked up in this
         // resource table each time a menu is built.
         m_rm = new ResourceManager( "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", this.GetType().Assembly );
      }

      public GridMenuFixedColumnEx()
      {
         InitializeComponent();
         m_rm = new ResourceManager( "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", this.GetType().Assembly );
      }

      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
         }
         // must call, else cannot clear Component.Events..
         base.Dispose(disposing);
      }

      public void ShowGridMenu( object sender, GridMenuEventArgs e)
      {
         // Menus other than column menus are left unchanged.
         if( e.MenuType == GridMenuType.Column )
         {
            GridViewColumnMenu columnMenu = e.Menu as GridViewColumnMenu;
            if(columnMenu.Column != null )
            {
               // Images 0 to 2 of imageList2 must exist; only the first item begins a group,
               // setting the three apart from the menu's existing items.
               columnMenu.Items.Add( CreateCheckItem( m_rm.GetString("MenuFixNone"), columnMenu.Column, FixedStyle.None,  imageList2.Images[0], true ) );
               columnMenu.Items.Add( CreateCheckItem( m_rm.GetString("MenuFixLeft"), columnMenu.Column, FixedStyle.Left,  imageList2.Images[1], false ) );
               columnMenu.Items.Add( CreateCheckItem( m_rm.GetString("MenuFixRight"), columnMenu.Column, FixedStyle.Right, imageList2.Images[2], false ) );
            }
         }
      }

      private DXMenuCheckItem CreateCheckItem(string caption, GridColumn column, FixedStyle style,
         System.Drawing.Image image, bool beginGroup ) 
      {
		   // The item is checked only for the style the column already has.
		   DXMenuCheckItem item = new DXMenuCheckItem( caption, column.Fixed == style,
			   image, new EventHandler( OnFixedClick ) );
		   item.Tag = new MenuInfo( column, style );
		   item.BeginGroup = beginGroup;
		   return item;
	   }

      void OnFixedClick(object sender, EventArgs e) 
      {
		   DXMenuItem item = sender as DXMenuItem;
		   MenuInfo info = item.Tag as MenuInfo;
		   // Items without a MenuInfo tag do nothing.
		   if(info == null) return;
		   info.Column.Fixed = info.Style;
	   }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GridMenuFixedColumnEx));
         this.imageList2 = new System.Windows.Forms.ImageList(this.components);
         // 
         // imageList2
         // 
         this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
         this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
         this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
      }
      #endregion

      private class MenuInfo 
      {
	      public FixedStyle Style;
	      public GridColumn Column;
		
	      public MenuInfo(GridColumn column, FixedStyle style) 
         {
		      Column = column;
		      Style = style;
	      }
      }
   }
}
