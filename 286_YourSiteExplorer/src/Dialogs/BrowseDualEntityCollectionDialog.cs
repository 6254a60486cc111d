/*
 * A modal form that hosts a single MultipleTabEntity control and passes it tab titles, a map from
 * entity collections to their member descriptions, those collections, and an initially selected
 * Guid. When the control raises EntityAdded, the dialog closes with DialogResult.OK, and the
 * caller reads the chosen entity through GetSelectedRecord, which asks the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Dialogs
{
    public class BrowseDualEntityCollectionDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private YourSiteExplorer.Controls.MultipleTabEntity tabMultipleControl;

        public BrowseDualEntityCollectionDialog()
        {
            InitializeComponent();
        }

        public YourSiteExplorer.Controls.MultipleTabEntity TabControl { get { return tabMultipleControl; } }

        /// <summary>
        /// Same as the four-argument constructor, with Guid.Empty as the selected value.
        /// </summary>
        public BrowseDualEntityCollectionDialog(string title, string[] tabPageTitles, Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> tabColumnMapping)
            : this(title, tabPageTitles, tabColumnMapping, Guid.Empty)
        {
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so tabMultipleControl exists before
        /// its properties are set.
        /// </summary>
        public BrowseDualEntityCollectionDialog(string title, string[] tabPageTitles, Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> tabColumnMapping, Guid selectedValue)
            :
            this()
        {
            this.Text = title;
            tabMultipleControl.TabTitles = tabPageTitles;
            tabMultipleControl.ColumnEntityMap = tabColumnMapping;
            // Entities comes from the keys of the same dictionary used as ColumnEntityMap, so
            // every entity has a mapping entry; a null dictionary throws here.
            tabMultipleControl.Entities = tabColumnMapping.Keys.ToArray();
            tabMultipleControl.SelectedValue = selectedValue;
            // The handler is attached only after all properties are set.
            tabMultipleControl.EntityAdded += tabMultipleControl_EntityAdded;
        }

        void tabMultipleControl_EntityAdded(object sender, EventArgs e)
        {            
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();            
        }

        public jaltaRen.Configuration.BusinessObjects.IEntity GetSelectedRecord()
        {
           return tabMultipleControl.GetSelectedRecord();            
        }


        /// <summary>
        /// Unload runs on every Dispose call, whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            tabMultipleControl.Unload();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseDualEntityCollectionDialog));
            this.tabMultipleControl = new YourSiteExplorer.Controls.MultipleTabEntity();
            this.SuspendLayout();
            // 
            // tabMultipleControl
            // 
            this.tabMultipleControl.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabMultipleControl.ColumnEntityMap = null;
            resources.ApplyResources(this.tabMultipleControl, "tabMultipleControl");
            this.tabMultipleControl.Entities = null;
            this.tabMultipleControl.Name = "tabMultipleControl";
            this.tabMultipleControl.SelectedValue = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.tabMultipleControl.ShowClearButton = false;
            this.tabMultipleControl.TabTitles = null;
            // 
            // BrowseDualEntityCollectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMultipleControl);
            this.Name = "BrowseDualEntityCollectionDialog";
            this.ResumeLayout(false);
        }
    }
}
